using System;
using Telerik.VSX.DistributionListing;
using Telerik.VSX.Internal;

namespace Telerik.VSX.Controls
{
    /// <summary>
    /// Accepts the suite's own assemblies beside a main assembly: those whose name starts with the
    /// main assembly's first name part, e.g. "Telerik." for "Telerik.WinControls".
    /// </summary>
    internal class SuiteAssemblyFilter : IAssemblyFilter
    {
        private readonly string prefix;

        public SuiteAssemblyFilter(AssemblyWrap mainAssembly)
        {
            string name = mainAssembly.AssemblyName.Name;
            prefix = name.Split('.')[0] + ".";
        }

        public bool IsAccepted(AssemblyWrap assembly)
        {
            return assembly.AssemblyName.Name.StartsWith(prefix, StringComparison.Ordinal);
        }
    }
}
