/*
 * Drives a serial-connected module through one shared SerialPort. Commands built by Komut are
 * written as newline-terminated text, and each reply is read back line by line until one
 * containing "p0701" arrives. A lazily created singleton owns the port, whose name comes from
 * PortNameDegistir and must be set before any call opens it. ModulGir and ModulCik switch between
 * 115200 and 921600 baud by closing the port, so the next call that opens it uses the new rate.
 * File deletion, creation and packet upload read a two-character status from each reply, report
 * progress through static events, and report failures through NIslemSonuc results.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using FDataSdKartRepair.Annotations;

namespace FDataSdKartRepair
{
    /// <summary>
    /// All members are static; the single instance exists only so that its private constructor
    /// creates the shared port, and it serves as the sender of two events.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Assigned once, under LockObject, by GetIsntance, and read afterwards without locking.
        /// </summary>
        private static Constants _instance;

        /// <summary>
        /// Serial Port Yönetimi için
        /// </summary>
        private static SerialPort _seriPort;

        /// <summary>
        /// Modülün Tek Bir Instance Oluşturmasını Sağlar.
        /// </summary>
        /// <returns>Constants Nesnesi döndürür. </returns>
        public static Constants GetIsntance()
        {
            // Fast path once the instance exists, with no lock taken.
            if (_instance != null)
                return _instance;
            lock (LockObject)
            {
                // Two callers that both saw null are serialized here; the second one finds the
                // instance through the ?? check and does not build another port.
                return _instance ?? (_instance = new Constants());
            }
        }

        /// <summary>
        /// SeriPort nesnesini oluşturur.
        /// </summary>
        private Constants()
        {
            // SeriPort is null until this runs; reading SeriPort creates the instance first. A
            // reply that does not come within ReadTimeout ends the read with a TimeoutException.
            SeriPort = new SerialPort {ReadTimeout = 3000};
        }

        /// <summary>
        /// Yazma ve okuma işlemleri için kullanılır.
        /// </summary>
        private static SerialPort SeriPort
        {
            // Creates the singleton, and with it the port, before returning the field, so members
            // that skip GetIsntance still get a non-null port.
            get { if (_instance == null) GetIsntance(); return _seriPort; }
            [UsedImplicitly] set { _seriPort = value; }
        }

        /// <summary>
        /// Verilen Data SeriPort nesnesine yazdırılır.
        /// </summary>
        /// <param name="data">Yazılmak istenilen bilgi.</param>
        /// <returns>Return Type(NIslemSonuc)</returns>
        private static NIslemSonuc SeriPortYaz(string data)
        {
            // Failure is the default and is returned unchanged when the port is closed, without
            // any write.
            var sonuc = new NIslemSonuc {IsSuccess = false, Message = "Seriport Yazma İşlemi Başarısız"};

            if (!SeriPort.IsOpen)
                return sonuc;

            try
            {
                // The newline is added here, so the Komut strings carry no terminator of their
                // own.
                SeriPort.Write(data + "\n");
                sonuc.IsSuccess = true;
                sonuc.Message = "Seriport Yazma İşlemi Başarılı";
            }
            catch (Exception ex)
            {
                sonuc.Message = ex.Message;
            }
            return sonuc;
        }

        /// <summary>
        /// SeriPort Nesnesine Gelen Okuma Okunur
        /// </summary>
        /// <returns>Return Type(NIslemSonuc) Data (String)</returns>
        private static NIslemSonuc<string> SeriPortOku()
        {
            // Data stays null unless a matching line is found.
            var sonuc = new NIslemSonuc<string>
                        {
                            Data = null,
                            IsSuccess = false,
                            Message = "Seriport Okuma İşlemi Başarısız"
                        };
            try
            {
                // At most four lines are read per call, and lines without "p0701" are dropped. If
                // four such lines arrive, the default failure message is returned.
                for (var i = 0; i < 4; i++)
                {
                    // ReadLine blocks until a full line arrives or ReadTimeout passes. A timeout
                    // or a closed port throws, and the catch ends the loop with the exception's
                    // message.
                    var okunan = SeriPort.ReadLine();
                    // The marker may appear anywhere in the line. Callers then take the status
                    // from fixed offset 9 of this same line, which is stored in Data.
                    if (okunan.IndexOf("p0701", StringComparison.Ordinal) >= 0)
                    {
                        sonuc.Data = okunan;
                        sonuc.Message = "Seriport Okuma İşlemi Başarılı";
                        sonuc.IsSuccess = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                sonuc.Message = ex.Message;
            }
            return sonuc;
        }


        /// <summary>
        /// Dosya Silindiğinde firelenen event
        /// </summary>
        public static event DosyaSilindiHandler DosyaSilindi;

        /// <summary>
        /// Dosya OLuşturulduğunda firelenen event
        /// </summary>
        public static event DosyaOlusturulduHanler DosyaOlusturuldu;

        /// <summary>
        /// Paket Yüklendiğinde Fırlatılan Event
        /// </summary>
        public static event PaketYukleEventHanler PaketYuklendi;

        /// <summary>
        /// CLASS ÖRNEĞİ OLUŞTURMA
        /// </summary>
        private static readonly object LockObject = new object();

        /// <summary>
        /// SC PORT
        /// </summary>
        public static string PortName { get; private set; }

        /// <summary>
        /// Bağlantı Kesme Komutu
        /// </summary>
        /// <returns></returns>
        private static NIslemSonuc BaglantiKes()
        {
            if (_instance == null)
                GetIsntance();

            var sonuc = new NIslemSonuc {IsSuccess = false, Message = "bağlantı Kesme İşlemi Yapılamadı"};

            // A closed port is opened at whatever baud rate it last held.
            if (!SeriPort.IsOpen)
            {
                sonuc = SerialPortAcKapat();
                if (!sonuc.IsSuccess)
                    return sonuc;
            }
            sonuc = SeriPortYaz(Komut.SpBaglantiKes);
            if (!sonuc.IsSuccess)
                return sonuc;
            // The disconnect counts as done once any marker reply is read; the reply's contents
            // are not inspected.
            var kontol = SeriPortOku();
            if (!kontol.IsSuccess)
                return kontol;
            // sonuc is the successful write result here, so in effect only its message changes.
            sonuc.IsSuccess = true;
            sonuc.Message = "Baglantı Kes İşlemi Başarılı";
            return sonuc;
        }

        /// <summary>
        /// Enters module mode and leaves the port closed with BaudRate 921600, so the next
        /// operation that opens it runs at that rate. Trace from a closed port: set 115200, open,
        /// write the command, discard input, close, set 921600. A port that is already open is used
        /// at its current rate.
        /// </summary>
        public static NIslemSonuc ModulGir()
        {
            if (_instance == null)
                GetIsntance();

            var sonuc = new NIslemSonuc {IsSuccess = false, Message = "Modül Gir İşlemi Yapılamadı"};

            if (!SeriPort.IsOpen)
            {
                // Set before opening so that the entry command goes out at 115200.
                SeriPort.BaudRate = 115200;
                sonuc = SerialPortAcKapat();
                if (!sonuc.IsSuccess)
                    return sonuc;
            }

            try
            {
                sonuc = SeriPortYaz(Komut.CihazModulGir);
                if (!sonuc.IsSuccess) return sonuc;
                // Any reply is discarded unread.
                SeriPort.ReadExisting();
                // The port is open here, so this toggle closes it, and its result becomes the
                // method's result.
                sonuc = SerialPortAcKapat();
                // Applied the next time the port is opened.
                SeriPort.BaudRate = 921600;
            }
            catch (Exception exception)
            {
                sonuc.IsSuccess = false;
                sonuc.Message = exception.Message;
            }
            return sonuc;
        }

        /// <summary>
        /// Unlike ModulGir, this never opens the port: on a closed port the write fails and that
        /// failure is returned. On success the port is closed and set back to 115200 for the next
        /// open.
        /// </summary>
        public static NIslemSonuc ModulCik()
        {
            if (_instance == null)
                GetIsntance();

            var sonuc = new NIslemSonuc { IsSuccess = false, Message = "Modül Çık İşlemi Yapılamadı" };

            try
            {
                sonuc = SeriPortYaz(Komut.CihazModulCik);
                if (!sonuc.IsSuccess) 
                    return sonuc;
                // Buffered input is dropped unread.
                SeriPort.ReadExisting();
                sonuc = SerialPortAcKapat();

                SeriPort.BaudRate = 115200;
            }
            catch (Exception exception)
            {
                sonuc.IsSuccess = false;
                sonuc.Message = exception.Message;
            }
            return sonuc;
        }

        /// <summary>
        /// Sends the reset command and reports success as soon as the write succeeds; no reply is
        /// read. A closed port is first opened at 115200.
        /// </summary>
        public static NIslemSonuc Reset()
        {
          var  sonuc = new NIslemSonuc { IsSuccess = false, Message = "Reset İşlemi Yapılamadı" };

            if (!SeriPort.IsOpen)
            {
                SeriPort.BaudRate = 115200;
                sonuc = SerialPortAcKapat();
                if (!sonuc.IsSuccess)
                    return sonuc;
            }

            try
            {
                sonuc = SeriPortYaz(Komut.Reset);
                if (!sonuc.IsSuccess)
                    return sonuc;
                // IsSuccess is already true from the write; only the message changes.
                sonuc.Message = "EllaRen Yeniden Başlatıldı";
            }
            catch (Exception exception)
            {
                sonuc.IsSuccess = false;
                sonuc.Message = exception.Message;
            }
            return sonuc;

        }

        /// <summary>
        /// PortName Değer DIŞARIDAN DEĞİŞTİRİLİR
        /// </summary>
        /// <param name="portName"></param>
        public static NIslemSonuc PortNameDegistir(string portName)
        {
            if (_instance == null)
                GetIsntance();

            var sonuc = new NIslemSonuc {IsSuccess = false, Message = "PortName Değiştirilemedi"};

            try
            {
                // A null or empty name keeps the previous one and returns failure. The new name is
                // used only the next time SerialPortAcKapat opens the port; a port that is already
                // open keeps its current name.
                if (!string.IsNullOrEmpty(portName))
                {
                    PortName = portName;
                    sonuc.Message = "PortNameDeğiştirildi";
                    sonuc.IsSuccess = true;
                }
            }
            catch (Exception ex)
            {
                sonuc.Message = ex.Message;
            }
            return sonuc;
        }

        /// <summary>
        /// SeriPort'Un Açık olup olmadığını kontrol eder. Açık ise kapatır Kapalı ise açar.
        /// </summary>
        public static NIslemSonuc SerialPortAcKapat()
        {
            // This is a toggle, so callers test IsOpen first whenever they need a particular
            // state; calling it on an open port closes the port.
            var sonuc = new NIslemSonuc();
            if (SeriPort.IsOpen)
                try
                {
                    SeriPort.Close();
                    sonuc.IsSuccess = true;
                    sonuc.Message = "Serial Port Bağlantısı Başarıyla Kapatıldı.";
                }
                catch (Exception ex)
                {
                    sonuc.IsSuccess = false;
                    sonuc.Message = "Serial Port Bağlantısı Kapatılamadı.\r\n" + ex.Message;
                }
            else
                try
                {
                    // If PortNameDegistir was never called, PortName is null, this assignment
                    // throws, and the catch below reports the open as failed.
                    SeriPort.PortName = PortName;
                    SeriPort.Open();
                    sonuc.IsSuccess = true;
                    sonuc.Message = "Serial Port Bağlantısı Başarıyla Açıldı.\r\nBaudRate : 115200" +
                                    "\r\nPortName : " + PortName;
                }
                catch (Exception ex)
                {
                    // IsSuccess keeps its default value, false.
                    sonuc.Message = "Serial Port Bağlantısı Açılamadı.\r\n" + ex.Message;
                }
            return sonuc;
        }

        /// <summary>
        /// Dosya Silme İşlemi
        /// </summary>
        /// <param name="dosya">dosya adı</param>
        /// <returns>NIslemSonuc</returns>
        public static NIslemSonuc DosyaSil(string dosya)
        {
            var sonuc = new NIslemSonuc { IsSuccess = false, Message = "Dosya Silme İşlemi Başarısız" };
            try
            {
               
                // The port opens at whatever baud rate it holds, which after ModulGir is 921600.
                if (!SeriPort.IsOpen)
                {
                    sonuc = SerialPortAcKapat();
                    if (!sonuc.IsSuccess)
                        return sonuc;
                }

                // The result of the write is replaced below, so success depends only on the reply.
                sonuc = SeriPortYaz(Komut.DosyaSil(dosya));
                Thread.Sleep(100);
                var okunan = SeriPortOku();
                // Without a reply whose status is 00 or 04 the delete fails.
                sonuc = new NIslemSonuc(false, "Dosya Silme İşlemi Başarısız");
                if (okunan.IsSuccess)
                {
                    // Offset 9 of the matched reply holds the two-hex-digit status. A reply
                    // shorter than 11 characters throws here, and its exception message is
                    // returned.
                    if (okunan.Data.Substring(9, 2) == "00" || okunan.Data.Substring(9, 2) == "04")
                    {
                        sonuc.Message = "Dosya Silme İşlemi Başarılı";
                        sonuc.IsSuccess = true;
                    }
                }
            }
            catch (Exception ex)
            {
                sonuc.Message = ex.Message;
            }
            return sonuc;
        }

        /// <summary>
        /// DIŞARICAK PARAMETRE KUTUALAKAK DOSYA SİLME İŞLEMİNİ gerçekleştirir NIslemSonucLarını döner.
        /// </summary>
        /// <param name="dosyalar">dıdşarıdan istenilen (string[])</param>
        /// <returns>ICollection<NIslemSonuc></NIslemSonuc></returns>
        public static ICollection<NIslemSonuc> DosyaSil(string[] dosyalar)
        {
            // One result for each name, in input order; a failed delete does not stop the loop.
            ICollection<NIslemSonuc> sonuclar = new Collection<NIslemSonuc>();

            var count = 0;
            foreach (var dosya in dosyalar)
            {

                sonuclar.Add(DosyaSil(dosya));
                var arg = new DosyaSilindiEventArgs(count, dosyalar.Length, dosya);
                // Raised after every delete with a null sender, a zero-based index and the array
                // length; for three names the handler sees 0, 1 and 2 of 3. A handler must be
                // attached, because the event is invoked directly.
                DosyaSilindi(null, arg);

                count++;
            }

            return sonuclar;
        }

        /// <summary>
        /// Dosya Oluşturma Metodu
        /// </summary>
        /// <param name="path"></param>
        public static NIslemSonuc DosyaOlustur(string path)
        {
            var sonuc = new NIslemSonuc { IsSuccess = false, Message = "Dosya Oluşturma İşlemi Başarısız" };

            // The result of the open is overwritten, so a failed open shows up only as a failed
            // write or read below.
            if (!SeriPort.IsOpen)
                sonuc = SerialPortAcKapat();
                
            try
            {
                sonuc = SeriPortYaz(Komut.DosyaOlustur(path));
                Thread.Sleep(100);

                var okunan = SeriPortOku();
                // Without a reply whose status is 00 the creation fails.
                sonuc = new NIslemSonuc(false, "Dosya Oluşturma İşlemi Başarısız");
                if (okunan.IsSuccess)
                {
                    if (okunan.Data.Substring(9, 2) == "00")
                    {
                        sonuc.Message = "DosyaOluşturma İşlemi Başarılı";
                        sonuc.IsSuccess = true;

                        // The index is the number of Dosyalar.Dosya keys enumerated before path,
                        // and the total is the key count. For example, a path enumerated third
                        // gives 2 of 7, and a path that is not a key gives 7 of 7.
                        var arg = new DosyaOlusturEventArgs((Dosyalar.Dosya.TakeWhile(d => d.Key != path)).Count(),
                                                            Dosyalar.Dosya.Count, path);

                        // Raised only on status 00, with the singleton as sender; a handler must
                        // be attached before this point.
                        DosyaOlusturuldu(_instance, arg);
                    }
                }
            }
            catch (Exception ex)
            {
                sonuc.Message = ex.Message;
            }
            return sonuc;
        }

        /// <summary>
        /// Dosyayı Modüle Yüklemek için kullanılır Paketler Yollanır.
        /// </summary>
        /// <param name="dosya">kaynak</param>
        /// <returns>NIslemSonuc</returns>
        public static NIslemSonuc PaketYukle(KeyValuePair<string, byte[]> dosya)
        {
            // Nothing in this method opens the port, so it must already be open; a closed port
            // fails at the first write.
            var sonuc = new NIslemSonuc {IsSuccess = false, Message = "Dosya Paket Yukleme İşlemi Başarısız"};

            // Counts 2048-byte packets, and the next line rounds the integer quotient up. Example:
            // 5000 bytes gives 5000/2048 = 2 with remainder 904, so there are 3 packets of 2048,
            // 2048 and 904 bytes.
            double uzunluk = dosya.Value.Length/2048;
            if (dosya.Value.Length%2048 != 0)
                uzunluk++;
            byte[] gonderilecekPaket;
            // An empty file gives zero packets, so only DosyaKapat is sent.
            for (var i = 0; i < uzunluk; i++)
            {
                // Every packet is full size except the last one, which takes whatever remains.
                var paketUzunluk = (dosya.Value.Length - (i*2048) >= 2048) ? 2048 : (dosya.Value.Length - (i*2048));
                gonderilecekPaket = new byte[paketUzunluk];
                Array.Copy(dosya.Value, i*2048, gonderilecekPaket, 0, paketUzunluk);
                // Komut.PaketYukle puts the zero-based packet number and this packet's length into
                // the command ahead of the data.
                sonuc = SeriPortYaz(Komut.PaketYukle(gonderilecekPaket, i));
                Thread.Sleep(100);

                if (sonuc.IsSuccess)
                {
                    var okunan = SeriPortOku();

                    // Each packet needs a marker reply with status 00 before the next one is sent.
                    // Any other status, or no reply, stops the upload and names the packet that
                    // failed.
                    if (okunan.IsSuccess && okunan.Data.Substring(9, 2) == "00")
                    {
                        var arg = new PaketYukleEventArgs(i, (int) uzunluk, dosya.Key);
                        // Raised once per acknowledged packet, with the singleton as sender; for 3
                        // packets the handler sees 0, 1 and 2 of 3. A handler must be attached.
                        PaketYuklendi(_instance, arg);
                    }
                    else
                    {
                        sonuc.IsSuccess = false;
                        sonuc.Message = "Paket Yükleme Başarısız.Paket No : " + i + " Dosya : " + dosya.Key;
                        return sonuc;
                    }
                }
                else
                    return sonuc;
            }
            // DosyaKapat is sent once, only after the last packet. A write that fails, as on a
            // closed port, ends the upload with the write's failure.
            sonuc = SeriPortYaz(Komut.DosyaKapat);
            if (sonuc.IsSuccess)
            {
                // The close only needs a marker reply to arrive; its status is not checked.
                var okunan = SeriPortOku();

                if (!okunan.IsSuccess)
                {
                    sonuc.IsSuccess = false;
                    sonuc.Message = "Dosya Kapatılamadı";
                    return sonuc;
                }
            }
            else
                return sonuc;

            sonuc.IsSuccess = true;
            sonuc.Message = "Paket Yükleme Başarılı";

            return sonuc;
        }
    }
   
}
