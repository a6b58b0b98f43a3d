/*
 * Configures the shared distribution chooser for this product by supplying the pieces the base
 * control asks for. These are a filter that drops duplicate distributions, a separate filter for
 * update checks, a searcher bound to this product's install key and Bin folder, and the main
 * assembly file name. Each factory method returns a new object per call, so the objects the base
 * creates share no state.
 */
using Telerik.VSX.Controls;
using Telerik.VSX.CommandStateResolving;
using Telerik.VSX.Internal;
using Telerik.VSX.ProjectListing;
using Telerik.VSX.Internal.ProjectManagement;
using Telerik.VSX.Internal.TypeResolution;
using Telerik.VSX.WizardEngine.Controls;
using VSLangProj;
using Telerik.WizardFramework;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using Telerik.VSX.WizardEngine;
using Telerik.WinControls.VSX.AssemblyDiscovery;
using Telerik.VSX.WizardEngine.Configuration;
using Telerik.VSX.DistributionListing.DistributionDiscovery;
using Telerik.VSX.DistributionListing;

namespace Telerik.WinControls.VSX.Controls
{
    [SuppressMessage("Microsoft.MSInternal", "CA904:DeclareTypesInPublicNamespaces", Justification = "This type is placed in the public namespace for WizardFramework purposes. It is not supposed to be included in a wizard.")]
    class DistributionChooser : Telerik.VSX.Controls.DistributionChooser
    {
        // this constructor is not supposed to be called in the wizard, it's a stub for passing argument through inheritance
        public DistributionChooser(FieldInfo fieldInfo) : base(fieldInfo) { }

        protected override CompositeFilter CreateDistributionFilter()
        {
            // WFAssemblyFilterer holds only a DistinctDistributionFilter.
            return new WFAssemblyFilterer();
        }

        protected override CompositeFilter CreateUpdateCheckerDistributionFilter()
        {
            // This is a different filter type from the one CreateDistributionFilter returns;
            // UpdateCheckLauncher applies the same type before it picks the installed version.
            return new UpdateCheckerAssemblyFilter();
        }

        protected override DistributionSearcher CreateDistributionSearcher()
        {
            return new WFDistributionSearcher();
        }

        protected override string GetMainAssemblyFileName()
        {
            // Returns the file name with its .dll extension, unlike the bare assembly name used
            // for reference lookups.
            return Telerik.WinControls.VSX.ConfigurationConstants.WinControlsAssemblyFileName;
        }
    }
}
