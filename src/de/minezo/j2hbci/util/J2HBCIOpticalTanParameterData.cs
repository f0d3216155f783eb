using System;

using VELSAFEN.Net.OptTAN;

namespace de.minezo.j2hbci.util
{
    /// <summary>
    /// The values of one transaction and the optical TAN code computed from them: HHD 1.3 for
    /// versions 1 to 3, HHD 1.4 for version 4.
    /// </summary>
    class J2HBCIOpticalTanParameterData
    {
        private int m_nVersion = 4;
        private string m_sStartCode = "";
        private string m_sBDE1 = "";
        private string m_sBDE2 = "";
        private string m_sBDE3 = "";

        public int Version
        {
            get { return m_nVersion; }
            set { m_nVersion = value; }
        }

        public string StartCode
        {
            get { return m_sStartCode; }
            set { m_sStartCode = Helper.convertInput( value, "utf8" ); }
        }

        public string BDE1
        {
            get { return m_sBDE1; }
            set { m_sBDE1 = Helper.convertInput( value, "utf8" ); }
        }

        public string BDE2
        {
            get { return m_sBDE2; }
            set { m_sBDE2 = Helper.convertInput( value, "utf8" ); }
        }

        public string BDE3
        {
            get { return m_sBDE3; }
            set { m_sBDE3 = Helper.convertInput( value, "utf8" ); }
        }

        /// <summary>
        /// LC + fields + Luhn digit + XOR digit, in upper-case hex.
        /// </summary>
        public string OptTanCode
        {
            get
            {
                if ( m_nVersion >= 1 && m_nVersion <= 3 )
                {
                    return CodeHHD13();
                }
                if ( m_nVersion == 4 )
                {
                    return CodeHHD14();
                }
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Each non-empty field is its coding digit (0 BCD, 1 ASCII), one length digit and its
        /// data; BDE3 has no place here. Version 1 counts no check byte in LC.
        /// </summary>
        private string CodeHHD13()
        {
            string[] aValues = { m_sStartCode, m_sBDE1, m_sBDE2 };
            int[] aMaxLength = { 8, 12, 12 };
            string sFields = "";
            string sLuhn = "";

            for ( int i = 0; i < aValues.Length; i++ )
            {
                CheckLength( aValues[i], aMaxLength[i] );
                if ( aValues[i].Length > 0 )
                {
                    string sData = FieldData( aValues[i] );
                    sFields += ( IsBCD( aValues[i] ) ? "0" : "1" ) + Helper.intToHex( sData.Length / 2 ) + sData;
                    sLuhn += sData;
                }
            }

            return Complete( sFields.Length / 2 + ( m_nVersion == 1 ? 0 : 1 ), sFields, sLuhn );
        }

        /// <summary>
        /// Each field starts with its length byte; the start code's adds 0x80 and is followed by
        /// the control byte "01". Empty BDEs at the end are left out, one before a filled BDE
        /// stays as "00". The first BDE longer than 12 characters may hold 36.
        /// </summary>
        private string CodeHHD14()
        {
            CheckLength( m_sStartCode, 12 );
            string sStart = FieldData( m_sStartCode );
            string sFields = ByteToHex( LengthByte( m_sStartCode, sStart ) + 0x80 ) + "01" + sStart;
            string sLuhn = "01" + sStart;

            string[] aBDE = { m_sBDE1, m_sBDE2, m_sBDE3 };
            int nCount = aBDE.Length;
            while ( nCount > 0 && aBDE[nCount - 1].Length == 0 )
            {
                nCount--;
            }

            bool bLongUsed = false;
            for ( int i = 0; i < nCount; i++ )
            {
                if ( aBDE[i].Length > 12 && !bLongUsed )
                {
                    bLongUsed = true;
                    CheckLength( aBDE[i], 36 );
                }
                else
                {
                    CheckLength( aBDE[i], 12 );
                }

                string sData = FieldData( aBDE[i] );
                sFields += ByteToHex( LengthByte( aBDE[i], sData ) ) + sData;
                sLuhn += sData;
            }

            return Complete( sFields.Length / 2 + 1, sFields, sLuhn );
        }

        private string Complete( int nLC, string sFields, string sLuhn )
        {
            string sCode = ByteToHex( nLC ) + sFields;
            return sCode + Helper.compLuhn( sLuhn, m_nVersion ) + Helper.compXor( sCode );
        }

        /// <summary>
        /// An empty field counts as BCD.
        /// </summary>
        private static bool IsBCD( string value )
        {
            foreach ( char c in value )
            {
                if ( c < '0' || c > '9' )
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// BCD digits padded to even length with "F" (on the left for versions 1 and 2), or the
        /// hex codes of the text.
        /// </summary>
        private string FieldData( string value )
        {
            if ( !IsBCD( value ) )
            {
                return Helper.toHex( value );
            }
            if ( m_nVersion <= 2 )
            {
                return Helper.lfill( value, "F" );
            }
            return Helper.rfill( value, "F" );
        }

        /// <summary>
        /// Bytes of BCD data, or characters plus 0x40 for ASCII.
        /// </summary>
        private static int LengthByte( string value, string sData )
        {
            return sData.Length / 2 + ( IsBCD( value ) ? 0 : 0x40 );
        }

        private static string ByteToHex( int value )
        {
            return Helper.lfill( Helper.intToHex( value ), "0" );
        }

        private static void CheckLength( string value, int nMaxLength )
        {
            if ( value.Length > nMaxLength )
            {
                throw new Exception( "'" + value + "' exceeds length of " + nMaxLength + " characters" );
            }
        }
    }
}
