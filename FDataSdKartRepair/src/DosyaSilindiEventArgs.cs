/*
 * Progress data for Constants.DosyaSilindi: the name's zero-based position in the array given to
 * DosyaSil, the array length, and the name.
 */
using System;

namespace FDataSdKartRepair
{
    public class DosyaSilindiEventArgs : EventArgs
    {
        public DosyaSilindiEventArgs(int dosyaSirano, int toplamDosyaSayisi, string dosyaAdi)
        {
            DosyaSiraNo = dosyaSirano;
            ToplamDosyaSayisi = toplamDosyaSayisi;
            DosyaAdi = dosyaAdi;
        }

        public int DosyaSiraNo { get; set; }

        public int ToplamDosyaSayisi { get; set; }

        public string DosyaAdi { get; set; }
    }
}
