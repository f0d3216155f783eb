/*
 * Drives the flicker window through the library object and the window's buttons and checks the
 * bars the strip paints and that its frames advance. It also checks that speed, orientation and
 * size are stored as options and come back in a new window.
 */
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Xunit;

namespace VELSAFEN.Net.OptTAN.Tests
{
    public class FlickerTests : WindowTest
    {
        /// <summary>
        /// The six bars of the frame the strip paints now, '1' light and '0' dark.
        /// </summary>
        private static string Bars( OptTanControl aStrip )
        {
            // DrawToBitmap renders the control into the bitmap, so pixels are read from what it
            // paints rather than from the screen.
            using ( Bitmap aBitmap = new Bitmap( aStrip.Width, aStrip.Height ) )
            {
                aStrip.DrawToBitmap( aBitmap, new Rectangle( 0, 0, aStrip.Width, aStrip.Height ) );
                string sBars = "";
                for ( int i = 0; i < 6; i++ )
                {
                    // Samples the middle of each sixth of the strip, which is the middle of a bar
                    // when a frame has six characters: a 120-pixel-wide vertical strip is read at
                    // x 10, 30, 50, 70, 90 and 110.
                    Color aColor = ( aStrip.Orientation == Orientation.Vertical )
                        ? aBitmap.GetPixel( ( 2 * i + 1 ) * aStrip.Width / 12, aStrip.Height / 2 )
                        : aBitmap.GetPixel( aStrip.Width / 2, ( 2 * i + 1 ) * aStrip.Height / 12 );
                    sBars += ( aColor.GetBrightness() > 0.5 ) ? "1" : "0";
                }
                return sBars;
            }
        }

        [Fact]
        public void ShowsTheComputedCodeFrameByFrame()
        {
            m_aOptTan.ShowFlicker( m_aHost.Handle );

            frmOptTan aForm = Flicker;
            Assert.True( aForm.Visible );
            RichTextBox txtText = Find<RichTextBox>( aForm, "txtText" );
            Assert.Contains( "falsche Auftragsdaten", txtText.Text );
            Assert.DoesNotContain( "<b>", txtText.Text );

            // The first frame: the clock bar light, then the sync nibble 0 and the trailing bar.
            OptTanControl aStrip = Find<OptTanControl>( aForm, "picImage" );
            Assert.Equal( "100000", Bars( aStrip ) );

            Stopwatch aWatch = Stopwatch.StartNew();
            // A Windows Forms timer ticks only while messages are pumped, so DoEvents lets the
            // frame advance; after 3 seconds the loop stops and the assert below fails.
            while ( Bars( aStrip ) == "100000" && aWatch.ElapsedMilliseconds < 3000 )
            {
                Application.DoEvents();
                Thread.Sleep( 5 );
            }
            Assert.NotEqual( "100000", Bars( aStrip ) );
        }

        [Fact]
        public void HidesTheWindowAndOpensANewOne()
        {
            m_aOptTan.ShowFlicker( m_aHost.Handle, "12AB" );
            frmOptTan aFirst = Flicker;

            m_aOptTan.HideFlicker();
            Assert.False( aFirst.Visible );

            // HideFlicker leaves the old window hidden, and the next ShowFlicker makes a new
            // instance rather than reusing it.
            m_aOptTan.ShowFlicker( m_aHost.Handle, "12AB" );
            Assert.NotSame( aFirst, Flicker );
            Assert.True( Flicker.Visible );
        }

        [Fact]
        public void ChangesAndKeepsTheSpeed()
        {
            m_aOptTan.ShowFlicker( m_aHost.Handle, "12AB" );
            Button btnFaster = Find<Button>( Flicker, "btnFaster" );
            OptTanControl aStrip = Find<OptTanControl>( Flicker, "picImage" );

            // Ten clicks bring Speed to 0, and one more gives 1 with the button disabled; the
            // control sets a 1 ms timer interval for both 0 and 1.
            for ( int i = 0; i < 10; i++ )
            {
                btnFaster.PerformClick();
            }
            Assert.Equal( 0, aStrip.Speed );

            btnFaster.PerformClick();
            Assert.Equal( 1, aStrip.Speed );
            Assert.False( btnFaster.Enabled );

            // From 1 a slower click gives 4, enables Faster again and stores the value, which the
            // next window reads back.
            Find<Button>( Flicker, "btnSlower" ).PerformClick();
            Assert.Equal( 4, aStrip.Speed );
            Assert.True( btnFaster.Enabled );
            Assert.Equal( "4", Option( "OptTanSpeed" ) );

            m_aOptTan.HideFlicker();
            m_aOptTan.ShowFlicker( m_aHost.Handle, "12AB" );
            Assert.Equal( 4, Find<OptTanControl>( Flicker, "picImage" ).Speed );
        }

        [Fact]
        public void TurnsTheStripAndKeepsItsOrientation()
        {
            m_aOptTan.ShowFlicker( m_aHost.Handle, "12AB" );
            frmOptTan aForm = Flicker;
            // Flipping docks the strip panel on the left at 110 pixels wide, with bars one above
            // the other; read down the strip, the first frame is still 100000.
            Find<Button>( aForm, "btnFlip" ).PerformClick();

            OptTanControl aStrip = Find<OptTanControl>( aForm, "picImage" );
            Panel panelPic = Find<Panel>( aForm, "panelPic" );
            Assert.Equal( Orientation.Horizontal, aStrip.Orientation );
            Assert.Equal( DockStyle.Left, panelPic.Dock );
            Assert.Equal( 110, panelPic.Width );
            Assert.Equal( "100000", Bars( aStrip ) );
            Assert.Equal( "Horizontal", Option( "OptTanOrientation" ) );

            // The orientation is stored by its enum name, and a reopened window starts in it;
            // flipping again docks the strip on top.
            m_aOptTan.HideFlicker();
            m_aOptTan.ShowFlicker( m_aHost.Handle, "12AB" );
            Assert.Equal( Orientation.Horizontal, Find<OptTanControl>( Flicker, "picImage" ).Orientation );

            Find<Button>( Flicker, "btnFlip" ).PerformClick();
            Assert.Equal( DockStyle.Top, Find<Panel>( Flicker, "panelPic" ).Dock );
            Assert.Equal( "Vertical", Option( "OptTanOrientation" ) );
        }

        [Fact]
        public void ResizesAcrossTheStripAndStoresTheSize()
        {
            m_aOptTan.ShowFlicker( m_aHost.Handle, "12AB" );
            m_aOptTan.SetPosition( 50, 50, 400, 300 );
            frmOptTan aForm = Flicker;
            Size aSize = aForm.Size;

            Find<Button>( aForm, "btnGrow" ).PerformClick();
            Assert.Equal( new Size( aSize.Width + 5, aSize.Height ), aForm.Size );
            Assert.Equal( ( aSize.Width + 5 ).ToString(), Option( "OptTanWidth" ) );

            // After a flip the size buttons act on the height: Shrink takes 5 pixels off it and
            // stores OptTanHeight, and the grown width stays.
            Find<Button>( aForm, "btnFlip" ).PerformClick();
            Find<Button>( aForm, "btnShrink" ).PerformClick();
            Assert.Equal( new Size( aSize.Width + 5, aSize.Height - 5 ), aForm.Size );
            Assert.Equal( ( aSize.Height - 5 ).ToString(), Option( "OptTanHeight" ) );
        }
    }
}
