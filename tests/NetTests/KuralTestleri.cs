using System;
using System.IO;
using System.Linq;
using FDataSdKartRepair;
using Xunit;

namespace NetTests
{
    public class KuralTestleri
    {
        [Theory]
        [InlineData("0107", "08")]
        [InlineData("p0107", "08")]
        [InlineData("", "00")]
        [InlineData("FF02", "01")]
        public void Checksum(string veri, string beklenen)
        {
            // The cases fit a byte sum of hex pairs: 01+07 gives 08, and FF+02 gives 101, of which
            // 01 is kept. A leading "p" does not change the result, and an empty input gives "00".
            Assert.Equal(beklenen, veri.ChecksumHazirla());
        }

        [Fact]
        public void ChecksumTekUzunlukHata()
        {
            // An odd number of hex digits cannot be split into bytes.
            Assert.Throws<ArgumentException>(() => "010".ChecksumHazirla());
        }

        [Fact]
        public void KomutCerceveleri()
        {
            Assert.Equal("p010777E160C0", Komut.CihazModulGir);
            Assert.Equal("p0107CD08412F00" + "0107CD08412F00".ChecksumHazirla(), Komut.DosyaSil("A/"));
            Assert.StartsWith("p0107CD01412F00", Komut.DosyaOlustur("A/"));
            Assert.StartsWith("p0107CDFE00030388", Komut.PaketYukle(new byte[904], 3));
            foreach (var cerceve in new[] { Komut.CihazModulCik, Komut.SpBaglantiKes, Komut.Reset, Komut.DosyaKapat,
                                             Komut.DosyaOlustur("A/"), Komut.PaketYukle(new byte[] { 1, 0xAB }, 0) })
                Assert.Equal(cerceve.Substring(cerceve.Length - 2), cerceve.Substring(1, cerceve.Length - 3).ChecksumHazirla());
        }

        [Fact]
        public void ReadFileTabloKarsilastirma()
        {
            var klasor = Directory.CreateTempSubdirectory().FullName;
            // The same table is written to both files, so their contents match.
            var tablo = Dosyalar.Dosya["OBD/DATA_TB/FDATA/fdata000"];
            string a = Path.Combine(klasor, "a"), b = Path.Combine(klasor, "b");
            Assert.True(ReadFile.Create(a, tablo));
            Assert.True(ReadFile.Create(b, tablo));
            Assert.True(ReadFile.Contains(a, b));
            Assert.Equal(tablo.Skip(4096), ReadFile.ReadBytes(a, 4096, 904));

            tablo = (byte[])tablo.Clone();
            // 4999 is the last byte of the 904 read at 4096 (4096 + 904 = 5000). Flipping one bit
            // there is enough to make the files differ.
            tablo[4999] ^= 1;
            ReadFile.Create(b, tablo);
            Assert.False(ReadFile.Contains(a, b));
            Directory.Delete(klasor, true);
        }

        [Fact]
        public void ReadFileHatalari()
        {
            var klasor = Directory.CreateTempSubdirectory().FullName;
            string bos = Path.Combine(klasor, "bos"), dolu = Path.Combine(klasor, "dolu");
            File.WriteAllBytes(bos, new byte[0]);
            File.WriteAllBytes(dolu, new byte[100]);
            // An empty file is an error, not an empty result.
            Assert.Throws<Exception>(() => ReadFile.ReadBytes(bos));
            // 90 + 11 = 101 overruns the 100-byte file by one. 10 bytes fit exactly.
            Assert.Throws<Exception>(() => ReadFile.ReadBytes(dolu, 90, 11));
            Assert.Equal(10, ReadFile.ReadBytes(dolu, 90, 10).Length);
            // Creating a file in a missing folder returns false rather than throwing.
            Assert.False(ReadFile.Create(Path.Combine(klasor, "yok", "x"), new byte[1]));
            Directory.Delete(klasor, true);
        }

        [Fact]
        public void PrideRioHexDonusumuKarakterBasinaIkiHane()
        {
            // 007'nin komutlarındaki adlar ascii2Hex ile gider; ikişer hane okuyan çözüm aynı metni vermeli.
            var td = new PrideRio.turDonusumlari();
            Assert.Equal("A\tB", td.HexString2Ascii(td.ascii2Hex("A\tB")));
        }
    }
}
