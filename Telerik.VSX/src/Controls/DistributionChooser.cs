using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Telerik.VSX.DistributionListing.DistributionDiscovery;
using Telerik.VSX.Internal;
using Telerik.VSX.WizardEngine;
using Telerik.VSX.WizardEngine.Configuration;
using Telerik.VSX.WizardEngine.Controls;
using Telerik.WizardFramework;

namespace Telerik.VSX.Controls
{
    /// <summary>
    /// A page that chooses a distribution (list "distributionList"). It lists the distributions of
    /// CreateDistributionSearcher, filtered by CreateDistributionFilter and by the field's filter,
    /// with the newest (the first CreateUpdateCheckerDistributionFilter keeps) preselected. Browse
    /// ("browseButton") adds a folder holding GetMainAssemblyFileName() as the last selected
    /// custom distribution. Value: the chosen DistributionToken.
    /// </summary>
    public abstract class DistributionChooser : FieldControlBase
    {
        private readonly ListBox distributionList;
        /// <summary>
        /// Same order as the list's items, so a selected index is also an index into this list.
        /// </summary>
        private IList<DistributionToken> distributions = new List<DistributionToken>();
        private IPropertyDataDictionary values;
        private WizardContext context;

        protected DistributionChooser(FieldInfo fieldInfo)
            : base(fieldInfo)
        {
            distributionList = new ListBox { Name = "distributionList", Dock = DockStyle.Fill };
            Button browseButton = new Button { Name = "browseButton", Text = "Browse...", Dock = DockStyle.Bottom };
            browseButton.Click += delegate { Browse(); };
            Controls.Add(distributionList);
            Controls.Add(browseButton);
        }

        public override object Value
        {
            // No selection gives null. That includes an empty list, where the index is -1.
            get { return distributionList.SelectedIndex < 0 ? null : distributions[distributionList.SelectedIndex]; }
        }

        protected abstract CompositeFilter CreateDistributionFilter();

        protected abstract CompositeFilter CreateUpdateCheckerDistributionFilter();

        protected abstract DistributionSearcher CreateDistributionSearcher();

        protected abstract string GetMainAssemblyFileName();

        protected override void InitModel(IPropertyDataDictionary allPropertyValues, WizardContext context)
        {
            // Kept so Browse can run InitModel again with the same arguments.
            this.values = allPropertyValues;
            this.context = context;
            // The searcher and filter are made anew on each call, and Browse calls this again
            // after storing a folder.
            distributions = FilteredDistributionFetcher.GetFilteredDistributions(CreateDistributionSearcher(), CreateDistributionFilter());
            if (FieldInfo.FilterTypeName != null)
            {
                // The field's filter works on the list in place and runs after the general filter.
                CreateFieldFilter().ApplyTo(distributions);
            }

            // A copy, because the update-checker filter removes and reorders in place and the
            // shown list must stay as it is.
            List<DistributionToken> newest = new List<DistributionToken>(distributions);
            CreateUpdateCheckerDistributionFilter().ApplyTo(newest);
            // Example: list [Custom, 2.0, 3.0] and a filter leaving [3.0, 2.0] preselect index 2.
            // IndexOf finds the token only if the filter keeps the same objects. With nothing
            // left, index 0 is used.
            Fill(newest.Count > 0 ? distributions.IndexOf(newest[0]) : 0);
        }

        private void Fill(int selectedIndex)
        {
            distributionList.Items.Clear();
            foreach (DistributionToken distribution in distributions)
            {
                distributionList.Items.Add(distribution.Title);
            }

            // An empty list gets no selection, since index 0 would be out of range and throw.
            if (distributions.Count > 0)
            {
                distributionList.SelectedIndex = selectedIndex;
            }
        }

        /// <summary>
        /// The field's filter: made with the wizard context when it has such a constructor.
        /// </summary>
        private IDistributionFilter CreateFieldFilter()
        {
            Type filterType = TypeResolver.Instance.ResolveType(FieldInfo.FilterTypeName);
            // A constructor taking the wizard context wins over the parameterless one. A type with
            // neither makes Activator throw.
            if (filterType.GetConstructor(new[] { typeof(WizardContext) }) != null)
            {
                return (IDistributionFilter)Activator.CreateInstance(filterType, context);
            }

            return (IDistributionFilter)Activator.CreateInstance(filterType);
        }

        private void Browse()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                string mainAssemblyPath = Path.Combine(dialog.SelectedPath, GetMainAssemblyFileName());
                // A folder without the main assembly is refused and nothing changes.
                if (!File.Exists(mainAssemblyPath))
                {
                    MessageBox.Show(this, "The folder holds no " + GetMainAssemblyFileName() + ".", "Browse", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                context.Configuration.LastSelectedMiscAssembly = mainAssemblyPath;
                InitModel(values, context);
                // After the rebuild the first Custom distribution is selected. With none,
                // FindIndex gives -1 and the list is left without a selection.
                Fill(new List<DistributionToken>(distributions).FindIndex(distribution => distribution.Kind == DistributionKind.Custom));
            }
        }
    }
}
