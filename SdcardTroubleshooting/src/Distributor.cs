/*
 * Holds a name and a code; ToString returns the name for display.
 */
namespace SdcardTroubleshooting
{
    public class Distributor
    {
        public string Ad { get; set; }
        public string Sifre { get; set; }

        public override string ToString()
        {
            return Ad;
        }
    }
}
