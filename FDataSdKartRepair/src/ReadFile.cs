using System;
using System.IO;
using System.Linq;
using System.Text;

namespace FDataSdKartRepair
{
    /// <summary>
    /// Thin wrappers over System.IO. Exceptions propagate, except in the Create overloads, which
    /// return false on any failure.
    /// </summary>
    public static class ReadFile
    {
        /// <summary>
        /// Bu Metod iki Dosyanın aynı olup olmadığını kontrol eder.
        /// </summary>
        /// <param name="sourcePath">Okuncak Dosyanın Yolu</param>
        /// <param name="destinationPath">Kontrol edilecek Dosya Yolu</param>
        /// <returns></returns>
        public static bool Contains(string sourcePath, string destinationPath)
        {
            // Both files are read fully into memory. The result is true only for equal length and
            // identical bytes. An empty file on either side throws from ReadBytes.
            var sourceByte = ReadBytes(sourcePath);
            var destByte = ReadBytes(destinationPath);
            return sourceByte.SequenceEqual(destByte);
        }

        /// <summary>
        /// Dosya Sayısını Getirir
        /// </summary>
        /// <param name="directoryPath">Okumak İstenilen Path</param>
        /// <param name="folder">folder true ise klasör içindeki dosyalar taranır.</param>
        /// <returns>dizin içindeki dosya sayısını geri döner.</returns>
        public static int Count(string directoryPath, SearchOption folder)
        {
            // SearchOption.AllDirectories includes subfolders. A missing directory throws
            // DirectoryNotFoundException.
            return Directory.GetFiles(directoryPath, "*", folder).Length;
        }

        public static string[] Files(string directoryPath,SearchOption folder)
        {
            return Directory.GetFiles(directoryPath, "*", folder);
        }
        /// <summary>
        /// Belirtilen Dosyayı okur  ASCII Değeri geri döner.
        /// </summary>
        /// <param name="path">Okunmak İstenen Dizin</param>
        /// <returns>ascii string</returns>
        public static string Read(string path)
        {
            // ASCII decoding turns every byte above 0x7F into '?'.
            using (var sRead = new StreamReader(path, Encoding.ASCII))
                return sRead.ReadToEnd();
        }

        /// <summary>
        /// Belirtilen Dizindeki Dosyayı Byte Cinsinden Geri Döner
        /// </summary>
        /// <param name="path">Okunmak İstenen Dizin</param>
        /// <returns>byte []</returns>
        public static byte[] ReadBytes(string path)
        {
            var fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            // Empty files are rejected. The length is cast to int, so only files under 2 GB can be
            // read.
            if (fs.Length <= 0)
            {
                fs.Close();
                throw new Exception("Dosya Okuma Başarısız.\r\n Okunan Dosya Uzunluğu Negatif Değer Taşıyamaz");
            }
            byte[] bytes;
            using (var br = new BinaryReader(fs))

            {
                bytes = br.ReadBytes((int) fs.Length);
                fs.Close();
                br.Close();
            }
            return bytes;
        }

        /// <summary>
        /// Belirlenen Dosyanın belirtilen Kısmını Pozisyondan itibaren okur.
        /// </summary>
        /// <param name="path">Kaynak</param>
        /// <param name="startIndex">BaşlangıçPozisyonu</param>
        /// <param name="count">Okunacak Byte miktarı</param>
        /// <returns></returns>
        public static byte[] ReadBytes(string path, int startIndex, int count)
        {
            byte[] bytes;
            var fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            var br = new BinaryReader(fs);

            if (fs.Length > 0)
            {
                // The range must end within the file, and reading exactly to the end is allowed.
                // Example: with length 100 and start 90, count 10 passes and count 11 throws.
                if (startIndex + count > fs.Length)
                {
                    fs.Close();
                    throw new Exception("Dosya Okuma Başarısız.\r\n Okunacak Dosya İstenilen Offset Özelliklerini Karşılamıyor.");
                }

                fs.Seek(startIndex, SeekOrigin.Begin);
                using (br)
                {
                    bytes = br.ReadBytes(count);
                    fs.Close();
                    br.Close();
                }
            }
            else
            {
                fs.Close();
                throw new Exception("Dosya Okuma Başarısız.\r\n Okunan Dosya Uzunluğu Negatif Değer Taşıyamaz");
            }
            return bytes;
        }

        /// <summary>
        /// Dosya İle ilgli Bilgileri Geri Dödürür.
        /// </summary>
        /// <param name="path">dosyanın yolu</param>
        /// <returns>FileInfo</returns>
        public static FileInfo ReadInfo(string path)
        {
            return (new FileInfo(path));
        }

        /// <summary>
        /// Belirtilen Dosyayı İçindeki Bilgileri Silindir.
        /// </summary>
        /// <param name="path"></param>
        public static void Clear(string path)
        {
            // Truncates the file to zero length, creating it if missing.
            File.WriteAllText(path, string.Empty);
        }

        /// <summary>
        /// Belirlenen Dosyanın içini değiştirilir.
        /// </summary>
        /// <param name="path">Dosyanın Yolu</param>
        /// <param name="text">Dosyaya Eklenicek Bilgiler</param>
        public static void Insert(string path, string text)
        {
            // Appends text plus "\r\n", creating the file if missing.
            File.AppendAllText(path, text + "\r\n");
        }

        public static void Insert(string path, string[] lines)
        {
            // Each line is followed by Environment.NewLine.
            File.AppendAllLines(path, lines);
        }

        /// <summary>
        /// Dosyayı Siler
        /// </summary>
        /// <param name="path">Silinecek Dosyanın Yolu</param>
        
        public static void Delete(string path)
        {
            // A missing file is not an error. A missing directory is.
            File.Delete(path);
        }

        /// <summary>
        /// Belirlenen Yoldan Belirlenen yola Dosya Kopyalar
       /// </summary>
       /// <param name="sourceFile">Kopyalancak Dosyanın Yolu ve Adı.</param>
       /// <param name="destinationFile">Kopyalancak Dosyanın Hedef Yolunu Adı</param>
       /// <param name="overWrite">Dosya Varsa üzerine yaz</param>
       
        public static void CopyTo(string sourceFile, string destinationFile, bool overWrite)
        {
            // With overWrite false, an existing destination throws IOException.
            File.Copy(sourceFile, destinationFile, overWrite);
        }

        /// <summary>
        /// Boş Dosya Oluşturma
        /// </summary>
        /// <param name="path">Oluşturma olacak Dizin ve Dosya Adı</param>
        /// <returns>true/false</returns>
        public static bool Create(string path)
        {
            try
            {
                // Truncates an existing file. Close releases the handle so the file can be opened
                // again at once.
                File.Create(path).Close();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Dosya Oluşturma (Dosya İçeriği String Olunca Kullanıldır.)
        /// </summary>
        /// <param name="path">Oluşturma olacak Dizin ve Dosya Adı</param>
        /// <param name="content">Dosya İçerisine yazılacak metin</param>
        /// <returns>true/false</returns>
        public static bool Create(string path, string content)
        {
            try
            {
                // Replaces any existing content. The text is written as UTF-8.
                File.WriteAllText(path, content);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        
        
        /// <summary>
        /// Dosya Oluşturma (Dosya İçeriği String Olunca Kullanıldır.)
        /// </summary>
        /// <param name="path">Oluşturma olacak Dizin ve Dosya Adı</param>
        /// <param name="content">Dosya İçeriği String [] olarak</param>
        /// <returns>true/false</returns>
        public static bool Create(string path, string[] content)
        {
            try
            {
                File.WriteAllLines(path, content);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Dosya Oluşturma (Dosya İçeriği Byte [] Olunca Kullanıldır.)
        /// </summary>
        /// <param name="path">Oluşturma olacak Dizin ve Dosya Adı</param>
        /// <param name="data">Oluşturma olacak dosyaya Yazılacak Bilgiler</param>
        /// <returns>true/false</returns>
        public static bool Create(string path, byte[] data)
        {
            try
            {
                // FileMode.Create replaces an existing file.
                var fs = new FileStream(path, FileMode.Create);
                var br = new BinaryWriter(fs);
                br.Write(data);
                br.Close();
                fs.Close();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
