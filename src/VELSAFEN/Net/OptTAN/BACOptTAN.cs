using System;
using System.Drawing;
using System.Windows.Forms;

using de.minezo.j2hbci.util;

namespace VELSAFEN.Net.OptTAN
{
    /// <summary>
    /// Wraps a raw host window handle so Form.Show can take it as the owner.
    /// </summary>
    class Win32Parent : IWin32Window
    {
        private IntPtr m_hWnd;

        internal Win32Parent(IntPtr hWnd) { m_hWnd = hWnd; }

        public IntPtr Handle
        {
            get { return m_hWnd; }
        }
    }

    public class BACOptTAN
    {
        private frmOptTan m_aForm = null;
        private J2HBCIOpticalTanParameterData m_OpticalData;

        public BACOptTAN()
        {
            m_OpticalData = new J2HBCIOpticalTanParameterData();
        }

        /// <summary>
        /// Creates the form on first use and reuses it afterwards. The code is set before Show, so
        /// the first frames shown already carry it; a form already shown only takes the new code.
        /// </summary>
        public void ShowFlicker(IntPtr aParent, string sCode)
        {
            if (m_aForm == null)
            {
                m_aForm = new frmOptTan();
            }

            m_aForm.SetCode(sCode);

            IWin32Window aWnd = new Win32Parent(aParent);
            if (!m_aForm.Visible)
            {
                m_aForm.Show(aWnd);
            }
        }

        public void ShowFlicker(IntPtr aParent)
        {
            ShowFlicker(aParent, GetCode());
        }

        /// <summary>
        /// Closing disposes the form, so the next call builds a new one.
        /// </summary>
        public void HideFlicker()
        {
            if (m_aForm != null)
            {
                m_aForm.Close();
            }

            m_aForm = null;
        }

        /// <summary>
        /// Creates the form if needed and places it beside the given host rectangle.
        /// </summary>
        public void SetPosition(int x, int y, int width, int height)
        {
            if (m_aForm == null)
            {
                m_aForm = new frmOptTan();
            }

            Rectangle aWndPos = new Rectangle(x, y, width, height);
            m_aForm.EnsureVisible(aWndPos);
        }

        /// <summary>
        /// Creates the form if needed, so a size can be reported before it is shown.
        /// </summary>
        public int GetWidth()
        {
            if (m_aForm == null)
            {
                m_aForm = new frmOptTan();
            }

            return m_aForm.Width;
        }

        public int GetHeight()
        {
            if (m_aForm == null)
            {
                m_aForm = new frmOptTan();
            }

            return m_aForm.Height;
        }

        // ***** OptTan data *****

        public void SetVersion(int value)
        {
            m_OpticalData.Version = value;
        }

        public void SetInputEncoding(string value)
        {
            // Currently we do not support different encodings to generate the
            // optical barcode.
            throw new NotSupportedException();
        }

        public void SetStartCode(string value)
        {
            m_OpticalData.StartCode = value;
        }

        public void SetBDE1(string sBDE1)
        {
            m_OpticalData.BDE1 = sBDE1;
        }

        public void SetBDE2(string sBDE2)
        {
            m_OpticalData.BDE2 = sBDE2;
        }

        public void SetBDE3(string sBDE3)
        {
            m_OpticalData.BDE3 = sBDE3;
        }

        /// <summary>
        /// Returns whatever OptTanCode yields for the values set so far.
        /// </summary>
        public string GetCode()
        {
            return m_OpticalData.OptTanCode;
        }
    }
}
