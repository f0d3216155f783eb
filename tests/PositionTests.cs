/*
 * Checks where the flicker window is placed beside its host and how pinning through a system
 * command stores and reuses a position. It also checks that options are read for the user before
 * the machine. MessageForm hands messages straight to the window procedure.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

using Xunit;

namespace VELSAFEN.Net.OptTAN.Tests
{
    public class PositionTests : WindowTest
    {
        private const int WM_SYSCOMMAND = 0x0112;
        /// <summary>
        /// WM_USER is 1024, so this is the first message number after it; the host's bounds travel
        /// in WParam and LParam.
        /// </summary>
        private const int WM_USER_POSITION = 1025;
        /// <summary>
        /// Command id passed in WParam of WM_SYSCOMMAND that pins or unpins the window.
        /// </summary>
        private const int PIN_WINDOW_ID = 256;

        /// <summary>
        /// Passes a message to the window as Windows would.
        /// </summary>
        private class MessageForm : frmOptTan
        {
            public void Send( int nMsg, int nWParam, int nLParam )
            {
                // Calling WndProc directly handles the message at once, without the message queue.
                Message aMsg = Message.Create( Handle, nMsg, (IntPtr)nWParam, (IntPtr)nLParam );
                WndProc( ref aMsg );
            }
        }

        private MessageForm Open()
        {
            MessageForm aForm = new MessageForm();
            aForm.Show( m_aHost );
            return aForm;
        }

        [Fact]
        public void PlacesTheWindowBesideTheHost()
        {
            SetOption( "OptTanWidth", "300" );
            SetOption( "OptTanHeight", "420" );
            m_aOptTan.ShowFlicker( m_aHost.Handle, "12AB" );

            // The window sits 10 pixels right of the host, at 100 + 400 + 10 = 510, at the host's
            // top and with the saved size of 300 by 420.
            m_aOptTan.SetPosition( 100, 80, 400, 300 );
            Assert.Equal( new Rectangle( 510, 80, 300, 420 ), Flicker.Bounds );
            Assert.Equal( 300, m_aOptTan.GetWidth() );
            Assert.Equal( 420, m_aOptTan.GetHeight() );

            // The saved size is applied once; where the right side would pass the screen edge,
            // the window goes left of the host.
            SetOption( "OptTanWidth", "250" );
            int nLeft = Screen.PrimaryScreen.Bounds.Width - 500;
            // Placed on the right, it would end at screen width + 210, so it moves to nLeft − 310
            // and keeps its width of 300.
            m_aOptTan.SetPosition( nLeft, 90, 400, 300 );
            Assert.Equal( new Rectangle( nLeft - 310, 90, 300, 420 ), Flicker.Bounds );
        }

        [Fact]
        public void PinsTheWindowWhereItStands()
        {
            MessageForm aForm = Open();
            aForm.SetBounds( 600, 100, 300, 400 );
            // Pinning stores left, top, width and height as one comma-separated option value.
            aForm.Send( WM_SYSCOMMAND, PIN_WINDOW_ID, 0 );
            Assert.Equal( "600,100,300,400", Option( "OptTanPostion" ) );

            // While the window is pinned, a move rewrites the stored value, and EnsureVisible does
            // not move the window.
            aForm.Left = 650;
            Assert.Equal( "650,100,300,400", Option( "OptTanPostion" ) );
            aForm.EnsureVisible( new Rectangle( 100, 100, 400, 300 ) );
            Assert.Equal( 650, aForm.Left );

            // A new window opens at the stored bounds; the same command on it then empties the
            // option.
            MessageForm aNext = Open();
            Assert.Equal( new Rectangle( 650, 100, 300, 400 ), aNext.Bounds );
            aNext.Send( WM_SYSCOMMAND, PIN_WINDOW_ID, 0 );
            Assert.Equal( "", Option( "OptTanPostion" ) );
        }

        [Fact]
        public void DropsAStoredPositionOutsideTheScreen()
        {
            // A left edge equal to the screen width puts the stored window just past the primary
            // screen's right edge.
            SetOption( "OptTanPostion", Screen.PrimaryScreen.Bounds.Width + ",100,300,400" );
            MessageForm aForm = Open();

            // EnsureVisible drops that position and places the window beside the host, at 100 +
            // 400 + 10 = 510.
            aForm.EnsureVisible( new Rectangle( 100, 100, 400, 300 ) );
            Assert.Equal( new Point( 510, 100 ), aForm.Location );
        }

        [Fact]
        public void FollowsTheHostUntilPinned()
        {
            MessageForm aForm = Open();
            // x 120 and width 400 in LParam, y 200 and height 300 in WParam.
            aForm.Send( WM_USER_POSITION, ( 300 << 16 ) | 200, ( 400 << 16 ) | 120 );
            // The location becomes 120 + 400 + 10 = 530, at y 200.
            Assert.Equal( new Point( 530, 200 ), aForm.Location );

            // Once the window is pinned, a new host position is ignored and it stays at 530, 200.
            aForm.Send( WM_SYSCOMMAND, PIN_WINDOW_ID, 0 );
            aForm.Send( WM_USER_POSITION, ( 300 << 16 ) | 100, ( 400 << 16 ) | 100 );
            Assert.Equal( new Point( 530, 200 ), aForm.Location );
        }

        [Fact]
        public void ReadsOptionsOfTheUserThenOfTheMachine()
        {
            frmOptTan aForm = new frmOptTan();
            using ( RegistryKey aKey = Registry.LocalMachine.CreateSubKey( OptionsKey ) )
            {
                aKey.SetValue( "OptTanTest", "machine" );
            }

            try
            {
                Assert.Equal( "machine", aForm.GetOptions( "OptTanTest" ) );
                // A value set for the user wins over the machine's; a name found in neither gives
                // an empty string.
                aForm.SetOptions( "OptTanTest", "user" );
                Assert.Equal( "user", aForm.GetOptions( "OptTanTest" ) );
                Assert.Equal( "", aForm.GetOptions( "OptTanMissing" ) );
            }
            finally
            {
                using ( RegistryKey aKey = Registry.LocalMachine.CreateSubKey( OptionsKey ) )
                {
                    aKey.DeleteValue( "OptTanTest" );
                }
                using ( RegistryKey aKey = Registry.CurrentUser.CreateSubKey( OptionsKey ) )
                {
                    aKey.DeleteValue( "OptTanTest" );
                }
                aForm.Dispose();
            }
        }
    }
}
