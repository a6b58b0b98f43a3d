using System.Collections.Generic;
using Telerik.VSX.Internal.ProjectManagement;
using Telerik.VSX.WizardEngine;
using Telerik.VSX.WizardEngine.Configuration;
using Telerik.WizardFramework;

namespace Telerik.VSX.Actions
{
    /// <summary>
    /// Runs TAction once for each chosen project, with the context reinitialized to that project;
    /// succeeds when every run succeeds.
    /// </summary>
    public abstract class MultiProjectActionBase<TAction> : ActionBase where TAction : ActionBase, new()
    {
        public override bool Execute(WizardContext context, IPropertyDataDictionary values)
        {
            bool succeeded = true;
            foreach (IProjectWrapUIComponents project in (IEnumerable<IProjectWrapUIComponents>)values[WizardValueNames.Projects].Value)
            {
                context.Reinitialize(project);
                succeeded &= new TAction().Execute(context, values);
            }

            return succeeded;
        }
    }
}
