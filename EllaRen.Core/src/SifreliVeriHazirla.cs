using System;
using System.Security.Cryptography;
using FDataSdKartRepair;

namespace EllaRen.Core
{
    /// <summary>
    /// AES şifrelemesi uygulanan datalar üzerinde temizleme, şifre çözme, seriport cihazlarına gönderilebilecek duruma getirme gibi işlemleri gerçekleştiren metodlar
    /// </summary>
    public static class SifreliVeriHazirla
    {
        /// <summary>
        /// AES şifreleme yapılmış bir veriyi seriport yardımıyla dışarıya göndermeye hazır hale getirmeye yarayan metod
        /// </summary>
        public static NIslemSonuc<string> SeriportHazirla(this string data)
        {
            NIslemSonuc<string> res = new NIslemSonuc<string>() { Data = "", IsSuccess = false, Message = "" };

            // Keeps the last six characters as the trailer. Input shorter than seven characters
            // makes Substring throw.
            string bitirmeData = data.Substring(data.Length - 6, 6); //1B03 kısmı çıkartıldı
            //data bitişine 1B03 eklenmediğinden(şifreleme yapılmadan önce) checksum dışarıdan veri girişinde manuel ekleniyordu
            //artık otomatik eklenecek.

            data = data.Substring(1, data.Length - 7); //1. karakterde tipi belirtiliyordu, onu da sildik
            // The checksum covers only the stripped payload. The type character and the trailer
            // are not included.
            string checksum = FDataSdKartRepair.Core.ChecksumHazirla(data);

            // Counts payload bytes as two hex characters each, plus one, before the checksum and
            // trailer are appended. For example, 20 hex characters give 10 + 1 = 11, which is
            // written as "000B".
            int komutSayisi = (data.Length / 2) + 1;
            data = LogicalOperations.AesSifreliYazdir(data + checksum + bitirmeData);

            // The prefix is "e" followed by exactly four uppercase hex digits, so counts above
            // FFFF would widen the field.
            res.Data = "e" + komutSayisi.ToString("X4") + data;
            //string convert işlemindeki "X" yazılan harflerin büyük ve küçük olmasını belirliyor.
            //"X" leri "x" e çevirmemiz "074B"yi "074b" gibi yazdırıyor
            res.IsSuccess = true;
            res.Message = "Seriport İçin Şifreli Data Hazırlandı";

            return res;
        }

        /// <summary>
        /// içinde artık değer barındıran ya da şifreleme yapılmış veriyi(mesela "07 52 DF D2 C6 55 32 05 07 50 F4 4C B1 2C 27 A8 22 DE 23 58 0F 1B 03")
        /// "e0" ya da "p07" işaretinden sonraki verilerin alınıp gerekiyorsa şifre çözmeye göndererek şifresiz(mesela "05 07 52 DF D2 32 05 05 07 50 F4 22 DE 23 58 0F 1B 03") hale getiren metod
        /// </summary>
        public static NIslemSonuc<string> DataTemizle(this string data)
        {
            NIslemSonuc<string> res = new NIslemSonuc<string>() { Data = "", IsSuccess = false, Message = "" };

            int sayac;
            // "e00" is tested before "e0" because any text containing "e00" also contains "e0".
            // The first match decides the branch.
            if (data.IndexOf("e00", StringComparison.Ordinal) >= 0)
            {
                // The +1 skips only the "e", so the "00" stays at the start of the text passed to
                // aesCoz.
                sayac = data.IndexOf("e00", StringComparison.Ordinal) + 1;
                res.Data = LogicalOperations.aesCoz(data.Substring(sayac, data.Length - (sayac)));
                res.IsSuccess = true;
                res.Message = "Şifreli Data Çözümlendi";
            }
            else if (data.IndexOf("e0", StringComparison.Ordinal) >= 0)
            {
                sayac = data.IndexOf("e0", StringComparison.Ordinal) + 1;
                res.Data = LogicalOperations.aesCoz(data.Substring(sayac, data.Length - (sayac)));
                res.IsSuccess = true;
                res.Message = "Şifreli Data Çözümlendi";
            }
            else if (data.IndexOf("e01", StringComparison.Ordinal) >= 0)
            {
                sayac = data.IndexOf("e01", StringComparison.Ordinal) + 1;
                res.Data = LogicalOperations.aesCoz(data.Substring(sayac, data.Length - (sayac)));
                res.IsSuccess = true;
                res.Message = "Şifreli Data Çözümlendi";
            }
            else if (data.IndexOf("p07", StringComparison.Ordinal) >= 0)
            {
                // No +1 and no decryption here. The reply is returned from the "p07" marker
                // onward, with the marker included.
                sayac = data.IndexOf("p07", StringComparison.Ordinal);
                res.Data = data.Substring(sayac, data.Length - (sayac));
                res.IsSuccess = true;
                res.Message = "Şifreli Data Çözümlendi";
            }
            else
            {
                // Without a known marker the input is returned unchanged and IsSuccess stays
                // false.
                res.Data = data;
            }

            return res;
        }
    }
}
