using System;

namespace FDataSdKartRepair
{
    /// <summary>
    /// One progress report: position, total count, current file and its IslemAsama stage, all set
    /// through the constructor and changeable afterwards.
    /// </summary>
    public class RepairProgresChangedEventArgs : EventArgs
    {
        public RepairProgresChangedEventArgs(int sira,int toplam,string dosya, IslemAsama islem)
        {
            Sira = sira;
            Toplam = toplam;
            Dosya = dosya;
            Islem = islem;
        }
        /// <summary>
        /// Sıra No
        /// </summary>
        public int Sira { get; set; }
        /// <summary>
        /// Toplam Dosya sayısı
        /// </summary>
        public int Toplam { get; set; }
        /// <summary>
        /// İşlente olan dosya
        /// </summary>
        public string Dosya { get; set; }
        /// <summary>
        /// İşlem Cinsi
        /// </summary>
        public IslemAsama Islem { get; set; }
    }
}
