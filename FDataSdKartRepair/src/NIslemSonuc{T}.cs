/*
 * Adds a payload; SeriPortOku stores the matched reply line here.
 */
namespace FDataSdKartRepair
{
    public class NIslemSonuc<T> : NIslemSonuc
    {
        public T Data { get; set; }
    }
}
