using System.Windows;

namespace PrideRio
{
    /// <summary>
    /// App.xaml etkileşim mantığı
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// Başlangıç argümanları ("PORT,dil", ör. "COM3,tr-TR"); argüman yoksa null kalır
        /// </summary>
        public static string[] mArgs = null;

        private void App_OnStartup(object sender, StartupEventArgs e)
        {
            if (e.Args.Length > 0)
            {
                mArgs = e.Args;
            }
        }
    }
}
