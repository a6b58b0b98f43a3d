using System;
using System.Linq;
using FDataSdKartRepair;

namespace SdKartOrnek
{
    /// <summary>
    /// Kütüphanenin kullanımı: karttaki tablo dosyalarını siler, yeniden oluşturup yükler.
    /// Kullanım: SdKartOrnek PORT (örneğin socat çiftinin "A" ucu)
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // Exactly one argument, the port, is required; otherwise the exit code is 2.
            if (args.Length != 1)
            {
                Console.Error.WriteLine("Kullanım: SdKartOrnek PORT");
                return 2;
            }

            Constants.DosyaSilindi += (s, e) =>
                Console.WriteLine("Silindi {0}/{1}: {2}", e.DosyaSiraNo + 1, e.ToplamDosyaSayisi, e.DosyaAdi);
            Constants.DosyaOlusturuldu += (s, e) =>
                Console.WriteLine("Oluşturuldu {0}/{1}: {2}", e.DosyaSiraNo + 1, e.ToplamDosyaSatisi, e.DosyaAdi);
            Constants.PaketYuklendi += (s, e) =>
                Console.WriteLine("Paket {0}/{1}: {2}", e.PaketNo + 1, e.ToplamPaketSayisi, e.DosyaAdi);

            // && tries entering the module only after the port changed. If either fails, the run
            // ends with 1 before any file is touched.
            var basarili = Yaz("PortNameDegistir", Constants.PortNameDegistir(args[0]))
                           && Yaz("ModulGir", Constants.ModulGir());
            if (!basarili)
                return 1;

            // Every file is deleted first. A failed delete is recorded but does not stop the run.
            foreach (var sonuc in Constants.DosyaSil(Dosyalar.Dosya.Keys.ToArray()))
                basarili &= Yaz("DosyaSil", sonuc);

            // For each file, the upload runs only if creating it worked. One file's failure does
            // not stop the next, since &= always evaluates its right side.
            foreach (var dosya in Dosyalar.Dosya)
                basarili &= Yaz("DosyaOlustur", Constants.DosyaOlustur(dosya.Key))
                            && Yaz("PaketYukle", Constants.PaketYukle(dosya));

            // Leaving the module is tried even after earlier failures.
            basarili &= Yaz("ModulCik", Constants.ModulCik());
            return basarili ? 0 : 1;
        }

        /// <summary>
        /// İşlem sonucunu yazdırır ve başarılı olup olmadığını döner.
        /// </summary>
        private static bool Yaz(string islem, NIslemSonuc sonuc)
        {
            Console.WriteLine("{0}: {1} {2}", islem, sonuc.IsSuccess ? "başarılı" : "BAŞARISIZ",
                              sonuc.Message.Replace("\r\n", " "));
            return sonuc.IsSuccess;
        }
    }
}
