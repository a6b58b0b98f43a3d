using System;
using System.Windows;
using System.Windows.Input;

namespace SdcardTroubleshooting
{
    /// <summary>
    /// PageGoster.xaml etkileşim mantığı
    /// </summary>
    public partial class PageGoster : Window
    {
        public PageGoster()
        {
            InitializeComponent();
        }

        private void PageGoster_OnLoaded(object sender, RoutedEventArgs e)
        {
            // The window's whole content is replaced by this control.
            var content = new UnPlugSd1();
            this.Content = content;
        }

        private void Move_Window(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws unless the left button is pressed, yet MouseDown fires for any
                // button, so only the left button moves the window.
                if (e.ChangedButton == MouseButton.Left)
                    DragMove();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }
    }
}
