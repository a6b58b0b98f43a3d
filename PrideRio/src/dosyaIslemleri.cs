/*
 * Prepares an update for a device's file store: it reads two list files from the temp folder
 * beside the executable and works out which files to copy, which to delete and which folders
 * exist. It also reads byte ranges from files under temp. ListeleriKontrolet takes the device's
 * current file list and runs silUdlOku, udlOku and yeniUdlOku in that order, and each step reads
 * arrays that the earlier ones filled. The results stay in the public arrays and counters for the
 * caller. Failures show a message box and return false or null, except in
 * guncellemeDosyalariniGenislet, which unpacks temp\sd.rar into temp and returns false without a
 * message.
 */
using System;
using System.IO;
using System.Windows;
using System.Security.Cryptography;
using System.Reflection;
using RARNET;

namespace PrideRio
{
    class dosyaIslemleri
    {
        /// <summary>
        /// Raw lines of temp\gdl.udl, replaced on each silUdlOku call.
        /// </summary>
        string[] silOkunanListe;
        /// <summary>
        /// Raw lines of temp\ydl.udl as last read by udlOku.
        /// </summary>
        public string[] okunanListe;
        /// <summary>
        /// Folder entries from ydl.udl. Each array here grows one slot per entry through
        /// Array.Resize, and its paired counter is the next write index.
        /// </summary>
        public string[] klasorListesi = new string[0];
        /// <summary>
        /// Device files to delete, filled by silUdlOku and then yeniUdlOku; sDosyaSayisi is its
        /// counter.
        /// </summary>
        public string[] silinecekDosyaListesi = new string[0];
        /// <summary>
        /// Files to copy to the device, with dosyaSayisi as its counter.
        /// </summary>
        public string[] dosyaListesi = new string[0];
        /// <summary>
        /// Every file named in ydl.udl, with oDosyaNo as its counter, whether or not it is copied.
        /// </summary>
        public string[] okunanDosyaListesi = new string[0];
        public string[] mevcutDosyaListesi = new string[0];
        /// <summary>
        /// Only sDosyaSayisi is reset, in silUdlOku; the other counters keep counting, so a second
        /// ListeleriKontrolet call on the same instance appends after the earlier entries.
        /// </summary>
        public int klasorSayisi;
        public int sDosyaSayisi;
        public int oDosyaNo;
        public int dosyaSayisi;

        /// <summary>
        /// Dosyanın belirtilen byte aralığındaki kısmını sapta byte dizisi olarak döndürür
        /// </summary>
        public byte[] dosyaOku(int offset, string dosyaYolu, int okunacakUzunluk)
        {
            try
            {
                string strExeFilePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                // The path is built from the executable's folder, so dosyaYolu must start with a
                // backslash: "\a.bin" gives "<folder>\temp\a.bin".
                strExeFilePath = strExeFilePath.Substring(0, strExeFilePath.LastIndexOf("\\")) + "\\temp" + dosyaYolu;
                // The file is closed on every way out, the exception included.
                using (FileStream fs = new FileStream(strExeFilePath, FileMode.Open, FileAccess.Read))
                {
                    BinaryReader br = new BinaryReader(fs);
                    // A range past the end is cut at the file's end: for a 100-byte file with
                    // offset 90 and length 20, 110 > 100, so 10 bytes are returned. An offset
                    // beyond the end gives a negative count, which ReadBytes rejects, so the
                    // caller gets null after the message.
                    if ((offset + okunacakUzunluk) > fs.Length)
                    {
                        fs.Seek(offset, SeekOrigin.Begin);
                        int uzunluk = (int)fs.Length - offset;
                        return br.ReadBytes(uzunluk);
                    }
                    fs.Seek(offset, SeekOrigin.Begin);
                    return br.ReadBytes(okunacakUzunluk);
                }
            }
            catch (Exception ex)
            {
              System.Windows.MessageBox.Show(ex.Message + "\r\nDosya Okuma Hatası");
                return null;
            }
        }

        /// <summary>
        /// Guncelleme dosyalarını temp klasörü altına çıkartır
        /// </summary>
        public bool guncellemeDosyalariniGenislet()
        {
            try
            {
                // These paths are relative, unlike the other methods, which build theirs from the
                // executable's folder.
                Decompressor dcRar = new Decompressor("temp\\sd.rar");
                dcRar.UnPackAll("temp\\");

                return true;

            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Klasödeki dosyaların güncellenmesi için bilgis hazırlar
        /// </summary>
        public bool ListeleriKontrolet(string[] cihazMevcutDosyaListesi)
        {
            mevcutDosyaListesi = cihazMevcutDosyaListesi;
            // The && chain fixes the order and stops at the first failure. udlOku checks
            // silinecekDosyaListesi from silUdlOku, and yeniUdlOku needs both that list and
            // okunanDosyaListesi.
            if (silUdlOku() && udlOku() && yeniUdlOku())
            { return true; }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Silinmesi gereken dosyaların listesini oluşturur
        /// </summary>
        private bool silUdlOku()
        {
            silOkunanListe = new string[0];
            // Resetting the counter makes the next Array.Resize cut silinecekDosyaListesi to one
            // slot, which drops entries from an earlier call.
            sDosyaSayisi = 0;
            try
            {
                string strExeFilePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                strExeFilePath = strExeFilePath.Substring(0, strExeFilePath.LastIndexOf("\\")) + "\\temp\\gdl.udl";
                silOkunanListe = File.ReadAllLines(@strExeFilePath);

                for (int i = 0; i < silOkunanListe.Length; i++)
                {
                    string satir = silOkunanListe[i];
                    string dosyaIsmi = "";
                    // Keeps lines whose tail after the first "]*[" is longer than 4 characters and
                    // skips lines that mention LOG_dosyalari. Without "]*[", IndexOf gives -1 and
                    // the tail starts at index 2, so a one-character line makes Substring throw
                    // and the method returns false.
                    if (satir != "" && satir.Substring(satir.IndexOf("]*[") + 3).Length > 4 && satir.IndexOf("LOG_dosyalari") < 0)
                    {
                        satir = satir.Replace("[", "");
                        satir = satir.Replace("]", "");
                        satir = satir.Replace("*", "\\");
                        // For example, "[A]*[B]*[c.txt]" becomes "A\B\c.txt" and then "\B\c.txt",
                        // so the first segment is dropped. With no backslash, IndexOf gives -1 and
                        // the whole text is kept.
                        dosyaIsmi = "\\" + satir.Substring(satir.IndexOf("\\") + 1);
                        dosyaIsmi.Replace('\\', '/');
                        // Only files the device already has are queued. Array.IndexOf compares
                        // whole strings exactly and case-sensitively.
                        if (Array.IndexOf(mevcutDosyaListesi, dosyaIsmi) > -1)
                        {
                            Array.Resize(ref silinecekDosyaListesi, sDosyaSayisi + 1);
                            silinecekDosyaListesi[sDosyaSayisi] = dosyaIsmi;
                            sDosyaSayisi++;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Sd kart üzerindeki fazlalık dosyaları silinecek dosya listesine ekler
        /// </summary>
        private bool yeniUdlOku()
        {
            try
            {
                // Anything on the device that ydl.udl does not list is queued for deletion, unless
                // it is already queued or lies under \OBD\LOG_dosyalari\.
                for (int i = 0; i < mevcutDosyaListesi.Length; i++)
                {
                    int dosyaYeri = Array.IndexOf(okunanDosyaListesi, mevcutDosyaListesi[i]);
                    int silinmeYeri = Array.IndexOf(silinecekDosyaListesi, mevcutDosyaListesi[i]);
                    int log_dosyalari = mevcutDosyaListesi[i].IndexOf("\\OBD\\LOG_dosyalari\\");
                    if (dosyaYeri < 0 && silinmeYeri < 0 && log_dosyalari < 0)
                    {
                        Array.Resize(ref silinecekDosyaListesi, sDosyaSayisi + 1);
                        silinecekDosyaListesi[sDosyaSayisi] =  mevcutDosyaListesi[i];
                        sDosyaSayisi++;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Eklenecek dosyaların okunması
        /// </summary>
        private bool udlOku()
        {
            try
            {
                string strExeFilePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                strExeFilePath = strExeFilePath.Substring(0, strExeFilePath.LastIndexOf("\\")) + "\\temp\\ydl.udl";
               okunanListe = File.ReadAllLines(@strExeFilePath);

                for (int i = 0; i < okunanListe.Length; i++)
                {
                    string satir = okunanListe[i];
                    string dosyaIsmi="";
                    // A line whose tail after "]*[" is shorter than 4 characters is treated as a
                    // folder entry. Every other line, except an empty one, goes to the file
                    // branch.
                    if (satir != "" && satir.Substring(satir.IndexOf("]*[") + 3).Length < 4)
                    {
                        satir = satir.Replace("[", "");
                        satir = satir.Replace("]*]", "");
                        Array.Resize(ref klasorListesi, klasorSayisi + 1);
                        // Keeps the text after the first backslash, or the whole line if it has
                        // none. In this branch "*" is not turned into a backslash.
                        klasorListesi[klasorSayisi] = satir.Substring(satir.IndexOf("\\") + 1);
                        klasorSayisi++;
                    }
                    else if (satir != "")
                    {
                        satir = satir.Replace("[", "");
                        satir = satir.Replace("]", "");
                        satir = satir.Replace("*", "\\");
                        dosyaIsmi = "\\" + satir.Substring(satir.IndexOf("\\") + 1);
                        dosyaIsmi.Replace('\\', '/');
                        // Recording every listed file lets yeniUdlOku tell listed files from extra
                        // ones.
                        Array.Resize(ref okunanDosyaListesi, oDosyaNo + 1);
                        okunanDosyaListesi[oDosyaNo] = dosyaIsmi;
                        oDosyaNo++;
                        // The copy list takes files missing on the device, files that silUdlOku
                        // queued for deletion, and any name containing "version", even when the
                        // device has it.
                        if ((Array.IndexOf(mevcutDosyaListesi, dosyaIsmi) <= -1)
                                || (Array.IndexOf(silinecekDosyaListesi, dosyaIsmi) >= 0)
                                || dosyaIsmi.IndexOf("version")>-1)
                        {
                            Array.Resize(ref dosyaListesi, dosyaSayisi + 1);
                            dosyaListesi[dosyaSayisi] = dosyaIsmi;
                            dosyaSayisi++;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
                return false;
            }
        }
    }
}
