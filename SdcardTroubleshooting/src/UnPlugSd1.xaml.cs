/*
 * Drives a WPF page with two download buttons, a close button and a distributor login behind a
 * checkbox. Ticking distributor_cb plays the loginGelAnim storyboard. login_bt compares the typed
 * password with the codes in distributorler; on a match it plays loginGitAnim, shows
 * distributor_rtb and hides SonKullaniciRtb. Unticking the checkbox, directly or through
 * kapat_bt_Copy, swaps those two text boxes back. The handlers share the checkbox state and the
 * visibility of the two text boxes, and both storyboard keys must resolve as resources from this
 * page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Diagnostics;
using System.Windows.Media.Animation;

namespace SdcardTroubleshooting
{
    /// <summary>
    /// Interaction logic for UnPlugSd1.xaml
    /// </summary>
    public partial class UnPlugSd1 : Page
    {
        #region Variable

        /// <summary>
        /// Fixed in-code list of 41 entries that login_bt_Click searches. Only Sifre takes part in
        /// the match; Ad is shown wherever a Distributor is rendered through ToString. Since only
        /// the typed text is upper-cased before comparing, an entry can only match if its Sifre has
        /// no lowercase letters. Duplicate codes would still match, because the search needs just
        /// one hit.
        /// </summary>
        private List<Distributor> distributorler = new List<Distributor>
        {
            new Distributor()
            {
                Ad = "Reseller 01",
                Sifre = "<ACCESS_CODE_01>"
            },
            new Distributor()
            {
                Ad = "Reseller 02",
                Sifre = "<ACCESS_CODE_02>"
            },
            new Distributor()
            {
                Ad = "Reseller 03",
                Sifre = "<ACCESS_CODE_03>"
            },
            new Distributor()
            {
                Ad = "Reseller 04",
                Sifre = "<ACCESS_CODE_04>"
            },
            new Distributor()
            {
                Ad = "Reseller 05",
                Sifre = "<ACCESS_CODE_05>"
            },
            new Distributor()
            {
                Ad = "Reseller 06",
                Sifre = "<ACCESS_CODE_06>"
            },
            new Distributor()
            {
                Ad = "Reseller 07",
                Sifre = "<ACCESS_CODE_07>"
            },

            new Distributor()
            {
                Ad = "Reseller 08",
                Sifre = "<ACCESS_CODE_08>"
            },
            new Distributor()
            {
                Ad = "Reseller 09",
                Sifre = "<ACCESS_CODE_09>"
            },
            new Distributor()
            {
                Ad = "Reseller 10",
                Sifre = "<ACCESS_CODE_10>"
            },
            new Distributor()
            {
                Ad = "Reseller 11",
                Sifre = "<ACCESS_CODE_11>"
            },
            new Distributor()
            {
                Ad = "Reseller 12",
                Sifre = "<ACCESS_CODE_12>"
            },
            new Distributor()
            {
                Ad = "Reseller 13",
                Sifre = "<ACCESS_CODE_13>"
            },
            new Distributor()
            {
                Ad = "Reseller 14",
                Sifre = "<ACCESS_CODE_14>"
            },
            new Distributor()
            {
                Ad = "Reseller 15",
                Sifre = "<ACCESS_CODE_15>"
            },
            new Distributor()
            {
                Ad = "Reseller 16",
                Sifre = "<ACCESS_CODE_16>"
            },
            new Distributor()
            {
                Ad = "Reseller 17",
                Sifre = "<ACCESS_CODE_17>"
            },
            new Distributor()
            {
                Ad = "Reseller 18",
                Sifre = "<ACCESS_CODE_18>"
            },
            new Distributor()
            {
                Ad = "Reseller 19",
                Sifre = "<ACCESS_CODE_19>"
            },
            new Distributor()
            {
                Ad = "Reseller 20",
                Sifre = "<ACCESS_CODE_20>"
            },
            new Distributor()
            {
                Ad = "Reseller 21",
                Sifre = "<ACCESS_CODE_21>"
            },
            new Distributor()
            {
                Ad = "Reseller 22",
                Sifre = "<ACCESS_CODE_22>"
            },
            new Distributor()
            {
                Ad = "Reseller 23",
                Sifre = "<ACCESS_CODE_23>"
            },
            new Distributor()
            {
                Ad = "Reseller 24",
                Sifre = "<ACCESS_CODE_24>"
            },
            new Distributor()
            {
                Ad = "Reseller 25",
                Sifre = "<ACCESS_CODE_25>"
            },
            new Distributor()
            {
                Ad = "Reseller 26",
                Sifre = "<ACCESS_CODE_26>"
            },
            new Distributor()
            {
                Ad = "Reseller 27",
                Sifre = "<ACCESS_CODE_27>"
            },
            new Distributor()
            {
                Ad = "Reseller 28",
                Sifre = "<ACCESS_CODE_28>"
            },
            new Distributor()
            {
                Ad = "Reseller 29",
                Sifre = "<ACCESS_CODE_29>"
            },
            new Distributor()
            {
                Ad = "Reseller 30",
                Sifre = "<ACCESS_CODE_30>"
            },
            new Distributor()
            {
                Ad = "Reseller 31",
                Sifre = "<ACCESS_CODE_31>"
            },
            new Distributor()
            {
                Ad = "Reseller 32",
                Sifre = "<ACCESS_CODE_32>"
            },
            new Distributor()
            {
                Ad = "Reseller 33",
                Sifre = "<ACCESS_CODE_33>"
            },
            new Distributor()
            {
                Ad = "Reseller 34",
                Sifre = "<ACCESS_CODE_34>"
            },
            new Distributor()
            {
                Ad = "Reseller 35",
                Sifre = "<ACCESS_CODE_35>"
            },
            new Distributor()
            {
                Ad = "Reseller 36",
                Sifre = "<ACCESS_CODE_36>"
            },
            new Distributor()
            {
                Ad = "Reseller 37",
                Sifre = "<ACCESS_CODE_37>"
            },
            new Distributor()
            {
                Ad = "Reseller 38",
                Sifre = "<ACCESS_CODE_38>"
            },
            new Distributor()
            {
                Ad = "Reseller 39",
                Sifre = "<ACCESS_CODE_39>"
            },
            new Distributor()
            {
                Ad = "Reseller 40",
                Sifre = "<ACCESS_CODE_40>"
            },
            new Distributor()
            {
                Ad = "Reseller 41",
                Sifre = "<ACCESS_CODE_41>"
            },
        };

        #endregion Variable
        /// <summary>
        /// InitializeComponent builds the XAML tree, so the named controls used by the handlers
        /// exist only after it runs.
        /// </summary>
        public UnPlugSd1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands a fixed download address to Process.Start, so the download happens outside this
        /// page, and nothing in the page changes.
        /// </summary>
        private void server1_bt_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://files.example/Files/sd.rar");
        }

        /// <summary>
        /// Same as server1_bt_Click but with the second download address.
        /// </summary>
        private void server2_bt_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://updates.example/updatefiles/sd.rar");
        }

        private void Kapat_bt_OnClick(object sender, RoutedEventArgs e)
        {
            // Closes the window only when this page is that Window's direct content; inside a
            // Frame or other host, Parent is not a Window and the click does nothing.
            if (Parent is Window window)
            {
                window.Close();
            }
        }

        private void distributor_cb_Checked(object sender, RoutedEventArgs e)
        {
            // FindResource searches this page's resources and then its ancestors' and throws if
            // the key is missing. The storyboard is started without changing any text box
            // visibility; the swap waits for a successful login.
            var storyboard = (Storyboard)FindResource("loginGelAnim");
            BeginStoryboard(storyboard);
            
        }

        private void distributor_cb_Unchecked(object sender, RoutedEventArgs e)
        {
            // Restores the end-user view. This runs whether the box is cleared by the user or by
            // kapat_bt_Copy_Click.
            distributor_rtb.Visibility = Visibility.Collapsed;
            SonKullaniciRtb.Visibility = Visibility.Visible;
        }

        private void login_bt_Click(object sender, RoutedEventArgs e)
        {
            // ToUpper uses the current culture, so the typed password is upper-cased by that
            // culture's rules before an exact, case-sensitive match against each Sifre. For
            // example, typing "ab12" becomes "AB12" and matches only an entry whose Sifre is
            // exactly "AB12".
            if (distributorler.Any(x => x.Sifre == sifre_tb.Password.ToUpper()))
            {
                var storyboard = (Storyboard)FindResource("loginGitAnim");
                BeginStoryboard(storyboard);
                // Shows the distributor text in place of the end-user text, the reverse of
                // distributor_cb_Unchecked.
                distributor_rtb.Visibility = Visibility.Visible;
                SonKullaniciRtb.Visibility = Visibility.Collapsed;
            }
            else
            {
                // Any mismatch only shows a message box and leaves the checkbox, animations and
                // text boxes as they were.
                MessageBox.Show("Kullanıcı Bilgilerinizi Kontrol ediniz");
            }
        }

        private void kapat_bt_Copy_Click(object sender, RoutedEventArgs e)
        {
            var storyboard = (Storyboard)FindResource("loginGitAnim");
            // When the box was checked, clearing IsChecked raises the checkbox's Unchecked event
            // at once, before the storyboard starts. The close animation then plays the same
            // loginGitAnim used after a successful login.
            distributor_cb.IsChecked = false;
            BeginStoryboard(storyboard);
        }
    }
}
