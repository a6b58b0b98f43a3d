using System;
using EllaRen.Core;
using Xunit;

namespace NetTests
{
    public class SifreliVeriTestleri
    {
        // Tip karakteri "X", 10 baytlık veri, 6 karakterlik bitiş.
        private const string Komut = "X0102030405060708090AAB1B03";
        /// <summary>
        /// 37 is the checksum, the low byte of the data byte sum: 1 + 2 + … + 10 = 55 = 0x37.
        /// </summary>
        private const string Sifresiz = "0102030405060708090A" + "37" + "AB1B03";

        [Fact]
        public void SeriportHazirla()
        {
            var sonuc = Komut.SeriportHazirla();
            Assert.True(sonuc.IsSuccess);
            Assert.Matches("^e000B[0-9A-F]{32}$", sonuc.Data);
        }

        [Fact]
        public void DataTemizleSifreyiCozer()
        {
            var sonuc = ("gürültü" + Komut.SeriportHazirla().Data).DataTemizle();
            Assert.True(sonuc.IsSuccess);
            Assert.Equal(Sifresiz, sonuc.Data);
        }

        /// <summary>
        /// The count is data bytes plus one checksum byte: 0 gives 0001, 2 give 0003, 10 give 000B;
        /// 0xFF + 0x02 = 0x101 leaves checksum 01.
        /// </summary>
        [Theory]
        [InlineData("X" + "AB1B03", "0001", "00AB1B03")]
        [InlineData("XFF02" + "001B03", "0003", "FF0201001B03")]
        public void SayiVeChecksum(string komut, string sayi, string sifresiz)
        {
            var hazir = komut.SeriportHazirla().Data;
            Assert.Equal(sayi, hazir.Substring(1, 4));
            Assert.Equal(sifresiz, hazir.DataTemizle().Data);
        }

        /// <summary>
        /// Text before p07 is dropped; with no marker the call fails and returns the input
        /// unchanged.
        /// </summary>
        [Theory]
        [InlineData("xx p0701CD0800DD", true, "p0701CD0800DD")]
        [InlineData("bozuk", false, "bozuk")]
        public void DataTemizleIsaretler(string cerceve, bool basarili, string beklenen)
        {
            var sonuc = cerceve.DataTemizle();
            Assert.Equal(basarili, sonuc.IsSuccess);
            Assert.Equal(beklenen, sonuc.Data);
        }

        [Fact]
        public void SifreliIsaretP07OnundeGelir()
        {
            Assert.Equal(Sifresiz, ("p07" + Komut.SeriportHazirla().Data).DataTemizle().Data);
        }

        [Fact]
        public void KisaGirdiHata()
        {
            Assert.Throws<ArgumentOutOfRangeException>(() => "X1B03".SeriportHazirla());
        }
    }
}
