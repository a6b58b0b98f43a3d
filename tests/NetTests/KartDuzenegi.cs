using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using DeviceStandIn;
using FDataSdKartRepair;
using Xunit;

namespace NetTests
{
    /// <summary>
    /// socat ile bir pseudo-terminal çifti açar; A ucunda Constants, B ucunda cihaz yerine geçen
    /// CardDevice çalışır. Kartın dosyaları Klasor altında durur.
    /// </summary>
    public sealed class KartDuzenegi : IDisposable
    {
        private readonly string _kok = Path.Combine(Path.GetTempPath(), "kart-" + Guid.NewGuid().ToString("N"));
        private readonly Process _socat;
        public readonly CardDevice Cihaz;
        public readonly string PortA, Klasor;
        public readonly List<string> Olaylar = new List<string>();

        public KartDuzenegi()
        {
            Directory.CreateDirectory(_kok);
            PortA = Path.Combine(_kok, "A");
            var portB = Path.Combine(_kok, "B");
            Klasor = Path.Combine(_kok, "kart");
            try
            {
                // Process.Start throws Win32Exception when socat cannot be started.
                _socat = CiftAc(PortA, portB);
            }
            catch (Win32Exception ex)
            {
                // Dispose is not used here because _socat is still null.
                Directory.Delete(_kok, true);
                throw new InvalidOperationException("socat bulunamadı (apt-get install socat)", ex);
            }
            // CiftAc returns after at most 5 seconds even if the links never appeared.
            if (!File.Exists(PortA) || !File.Exists(portB))
            {
                // Cihaz is still null here, which Dispose allows.
                Dispose();
                throw new InvalidOperationException("socat port çiftini açamadı");
            }

            // The device on B is started before the code under test is pointed at A, so frames
            // sent on A have a reader.
            Cihaz = new CardDevice(portB, Klasor, TextWriter.Null);
            Cihaz.Start();
            Constants.PortNameDegistir(PortA);
            Constants.DosyaSilindi += (s, e) => Olaylar.Add($"sil {e.DosyaSiraNo}/{e.ToplamDosyaSayisi} {e.DosyaAdi}");
            Constants.DosyaOlusturuldu += (s, e) => Olaylar.Add($"olustur {e.DosyaSiraNo}/{e.ToplamDosyaSatisi} {e.DosyaAdi}");
            Constants.PaketYuklendi += (s, e) => Olaylar.Add($"paket {e.PaketNo}/{e.ToplamPaketSayisi} {e.DosyaAdi}");
        }

        /// <summary>socat ile uçları a ve b olan bir pseudo-terminal çifti açar, uçlar görünene dek bekler.</summary>
        public static Process CiftAc(string a, string b)
        {
            var socat = Process.Start(new ProcessStartInfo("socat",
                $"pty,raw,echo=0,link={a} pty,raw,echo=0,link={b}") { RedirectStandardError = true });
            // Polls up to 50 times at 100 ms, about 5 seconds, for both links.
            for (var i = 0; i < 50 && !(File.Exists(a) && File.Exists(b)); i++)
                Thread.Sleep(100);
            return socat;
        }

        /// <summary>Kart klasöründeki dosyanın yolu.</summary>
        public string KartDosyasi(string anahtar) => Path.Combine(Klasor, anahtar);

        /// <summary>Portu kapalı bırakır (SerialPortAcKapat durumu tersine çevirir).</summary>
        public void PortuKapat()
        {
            // The call toggles the port. If it reports having opened it, a second call closes it,
            // so the port ends up closed either way.
            if (Constants.SerialPortAcKapat().Message.Contains("Açıldı"))
                Constants.SerialPortAcKapat();
            // Events are cleared so that each test sees only its own.
            Olaylar.Clear();
        }

        /// <summary>Cihaz, çerçeveyi kendi iş parçacığında işler: modül durumunu bekler.</summary>
        public bool ModulDurumuBekle(bool beklenen)
        {
            // Waits at most about 5 seconds. The result tells whether the expected state was
            // reached.
            for (var i = 0; i < 50 && Cihaz.InModuleMode != beklenen; i++)
                Thread.Sleep(100);
            return Cihaz.InModuleMode == beklenen;
        }

        public void Dispose()
        {
            Cihaz?.Dispose();
            // The process is waited for before its folder, which holds the links, is deleted.
            _socat.Kill();
            _socat.WaitForExit();
            Directory.Delete(_kok, true);
        }
    }

    /// <summary>
    /// The fixture, its ports and the static Constants are shared, so tests in this collection must
    /// not run in parallel.
    /// </summary>
    [CollectionDefinition("Kart", DisableParallelization = true)]
    public class KartKoleksiyonu : ICollectionFixture<KartDuzenegi>
    {
    }
}
