using System;
using System.Security.Cryptography;
using System.Text;

namespace EllaRen.Core
{
    /// <summary>
    /// Cihaz protokolünün hex metin üzerindeki AES şifrelemesi (ECB, PKCS7 dolgu).
    /// </summary>
    public static class LogicalOperations
    {
        /// <summary>
        /// Yer tutucu anahtar: cihazın gerçek anahtarı depoda bulunmuyor.
        /// </summary>
        private static readonly byte[] Anahtar = Encoding.ASCII.GetBytes("YER-TUTUCU-ANAHT");

        /// <summary>
        /// Hex olarak verilen datayı şifreler, şifreli datayı büyük harfli hex olarak döner.
        /// </summary>
        public static string AesSifreliYazdir(string hex)
        {
            using (var aes = AesOlustur())
            using (var sifreleyici = aes.CreateEncryptor())
            {
                var veri = HexByte(hex);
                return BitConverter.ToString(sifreleyici.TransformFinalBlock(veri, 0, veri.Length)).Replace("-", "");
            }
        }

        /// <summary>
        /// DataTemizle'nin verdiği datayı (4 haneli komut sayısı ve ardından şifreli hex) çözer,
        /// şifresiz hex'i döner.
        /// </summary>
        public static string aesCoz(string s)
        {
            using (var aes = AesOlustur())
            using (var cozucu = aes.CreateDecryptor())
            {
                var veri = HexByte(s.Substring(4));
                return BitConverter.ToString(cozucu.TransformFinalBlock(veri, 0, veri.Length)).Replace("-", "");
            }
        }

        private static Aes AesOlustur()
        {
            var aes = Aes.Create();
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = Anahtar;
            return aes;
        }

        private static byte[] HexByte(string hex)
        {
            var sonuc = new byte[hex.Length / 2];
            for (var i = 0; i < sonuc.Length; i++)
                sonuc[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return sonuc;
        }
    }
}
