using System.Reflection;
using Telerik.VSX.Internal;
using Telerik.VSX.Internal.ProjectManagement;

namespace Telerik.VSX.DistributionListing
{
    /// <summary>
    /// Accepts the assemblies that run on the target framework: a .NET 2.0 project takes only
    /// assemblies built for runtime 2, a .NET 4 project takes those of runtime 2 and 4.
    /// </summary>
    public class SupportedTargetRuntimeFilter : IAssemblyFilter
    {
        private readonly TargetFramework targetFramework;

        public SupportedTargetRuntimeFilter(TargetFramework targetFramework)
        {
            this.targetFramework = targetFramework;
        }

        public bool IsAccepted(AssemblyWrap assembly)
        {
            if (targetFramework == TargetFramework.Net40)
            {
                return true;
            }

            return Assembly.LoadFile(assembly.Path).ImageRuntimeVersion.StartsWith("v2.");
        }
    }
}
