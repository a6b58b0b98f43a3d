using System;

namespace Telerik.VSX.Helpers
{
    /// <summary>
    /// Shows the message in the host's status bar.
    /// </summary>
    public class StatusBarNotificationManager : INotificationManager
    {
        private readonly IServiceProvider serviceProvider;

        public StatusBarNotificationManager(IServiceProvider serviceProvider)
        {
            this.serviceProvider = serviceProvider;
        }

        public void Notify(string message)
        {
            // The DTE is looked up on each call, not at construction. Each message replaces the
            // previous status text.
            EnvDTE.DTE dte = (EnvDTE.DTE)serviceProvider.GetService(typeof(EnvDTE.DTE));
            dte.StatusBar.Text = message;
        }
    }
}
