/*
 * Base class for the window tests: each test gets a new host form shown at a fixed place and size,
 * plus a BACOptTAN. The registry values named in s_aOptions are deleted when the test is built and
 * again when it is disposed, so a stored value cannot carry over into the next test. Helpers read
 * and write those values as strings, find a control by name, and fetch the host's newest owned
 * form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

using Xunit;

// The window tests share the registry and the display.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace VELSAFEN.Net.OptTAN.Tests
{
    /// <summary>
    /// A shown host window, as the banking program has. The values that the flicker window stores
    /// are removed before and after each test.
    /// </summary>
    public abstract class WindowTest : IDisposable
    {
        protected const string OptionsKey = @"Software\MineZo\VELSAFEN";
        /// <summary>
        /// RemoveOptions clears only these names; any other value under OptionsKey stays between
        /// tests.
        /// </summary>
        private static readonly string[] s_aOptions = { "OptTanSpeed", "OptTanOrientation", "OptTanWidth", "OptTanHeight", "OptTanPostion" };

        protected Form m_aHost = new Form();
        protected BACOptTAN m_aOptTan = new BACOptTAN();

        protected WindowTest()
        {
            RemoveOptions();
            m_aHost.StartPosition = FormStartPosition.Manual;
            m_aHost.SetBounds( 50, 50, 400, 300 );
            m_aHost.Show();
        }

        /// <summary>
        /// The flicker window opened last for the host.
        /// </summary>
        protected frmOptTan Flicker
        {
            // Last throws when the host owns no form yet, so use this only after a flicker window
            // has been opened.
            get { return (frmOptTan)m_aHost.OwnedForms.Last(); }
        }

        protected static T Find<T>( Form aForm, string sName ) where T : Control
        {
            // The search goes through nested controls too, and Single throws unless exactly one
            // control has this name.
            return (T)aForm.Controls.Find( sName, true ).Single();
        }

        protected static string Option( string sName )
        {
            using ( RegistryKey aKey = Registry.CurrentUser.OpenSubKey( OptionsKey ) )
            {
                // The key exists because the constructor creates it; a value that is not stored
                // comes back as null.
                return (string)aKey.GetValue( sName );
            }
        }

        protected static void SetOption( string sName, string sValue )
        {
            using ( RegistryKey aKey = Registry.CurrentUser.CreateSubKey( OptionsKey ) )
            {
                aKey.SetValue( sName, sValue );
            }
        }

        public void Dispose()
        {
            foreach ( Form aForm in m_aHost.OwnedForms )
            {
                aForm.Dispose();
            }
            m_aHost.Dispose();
            RemoveOptions();
        }

        private static void RemoveOptions()
        {
            using ( RegistryKey aKey = Registry.CurrentUser.CreateSubKey( OptionsKey ) )
            {
                foreach ( string sName in s_aOptions )
                {
                    // Passing false means a value that is not there is skipped instead of
                    // throwing, which is the case on a first run.
                    aKey.DeleteValue( sName, false );
                }
            }
        }
    }
}
