using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.VSX.DistributionListing;
using Telerik.VSX.DistributionListing.DistributionDiscovery;
using Telerik.VSX.Internal;
using Telerik.VSX.WizardEngine;
using Telerik.VSX.WizardEngine.Configuration;
using Telerik.VSX.WizardEngine.Controls;
using Telerik.WizardFramework;

namespace Telerik.VSX.Controls
{
    /// <summary>
    /// A page that lists the assemblies of the chosen distribution (the "Distribution" value) that
    /// GetAssemblyFilter accepts, by name (list "assemblyList"). For a project that already
    /// references the distribution's main assembly the assemblies it references are ticked, else
    /// all are. Value: the ticked assemblies, an IList of AssemblyWrap.
    /// </summary>
    public abstract class DistributionConfigurator : FieldControlBase
    {
        private readonly CheckedListBox assemblyList;
        private List<AssemblyWrap> assemblies = new List<AssemblyWrap>();

        protected DistributionConfigurator(FieldInfo fieldInfo)
            : base(fieldInfo)
        {
            assemblyList = new CheckedListBox { Name = "assemblyList", Dock = DockStyle.Fill, CheckOnClick = true };
            Controls.Add(assemblyList);
        }

        public override object Value
        {
            get
            {
                List<AssemblyWrap> result = new List<AssemblyWrap>();
                for (int i = 0; i < assemblies.Count; i++)
                {
                    if (assemblyList.GetItemChecked(i))
                    {
                        result.Add(assemblies[i]);
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// The suite's own assemblies of the chosen distribution (a SuiteAssemblyFilter of its main
        /// assembly); set as the page is entered.
        /// </summary>
        protected IAssemblyFilter DistributionConstraints { get; private set; }

        /// <summary>
        /// The filter of the assemblies listed; asked for as the page is entered.
        /// </summary>
        protected abstract IAssemblyFilter GetAssemblyFilter();

        protected override void InitModel(IPropertyDataDictionary allPropertyValues, WizardContext context)
        {
            DistributionToken distribution = (DistributionToken)allPropertyValues[WizardValueNames.Distribution].Value;
            DistributionConstraints = new SuiteAssemblyFilter(distribution.MainAssembly);
            IAssemblyFilter filter = GetAssemblyFilter();
            bool usesDistribution = context.Project != null && context.Project.GetAssemblyReference(distribution.MainAssembly.AssemblyName.Name) != null;

            assemblies = new List<AssemblyWrap>();
            assemblyList.Items.Clear();
            foreach (AssemblyWrap assembly in distribution.GetAssemblies())
            {
                if (filter.IsAccepted(assembly))
                {
                    string name = assembly.AssemblyName.Name;
                    assemblies.Add(assembly);
                    assemblyList.Items.Add(name, !usesDistribution || context.Project.GetAssemblyReference(name) != null);
                }
            }
        }
    }
}
