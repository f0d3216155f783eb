/*
 * Runs the library from the command line: it sets the version, start code and BDE values from the
 * arguments and prints the computed code. It then opens a host window whose handle and bounds go
 * to the flicker window.
 */
using System;
using System.Windows.Forms;

using VELSAFEN.Net.OptTAN;

namespace Example
{
    /// <summary>
    /// Stands in for the banking program that loads the library: a plain host window beside
    /// which the flicker code is shown.
    /// Arguments: VERSION STARTCODE [BDE1 [BDE2 [BDE3]]]
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main( string[] args )
        {
            BACOptTAN aOptTan = new BACOptTAN();
            // A missing version or start code argument, or a version that is not a number, throws
            // here; the message is printed and the program exits with 1 before any window opens.
            try
            {
                aOptTan.SetVersion( Convert.ToInt32( args[0] ) );
                aOptTan.SetStartCode( args[1] );
                aOptTan.SetBDE1( args.Length > 2 ? args[2] : "" );
                aOptTan.SetBDE2( args.Length > 3 ? args[3] : "" );
                aOptTan.SetBDE3( args.Length > 4 ? args[4] : "" );
                Console.WriteLine( aOptTan.GetCode() );
            }
            catch ( Exception e )
            {
                Console.WriteLine( e.Message );
                return 1;
            }

            Form aHost = new Form();
            aHost.Text = "Host";
            aHost.StartPosition = FormStartPosition.Manual;
            aHost.SetBounds( 50, 50, 600, 400 );
            // Shown fires after the host has a handle, so ShowFlicker receives a real window; Move
            // keeps passing the host bounds on, and closing the host hides the flicker window.
            aHost.Shown += delegate
            {
                aOptTan.ShowFlicker( aHost.Handle );
                aOptTan.SetPosition( aHost.Left, aHost.Top, aHost.Width, aHost.Height );
                Console.WriteLine( aOptTan.GetWidth() + "x" + aOptTan.GetHeight() );
            };
            aHost.Move += delegate
            {
                aOptTan.SetPosition( aHost.Left, aHost.Top, aHost.Width, aHost.Height );
            };
            aHost.FormClosing += delegate
            {
                aOptTan.HideFlicker();
            };
            Application.Run( aHost );
            return 0;
        }
    }
}
