using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using FDataSdKartRepair;
using Xunit;

namespace NetTests
{
    /// <summary>
    /// Constants'ın işleri, örnekteki gibi, socat çiftinin öbür ucundaki cihaz yerine geçene karşı.
    /// </summary>
    [Collection("Kart")]
    public class SdKartTestleri
    {
        /// <summary>
        /// Shared through the "Kart" collection, so tests using the one port and the static
        /// Constants state never run in parallel.
        /// </summary>
        private readonly KartDuzenegi _d;

        public SdKartTestleri(KartDuzenegi d)
        {
            _d = d;
            // Every test starts with the port closed: the first SerialPortAcKapat below must open
            // it, and the first PaketYukle in CihazHataDurumuBasarisizlik must find it closed.
            _d.PortuKapat();
        }

        [Fact]
        public void PortAdiVePortAcKapat()
        {
            Assert.False(Constants.PortNameDegistir("").IsSuccess);
            Assert.Equal(_d.PortA, Constants.PortName);
            Assert.Contains("Açıldı", Constants.SerialPortAcKapat().Message);
            Assert.Contains("Kapatıldı", Constants.SerialPortAcKapat().Message);

            // A nonexistent name is accepted; the error only shows when the port is opened.
            Assert.True(Constants.PortNameDegistir(_d.PortA + "-yok").IsSuccess);
            var sonuc = Constants.SerialPortAcKapat();
            // Restored before the assertion so a failure here does not leave later tests on the
            // missing port.
            Constants.PortNameDegistir(_d.PortA);
            Assert.False(sonuc.IsSuccess);
            Assert.Contains("Açılamadı", sonuc.Message);
        }

        [Fact]
        public void ModulGirCikVeReset()
        {
            Assert.True(Constants.ModulGir().IsSuccess);
            Assert.True(_d.ModulDurumuBekle(true));
            Constants.SerialPortAcKapat();
            Assert.True(Constants.ModulCik().IsSuccess);
            Assert.True(_d.ModulDurumuBekle(false));

            Assert.True(Constants.ModulGir().IsSuccess);
            Assert.True(_d.ModulDurumuBekle(true));
            Assert.True(Constants.Reset().IsSuccess);
            Assert.True(_d.ModulDurumuBekle(false));
        }

        [Fact]
        public void DosyalariSil()
        {
            var dosyalar = new[] { "OBD/a", "OBD/b", "OBD/yok" };
            Directory.CreateDirectory(_d.KartDosyasi("OBD"));
            File.WriteAllText(_d.KartDosyasi("OBD/a"), "a");
            File.WriteAllText(_d.KartDosyasi("OBD/b"), "b");

            var sonuclar = Constants.DosyaSil(dosyalar);

            // The missing OBD/yok also counts as success and still gets its own event.
            Assert.All(sonuclar, s => Assert.True(s.IsSuccess, s.Message));
            Assert.Equal(new[] { "sil 0/3 OBD/a", "sil 1/3 OBD/b", "sil 2/3 OBD/yok" }, _d.Olaylar);
            Assert.Empty(Directory.GetFiles(_d.KartDosyasi("OBD")));
        }

        [Fact]
        public void DosyaOlustur()
        {
            const string anahtar = "OBD/DATA_TB/FDATA/fdata1000";
            Assert.True(Constants.DosyaOlustur(anahtar).IsSuccess);
            Assert.Equal(new[] { "olustur 4/7 " + anahtar }, _d.Olaylar);
            Assert.True(File.Exists(_d.KartDosyasi(anahtar)));
        }

        [Fact]
        public void TabloDosyasiniPaketlerleYukle()
        {
            // 5000 bytes at 2048 per packet split as 2048 + 2048 + 904, hence packets 0 to 2.
            var tablo = Dosyalar.Dosya.First(); // fdata000, 5000 bayt
            Constants.DosyaOlustur(tablo.Key);
            _d.Olaylar.Clear();

            var sonuc = Constants.PaketYukle(tablo);

            Assert.True(sonuc.IsSuccess, sonuc.Message);
            Assert.Equal(new[] { 0, 1, 2 }.Select(i => $"paket {i}/3 {tablo.Key}"), _d.Olaylar);
            Assert.Equal(tablo.Value, File.ReadAllBytes(_d.KartDosyasi(tablo.Key)));
        }

        /// <summary>
        /// Exactly 2048 bytes make one packet with no empty trailing one; zero bytes send none yet
        /// still succeed.
        /// </summary>
        [Theory]
        [InlineData(2048, 1)]
        [InlineData(0, 0)]
        public void PaketBolme(int uzunluk, int paketSayisi)
        {
            var dosya = new KeyValuePair<string, byte[]>("bolme", Enumerable.Range(0, uzunluk).Select(i => (byte)i).ToArray());
            Constants.DosyaOlustur(dosya.Key);
            _d.Olaylar.Clear();

            Assert.True(Constants.PaketYukle(dosya).IsSuccess);
            Assert.Equal(paketSayisi, _d.Olaylar.Count);
            Assert.Equal(dosya.Value, File.ReadAllBytes(_d.KartDosyasi(dosya.Key)));
        }

        [Fact]
        public void CihazHataDurumuBasarisizlik()
        {
            // Port kapalıyken paket yazılamaz: yükleme başarısızdır.
            Assert.False(Constants.PaketYukle(new KeyValuePair<string, byte[]>("kapali", new byte[10])).IsSuccess);

            // Kart klasörünün dışındaki bir yol ve açık dosya yokken gelen paket: durum 01.
            Assert.False(Constants.DosyaSil("../disari").IsSuccess);
            Assert.False(Constants.DosyaOlustur("../disari").IsSuccess);
            Assert.Empty(_d.Olaylar); // DosyaOlusturuldu yalnız durum 00 ile gelir

            Constants.DosyaOlustur("kapali");
            // An empty upload sends no packet (see PaketBolme); the 10-byte upload below is then
            // expected to fail at packet 0.
            Constants.PaketYukle(new KeyValuePair<string, byte[]>("kapali", new byte[0]));
            _d.Olaylar.Clear();
            var sonuc = Constants.PaketYukle(new KeyValuePair<string, byte[]>("kapali", new byte[10]));
            Assert.False(sonuc.IsSuccess);
            Assert.StartsWith("Paket Yükleme Başarısız.Paket No : 0", sonuc.Message);
            Assert.Empty(_d.Olaylar);
        }

        [Fact]
        public void SessizCihazBasarisizlik()
        {
            // Öbür ucunda cihaz olmayan bir socat çifti: komuta hiç cevap gelmez. Port, çift
            // kapanmadan önce kapatılır: ucu kopan bir pty'ye yazma, .NET'in Linux seri portunda
            // hiç bitmeyebilir.
            var kok = Directory.CreateTempSubdirectory().FullName;
            var sessiz = Path.Combine(kok, "A");
            var socat = KartDuzenegi.CiftAc(sessiz, Path.Combine(kok, "B"));
            Constants.PortNameDegistir(sessiz);

            // Run on a task so a read that never gets an answer cannot hang the test; ten seconds
            // bounds the wait.
            var sil = Task.Run(() => Constants.DosyaSil("OBD/a"));
            var bitti = sil.Wait(TimeSpan.FromSeconds(10));
            // Cleanup runs before the asserts so a failed assertion still leaves the port closed
            // and Constants pointed back at PortA.
            _d.PortuKapat();
            Constants.PortNameDegistir(_d.PortA);
            socat.Kill();
            socat.WaitForExit();
            Directory.Delete(kok, true);

            Assert.True(bitti, "Cevap gelmeyen okuma bitmedi");
            Assert.False(sil.Result.IsSuccess);
        }
    }
}
