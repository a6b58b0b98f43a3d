/*
 * Lists the files to be written to the device, each keyed by its path on the device and paired
 * with bytes embedded as application resources. The table is built when the type initializes, and
 * Constants.DosyaOlustur reads it to compute progress positions. Each entry has the KeyValuePair
 * shape that Constants.PaketYukle takes.
 */
using System.Collections.Generic;

namespace FDataSdKartRepair
{
    public static class Dosyalar
    {
        /// <summary>
        /// Holds seven entries. A key's position in enumeration order is the index that
        /// DosyaOlustur reports, and a path given there that is not a key reports 7. Keys are also
        /// sent to the device through Ascii2Hex, one character at a time.
        /// </summary>
        public static readonly Dictionary<string, byte[]> Dosya = new Dictionary<string,byte[]>
                                                                 {
                                                                     {
                                                                         "OBD/DATA_TB/FDATA/fdata000",
                                                                         Properties.Resources.fdata000
                                                                         },
                                                                     {
                                                                         "OBD/DATA_TB/FDATA/fdata001",
                                                                         Properties.Resources.fdata001
                                                                     },
                                                                     {
                                                                         "OBD/DATA_TB/FDATA/fdata002",
                                                                         Properties.Resources.fdata002
                                                                     },
                                                                     {
                                                                         "OBD/DATA_TB/FDATA/fdata003",
                                                                         Properties.Resources.fdata003
                                                                     },
                                                                     {
                                                                         "OBD/DATA_TB/FDATA/fdata1000",
                                                                         Properties.Resources.fdata1000
                                                                     },
                                                                     {
                                                                         "OBD/DATA_TB/FDATA/fdata2000",
                                                                         Properties.Resources.fdata2000
                                                                     },
                                                                     {
                                                                         "OBD/DATA_TB/FDATA/fdata3000",
                                                                         Properties.Resources.fdata3000
                                                                     }
                                                                     
                                                                 };
    }
}
