using Telerik.VSX.Internal;

namespace Telerik.VSX.DistributionListing
{
    /// <summary>
    /// Decides whether a distribution's assembly is offered.
    /// </summary>
    public interface IAssemblyFilter
    {
        bool IsAccepted(AssemblyWrap assembly);
    }
}
