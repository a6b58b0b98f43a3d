using EnvDTE80;

namespace Telerik.VSX.Helpers
{
    /// <summary>
    /// What is selected in the host's solution explorer.
    /// </summary>
    public class SolutionExplorerWrap
    {
        private readonly DTE2 dte;

        public SolutionExplorerWrap(DTE2 dte)
        {
            this.dte = dte;
        }

        /// <summary>
        /// An item (a file or folder), not a project, is selected.
        /// </summary>
        public bool ProjectItemSelected
        {
            get { return dte.SelectedItems.Count > 0 && dte.SelectedItems.Item(1).ProjectItem != null; }
        }

        /// <summary>
        /// The first selected item.
        /// </summary>
        public SelectedProjectItemWrap SelectedProjectItem
        {
            get { return new SelectedProjectItemWrap(dte.SelectedItems.Item(1).ProjectItem); }
        }
    }
}
