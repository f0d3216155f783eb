using System;
using System.Windows.Forms;

namespace VELSAFEN.Net.OptTAN
{
    /// <summary>
    /// Window message numbers and the size of the screen that holds a window, read through the
    /// framework's Screen class.
    /// </summary>
    class WinAPI
    {
        public const int WM_SYSCOMMAND = 0x0112;

        private static Screen m_aScreen;

        public static void InitLogPixel( IntPtr hWnd )
        {
            m_aScreen = Screen.FromHandle( hWnd );
        }

        public static void GetResolution( out int nWidthPx, out int nHeightPx )
        {
            nWidthPx = m_aScreen.Bounds.Width;
            nHeightPx = m_aScreen.Bounds.Height;
        }
    }
}
