using System;
using EllaRen.Core;
using FDataSdKartRepair;

namespace SifreliVeriOrnek
{
    /// <summary>
    /// Bir komutu seriport için şifreleyip hazırlar, bir cevabı temizler.
    /// Kullanım: SifreliVeriOrnek [KOMUT] [CEVAP]
    /// KOMUT: tip karakteri, hex veri ve 6 karakterlik bitiş (varsayılan uydurma bir komut).
    /// CEVAP: cihazdan gelen çerçeve (varsayılan: hazırlanan komutun kendisi).
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            var komut = args.Length > 0 ? args[0] : "S0752DFD2C65532050F1B03";
            var hazir = komut.SeriportHazirla();
            Yaz("SeriportHazirla(" + komut + ")", hazir);

            var cevap = args.Length > 1 ? args[1] : hazir.Data;
            Yaz("DataTemizle(" + cevap + ")", cevap.DataTemizle());
        }

        /// <summary>
        /// İşlem sonucunu yazdırır.
        /// </summary>
        private static void Yaz(string islem, NIslemSonuc<string> sonuc)
        {
            Console.WriteLine("{0}\n  {1} {2}: {3}", islem, sonuc.IsSuccess ? "başarılı" : "BAŞARISIZ", sonuc.Message, sonuc.Data);
        }
    }
}
