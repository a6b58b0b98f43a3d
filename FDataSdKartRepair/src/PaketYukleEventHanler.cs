/*
 * Handler signature for Constants.PaketYuklendi, raised after each acknowledged packet.
 */
namespace FDataSdKartRepair
{
    public delegate void PaketYukleEventHanler(object sender,PaketYukleEventArgs e);
}
