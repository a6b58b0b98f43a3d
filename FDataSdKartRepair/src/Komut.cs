/*
 * Builds the text commands that Constants sends: "p" followed by hex digits, ending with the
 * two-digit checksum of everything after the "p". Fixed commands are computed once, at type
 * initialization. File commands add the path as hex ASCII with a "00" terminator, and packet
 * commands add a packet number and a length before the data.
 */
using System.Text;

namespace FDataSdKartRepair
{
    internal static class Komut
    {
        public static readonly string CihazModulGir = ("p010777E160") + "010777E160".ChecksumHazirla();
        public static readonly string CihazModulCik = ("p010777E05F") + "010777E05F".ChecksumHazirla();
        public static readonly string SpBaglantiKes = ("p01079F") + "01079F".ChecksumHazirla();
        public static readonly string Reset = ("p010704FC") + "010704FC".ChecksumHazirla();

        public static string DosyaSil(string path)
        {
            var sb = new StringBuilder().Append("p0107CD08" + path.Ascii2Hex() + "00");
            sb.Append(sb.ToString().Substring(1).ChecksumHazirla());
            return sb.ToString();
        }

        public static string DosyaOlustur(string path)
        {
            var sb = new StringBuilder().Append("p0107CD01" + path.Ascii2Hex() + "00");
            sb.Append(sb.ToString().Substring(1).ChecksumHazirla());
            return sb.ToString();
        }

        public static string PaketYukle(byte[] paket, int paketNo)
        {
            // Example: packet 2 of 904 bytes adds "0002" and "0388", then 1808 hex digits of data.
            var sb = new StringBuilder().Append("p0107CDFE").Append(paketNo.ToString("X4")).Append(paket.Length.ToString("X4")).Append(paket.ByteArray2HexString());
            return sb.Append(sb.ToString().Substring(1).ChecksumHazirla()).ToString();
        }

        public static readonly string DosyaKapat = ("p0107CD07DB") + "0107CD07DB".ChecksumHazirla();
    }
}
