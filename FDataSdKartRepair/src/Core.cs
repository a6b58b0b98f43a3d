/*
 * Helpers for the hex-text protocol: conversions between hex strings, bytes and characters; the
 * one-byte additive checksum that Komut appends to each command; and a value derived from fixed
 * positions in a device reply. ChecksumHazirla relies on HexStr2ByteArray to parse its input.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace FDataSdKartRepair
{
    internal static class Core
    {
        /// <summary>
        /// XORs the hex pairs at offsets 9, 11, 13 and 15 with 0xA0, 0xB1, 0xC2 and 0xD3 and
        /// returns eight uppercase hex digits; for example, pairs A0, B1, C2 and D3 give
        /// "00000000". A string that is too short or contains a non-hex pair returns an empty
        /// string.
        /// </summary>
        public static string SeriNoHesapla(this string data)
        {
            try
            {
                var result = "";
                result += (byte.Parse(data.Substring(9, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture) ^ 0xA0)
                    .ToString("X2");
                result += (byte.Parse(data.Substring(11, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture) ^ 0xB1)
                    .ToString("X2");
                result += (byte.Parse(data.Substring(13, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture) ^ 0xC2)
                    .ToString("X2");
                result += (byte.Parse(data.Substring(15, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture) ^ 0xD3)
                    .ToString("X2");

                return result;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Sums the bytes modulo 256 and returns two hex digits, skipping a leading "p". Example:
        /// "0102FF" gives 1+2+255 = 258, and 258 mod 256 = 2, so "02". Empty input gives "00", and
        /// an odd length throws.
        /// </summary>
        public static string ChecksumHazirla(this string data)
        {
            if (data.Length == 0)
                return "00";

            if (data.Substring(0, 1) == "p")
                data = data.Remove(0, 1);

            var veriler = data.HexStr2ByteArray();
            return veriler.Aggregate((byte) 0x00, (current, t) => (byte) (current + t)).ToString("X2");
        }

        /// <summary>
        /// An odd length throws ArgumentException, and a non-hex pair throws from byte.Parse.
        /// </summary>
        public static IEnumerable<byte> HexStr2ByteArray(this string hexStr)
        {
            if (hexStr.Length%2 != 0)
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
                                                          "Veri Uzunluğu 2 Ve Katları Şeklinde Olmalıdır."));

            var result = new byte[hexStr.Length/2];
            for (var i = 0; i < result.Length; i++)
            {
                var newstr = hexStr.Substring(i*2, 2);
                result[i] = byte.Parse(newstr, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            return result;
        }

        /// <summary>
        /// Each pair becomes one character, and a trailing odd digit is ignored. Any invalid pair
        /// makes the whole result empty.
        /// </summary>
        public static string Hex2Ascii(this string hex)
        {
            var returnStr = new StringBuilder();
            try
            {
                for (var i = 0; i <= hex.Length - 2; i += 2)
                    returnStr.Append(Convert.ToString(Convert.ToChar(int.Parse(hex.Substring(i, 2),
                                                                               NumberStyles.HexNumber))));
            }
            catch (Exception)
            {
                return "";
            }
            return returnStr.ToString();
        }

        /// <summary>
        /// Digits are not padded: 'A' (65) gives "41", but codes below 0x10 give one digit.
        /// </summary>
        public static string Ascii2Hex(this string ascii)
        {
            var sb = new StringBuilder();
            foreach (var c in ascii)
                sb.Append(Convert.ToInt32(c).ToString("X"));
            return sb.ToString().ToUpper();
        }

        public static string ByteArray2Str(this byte[] data)
        {
            return Encoding.GetEncoding(1254).GetString(data, 0, data.Length);
        }

        /// <summary>
        /// For example, bytes 0x0A and 0xFF become "0AFF".
        /// </summary>
        public static string ByteArray2HexString(this byte[] data)
        {
            return BitConverter.ToString(data).Replace("-", "");
        }
    }
}
