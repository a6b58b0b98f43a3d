using System.Collections.Generic;
using Telerik.VSX.Internal.ProjectManagement;
using Telerik.VSX.WizardEngine;

namespace Telerik.VSX.DistributionListing.DistributionDiscovery
{
    /// <summary>
    /// Keeps the distributions whose version is the one the context's project references of its
    /// main assembly; none when the project does not reference it.
    /// </summary>
    public abstract class CurrentlyUsedAssemblyFilter : IDistributionFilter
    {
        private readonly WizardContext context;

        protected CurrentlyUsedAssemblyFilter(WizardContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// The name of the product's main assembly.
        /// </summary>
        protected abstract string MainAssemblyName { get; }

        public void ApplyTo(IList<DistributionToken> tokens)
        {
            ProjectAssemblyReferenceBase reference = context.Project.GetAssemblyReference(MainAssemblyName);
            for (int i = 0; i < tokens.Count; i++)
            {
                if (reference == null || tokens[i].Version != reference.GetAssemblyReference().AssemblyName.Version)
                {
                    tokens.RemoveAt(i--);
                }
            }
        }
    }
}
