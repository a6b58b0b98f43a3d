using System;
using System.Collections.Generic;
using System.IO;
using Telerik.VSX.Controls;
using Telerik.VSX.DistributionListing;
using Telerik.VSX.DistributionListing.DistributionDiscovery;
using Telerik.VSX.Internal;
using Telerik.VSX.Update;
using Telerik.VSX.WizardEngine;
using Telerik.VSX.WizardEngine.Configuration;
using Telerik.WizardFramework;

namespace Telerik.VSX.Actions
{
    /// <summary>
    /// Puts the chosen distribution's controls into a toolbox tab named for its version: the tab
    /// name is VersionBasedTabNameFormatString formatted with the main assembly's year (Major) and
    /// quarter (Minor).
    /// </summary>
    public abstract class UpdateToolBoxActionBase : ActionBase
    {
        protected abstract string VersionBasedTabNameFormatString { get; }

        /// <summary>
        /// Names the tabs of categories: formatted with the category, the year and the quarter.
        /// </summary>
        protected abstract string VersionBasedCategoriesFormatString { get; }

        public override bool Execute(WizardContext context, IPropertyDataDictionary values)
        {
            AssemblyWrap mainAssembly = ((DistributionToken)values[WizardValueNames.Distribution].Value).MainAssembly;
            Version version = mainAssembly.AssemblyName.Version;
            string tabName = string.Format(VersionBasedTabNameFormatString, version.Major, version.Minor);

            IList<AssemblyWrap> assemblies = GetToolboxAssemblies(mainAssembly, context);
            CreateToolboxInstaller(context.DTE, tabName, VersionBasedCategoriesFormatString, assemblies, context.ServiceProvider).Install();
            context.LogService.Log("Toolbox tab " + tabName + " updated");
            return true;
        }

        protected abstract IList<AssemblyWrap> GetToolboxAssemblies(AssemblyWrap mainAssembly, WizardContext wizardContext);

        protected abstract ToolboxInstaller CreateToolboxInstaller(EnvDTE.DTE dte, string tabName, string categoriesFormatString, IList<AssemblyWrap> assemblies, IServiceProvider serviceProvider);

        /// <summary>
        /// The assemblies in the main assembly's folder that belong to the suite (SuiteAssemblyFilter)
        /// and fit the context's target framework.
        /// </summary>
        protected IList<AssemblyWrap> GetFilteredDistributionToolboxAssemblies(AssemblyWrap mainAssembly, WizardContext wizardContext)
        {
            CompositeAssemblyFilter filter = new CompositeAssemblyFilter
            {
                AssemblyFilters =
                {
                    new SuiteAssemblyFilter(mainAssembly),
                    new SupportedTargetRuntimeFilter(wizardContext.GetTargetFramework())
                }
            };

            List<AssemblyWrap> result = new List<AssemblyWrap>();
            foreach (string file in Directory.GetFiles(Path.GetDirectoryName(mainAssembly.Path), "*.dll"))
            {
                AssemblyWrap assembly = AssemblyWrap.FromFile(file);
                if (filter.IsAccepted(assembly))
                {
                    result.Add(assembly);
                }
            }

            return result;
        }
    }
}
