using System;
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
    /// Replaces the product's references of the project with the chosen assemblies: every reference
    /// whose name starts with ReferenceNameMask and whose public key token is ProductPublicKeyToken
    /// is removed, then the chosen assemblies are added, the main assembly always.
    /// </summary>
    public abstract class UpdateReferencesAction : ActionBase
    {
        protected abstract string ReferenceNameMask { get; }

        protected abstract string ProductPublicKeyToken { get; }

        protected abstract string MainAssemblyShortName { get; }

        public override bool Execute(WizardContext context, IPropertyDataDictionary values)
        {
            IProjectWrap project = context.Project;
            DistributionToken distribution = (DistributionToken)values[WizardValueNames.Distribution].Value;
            List<AssemblyWrap> assemblies = new List<AssemblyWrap>((IList<AssemblyWrap>)values[WizardValueNames.Assemblies].Value);

            foreach (ProjectAssemblyReferenceBase reference in new List<ProjectAssemblyReferenceBase>(project.GetAssemblyReferences()))
            {
                if (IsProductReference(reference))
                {
                    reference.Remove();
                    context.LogService.Log("Removed reference " + reference.Name);
                }
            }

            if (!assemblies.Exists(assembly => assembly.AssemblyName.Name == MainAssemblyShortName))
            {
                assemblies.Add(FindAssembly(distribution, MainAssemblyShortName));
            }

            foreach (AssemblyWrap assembly in assemblies)
            {
                AddReference(context, assembly);
            }

            project.ResetReferenceDependencies();
            return true;
        }

        /// <summary>
        /// A reference of the product: its name starts with the mask and it carries the product's
        /// public key token.
        /// </summary>
        protected bool IsProductReference(ProjectAssemblyReferenceBase reference)
        {
            return reference.Name.StartsWith(ReferenceNameMask, StringComparison.Ordinal)
                && string.Equals(reference.PublicKeyToken, ProductPublicKeyToken, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The distribution's assembly of that name; null when it has none.
        /// </summary>
        protected static AssemblyWrap FindAssembly(DistributionToken distribution, string name)
        {
            foreach (AssemblyWrap assembly in distribution.GetAssemblies())
            {
                if (assembly.AssemblyName.Name == name)
                {
                    return assembly;
                }
            }

            return null;
        }

        protected static void AddReference(WizardContext context, AssemblyWrap assembly)
        {
            context.Project.AddAssemblyReference(assembly);
            context.LogService.Log("Added reference " + assembly.LoadInformation);
        }
    }
}
