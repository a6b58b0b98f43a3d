/*
 * Drives the main troubleshooting window. Buttons open download links, open a second window or
 * shut down the application. Radio-button handlers start storyboards that they look up by key in
 * the resources only when the event fires, so a missing key throws at that point. The close button
 * is disabled while the element named border is visible.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace SdcardTroubleshooting
{
    /// <summary>
    /// MainWindow.xaml etkileşim mantığı
    /// </summary>
    public partial class MainWindow
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void frameWorkIndir_bt_Click(object sender, RoutedEventArgs e)
        {
            // Passing a URL to Process.Start opens it through the shell's registered handler for
            // that scheme, typically the default browser.
            Process.Start("http://www.microsoft.com/en-US/download/details.aspx?id=17851");
        }

        private void PackIndir_bt_Click(object sender, RoutedEventArgs e)
        {
            // The three platform buttons are tested in order, and IsChecked is nullable, so
            // comparing with true treats null and false alike; with none selected the user is
            // asked to pick an operating system first.
            if (x86_bt.IsChecked == true)
                Process.Start("http://vendor.example/pack/NDP40-KB2468871-v2-x86.rar");
            else if (x64_bt.IsChecked == true)
                Process.Start("http://vendor.example/pack/NDP40-KB2468871-v2-x64.rar");
            else if (ia64_bt.IsChecked == true)
                Process.Start("http://vendor.example/pack/NDP40-KB2468871-v2-IA64.rar");
            else
                MessageBox.Show("Önce İşletim Sisteminizi Seçin");
        }

        private void server1_bt_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://vendor-files.example/Files/sd.rar");
        }

        private void server2_bt_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://vendor-service.example/updatefiles/sd.rar");
        }

        private void kapat_bt_Click(object sender, RoutedEventArgs e)
        {

            // Shutdown ends the whole application, so any PageGoster windows opened from here
            // close as well.
            Application.Current.Shutdown();
        }

        private void sdUnPlag_bt_Click(object sender, RoutedEventArgs e)
        {
            // A new PageGoster is created and shown modelessly on every click, so repeated clicks
            // open several independent windows.
            var newWindow = new PageGoster();
            newWindow.Show();
        }

        #region Window Events

        private void Move_Window(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws unless the left button is pressed, and MouseDown also fires
                // for the other buttons, so only the left button moves the window.
                if (e.ChangedButton == MouseButton.Left)
                    DragMove();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        #endregion Window Events

        #region RadioButton Events

        /// <summary>
        /// Checking and unchecking this option start different storyboards, so the animation
        /// follows the button's state both ways; basaDonuyor_rb is handled the same way below.
        /// </summary>
        private void resimCikmiyor_rb_Checked(object sender, RoutedEventArgs e)
        {
            var ikibirGelAnim = (Storyboard)FindResource("ikibirGelAnim");
            BeginStoryboard(ikibirGelAnim);
        }

        private void basaDonuyor_rb_Checked(object sender, RoutedEventArgs e)
        {
            var ikikiGelAnim = (Storyboard)FindResource("ikikiGelAnim");
            BeginStoryboard(ikikiGelAnim);
        }

        private void resimCikmiyor_rb_Unchecked(object sender, RoutedEventArgs e)
        {
            var ikibirGitAnim = (Storyboard)FindResource("ikibirGitAnim");
            BeginStoryboard(ikibirGitAnim);
        }

        private void basaDonuyor_rb_Unchecked(object sender, RoutedEventArgs e)
        {
            var ikiikiGitAnim = (Storyboard)FindResource("ikiikiGitAnim");
            BeginStoryboard(ikiikiGitAnim);
        }

        /// <summary>
        /// This option and the ones after it have only Checked handlers here, so unchecking them
        /// starts no storyboard.
        /// </summary>
        private void Kapaniyor_rb_Checked(object sender, RoutedEventArgs e)
        {
            var FwGelAnim = (Storyboard)FindResource("FwGelAnim");
            BeginStoryboard(FwGelAnim);
        }

        private void internet_rb_Checked(object sender, RoutedEventArgs e)
        {
            var intGelAnim = (Storyboard)FindResource("intGelAnim");
            BeginStoryboard(intGelAnim);
        }

        private void dosya_rb_Checked(object sender, RoutedEventArgs e)
        {
            var dysGelAnim = (Storyboard)FindResource("dysGelAnim");
            BeginStoryboard(dysGelAnim);
        }

        private void iletisim_rb_Checked(object sender, RoutedEventArgs e)
        {
            var iletGelAnim = (Storyboard)FindResource("iletGelAnim");
            BeginStoryboard(iletGelAnim);
        }

        /// <summary>
        /// If brdGitAnim changes the visibility of border, border_IsVisibleChanged below re-enables
        /// kapat_bt.
        /// </summary>
        private void Tamam_bt_Click(object sender, RoutedEventArgs e)
        {
            var brdGitAnim = (Storyboard)FindResource("brdGitAnim");
            BeginStoryboard(brdGitAnim);
        }

        /// <summary>
        /// This option reuses the dysGelAnim storyboard that dosya_rb_Checked starts, so both lead
        /// to the same animation.
        /// </summary>
        private void resimYok_rb_Checked(object sender, RoutedEventArgs e)
        {
            var dysGelAnim = (Storyboard)FindResource("dysGelAnim");
            BeginStoryboard(dysGelAnim);
        }

        private void anaMenuResim_rb_Checked(object sender, RoutedEventArgs e)
        {
            var anaGelAnim = (Storyboard)FindResource("anaGelAnim");
            BeginStoryboard(anaGelAnim);
        }

        #endregion RadioButton Events

        #region Yok

        /// <summary>
        /// The handler reads the Visibility property rather than IsVisible, so if border is hidden
        /// only because an ancestor is hidden, the button stays disabled.
        /// </summary>
        private void border_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (border.Visibility == Visibility.Visible)
            {
                kapat_bt.IsEnabled = false;
            }
            else
            {
                kapat_bt.IsEnabled = true;
            }
        }


        #endregion Yok
    }
}
