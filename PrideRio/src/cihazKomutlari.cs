/*
 * Builds command strings for a device as hex text starting with "p". Fixed commands are returned
 * as constants, while path commands hex-encode the path, add a 00 terminator and end with a
 * one-byte additive checksum over the hex after "p". File upload reads the file in 2048-byte
 * chunks through dosyaIslemleri. The class keeps no state besides its helpers and the chunk size.
 */
using System;
using System.Globalization;

namespace PrideRio
{
    class cihazKomutlari
    {
        turDonusumlari td = new turDonusumlari();
        dosyaIslemleri di = new dosyaIslemleri();

        /// <summary>
        /// Chunk size in bytes, so packet n starts at byte n * 2048 of the file.
        /// </summary>
        int maxDosyaBoyu = 1024 * 2;

        /// <summary>
        /// Parses the first four hex byte pairs of data and XORs each with its own fixed mask,
        /// giving eight uppercase hex digits. For example "A0B1C2D3" gives "00000000". Throws if
        /// data is shorter than eight characters or not hex.
        /// </summary>
        public string seriNoHesapla(string data)
        {
            string s = "";

            s += (byte.Parse(data.Substring(0, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture) ^ 0xa0).ToString("X2");
            s += (byte.Parse(data.Substring(2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture) ^ 0xb1).ToString("X2");
            s += (byte.Parse(data.Substring(4, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture) ^ 0xc2).ToString("X2");
            s += (byte.Parse(data.Substring(6, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture) ^ 0xd3).ToString("X2");

            return s;
        }

        /// <summary>
        /// Adds every piece as a byte with wraparound, so the sum is modulo 256. For example 0xFF +
        /// 0x02 gives "01".
        /// </summary>
        private string checkSumHesapla(string[] komut)
        {
            byte bayt, toplam = 0;

            for (int i = 0; i < komut.Length; i++)
            {
                bayt = (byte)Convert.ToInt32(komut[i], 16);
                toplam += bayt;
            }

            return toplam.ToString("X2");
        }

        public string seriNoCek()
        {
            return "p010704020E";
        }

        public string spBaglantiKes()
        {
            return "p01079FA74E";
        }

        public string reset()
        {
            return "p010704FF0B";
        }

        public string cihazModulGir()
        {
            return "p010777E160";
        }

        public string cihazModulCik()
        {
            return "p010777E05F";
        }

        public string sdKartFormat()
        {
            return "p0107CC13E7";
        }

        public string dosyaOlustur(string path)
        {
            // Drops the first character of path before encoding. The checksum includes the 00
            // terminator, but a zero byte leaves the sum unchanged, so it equals the form used in
            // dosyaAc.
            string komut = "p0107CC01" + td.ascii2Hex(path.Substring(1)) + "00";
            komut += checkSumHesapla(td.str2strarray(komut.Substring(1)));
            return komut;
        }

        public string dosyaAc(string path)
        {
            string komut = "p0107CC02" + td.ascii2Hex(path) + "00" + checkSumHesapla(td.str2strarray("0107CC02" + td.ascii2Hex(path)));
            return komut;
        }

        public string dosyaOku(string paketNo)
        {
            string komut = "p0107CC050020" + paketNo + checkSumHesapla(td.str2strarray("0107CC050020" + paketNo));
            return komut;
        }

        public string dosyaPaketYolla(string path, int paket)
        {
            string komut = "p0107CCFE";
            string uzunluk = "0000";
            string paketNo = paket.ToString("X4");
            // Byte offset of the chunk; packet 3 reads from 6144 and is numbered "0003".
            int oku_boyu = paket * maxDosyaBoyu;
            byte[] okunan = di.dosyaOku(oku_boyu, path, maxDosyaBoyu);
            // dosyaOku gives null when the file or the range cannot be read; then there is no
            // packet to send.
            if (okunan == null)
                return null;
            string veri = td.ByteArray2hexStr(okunan);
            string toplam;

            int x = veri.Length / 2;
            // Length in bytes as four hex digits, e.g. a full 2048-byte chunk gives "0800".
            uzunluk = x.ToString("X4");

            // The checksum covers everything after "p": code, packet number, length and data.
            toplam = checkSumHesapla(td.str2strarray("0107CCFE" + paketNo + uzunluk + veri));
            return komut + paketNo + uzunluk + veri + toplam;
        }

        public string dosyaSil(string path)
        {
            string komut = "p0107CC08" + td.ascii2Hex(path) + "00";
            komut += checkSumHesapla(td.str2strarray(komut.Substring(1)));
            return komut;
        }

        public string dosyaKapat()
        {
            return "p0107CC07DB";
        }

        public string klasorOlustur(string path)
        {
            string komut = "p0107CC09" + td.ascii2Hex(path) + "00";
            komut += checkSumHesapla(td.str2strarray(komut.Substring(1)));
            return komut;
        }

        public string klasorSil(string path)
        {
            string komut = "p0107CC10" + td.ascii2Hex(path) + "00" + checkSumHesapla(td.str2strarray("0107CC10" + td.ascii2Hex(path)));
            return komut;
        }

        public string listeCek(string path)
        {
            string komut = "p0107CC11" + td.ascii2Hex(path) + "00" + checkSumHesapla(td.str2strarray("0107CC11" + td.ascii2Hex(path)));
            return komut;
        }


    }
}
