/*
 * Lists the solution's projects for the wizard using this product's project searcher.
 * GetProjectsList ignores the argument dictionary, takes the solution from the wizard context's
 * DTE and returns only the projects the searcher reports as enabled, each wrapped through
 * ProjectWrapFactory.
 */
using System.Collections.Generic;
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
using Telerik.VSX.WizardEngine.Configuration;

namespace Telerik.WinControls.VSX.Controls
{
    [SuppressMessage("Microsoft.MSInternal", "CA904:DeclareTypesInPublicNamespaces", Justification = "This type is placed in the public namespace for WizardFramework purposes. It is not supposed to be included in a wizard.")]
    class ProjectLister : Telerik.VSX.Controls.ProjectLister
    {
        // this constructor is not supposed to be called in the wizard, it's a stub for passing argument through inheritance
        public ProjectLister(FieldInfo fieldInfo) : base(fieldInfo) { }

        protected override ProjectSearcher CreateProjectSearcher(EnvDTE.Solution solution)
        {
            // The name is qualified as Helpers.ProjectSearcher because the base type has the same
            // simple name.
            return new Helpers.ProjectSearcher(solution);
        }

        protected override List<IProjectWrapUIComponents> GetProjectsList(IPropertyDataDictionary arguments, Telerik.VSX.WizardEngine.WizardContext context)
        {
            ProjectSearcher projectSearcher = this.CreateProjectSearcher(context.DTE.Solution);

            // Goes through the override above, so a subclass that replaces CreateProjectSearcher
            // also changes this list.
            return projectSearcher.GetTelerikEnabledProjects();
        }
    }
}
