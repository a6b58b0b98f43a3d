/*
 * Handler signature for Constants.DosyaOlusturuldu, raised after each file creation.
 */
namespace FDataSdKartRepair
{
    public delegate void DosyaOlusturulduHanler(object sender, DosyaOlusturEventArgs e);
}
