/*
 * Keeps the command-line arguments given at startup in a static field, which stays null when none
 * are passed.
 */
using System.Windows;

namespace SdcardTroubleshooting
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {
        public static string[] _args = null;

        private void App_OnStartup(object sender, StartupEventArgs e)
        {
            if (e.Args.Length > 0)
            {
                _args = e.Args;
            }
        }
    }
}
