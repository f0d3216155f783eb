using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VELSAFEN.Net.OptTAN
{
    /// <summary>
    /// Shows the frames of an optical TAN code one after another, over and over, each for Speed
    /// milliseconds: one bar per character of the frame, '1' light and '0' dark, filling the
    /// control side by side (Vertical) or one above the other (Horizontal).
    /// </summary>
    public class OptTanControl : Control
    {
        private List<string> m_aCodes = new List<string>();
        private int m_nFrame = 0;
        private int m_nSpeed;
        private Orientation m_aOrientation;
        private Timer m_aTimer = new Timer();

        public OptTanControl()
        {
            DoubleBuffered = true;
            m_aTimer.Tick += new EventHandler( m_aTimer_Tick );
        }

        public void SetCodes( List<string> aCodes )
        {
            m_aCodes = aCodes;
            m_nFrame = 0;
            m_aTimer.Enabled = aCodes.Count > 0;
            Invalidate();
        }

        /// <summary>
        /// The timer needs at least 1 ms, so 0 shows the frames as fast as 1.
        /// </summary>
        public int Speed
        {
            get
            {
                return m_nSpeed;
            }

            set
            {
                m_nSpeed = value;
                m_aTimer.Interval = Math.Max( 1, value );
            }
        }

        public Orientation Orientation
        {
            get
            {
                return m_aOrientation;
            }

            set
            {
                m_aOrientation = value;
            }
        }

        private void m_aTimer_Tick( object sender, EventArgs e )
        {
            m_nFrame = ( m_nFrame + 1 ) % m_aCodes.Count;
            Invalidate();
        }

        protected override void OnPaint( PaintEventArgs e )
        {
            base.OnPaint( e );
            if ( m_aCodes.Count == 0 )
            {
                return;
            }

            string sFrame = m_aCodes[m_nFrame];
            int nLength = ( m_aOrientation == Orientation.Vertical ) ? ClientSize.Width : ClientSize.Height;
            for ( int i = 0; i < sFrame.Length; i++ )
            {
                Brush aBrush = ( sFrame[i] == '1' ) ? Brushes.White : Brushes.Black;
                int nStart = i * nLength / sFrame.Length;
                int nSize = ( i + 1 ) * nLength / sFrame.Length - nStart;

                if ( m_aOrientation == Orientation.Vertical )
                {
                    e.Graphics.FillRectangle( aBrush, nStart, 0, nSize, ClientSize.Height );
                }
                else
                {
                    e.Graphics.FillRectangle( aBrush, 0, nStart, ClientSize.Width, nSize );
                }
            }
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                m_aTimer.Dispose();
            }
            base.Dispose( disposing );
        }
    }
}
