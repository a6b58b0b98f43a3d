/*
 * Conversion helpers between text, hex strings and byte arrays that keep no state and work only on
 * their arguments. Hex output is upper case with no separators, and hex input is read as two
 * digits per byte.
 */
using System;
using System.Linq;
using System.Text;

namespace PrideRio
{
    class turDonusumlari
    {
        /// <summary>
        /// A char above 0xFF gives more than two digits, so U+011F gives "11F" and the pairs no
        /// longer line up.
        /// </summary>
        public string ascii2Hex(string giris)
        {
            StringBuilder sb = new System.Text.StringBuilder();

            for (int i = 0; i < giris.Length; i++)
            {
                // Two digits per character, so a character below 0x10 is padded: "AB" gives "4142"
                // and "\n" gives "0A".
                sb.Append(Convert.ToInt32(giris[i]).ToString("X2"));
            }

            return sb.ToString().ToUpper();
        }
        public string ByteArray2Str(Byte[] data)
        {
            // Decodes with Windows code page 1254 (Turkish), one character per byte.
            String result = Encoding.GetEncoding(1254).GetString(data, 0, data.Length);
            return result;
        }
        public string ByteArray2hexStr(byte[] dBytes)
        {

            // BitConverter gives "0A-FF", and removing the dashes leaves "0AFF".
            string hexString = BitConverter.ToString(dBytes);
            hexString = hexString.Replace("-", "");
            return hexString;
        }
        public string HexString2Ascii(string hexString)
        {
            StringBuilder sb = new StringBuilder();
            // Each digit pair becomes the char with that code, not a code page 1254 character. An
            // odd last digit is skipped, so "414" gives "A".
            for (int i = 0; i <= hexString.Length - 2; i += 2)
            {
                sb.Append(Convert.ToString(Convert.ToChar(int.Parse(hexString.Substring(i, 2),
                System.Globalization.NumberStyles.HexNumber))));
            }

            return sb.ToString();
        }
        public string HexString2AsciiTable(string hexString)
        {
            byte[] byteArr = new byte[1];
            // The whole string must be a single byte value from 0 to FF; anything larger overflows
            // and throws.
            byteArr[0] = byte.Parse(hexString, System.Globalization.NumberStyles.HexNumber);
            // Control codes show as "." and values from 0x80 up come out as "?", because ASCII has
            // no such characters.
            if (byteArr[0] < 32)
                return ".";
            else
                return System.Text.Encoding.ASCII.GetString(byteArr);
        }

        public byte[] StrToByteArray(string str)
        {
            // No byte order mark is emitted, and non-ASCII text takes two or more bytes per
            // character.
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            return encoding.GetBytes(str);
        }

        /// <summary>
        /// Belirtilen string değeri hexadecimal bir değer ise,.
        /// bu karakterleri byte dizisine çevirir.
        /// Örn; hexStr2ByteArray("FF") -.
        /// [0] -> 255 ,.
        /// Eleman Sayısı 1 olan bir dizi döner
        /// </summary>
        /// <param name="hexStr">Hex tipinden string</param>
        /// <returns>Byte Dizisi</returns>
        public byte[] hexStr2ByteArray(string hexStr)
        {
            // Odd length is rejected before any parsing. "0AFF" gives {10, 255}, while a non-hex
            // pair makes byte.Parse throw FormatException.
            if (hexStr.Length % 2 != 0)
                throw new ArgumentException(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Veri Uzunluğu 2 Ve Katları Şeklinde Olmalıdır.", hexStr));

            byte[] result = new byte[hexStr.Length / 2];

            for (int i = 0; i < result.Length; i++)
            {
                string tmpStr = hexStr.Substring(i * 2, 2);
                result[i] = byte.Parse(tmpStr,
                    System.Globalization.NumberStyles.HexNumber,
                    System.Globalization.CultureInfo.InvariantCulture);
            }
            return result;
        }
        /// <summary>
        /// Bir dizi steringi tek bir string yapar
        /// </summary>
        public string ConvertStringArrayToString(string[] array)
        {
            //
            // Concatenate all the elements into a StringBuilder.
            //
            StringBuilder builder = new StringBuilder();
            // A null element adds nothing.
            foreach (string value in array)
            {
                builder.Append(value);
            }
            return builder.ToString();
        }
        public string[] str2strarray(string str)
        {
           // Splits into two-character chunks, and an odd last character is dropped, so "ABC"
           // gives ["AB"].
           string[] strarray = new string[str.Length/2];
           for (int i = 0; i < str.Length/2; i++)
           {
               strarray[i] = str.Substring(i*2, 2);
           }
            return strarray;
        }
        public int hex2int(string str)
        {
            // Reads up to eight digits as a 32-bit pattern: "FF" gives 255 and "FFFFFFFF" gives
            // -1.
            int intval = Int32.Parse(str, System.Globalization.NumberStyles.HexNumber,
            System.Globalization.CultureInfo.InvariantCulture);

            return intval;
        }

       
    }
}
