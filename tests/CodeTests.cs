/*
 * Checks the codes BACOptTAN returns for each version, and the exceptions it throws for values it
 * cannot code; Code builds a fresh object for each case.
 */
using System;

using VELSAFEN.Net.OptTAN;
using Xunit;

namespace VELSAFEN.Net.OptTAN.Tests
{
    public class CodeTests
    {
        /// <summary>
        /// Always sets all five values, with empty strings for unused BDEs, so a result depends
        /// only on the arguments.
        /// </summary>
        private static string Code( int nVersion, string sStartCode, string sBDE1, string sBDE2, string sBDE3 )
        {
            BACOptTAN aOptTan = new BACOptTAN();
            aOptTan.SetVersion( nVersion );
            aOptTan.SetStartCode( sStartCode );
            aOptTan.SetBDE1( sBDE1 );
            aOptTan.SetBDE2( sBDE2 );
            aOptTan.SetBDE3( sBDE3 );
            return aOptTan.GetCode();
        }

        [Fact]
        public void ComputesTheCodeOfATransaction()
        {
            Assert.Equal( "11048714955205123456789F14302C303107", Code( 3, "87149552", "123456789", "0,01", "" ) );
            Assert.Equal( "1284018714955205123456789F44302C303188", Code( 4, "87149552", "123456789", "0,01", "" ) );
        }

        [Theory]
        // Versions 1 and 2 against 3: left fill, LC without the check byte in version 1, plain
        // Luhn digits in version 1.
        [InlineData( 1, "1120492", "123", "AB", "", "0B04F112049202F12312414280" )]
        [InlineData( 2, "1120492", "123", "AB", "", "0C04F112049202F12312414267" )]
        [InlineData( 3, "1120492", "123", "AB", "", "0C041120492F02123F12414227" )]
        // Version 4: an empty BDE before a filled one, the one long BDE, an umlaut.
        [InlineData( 4, "1120492", "3456789012", "", "12,50", "1484011120492F053456789012004531322C353017" )]
        [InlineData( 4, "2", "DE12345678901234567890", "", "", "1B81012F56444531323334353637383930313233343536373839306D" )]
        [InlineData( 4, "1", "Müller", "", "", "0B81011F464D7D6C6C65725A" )]
        public void FollowsTheRulesOfEachVersion( int nVersion, string sStartCode, string sBDE1, string sBDE2, string sBDE3, string sExpected )
        {
            Assert.Equal( sExpected, Code( nVersion, sStartCode, sBDE1, sBDE2, sBDE3 ) );
        }

        [Fact]
        public void StartsAtVersion4()
        {
            // GetCode needs no setter call first: a new object already returns this code.
            Assert.Equal( "0380018A", new BACOptTAN().GetCode() );
        }

        [Fact]
        public void RejectsWhatItCannotCode()
        {
            BACOptTAN aOptTan = new BACOptTAN();
            // Characters are checked as soon as a value is set, so the setter itself throws and
            // the message quotes the value; a NUL character is rejected too.
            Exception e = Assert.Throws<Exception>( () => aOptTan.SetBDE1( "12!" ) );
            Assert.Equal( "'12!' contains illegal characters", e.Message );
            Assert.Throws<Exception>( () => aOptTan.SetBDE1( "1\0" ) );

            aOptTan.SetVersion( 3 );
            // The setter takes a nine-character start code; the length is checked only in GetCode,
            // where version 3 allows 8 characters.
            aOptTan.SetStartCode( "123456789" );
            e = Assert.Throws<Exception>( () => aOptTan.GetCode() );
            Assert.Equal( "'123456789' exceeds length of 8 characters", e.Message );

            // Only the first long BDE may hold 36 characters.
            e = Assert.Throws<Exception>( () => Code( 4, "1", "DE12345678901234567890", "ABCDEFGHIJKLM", "" ) );
            // BDE1, at 22 characters, takes the one long place, so the 13-character BDE2 is held
            // to 12.
            Assert.Equal( "'ABCDEFGHIJKLM' exceeds length of 12 characters", e.Message );

            aOptTan.SetVersion( 5 );
            // SetVersion accepts 5, and only GetCode rejects it; SetInputEncoding throws the same
            // exception type even for utf8.
            Assert.Throws<NotSupportedException>( () => aOptTan.GetCode() );
            Assert.Throws<NotSupportedException>( () => aOptTan.SetInputEncoding( "utf8" ) );
        }
    }
}
