using Telerik.VSX.WizardEngine;
using Telerik.WizardFramework;

namespace Telerik.VSX.Actions
{
    /// <summary>
    /// An action of a scenario, run after the wizard ends with Ok. Scenario files name actions by
    /// type, so each has a parameterless constructor.
    /// </summary>
    public abstract class ActionBase
    {
        /// <summary>
        /// Runs the action on the context's project with the values the wizard collected.
        /// </summary>
        /// <returns>false when the action failed.</returns>
        public abstract bool Execute(WizardContext context, IPropertyDataDictionary values);
    }
}
