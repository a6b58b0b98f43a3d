/*
 * Progress data for Constants.PaketYuklendi: the zero-based acknowledged packet number, the file's
 * total packet count, and its device path.
 */
using System;

namespace FDataSdKartRepair
{
   public class PaketYukleEventArgs : EventArgs
    {
        public PaketYukleEventArgs(int paketNo, int toplamPaketSayisi, string dosyaAdi)
        {
            PaketNo = paketNo;
            ToplamPaketSayisi = toplamPaketSayisi;
            DosyaAdi = dosyaAdi;
        }

        public int PaketNo { get; set; }

        public int ToplamPaketSayisi { get; set; }

        public string DosyaAdi { get; set; }
    }
}
