/*
 * Progress data for Constants.DosyaOlusturuldu: the created file's position among the
 * Dosyalar.Dosya keys, the key count, and the file's device path.
 */
using System;

namespace FDataSdKartRepair
{
    public class DosyaOlusturEventArgs : EventArgs
    {
        public DosyaOlusturEventArgs(int dosyaSirano, int toplamDosyaSayisi, string dosyaAdi)
        {
            DosyaSiraNo = dosyaSirano;
            ToplamDosyaSatisi = toplamDosyaSayisi;
            DosyaAdi = dosyaAdi;
        }

        public int DosyaSiraNo { get; set; }

        public int ToplamDosyaSatisi { get; set; }

        public string DosyaAdi { get; set; }
    }
}
