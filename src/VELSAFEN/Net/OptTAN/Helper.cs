/*
 * Static helpers for building optical TAN data, none of which keep state. They pad strings to even
 * length, convert between hex digits, integers and four-bit binary strings, and compute a
 * Luhn-style check digit and an XOR check digit over hex strings. They also validate text against
 * a character whitelist. convertInput calls utf82zka after validation, and both check-digit
 * methods go through hexToInt and intToHex.
 */
using System;
using System.Text;

namespace VELSAFEN.Net.OptTAN
{
    class Helper
    {
        /// <summary>
        /// Appends fill once when input has odd length, so a one-character fill yields an even
        /// length: "ABC" with "F" gives "ABCF", while "AB" is returned unchanged. A null input
        /// throws on Length.
        /// </summary>
        public static string rfill( string input, string fill )
        {
            if ( input.Length % 2 != 0 )
            {
                input += fill;
            }

            return input;
        }

        /// <summary>
        /// Same rule as rfill, but the fill goes in front: "ABC" with "0" gives "0ABC".
        /// </summary>
        public static string lfill( string input, string fill )
        {
            if ( input.Length % 2 != 0 )
            {
                input = fill + input;
            }

            return input;
        }

        /// <summary>
        /// Uppercase hex without padding or prefix: 10 gives "A", 26 gives "1A", 0 gives "0".
        /// </summary>
        public static string intToHex( int input )
        {
            return input.ToString( "X" );
        }

        /// <summary>
        /// Accepts digits and either case of A to F; any other character throws.
        /// </summary>
        public static byte HexVal( char c )
        {
            if ( c >= '0' && c <= '9' )
            {
                return (byte)( c - '0' );
            }
            if ( c >= 'A' && c <= 'F' )
            {
                return (byte)( c - 'A' + 10 );
            }
            if ( c >= 'a' && c <= 'f' )
            {
                return (byte)( c - 'a' + 10 );
            }
            throw new Exception( "Illegal characer in hexstring" );
        }

        /// <summary>
        /// Folds hex digits left to right, shifting the running value four bits per digit: "1A"
        /// gives 1, then 1 * 16 + 10 = 26. Empty input returns 0, and digits beyond the eighth
        /// shift the earlier ones out of the int.
        /// </summary>
        public static int hexToInt( string input )
        {
            int res = 0;
            for ( int i = 0; i < input.Length; i++ )
            {
                res <<= 4;
                res += HexVal( input[i] );
            }
            return res;
        }

        /// <summary>
        /// Parses decimal text. Convert.ToInt32 returns 0 for null and throws on non-numeric text.
        /// </summary>
        public static int decToInt( string input )
        {
            return Convert.ToInt32( input );
        }

        /// <summary>
        /// Recursive digit sum: 18 gives sumOfDigits(1) + 8 = 9, and 30 gives 3. Values below 10,
        /// negatives included, come back unchanged.
        /// </summary>
        public static int sumOfDigits( int i )
        {
            if ( i < 10 )
            {
                return i;
            }
            else
            {
                return sumOfDigits( i / 10 ) + i % 10;
            }
        }

        /// <summary>
        /// Adding 16 gives a five-digit binary form for 0 to 15, and dropping the leading 1 keeps
        /// exactly four bits. For example, 5 becomes 21, which is "10101", so the result is "0101".
        /// For 16 the kept bits are "0000".
        /// </summary>
        public static string toBin( int i )
        {
            return Convert.ToString( i + 16, 2 ).Substring( 1, 4 );
        }

        /// <summary>
        /// Odd indices are doubled and digit-summed. Even indices are added as they are for version
        /// 1 and digit-summed otherwise, so "F" adds 15 or 1 + 5 = 6. For "12": 1 + sumOfDigits(4)
        /// = 5, and 10 - 5 gives "5".
        /// </summary>
        public static string compLuhn( string input, int version )
        {
            int sum = 0;
            for ( int i = 0; i < input.Length; i++ )
            {
                if ( i % 2 != 0 )
                {
                    sum += sumOfDigits( 2 * hexToInt( input.Substring( i, 1 ) ) );
                }
                else
                {
                    if ( version == 1 )
                    {
                        sum += hexToInt( input.Substring( i, 1 ) );
                    }
                    else
                    {
                        sum += sumOfDigits( hexToInt( input.Substring( i, 1 ) ) );
                    }
                }
            }
            // A sum divisible by 10 yields "0"; any other result lies in 1 to 9, so the output is
            // one decimal digit.
            sum = sum % 10;
            if ( sum != 0 )
            {
                sum = 10 - sum;
            }
            return intToHex( sum );
        }
        
        // Compute xor of all hex digits, one char at a time.
        public static string compXor( string input )
        {
            int xor = 0;
            for ( int i = 0; i < input.Length; i++ )
            {
                xor ^= hexToInt( input.Substring( i, 1 ) );
            }

            // One hex digit results: "3A" gives 3 ^ 10 = 9, so "9". Empty input gives "0".
            return intToHex( xor );
        }

        /// <summary>
        /// Replaces nine characters one for one with ASCII punctuation and leaves everything else
        /// as it is. The targets are the same nine characters that convertInput accepts for a
        /// non-"utf8" encoding.
        /// </summary>
        public static string utf82zka( string input )
        {
            input = input.Replace( '€', '$' );
            input = input.Replace( 'Ä', '[' );
            input = input.Replace( 'Ö', '\\' );
            input = input.Replace( 'Ü', ']' );
            input = input.Replace( '£', '^' );
            input = input.Replace( 'ä', '{' );
            input = input.Replace( 'ö', '|' );
            input = input.Replace( 'ü', '}' );
            input = input.Replace( 'ß', '~' );

            return input;
        }

        private static string removeChar( string s, char c )
        {
            string r = "";
            for ( int i = 0; i < s.Length; i++ )
            {
                if ( s[i] != c )
                {
                    r += s[i];
                }
            }
            return r;
        }

        /// <summary>
        /// Appends the unpadded uppercase hex code of each character below 128 and drops the rest.
        /// "A" plus a newline gives "41" followed by "A", so "41A".
        /// </summary>
        public static string toHex( string input )
        {
            string sRet = "";
            for ( int i = 0; i < input.Length; i++ )
            {
                if ( input[i] < 128 )
                {
                    sRet += intToHex( input[i] );
                }
            }

            return sRet;
        }

        /// <summary>
        /// Throws if any character of input is outside the whitelist. Otherwise it returns input,
        /// mapped through utf82zka only when inputEncoding is exactly "utf8". A null input throws
        /// on Length.
        /// </summary>
        public static string convertInput( string input, string inputEncoding )
        {
            string strAllowed = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ*+-,./:@#`";
            // The whitelist is ASCII, so each UTF-8 byte equals its character code and can be
            // compared directly with a char below.
            Byte[] allowed = Encoding.UTF8.GetBytes( strAllowed );
            // The nine extra entries hold the characters that utf82zka maps from ("utf8"), or those
            // it maps to (any other encoding).
            int[] isAllowed = new int[allowed.Length + 9];
            string strMapped = ( inputEncoding == "utf8" ) ? "€ÄÖÜ£äöüß" : "$[\\]^{|}~";

            for ( int i = 0; i < allowed.Length; i++ )
            {
                isAllowed[i] = allowed[i];
            }
            for ( int i = 0; i < strMapped.Length; i++ )
            {
                isAllowed[allowed.Length + i] = strMapped[i];
            }

            // Each input character is checked against the whole table, and the exception message
            // quotes the complete input.
            for ( int i = 0; i < input.Length; i++ )
            {
                bool isChar = false;
                for ( int j = 0; j < isAllowed.Length; j++ )
                {
                    if ( input[i] == isAllowed[j] )
                    {
                        isChar = true;
                    }
                }

                if ( !isChar )
                {
                    throw new Exception( "'" + input + "' contains illegal characters" );
                }
            }

            if ( inputEncoding == "utf8" )
            {
                return utf82zka( input );
            }

            return input;
        }
    }
}
