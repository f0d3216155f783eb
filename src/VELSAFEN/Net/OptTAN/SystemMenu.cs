/*
 * Holds a window's system menu handle so that items can be appended to it, and can restore the
 * default menu. FromForm must come first, because the append methods use the handle it stores.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VELSAFEN.Net.OptTAN
{
    /// <summary>
    /// The system menu of a window, through user32.
    /// </summary>
    class SystemMenu
    {
        private const int MF_STRING = 0x0000;
        private const int MF_SEPARATOR = 0x0800;

        private IntPtr m_hMenu;

        [DllImport( "user32.dll" )]
        private static extern IntPtr GetSystemMenu( IntPtr hWnd, bool bRevert );

        [DllImport( "user32.dll" )]
        private static extern bool AppendMenu( IntPtr hMenu, int uFlags, int uIDNewItem, string lpNewItem );

        /// <summary>
        /// Restores the window's default system menu.
        /// </summary>
        public static void ResetSystemMenu( Form aForm )
        {
            // With bRevert true the menu returns to its default, and the returned value is not
            // needed.
            GetSystemMenu( aForm.Handle, true );
        }

        public static SystemMenu FromForm( Form aForm )
        {
            SystemMenu aMenu = new SystemMenu();
            aMenu.m_hMenu = GetSystemMenu( aForm.Handle, false );
            return aMenu;
        }

        public void AppendSeparator()
        {
            AppendMenu( m_hMenu, MF_SEPARATOR, 0, null );
        }

        /// <summary>
        /// The four-argument call binds to the user32 import; this two-argument overload adds a
        /// text item that carries the command id id.
        /// </summary>
        public void AppendMenu( int id, string text )
        {
            AppendMenu( m_hMenu, MF_STRING, id, text );
        }
    }
}
