using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.VSX.DistributionListing.DistributionDiscovery;
using Telerik.VSX.WizardEngine;
using Telerik.VSX.WizardEngine.Configuration;
using Telerik.VSX.WizardEngine.Controls;
using Telerik.WizardFramework;

namespace Telerik.VSX.Controls
{
    /// <summary>
    /// A page that lists the distributions of GetAvailableDistributions by title (list
    /// "distributionList"), the one whose main assembly is the "MainAssemblyLoadInformation"
    /// value (the one in the toolbox) preselected, else the first. Value: the chosen
    /// DistributionToken.
    /// </summary>
    public abstract class ToolBoxDistributionLister : FieldControlBase
    {
        private readonly ListBox distributionList;
        private List<DistributionToken> distributions = new List<DistributionToken>();

        protected ToolBoxDistributionLister(FieldInfo fieldInfo)
            : base(fieldInfo)
        {
            distributionList = new ListBox { Name = "distributionList", Dock = DockStyle.Fill };
            Controls.Add(distributionList);
        }

        public override object Value
        {
            get { return distributionList.SelectedIndex < 0 ? null : distributions[distributionList.SelectedIndex]; }
        }

        protected abstract IList<DistributionToken> GetAvailableDistributions(WizardContext context);

        protected override void InitModel(IPropertyDataDictionary allPropertyValues, WizardContext context)
        {
            PropertyData inToolbox;
            // The value may be missing. inToolbox then stays null and no distribution matches.
            allPropertyValues.TryGetValue(WizardValueNames.MainAssemblyLoadInformation, out inToolbox);
            // Copied into a List for FindIndex, whatever IList the subclass returns.
            distributions = new List<DistributionToken>(GetAvailableDistributions(context));

            distributionList.Items.Clear();
            foreach (DistributionToken distribution in distributions)
            {
                distributionList.Items.Add(distribution.Title);
            }

            // The whole full assembly name must match the stored string exactly, version and token
            // included.
            int selected = distributions.FindIndex(distribution => inToolbox != null && distribution.MainAssembly.AssemblyName.FullName == (string)inToolbox.Value);
            // No match falls back to the first entry. An empty list gets -1, which the ListBox
            // takes as no selection.
            distributionList.SelectedIndex = selected < 0 && distributions.Count > 0 ? 0 : selected;
        }
    }
}
