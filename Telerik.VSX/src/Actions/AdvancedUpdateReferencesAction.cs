using System.Collections.Generic;
using Telerik.VSX.DistributionListing.DistributionDiscovery;
using Telerik.VSX.Internal;
using Telerik.VSX.Internal.ProjectManagement;
using Telerik.VSX.WizardEngine;
using Telerik.VSX.WizardEngine.Configuration;
using Telerik.WizardFramework;

namespace Telerik.VSX.Actions
{
    /// <summary>
    /// Moves the project's product references (name starting with ReferenceNameMask, token
    /// ProductPublicKeyToken) to the same-named assemblies of the chosen distribution; a reference
    /// the distribution has no assembly for stays as it is. The main assembly is added when the
    /// project has no reference to it.
    /// </summary>
    public abstract class AdvancedUpdateReferencesAction : UpdateReferencesAction
    {
        public override bool Execute(WizardContext context, IPropertyDataDictionary values)
        {
            IProjectWrap project = context.Project;
            DistributionToken distribution = (DistributionToken)values[WizardValueNames.Distribution].Value;

            foreach (ProjectAssemblyReferenceBase reference in new List<ProjectAssemblyReferenceBase>(project.GetAssemblyReferences()))
            {
                AssemblyWrap assembly = IsProductReference(reference) ? FindAssembly(distribution, reference.Name) : null;
                if (assembly != null)
                {
                    reference.Remove();
                    AddReference(context, assembly);
                }
            }

            if (project.GetAssemblyReference(MainAssemblyShortName) == null)
            {
                AddReference(context, FindAssembly(distribution, MainAssemblyShortName));
            }

            project.ResetReferenceDependencies();
            return true;
        }
    }
}
