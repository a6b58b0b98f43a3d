/*
 * Handler signature for Constants.DosyaSilindi, raised after each batch delete.
 */
namespace FDataSdKartRepair
{
    public delegate void DosyaSilindiHandler(object sender, DosyaSilindiEventArgs e);
}
