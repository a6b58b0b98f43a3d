/*
 * Drives an SD card update of a serial-connected device from one window. The update button puts
 * the device into module mode over the serial port, formats the card, downloads and expands an
 * update archive, then deletes files, creates folders, creates each file and sends it packet by
 * packet before leaving module mode. Each step runs on its own worker thread and starts the next
 * one, so the steps share the port, the last line read, the list index dosyaNo and the retry
 * counters. Worker threads change controls only through Dispatcher.BeginInvoke, and isd records
 * which animated panel is showing so the next panel can close it.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Media.Animation;
using PrideRio.Properties;
using System.Windows.Input;
using System.Windows.Threading;

namespace PrideRio
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Stage of the update; the panel animations below read it to decide which storyboard to
        /// close, and sdDosyaKapat reads it to choose its next step.
        /// </summary>
        enum islemDurum { dosyaOlustur, DosyaOku, klasorOlustur, serverKontrol, listeCek, format, sil, unrar, download, basarili, baslangic, Uyari};
         
        cihazKomutlari ck = new cihazKomutlari();
        turDonusumlari td = new turDonusumlari();
        dosyaIslemleri di = new dosyaIslemleri();
        /// <summary>
        /// The one serial port used by every step; each step sets its own read and write timeouts
        /// before it talks to the device, and the baud rate changes between module commands and
        /// update traffic.
        /// </summary>
        SerialPort sp = new SerialPort();

        /// <summary>
        /// Last line read from the port, shared by all worker threads; a reply is complete when it
        /// contains "p0701", and its status code is taken from characters 9 and 10.
        /// </summary>
        String spOkunanAscii = "";
        /// <summary>
        /// Text read from version.txt on the card, with its first three characters dropped.
        /// </summary>
        String sdVersion = "";
        /// <summary>
        /// The last delete command sent; only sdGuncellemeDosyaSil sets it.
        /// </summary>
        String sonKomut = "";

        /// <summary>
        /// Lines of the card listing, grown by one element per received line; it starts as an empty
        /// array so Array.Resize and the list comparison get an array even when no listing was
        /// read.
        /// </summary>
        String[] cihazMevcutDosyaListesi = new string[0];
   
        /// <summary>
        /// Archive addresses: index 0 is used when the first server answers, index 1 when only the
        /// second one does.
        /// </summary>
        String[] dosyaAdresleri = new string[2] { "http://download.updates-primary.example/device_SD/sd.rar", "http://www.updates-secondary.example/guncellemeDosyalari/sd.rar" };
        /// <summary>
        /// A single client reused by every download, which is why dosyaIndir detaches its handlers
        /// before attaching them again.
        /// </summary>
        WebClient istemci = new WebClient();

        /// <summary>
        /// progress stops the progress panel animation from playing twice; modul makes closing the
        /// window leave module mode; listeAlındı gates isbusyKapat and listeSonu.
        /// </summary>
        bool progress, modul, listeAlındı, dosyaOlusturuluyor;
        /// <summary>
        /// dosyaNo indexes the list of the current step and is reset to 0 whenever a step ends or
        /// aborts; paketNo is the packet number the device last returned; cevapGelmedi counts
        /// timeouts and komuthataSayisi counts error statuses, each allowing three resends before
        /// the fourth failure aborts.
        /// </summary>
        int dosyaNo, paketNo, cevapGelmedi, komuthataSayisi;

        /// <summary>
        /// Set on the UI thread by the animation methods and on worker threads by versionTxtOku and
        /// sdKartlisteCek.
        /// </summary>
        islemDurum isd;

        /// <summary>
        /// The three lists are filled from di in unrarFile and each is set to null once its step
        /// finishes.
        /// </summary>
        String[] silinecekDosyaListesi;
        String[] yuklenecekDosyaListesi;
        String[] klasorListesi;

        #region Animasyonlar
            /// <summary>
            /// Each method of this region does nothing when its stage is already showing, otherwise
            /// closes only the one panel expected before it and opens its own: liste or format,
            /// then server check, download, unrar, delete, folder, file creation and success. It
            /// must run on the UI thread, so worker threads queue it through the dispatcher.
            /// </summary>
            private void dosyaOlusturAc()
            {
                if (isd != islemDurum.dosyaOlustur)
                {
                    Storyboard strBrdDosyaOlustur = (Storyboard)(this.FindResource("dosyaOlusturAc_anim"));

                    if (isd == islemDurum.klasorOlustur)
                    {
                        Storyboard strBrdListe = (Storyboard)(this.FindResource("klasorOlusturGit_anim"));
                        this.BeginStoryboard(strBrdListe);
                    }

                    isd = islemDurum.dosyaOlustur;
                    this.BeginStoryboard(strBrdDosyaOlustur);
                }
            }

            /// <summary>
            /// Runs on the UI thread from dosyaIndir; the flag keeps the show animation from
            /// restarting if the panel is already up.
            /// </summary>
            private void progressGel()
            {
                if (!progress)
                {
                    Storyboard strBrd = (Storyboard)(this.FindResource("progresGel_anim"));
                    this.BeginStoryboard(strBrd);
                    progress = true;
                }
            }

            /// <summary>
            /// Can be called from a worker thread, so the storyboard and the flag change are queued
            /// to the UI thread.
            /// </summary>
            private void progressGit()
            {
                if (progress)
                {
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                         {
                             Storyboard strBrd = (Storyboard)(this.FindResource("progresGit_anim"));
                             this.BeginStoryboard(strBrd);
                             progress = false;
                         }));
                }
            }

            /// <summary>
            /// Called directly from Server1Kontrol, which runs on the UI thread; it closes the list
            /// panel or the format panel, whichever was showing.
            /// </summary>
            private void serverKontrolGel()
            {
                if (isd != islemDurum.serverKontrol)
                {
                    Storyboard strBrd = (Storyboard)(this.FindResource("serverKontrolGel_anim"));


                    if (isd == islemDurum.listeCek)
                    {
                        Storyboard strBrdListe = (Storyboard)(this.FindResource("listeGit_anim"));
                        this.BeginStoryboard(strBrdListe);
                    }
                    else if (isd == islemDurum.format)
                    {
                        Storyboard strBrdListe = (Storyboard)(this.FindResource("format_git"));
                        this.BeginStoryboard(strBrdListe);
                    }
                    isd = islemDurum.serverKontrol;
                    this.BeginStoryboard(strBrd);
                }
            }

            /// <summary>
            /// Coming from the success panel it closes that panel, and from the start state it
            /// plays UyariGec before the list panel opens.
            /// </summary>
            private void listeGel()
            {
                if (isd != islemDurum.listeCek)
                {
                    Storyboard strBrd = (Storyboard)(this.FindResource("ListeGel_anim"));


                    if (isd == islemDurum.basarili)
                    {
                        Storyboard strBrdBasarili = (Storyboard)(this.FindResource("basariliGit_anim"));
                        this.BeginStoryboard(strBrdBasarili);
                    }
                    else if (isd == islemDurum.baslangic)
                    {
                        Storyboard strBrdListe = FindResource("UyariGec") as Storyboard;
                        this.BeginStoryboard(strBrdListe);
                    }
                    this.BeginStoryboard(strBrd);
                    isd = islemDurum.listeCek;
                }
            }

            /// <summary>
            /// The format step is entered straight from the start state, so UyariGec is played to
            /// clear the starting panel.
            /// </summary>
            private void formatGel()
            {
                if (isd != islemDurum.format)
                {
                    Storyboard strBrd = (Storyboard)(this.FindResource("formatGel_anim"));

                    if (isd == islemDurum.baslangic)
                    {
                        Storyboard strBrdListe = FindResource("UyariGec") as Storyboard;
                        this.BeginStoryboard(strBrdListe);
                    }
                    isd = islemDurum.format;
                    this.BeginStoryboard(strBrd);
                }
            }

            /// <summary>
            /// Reached after expansion, so the unrar panel is the one closed.
            /// </summary>
            private void silGel()
            {
                if (isd != islemDurum.sil)
                {
                    Storyboard strBrd = (Storyboard)(this.FindResource("silGel_anim"));

                    if (isd == islemDurum.unrar)
                    {
                        Storyboard strBrdListe = (Storyboard)(this.FindResource("unrarGit_anim"));
                        this.BeginStoryboard(strBrdListe);
                    }
                    isd = islemDurum.sil;
                    this.BeginStoryboard(strBrd);
                }
            }

            /// <summary>
            /// Reached after the download, so the download panel is closed.
            /// </summary>
            private void unrarGel()
            {
                if (isd != islemDurum.unrar)
                {
                    Storyboard strBrd = (Storyboard)(this.FindResource("unrarGel_anim"));

                    if (isd == islemDurum.download)
                    {
                        Storyboard strBrdListe = (Storyboard)(this.FindResource("downloadgit_anim"));
                        this.BeginStoryboard(strBrdListe);
                    }
                    isd = islemDurum.unrar;
                    this.BeginStoryboard(strBrd);
                }
            }

            /// <summary>
            /// Reached after the server check, so that panel is closed.
            /// </summary>
            private void downloadGel()
            {
                if (isd != islemDurum.download)
                {
                    Storyboard strBrd = (Storyboard)(this.FindResource("downloadgel_anim"));

                    if (isd == islemDurum.serverKontrol)
                    {
                        Storyboard strBrdListe = (Storyboard)(this.FindResource("serverKontrolGit_anim"));
                        this.BeginStoryboard(strBrdListe);
                    }

                    isd = islemDurum.download;
                    this.BeginStoryboard(strBrd);
                }
            }

            /// <summary>
            /// Reached after the last file is written, so the file creation panel is closed.
            /// </summary>
            private void basariliGel()
            {
                if (isd != islemDurum.basarili)
                {
                    Storyboard strBrd = (Storyboard)(this.FindResource("basariliGel_anim"));

                    if (isd == islemDurum.dosyaOlustur)
                    {
                        Storyboard strBrdDosyaOlustur = (Storyboard)(this.FindResource("dosyaOlusturKapat_anim"));
                        this.BeginStoryboard(strBrdDosyaOlustur);
                    }
                    isd = islemDurum.basarili;
                    this.BeginStoryboard(strBrd);
                }
            }

            /// <summary>
            /// Reached after the delete step, so the delete panel is closed.
            /// </summary>
            private void klasorOlusturGel()
            {
                if (isd != islemDurum.klasorOlustur)
                {
                    Storyboard strBrd = (Storyboard)(this.FindResource("klasorOlusturGel_anim"));

                    if (isd == islemDurum.sil)
                    {
                        Storyboard strBrdListe = (Storyboard)(this.FindResource("silGit_anim"));
                        this.BeginStoryboard(strBrdListe);
                    }

                    isd = islemDurum.klasorOlustur;
                    this.BeginStoryboard(strBrd);
                }
            }
        #endregion

        #region Guncelleme İçin Hazırlık
            /// <summary>
            /// Opens version.txt on the card and branches on the reply status: "04" starts SDFormat
            /// on a new thread, "00" reads the file's first block, shows the version and then
            /// closes the file, and any other status ends here with nothing further started. A
            /// timeout while waiting shows a message and the port stays open.
            /// </summary>
            private void versionTxtOku()
            {
                sp.ReadTimeout = 1000;
                sp.WriteTimeout = 500;

                spYaz(ck.dosyaAc("version.txt"));
                // isd is set to DosyaOku so that sdDosyaKapat, after closing the file, goes on to
                // fetch the card listing.
                isd = islemDurum.DosyaOku;

                try
                {
                    do
                    {
                        spOkunanAscii = sp.ReadLine();
                    } while (spOkunanAscii.IndexOf("p0701") <= -1);

                    if (spOkunanAscii.Substring(9, 2) == "04")
                    {
                        Thread t = new Thread(SDFormat);
                        t.Start();
                    }
                    else if (spOkunanAscii.Substring(9, 2) == "00")
                    {
                        // Reads from offset "0000"; lines are skipped until characters 7 and 8
                        // read "00".
                        spYaz(ck.dosyaOku("0000"));

                        do
                        {
                            spOkunanAscii = sp.ReadLine();
                        } while (spOkunanAscii.Substring(7, 2) != "00");

                        // The payload runs from character 15 to two characters before the end: a
                        // 25 character line gives Substring(15, 8). It is turned into ASCII
                        // through td and its first three characters are dropped.
                        sdVersion = td.HexString2Ascii(spOkunanAscii.Substring(15, spOkunanAscii.Length - 17)).Substring(3);

                        this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                        {
                            version_lb.Text = FindResource("versiyon").ToString() + sdVersion;
                        }));

                        // The close runs on a new thread, and its continuation depends on isd
                        // being DosyaOku.
                        Thread t2 = new Thread(sdDosyaKapat);
                        t2.Start();
                    }
                }
                catch (TimeoutException)
                {
                    MessageBox.Show("Version Dosyası Açılamadı\r\nCihaz Cevap Vermiyor");
                }

            }

            /// <summary>
            /// Sends the close command and waits for a "p0701" reply without checking its status;
            /// what follows is chosen by isd. After version.txt it starts the card listing, during
            /// file creation it moves to the next file, and in any other stage nothing further is
            /// started.
            /// </summary>
            private void sdDosyaKapat()
            {
                spYaz(ck.dosyaKapat());

                try
                {
                    do
                    {
                        spOkunanAscii = sp.ReadLine();
                    } while (spOkunanAscii.IndexOf("p0701") <= -1);

                    if (isd == islemDurum.DosyaOku)
                    {
                        Thread t = new Thread(sdKartlisteCek);
                        t.Start();
                    }
                    else if (isd == islemDurum.dosyaOlustur)
                    {
                        // The file index advances only here, after the device has acknowledged the
                        // close, so a file aborted mid-packet keeps its index.
                        dosyaNo++;

                        this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                        {
                            // The progress bar counts finished files; its maximum was set to the
                            // number of files to create.
                            pb.Value += 1;
                        }));

                        Thread t = new Thread(sdDosyaolustur);
                        t.Start();
                    }
                }
                catch (TimeoutException)
                {
                    MessageBox.Show("Dosya Kapatılamadı\r\nCihaz Cevap Vermiyor");
                }

            }

            /// <summary>
            /// Asks the device for its card listing and collects every line up to the "p0701"
            /// terminator into cihazMevcutDosyaListesi, then starts the download through listeSonu.
            /// A 20 second read timeout is used because the listing arrives line by line and may be
            /// long.
            /// </summary>
            private void sdKartlisteCek()
            {
                try
                {
                    sp.ReadTimeout = 20000;
                    sp.WriteTimeout = 100;

                    // The outer catch handles a timeout while writing the request, before any line
                    // has been read.
                    spYaz(ck.listeCek(""));
                    isd = islemDurum.listeCek;

                    this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                    {
                        // The busy overlay text is built from two string resources, so it follows
                        // the chosen language.
                        isBusy.BusyContent = FindResource("listeBekle").ToString() + "\r\n" + FindResource("bekle").ToString();
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                        {
                            isBusy.IsBusy = true;
                        }));
                        isBusy.IsBusy = true;
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                        {
                            listeAlındı = false;
                        }));
                    }));
                    bool devamEt = true;
                    while (devamEt)
                    {
                        try
                        {
                            spOkunanAscii = sp.ReadLine();
                            if (spOkunanAscii.IndexOf("p0701") > -1)
                            {
                                // listeAlındı is set first because isbusyKapat and listeSonu both
                                // do nothing unless it is true.
                                listeAlındı = true;
                                isbusyKapat();
                                listeSonu();
                                break;
                            }

                            // Every non-terminator line is taken as one listing entry, so a
                            // listing with 3 entries leaves 3 new elements before the terminator
                            // stops the loop.
                            Array.Resize<string>(ref cihazMevcutDosyaListesi, cihazMevcutDosyaListesi.Length + 1);
                            cihazMevcutDosyaListesi[(cihazMevcutDosyaListesi.Length - 1)] = spOkunanAscii;
                        }
                        catch (TimeoutException)
                        {
                            // A silence of 20 seconds ends the listing: the overlay is hidden, the
                            // index is reset and the device leaves module mode.
                            listeAlındı = true;
                            isbusyKapat();
                            MessageBox.Show(FindResource("listeAlinamadi").ToString());
                            dosyaNo = 0;
                            this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                                {
                                    modulCik();
                                }));
                            break;
                        }
                    }
                }
                catch (TimeoutException)
                {
                    listeAlındı = true;
                    isbusyKapat();
                    MessageBox.Show(FindResource("listeAlinamadi").ToString());
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                        {
                            modulCik();
                        }));
                }
            }

            /// <summary>
            /// Starts the download only when the listing finished; dosyaIndir is queued to the UI
            /// thread because it plays storyboards and uses the window's resources.
            /// </summary>
            private void listeSonu()
            {
                if (listeAlındı == true)
                {
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                    {
                        dosyaIndir();
                    }));
                }
            }

            /// <summary>
            /// Shows the format panel, sends the format command and waits up to 15 seconds for each
            /// line until "p0701" arrives; the reply status is not examined. It then marks the list
            /// as received and starts the download on the UI thread; a timeout shows a message and
            /// closes the port while the device stays in module mode.
            /// </summary>
            private void SDFormat()
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                {
                    formatGel();
                }));

                sp.ReadTimeout = 15000;
                sp.WriteTimeout = 100;

                // The write uses the 100 ms write timeout; a timeout here is not inside the try
                // block below.
                spYaz(ck.sdKartFormat());

                try
                {
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                    {
                        isBusy.BusyContent = "SD Kart Formatlanıyor. Lütfen Bekleyin...\r\nBu İşlem 15 Saniyeye kadar Sürebilir.";
                        isBusy.IsBusy = true;
                    }));

                    spOkunanAscii = sp.ReadLine();

                    while (spOkunanAscii.IndexOf("p0701") < 0)
                    {
                        spOkunanAscii = sp.ReadLine();
                    }

                    // listeAlındı must be true before isbusyKapat runs, or the overlay would stay
                    // visible.
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                    {
                        listeAlındı = true;
                        isbusyKapat();
                        dosyaIndir();
                    }));
                }
                catch (TimeoutException)
                {
                    MessageBox.Show("Sd Kart Formatlanamadı");
                    sp.Close();
                }
            }

            /// <summary>
            /// Creates each folder in klasorListesi on the card, then resets dosyaNo, sizes the
            /// progress bar for the file list and starts sdDosyaolustur. Statuses "00" and "08"
            /// both count as done; "06" and every other status resend the same folder until three
            /// resends have failed, and three timeouts in a row are also retried before the port is
            /// closed.
            /// </summary>
            private void sdKlasorOlustur()
            {
                sp.ReadTimeout =3000;
                sp.WriteTimeout =50;
                for (; ; )
                {
                    // Queued on every pass, but after the first it does nothing because isd is
                    // already klasorOlustur.
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                    {
                        klasorOlusturGel();
                    }));

                    // With an empty folder list the loop ends at once and file creation starts.
                    if (dosyaNo >= klasorListesi.Length)
                        break;

                    for (; ; )
                    {
                        try
                        {
                            this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                            {
                                // The label reads dosyaNo when the UI thread runs it, so it shows
                                // the index at that moment.
                                durum_lb.Text = FindResource("klsorOlusturuluyor").ToString() + " : " + dosyaNo.ToString() + " / " + klasorListesi.Length.ToString();
                            }));

                            spYaz(ck.klasorOlustur(klasorListesi[dosyaNo]));

                            do
                            {
                                spOkunanAscii = sp.ReadLine();

                            } while (spOkunanAscii.IndexOf("p0701") <= -1);

                            // Any reply, even an error status, clears the timeout count; error
                            // statuses are counted separately.
                            cevapGelmedi = 0;

                            if (spOkunanAscii.Substring(9, 2) == "00")
                            {
                                komuthataSayisi = 0;
                                this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                                {
                                    pb.Value += 1;
                                }));
                                dosyaNo++;
                            }
                            else if (spOkunanAscii.Substring(9, 2) == "08")
                            {
                                komuthataSayisi = 0;
                                this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                                {
                                    pb.Value += 1;
                                }));
                                dosyaNo++;
                            }
                            else
                            {
                                // The two error branches differ only in the message: "06" shows a
                                // communication error, any other code is shown with its value.
                                if (spOkunanAscii.Substring(9, 2) == "06")
                                {
                                    if (komuthataSayisi >= 3)
                                    {
                                        MessageBox.Show(FindResource("haberlesmeHatasi").ToString() + "\r\n" + FindResource("updateYeniden").ToString());
                                        this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                                        {
                                            modulCik();
                                        }));
                                        dosyaNo = 0;
                                        return;
                                    }
                                    else
                                    {
                                        komuthataSayisi++;
                                        // continue resends the same folder because dosyaNo was not
                                        // advanced.
                                        continue;
                                    }
                                }
                                else
                                {
                                    if (komuthataSayisi >= 3)
                                    {
                                        MessageBox.Show(FindResource("hata").ToString() + " : " + spOkunanAscii.Substring(9, 2) + "\r\n" + FindResource("updateYeniden").ToString());
                                        this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                                        {
                                            modulCik();
                                        }));
                                        dosyaNo = 0;
                                        return;
                                    }
                                    else
                                    {
                                        komuthataSayisi++;
                                        continue;
                                    }
                                }
                            }
                            // Reached only after an accepted status, leaving the retry loop for
                            // the next folder.
                            break;
                        }
                        catch (TimeoutException)
                        {
                            // Timeouts 1 to 3 only count and retry; the fourth stops the step and
                            // closes the port without the module exit command.
                            if (cevapGelmedi >= 3)
                            {
                                MessageBox.Show(FindResource("klasorOlusturulamadi").ToString() + "\r\n" + FindResource("cihazCevapVermiyor").ToString());
                                dosyaNo = 0;
                                sp.Close();
                                return;
                            }
                            else
                                cevapGelmedi++;
                        }
                    }
                }

                dosyaNo = 0;
                this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                {
                    pb.Value = 0;
                    pb.Maximum = yuklenecekDosyaListesi.Length;
                }));

                // The folder list is dropped and file creation starts at index 0 on a new thread.
                klasorListesi = null;
                Thread t = new Thread(sdDosyaolustur);
                t.Start();
            }

            /// <summary>
            /// Deletes every file in silinecekDosyaListesi, accepting statuses "00", "04" and "05"
            /// as done, then resets dosyaNo, sizes the bar for the folder list and starts
            /// sdKlasorOlustur. Error statuses and timeouts follow the same three-resend pattern as
            /// folder creation.
            /// </summary>
            private void sdGuncellemeDosyaSil()
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                {
                    silGel();
                }));

                    sp.ReadTimeout = 1000;
                    sp.WriteTimeout = 1000;

                for (; ; )
                {
                    if (dosyaNo >= silinecekDosyaListesi.Length)
                        break;

                    this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                    {
                        durum_lb.Text = FindResource("dosyaSiliniyor").ToString() + " : " + dosyaNo.ToString() + " / " + silinecekDosyaListesi.Length.ToString();
                    }));

                    for (; ; )
                    {
                        try
                        {
                            // The command is rebuilt on each retry from the current index, so a
                            // resend repeats the same file.
                            sonKomut = ck.dosyaSil(silinecekDosyaListesi[dosyaNo]);
                            spYaz(sonKomut);


                            do
                            {
                                spOkunanAscii = sp.ReadLine();
                            } while (spOkunanAscii.IndexOf("p0701") <= -1);

                            // Three different status codes all advance to the next file.
                            if (spOkunanAscii.Substring(9, 2) == "00" || spOkunanAscii.Substring(9, 2) == "04" || spOkunanAscii.Substring(9, 2) == "05")
                            {
                                komuthataSayisi = 0;
                                cevapGelmedi = 0;
                                dosyaNo++;
                                this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                                {
                                    // The bar shows dosyaNo as read when the UI thread runs the
                                    // action.
                                    pb.Value = dosyaNo;
                                }));
                            }
                            // 06 or any other status: the delete is sent again, up to three times.
                            else
                            {
                                if (komuthataSayisi >= 3)
                                {
                                    MessageBox.Show(FindResource("haberlesmeHatasi").ToString() + "\r\n" + FindResource("updateYeniden").ToString());
                                    this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                                    {
                                        modulCik();
                                    }));
                                    dosyaNo = 0;
                                    return;
                                }
                                else
                                {
                                    komuthataSayisi++;
                                    continue;
                                }
                            }
                            break;
                        }
                        catch (TimeoutException)
                        {
                            // The fourth timeout in a row stops the update and closes the port
                            // without leaving module mode.
                            if (cevapGelmedi >= 3)
                            {
                                MessageBox.Show(FindResource("dosyaSilBasarisiz").ToString() + "\r\n" + FindResource("cihazCevapVermiyor").ToString());
                                dosyaNo = 0;
                                sp.Close();
                                return;
                            }
                            else
                                cevapGelmedi++;
                        }
                    }
                }
                dosyaNo = 0;

                this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                {
                    pb.Value = 0;
                    // klasorListesi must already be set by unrarFile, because its length becomes
                    // the bar maximum for the next step.
                    pb.Maximum = klasorListesi.Length;
                }));

                silinecekDosyaListesi = null;
                Thread t = new Thread(sdKlasorOlustur);
                t.Start();
            }           

            /// <summary>
            /// Starts writing the file at dosyaNo: sends its create command and, on status "00",
            /// takes the starting packet number and starts sdPaketYukle. When dosyaNo has passed
            /// the last file it instead shows success, clears the temp folder and leaves module
            /// mode. After three failed resends it shows a message and leaves module mode, and
            /// after the fourth timeout it resets dosyaNo and stops.
            /// </summary>
            private void sdDosyaolustur()
            {
                string buffer;

                sp.ReadTimeout = 3000;
                sp.WriteTimeout = 50;

                if (dosyaNo < yuklenecekDosyaListesi.Length)
                {
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                    {
                        dosyaOlusturAc();
                        dosyaOlusturuluyor = true;
                        durum_lb.Text = FindResource("dosyaOlusturuluyor").ToString() + " : " + dosyaNo.ToString() + " / " + yuklenecekDosyaListesi.Length.ToString();
                    }));

                    for (; ; )
                    {
                        try
                        {
                            buffer = ck.dosyaOlustur(yuklenecekDosyaListesi[dosyaNo]);

                            // For a command naming version.txt, every "//" is removed from it
                            // before sending.
                            if (buffer.IndexOf("version.txt") > -1)
                            {
                                buffer = buffer.Replace("//", "");
                            }

                            spYaz(buffer);

                            do
                            {
                                spOkunanAscii = sp.ReadLine();
                            } while (spOkunanAscii.IndexOf("p0701") <= -1);

                            if (spOkunanAscii.Substring(9, 2) == "00")
                            {
                                komuthataSayisi = 0;
                                cevapGelmedi = 0;

                                // The four characters from index 11 of the reply go through
                                // td.hex2int to become the first packet number sdPaketYukle sends.
                                paketNo = td.hex2int(spOkunanAscii.Substring(11, 4));
                                this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                                {
                                    // The packet thread is created on the UI thread, so this
                                    // worker returns while the upload continues elsewhere.
                                    Thread t = new Thread(sdPaketYukle);
                                    t.Start();
                                }));
                            }
                            else
                            {
                                if (spOkunanAscii.Substring(9, 2) == "06")
                                {
                                    if (komuthataSayisi >= 3)
                                    {

                                        MessageBox.Show(FindResource("haberlesmeHatasi").ToString() + "\r\n" + FindResource("updateYeniden").ToString());

                                        // Unlike the other steps, this abort leaves dosyaNo
                                        // unchanged and breaks out instead of returning.
                                        this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                                        {
                                            modulCik();
                                        }));
                                    }
                                    else
                                    {
                                        komuthataSayisi++;
                                        continue;
                                    }

                                }
                                else
                                {
                                    if (komuthataSayisi >= 3)
                                    {
                                        MessageBox.Show(FindResource("hata").ToString() + " : " + spOkunanAscii.Substring(9, 2) + "\r\n" + FindResource("updateYeniden").ToString());
                                        this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                                        {
                                            modulCik();
                                        }));
                                    }
                                    else
                                    {
                                        komuthataSayisi++;
                                        continue;
                                    }
                                }
                            }
                            break;
                        }
                        catch (TimeoutException)
                        {
                            if (cevapGelmedi >= 3)
                            {
                                // After four timeouts in a row the index is reset and the loop
                                // ends without leaving module mode.
                                MessageBox.Show(FindResource("dosyaYuklenemedi").ToString() + "\r\n" + FindResource("cihazCevapVermiyor").ToString());
                                dosyaNo = 0;
                                break;
                            }
                            else
                                cevapGelmedi++;
                        }
                    }
                }
                else
                {


                    // All files are written; the index is reset before the success actions are
                    // queued.
                    dosyaNo = 0;
                    progressGit();
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                    {
                        basariliGel();
                        progressGit();
                        yuklenecekDosyaListesi = null;
                        pb.Value = 0;
                        MessageBox.Show(FindResource("guncellemeBasarili").ToString());
                        durum_lb.Text = FindResource("guncellemeBasarili").ToString();
                        if (Directory.Exists("temp"))
                        {
                            // The temp folder holding the downloaded archive is removed after
                            // success.
                            Directory.Delete("temp", true);
                        }
                    }));
                    // Called on the worker thread right after queuing, so the module exit and
                    // reset can reach the device before the success message appears.
                    modulCik();
                    
                }
            }

            /// <summary>
            /// Sends the packets of the file at dosyaNo one by one, each reply giving the next
            /// packet number. A packet whose value at characters 13 to 16 is below 2048 is the
            /// last, and once its "00" reply arrives sdDosyaKapat closes the file and moves to the
            /// next one. Both error branches resend the same packet until three resends fail, then
            /// leave module mode.
            /// </summary>
            private void sdPaketYukle()
            {
                string buffer;
                bool dosyaBitti = false;

                for (; ; )
                {
                    buffer = ck.dosyaPaketYolla(yuklenecekDosyaListesi[dosyaNo], paketNo);
                    // The packet could not be read from the file (dosyaOku has told the user): the
                    // update stops and the device leaves module mode.
                    if (buffer == null)
                    {
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                        {
                            modulCik();
                        }));
                        dosyaNo = 0;
                        return;
                    }

                    // The flag is computed before sending and only ever set to true, so a resend
                    // of the last packet keeps it.
                    if (td.hex2int(buffer.Substring(13, 4)) < 2048)
                        dosyaBitti = true;

                    spYaz(buffer);

                    try
                    {
                        do
                        {
                            spOkunanAscii = sp.ReadLine();
                        } while (spOkunanAscii.IndexOf("p0701") <= -1);

                        // A reply of any status clears the timeout count before the status is
                        // checked.
                        cevapGelmedi = 0;

                        if (spOkunanAscii.Substring(9, 2) == "00")
                        {
                            komuthataSayisi = 0;
                            // The next packet number comes from the reply, not from counting up
                            // locally.
                            paketNo = td.hex2int(spOkunanAscii.Substring(11, 4));
                        }
                        else
                        {
                            if (spOkunanAscii.Substring(9, 2) == "06")
                            {
                                if (komuthataSayisi >= 3)
                                {

                                    MessageBox.Show(FindResource("haberlesmeHatasi").ToString() + "\r\n" + FindResource("updateYeniden").ToString());
                                    this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                                    {
                                        modulCik();
                                    }));
                                    dosyaNo = 0;
                                    return;
                                }
                                else
                                {
                                    komuthataSayisi++;
                                    // continue rebuilds the packet with the unchanged paketNo, so
                                    // the same packet is resent.
                                    continue;
                                }
                            }
                            // 09 or any other status: the packet is sent again, up to three times.
                            else
                            {
                                if (komuthataSayisi >= 3)
                                {
                                    MessageBox.Show(FindResource("haberlesmeHatasi").ToString() + "\r\n" + FindResource("updateYeniden").ToString());
                                    this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                                    {
                                        modulCik();
                                    }));
                                    dosyaNo = 0;
                                    return;
                                }
                                else
                                {
                                    komuthataSayisi++;
                                    continue;
                                }
                            }
                        }
                        // Reached only after a "00" reply, because every error path has continued
                        // or returned.
                        if (dosyaBitti == true)
                        {
                            Thread t = new Thread(sdDosyaKapat);
                            t.Start();
                            break;
                        }
                    }
                    catch (TimeoutException)
                    {
                        // On the fourth timeout in a row the loop ends with a message; module mode
                        // is left as it is.
                        if (cevapGelmedi >= 3)
                        {
                            MessageBox.Show(FindResource("paketYuklenemedi").ToString() + "\r\n" + FindResource("cihazCevapVermiyor").ToString());
                            break;
                        }
                        else
                            cevapGelmedi++;
                    }
                }
            }
        #endregion

        #region Cihaz Kontrol Komutları
            /// <summary>
            /// Reopens the port at 115200 baud with 50 ms timeouts, sends the module entry command,
            /// marks modul and closes the port again. The caller must reopen it at the update rate.
            /// Only a timeout returns false; other exceptions reach the caller.
            /// </summary>
            private bool modulGir()
            {
                try
                {
                    if (sp.IsOpen)
                        sp.Close();
                    sp.BaudRate = 115200;
                    sp.ReadTimeout = 50;
                    sp.WriteTimeout = 50;
                    sp.Open();
                    spYaz(ck.cihazModulGir());
                    modul = true;
                    sp.Close();
                    return (true);
                }
                catch (TimeoutException)
                {
                    return false;
                }
            }

            /// <summary>
            /// Sends the module exit command on the port as currently configured, then reopens at
            /// 115200 and sends reset before closing. spYaz reopens the port if it was closed, so
            /// the exit command goes out even after a step closed it.
            /// </summary>
            private bool modulCik()
            {
                // Sent before the baud change, so during an update it goes out at the 921600 rate
                // the device is using.
                spYaz(ck.cihazModulCik());

                try
                {
                    if (sp.IsOpen)
                        sp.Close();
                    sp.BaudRate = 115200;
                    sp.ReadTimeout = 50;
                    sp.WriteTimeout = 50;
                    sp.Open();
                    
                    spYaz(ck.reset());
                    modul = false;
                    
                    sp.Close();
                    return (true);
                }
                catch (TimeoutException)
                {
                    return false;
                }
            }
        #endregion
        
        #region Kontroller
            private void Move_Window(object sender, MouseButtonEventArgs e)
            {
                try
                {
                    // MouseDown fires for every button, and DragMove throws unless it is the left.
                    if (e.ChangedButton == MouseButton.Left)
                        DragMove();
                }
                catch (Exception E)
                {
                    MessageBox.Show(E.Message);
                }
            }

            /// <summary>
            /// Reads the port and language from the first startup argument, split at its last
            /// comma: "COM3,tr-TR" gives dil "tr-TR" and portName "COM3", both saved to settings.
            /// With no arguments the window closes.
            /// </summary>
            public MainWindow()
            {
                InitializeComponent();
                String[] args = App.mArgs;

                if (args != null)
                {
                    Settings.Default.dil = args[0].Substring((args[0].LastIndexOf(",") + 1));
                    Settings.Default.portName = args[0].Substring(0, (args[0].LastIndexOf(",")));
                    Settings.Default.Save();
                }
                else
                    Close();
            }

            /// <summary>
            /// Configures the port from settings (115200 baud, 8N1 defaults for data bits, RTS and
            /// DTR on) and sets the UI thread's culture from dil: "tr-TR" and "it-IT" are kept and
            /// any other value becomes "en-US". The string dictionary is then merged so resource
            /// lookups follow that culture.
            /// </summary>
            private void Window_Loaded(object sender, RoutedEventArgs e)
            {
                String portName = Settings.Default.portName;

                isd = islemDurum.baslangic;

                sp.BaudRate = 115200;
                sp.PortName = portName;
                sp.RtsEnable = true;
                sp.DtrEnable = true;
                sp.Parity = Parity.None;
                sp.StopBits = StopBits.One;

                if (Settings.Default.dil == "tr-TR")
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("tr-TR");
                
                else if (Settings.Default.dil == "it-IT")
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("it-IT");
                
                else
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");

                DilDosyasiSec();
            }

            private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
            {
                // If the device was put into module mode, closing the window takes it out.
                if (modul == true)
                    modulCik();
            }

            /// <summary>
            /// Maps the current culture to a string resource file: "en-US" loads the en-GB strings,
            /// "it-IT" the Italian ones, and "tr-TR" or any other culture the default file. The
            /// dictionary is merged into the window, so FindResource calls for text depend on this
            /// running first.
            /// </summary>
            private void DilDosyasiSec()
            {
                ResourceDictionary oRessourceDictionary = new ResourceDictionary();
                switch (System.Threading.Thread.CurrentThread.CurrentCulture.ToString())
                {
                    case "tr-TR":
                        oRessourceDictionary.Source = new Uri("..\\Resources\\StringResources.xaml", UriKind.Relative);
                        break;
                    case "en-US":
                        oRessourceDictionary.Source = new Uri("..\\Resources\\StringResource.en-GB.xaml", UriKind.Relative);
                        break;
                    case "it-IT":
                        oRessourceDictionary.Source = new Uri("..\\Resources\\StringResource.it-IT.xaml", UriKind.Relative);
                        break;
                    default:
                        oRessourceDictionary.Source = new Uri("..\\Resources\\StringResources.xaml", UriKind.Relative);
                        break;
                }
                Resources.MergedDictionaries.Add(oRessourceDictionary);
            }

            /// <summary>
            /// Hides the busy overlay only when listeAlındı is true, and queues the change because
            /// it is called from worker threads.
            /// </summary>
            private void isbusyKapat()
            {
                if (listeAlındı == true)
                {
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                    {
                        isBusy.IsBusy = false;
                    }));
                }
            }
        #endregion

        #region Butonlar
            private void Kapat_bt_Click(object sender, RoutedEventArgs e)
            {
                this.Close();
            }

            private void guncelle_bt_Click(object sender, RoutedEventArgs e)
            {
                // An open port is still in an update's hands: setting its name or opening it
                // again would throw.
                if (sp.IsOpen)
                    return;
                // The port is opened here and then closed and reopened by modulGir at 115200 baud.
                sp.PortName = Settings.Default.portName;
                sp.Open();
                if (modulGir() == true)
                {
                    // After the module command the link switches to 921600 baud for the update
                    // traffic, and the port is opened again because modulGir closed it.
                    sp.BaudRate = 921600;
                    sp.ReadTimeout = 100;
                    sp.WriteTimeout = 100;
                    sp.Open();
                    Thread t = new Thread(SDFormat);
                    t.Start();
                }
            }
        #endregion

        #region Sunucu Kontrolleri
            /// <summary>
            /// Returns true only for a 200 response within 5 seconds; any exception, including a
            /// failed connection or an error status, returns false.
            /// </summary>
            private bool InternetKontrol()
            {
                try
                {
                    HttpWebRequest i = (HttpWebRequest)HttpWebRequest.Create("http://www.google.com");
                    i.Timeout = 5000;
                    i.Credentials = CredentialCache.DefaultNetworkCredentials;

                    using (HttpWebResponse x = (HttpWebResponse)i.GetResponse())
                    {
                        if (x.StatusCode == HttpStatusCode.OK)
                        {
                            return true;
                        }
                    }

                    return false;
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Also switches to the server check panel and label, calling serverKontrolGel directly
            /// because it runs on the UI thread. The request blocks that thread for up to 5
            /// seconds.
            /// </summary>
            private bool Server1Kontrol()
            {
                try
                {
                    serverKontrolGel();
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                        {
                            durum_lb.Text = FindResource("serverKontrol").ToString();
                        }));
                    HttpWebRequest i = (HttpWebRequest)HttpWebRequest.Create("http://www.updates-primary.example");
                    i.Timeout = 5000;
                    i.Credentials = CredentialCache.DefaultNetworkCredentials;

                    using (HttpWebResponse x = (HttpWebResponse)i.GetResponse())
                    {
                        if (x.StatusCode == HttpStatusCode.OK)
                        {
                            return true;
                        }
                    }

                    return false;
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Checks the second server the same way as the first, without changing the panel.
            /// </summary>
            private bool Server2Kontrol()
            {
                try
                {
                    HttpWebRequest i = (HttpWebRequest)HttpWebRequest.Create("http://www.updates-secondary.example");
                    i.Timeout = 5000;
                    i.Credentials = CredentialCache.DefaultNetworkCredentials;

                    using (HttpWebResponse x = (HttpWebResponse)i.GetResponse())
                    {
                        if (x.StatusCode == HttpStatusCode.OK)
                        {
                            return true;
                        }
                    }

                    return false;
                }
                catch
                {
                    return false;
                }
            }
        #endregion

        #region İnternetten indir ve Zip Aç
            /// <summary>
            /// Runs on the UI thread: checks the internet, picks the first server that answers,
            /// clears the temp folder and starts an asynchronous archive download. If no server
            /// answers or there is no connection, a message is shown and the flow stops with the
            /// device still in module mode.
            /// </summary>
            private void dosyaIndir()
            {
                progressGel();
                if (InternetKontrol() == true)
                {
                    String tempDosyaAdresi="";
                    if (Server1Kontrol() == true)
                    {
                        tempDosyaAdresi = dosyaAdresleri[0];
                    }
                    else if (Server2Kontrol() == true)
                    {
                        tempDosyaAdresi = dosyaAdresleri[1];
                    }
                    else
                    {
                        MessageBox.Show(FindResource("serverYok").ToString());
                        return;
                    }

                    // An earlier temp folder is removed so the new archive lands in a fresh one.
                    if (Directory.Exists("temp"))
                    {
                        Directory.Delete("temp", true);
                    }
            

                    // The client is the window's one WebClient: handlers of an earlier update are
                    // taken off first, so that each download completes once.
                    istemci.DownloadDataCompleted -= istemci_DownloadDataCompleted;
                    istemci.DownloadProgressChanged -= istemci_DownloadProgressChanged;
                    istemci.DownloadDataCompleted += new DownloadDataCompletedEventHandler(istemci_DownloadDataCompleted);
                    istemci.DownloadProgressChanged += new DownloadProgressChangedEventHandler(istemci_DownloadProgressChanged);
                    Uri i = new Uri(tempDosyaAdresi);
                    // The completion and progress events are raised on the UI thread, because the
                    // download was started from it.
                    istemci.DownloadDataAsync(i);
                    // The UI thread sleeps two seconds before the download panel is shown.
                    Thread.Sleep(2000);
                    downloadGel();
                }
                else
                {
                    MessageBox.Show(FindResource("internetYok").ToString());
                }
            }

            /// <summary>
            /// Runs on a worker thread: shows the unrar panel, asks di to expand the archive and
            /// compare it with the card listing, and on success takes its delete, file and folder
            /// lists and starts sdGuncellemeDosyaSil. If either call returns false the port is
            /// closed and the update stops.
            /// </summary>
            private void unrarFile()
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                    {
                        unrarGel();
                        durum_lb.Text = FindResource("dosyaGenislet").ToString();
                        pb.Value = 0;
                    }));
                if (di.guncellemeDosyalariniGenislet() == true)
                {
                    Thread.Sleep(500);


                    if (di.ListeleriKontrolet(cihazMevcutDosyaListesi) == true)
                    {
                        silinecekDosyaListesi = di.silinecekDosyaListesi;
                        yuklenecekDosyaListesi = di.dosyaListesi;
                        klasorListesi = di.klasorListesi;
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                        {
                            durum_lb.Text = FindResource("listeHazir").ToString();
                            // The bar maximum is the number of files to delete, matching the step
                            // started below.
                            pb.Maximum = silinecekDosyaListesi.Length;
                            pb.Value = 0;
                        }));
                        
                    }
                    else
                    {
                        sp.Close();
                        return;
                    }
                    
                    Thread t = new Thread(sdGuncellemeDosyaSil);
                    t.Start(); 
                   
                }
                else
                {
                    sp.Close();
                    return;
                }
            }

            /// <summary>
            /// The byte counts are cast to int and used directly as the bar's maximum and value.
            /// </summary>
            private void istemci_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
            {
                try
                {
                    pb.Maximum = (int)e.TotalBytesToReceive;

                    durum_lb.Text = FindResource("internetdenIndir").ToString() + " : %" + e.ProgressPercentage.ToString();

                    pb.Value = (int)e.BytesReceived;
                }
                catch (Exception E)
                {
                    MessageBox.Show(E.Message);
                }
            }

            /// <summary>
            /// A cancelled download clears the temp folder and label. Otherwise the bytes are
            /// written to temp\sd.rar, replacing any existing file, and expansion starts on a
            /// worker thread. Reading e.Result throws when the download failed, so that case ends
            /// in the catch, which also leaves module mode.
            /// </summary>
            private void istemci_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
            {
                try
                {
                    if (e.Cancelled == true)
                    {
                        MessageBox.Show(FindResource("iptalEdildi").ToString());
                        pb.Value = 0;
                        if (Directory.Exists("temp"))
                        {
                            Directory.Delete("temp", true);
                        }
                        durum_lb.Text = FindResource("iptalEdildi").ToString();
                    }
                    else
                    {
                        byte[] result = e.Result;
                        if (!Directory.Exists("temp"))
                        {
                            Directory.CreateDirectory("temp");
                        }
                        FileStream file = new FileStream("temp\\sd.rar", FileMode.Create, FileAccess.Write);
                        BinaryWriter binWriter = new BinaryWriter(file);

                        binWriter.Write(result);
                        file.Close();
                        binWriter.Close();
                        file.Dispose();
                        binWriter.Dispose();
                        
                        Thread t = new Thread(unrarFile);
                        t.Start();
                    }
                }
                catch (Exception)
                {

                    MessageBox.Show(FindResource("dosyaIndirilemedi").ToString());
                    modulCik();
                }
            }
        #endregion

        /// <summary>
        /// Every command goes through here: the port is opened if needed and a "\n" terminator is
        /// appended.
        /// </summary>
        private void spYaz(string data)
        {
            if (!sp.IsOpen)
                sp.Open();

            sp.Write(data + "\n");
        }
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
        }
    }
}
