using System;
using EnvDTE;
using EnvDTE80;

namespace Telerik.VSX.WizardEngine
{
    /// <summary>
    /// Shows what the wizard's actions do in a pane of the host's Output window named after the
    /// product.
    /// </summary>
    public class LogService
    {
        private readonly DTE dte;
        private readonly string paneName;
        private OutputWindowPane pane;

        public LogService(DTE dte, string paneName)
        {
            this.dte = dte;
            this.paneName = paneName;
        }

        /// <summary>
        /// Clears the pane, so a new run starts with its own log.
        /// </summary>
        public void Reset()
        {
            Pane.Clear();
        }

        public void Log(string line)
        {
            Pane.OutputString(line + Environment.NewLine);
        }

        /// <summary>
        /// The product's pane, added on first use when the host has none of that name.
        /// </summary>
        private OutputWindowPane Pane
        {
            get
            {
                if (pane == null)
                {
                    OutputWindowPanes panes = ((DTE2)dte).ToolWindows.OutputWindow.OutputWindowPanes;
                    try
                    {
                        pane = panes.Item(paneName);
                    }
                    catch (ArgumentException)
                    {
                        pane = panes.Add(paneName);
                    }
                }

                return pane;
            }
        }
    }
}
