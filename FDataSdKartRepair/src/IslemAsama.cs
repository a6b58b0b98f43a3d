namespace FDataSdKartRepair
{
    /// <summary>
    /// Kart üzerinde yapılan işlemin aşaması.
    /// </summary>
    public enum IslemAsama
    {
        /// <summary>
        /// Dosya siliniyor.
        /// </summary>
        Siliniyor,

        /// <summary>
        /// Dosya oluşturuluyor.
        /// </summary>
        Olusturuluyor,

        /// <summary>
        /// Dosya paketler halinde yükleniyor.
        /// </summary>
        Yukleniyor
    }
}
