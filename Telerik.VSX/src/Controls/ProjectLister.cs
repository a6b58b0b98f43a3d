using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.VSX.Internal.ProjectManagement;
using Telerik.VSX.ProjectListing;
using Telerik.VSX.WizardEngine;
using Telerik.VSX.WizardEngine.Configuration;
using Telerik.VSX.WizardEngine.Controls;
using Telerik.WizardFramework;

namespace Telerik.VSX.Controls
{
    /// <summary>
    /// A page that lists the projects of GetProjectsList by name, all ticked (list "projectList").
    /// Value: the ticked projects, a List of IProjectWrapUIComponents.
    /// </summary>
    public abstract class ProjectLister : FieldControlBase
    {
        private readonly CheckedListBox projectList;
        /// <summary>
        /// Same order and length as the list's items, because Value reads the ticks by index.
        /// </summary>
        private List<IProjectWrapUIComponents> projects = new List<IProjectWrapUIComponents>();

        protected ProjectLister(FieldInfo fieldInfo)
            : base(fieldInfo)
        {
            projectList = new CheckedListBox { Name = "projectList", Dock = DockStyle.Fill, CheckOnClick = true };
            Controls.Add(projectList);
        }

        public override object Value
        {
            get
            {
                List<IProjectWrapUIComponents> result = new List<IProjectWrapUIComponents>();
                // Walks the model list, not the items, so both must stay in step.
                for (int i = 0; i < projects.Count; i++)
                {
                    if (projectList.GetItemChecked(i))
                    {
                        result.Add(projects[i]);
                    }
                }

                // Never null: with nothing ticked it is an empty list.
                return result;
            }
        }

        protected abstract ProjectSearcher CreateProjectSearcher(EnvDTE.Solution solution);

        protected abstract List<IProjectWrapUIComponents> GetProjectsList(IPropertyDataDictionary arguments, WizardContext context);

        protected override void InitModel(IPropertyDataDictionary allPropertyValues, WizardContext context)
        {
            // Items are rebuilt from scratch on each call, so earlier unticks are lost.
            projects = GetProjectsList(allPropertyValues, context);
            projectList.Items.Clear();
            foreach (IProjectWrapUIComponents project in projects)
            {
                // Added ticked, so by default every listed project is chosen.
                projectList.Items.Add(project.DteProject.Name, true);
            }
        }
    }
}
