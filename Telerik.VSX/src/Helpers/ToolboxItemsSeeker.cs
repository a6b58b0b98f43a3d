using System.Reflection;
using EnvDTE;
using EnvDTE80;

namespace Telerik.VSX.Helpers
{
    /// <summary>
    /// Reads which assemblies the host's toolbox items come from. An item is named by its type's
    /// assembly-qualified name: "Namespace.Type, AssemblyName, Version=..., Culture=..., PublicKeyToken=...".
    /// </summary>
    public class ToolboxItemsSeeker
    {
        private const string NameSeparator = ", ";

        private readonly DTE dte;

        public ToolboxItemsSeeker(DTE dte)
        {
            this.dte = dte;
        }

        /// <summary>
        /// The full name of the newest version of the assembly among the toolbox's items; null when
        /// no item comes from it.
        /// </summary>
        public string GetLatestAssemblyLoadInfo(string assemblyName)
        {
            AssemblyName latest = null;
            foreach (ToolBoxTab tab in ((DTE2)dte).ToolWindows.ToolBox.ToolBoxTabs)
            {
                foreach (ToolBoxItem item in tab.ToolBoxItems)
                {
                    int separator = item.Name.IndexOf(NameSeparator);
                    if (separator < 0)
                    {
                        continue;
                    }

                    AssemblyName name = new AssemblyName(item.Name.Substring(separator + NameSeparator.Length));
                    if (name.Name == assemblyName && (latest == null || name.Version > latest.Version))
                    {
                        latest = name;
                    }
                }
            }

            return latest == null ? null : latest.FullName;
        }
    }
}
