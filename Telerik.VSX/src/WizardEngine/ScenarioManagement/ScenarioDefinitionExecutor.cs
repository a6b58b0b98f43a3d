using System;
using System.Collections.Generic;
using Telerik.VSX.Actions;
using Telerik.VSX.Internal;
using Telerik.VSX.WizardEngine.Configuration;
using Telerik.VSX.WizardEngine.Controls;
using Telerik.WizardFramework;
using Telerik.WizardFramework.ScenarioDriven;
using Telerik.WizardFramework.UI;

namespace Telerik.VSX.WizardEngine.ScenarioManagement
{
    /// <summary>
    /// Runs a scenario: its fields as wizard pages, then its actions on the collected values.
    /// Controls and actions are named in the scenario and resolved through the TypeResolver.
    /// </summary>
    public class ScenarioDefinitionExecutor
    {
        private readonly ScenarioDefinition scenario;
        private readonly IWizardUI wizardUI;
        /// <summary>
        /// The pre-wizard data and the values collected so far, each field's under its name.
        /// </summary>
        private readonly PropertyDataDictionary values = new PropertyDataDictionary();

        public ScenarioDefinitionExecutor(IScenarioDef scenario, WizardContext context, IWizardUI wizardUI, IPropertyDataDictionary preWizardData)
        {
            this.scenario = (ScenarioDefinition)scenario;
            this.wizardUI = wizardUI;
            WizardContext = context;
            foreach (KeyValuePair<string, PropertyData> pair in preWizardData)
            {
                values[pair.Key] = pair.Value;
            }
        }

        public WizardContext WizardContext { get; private set; }

        /// <summary>
        /// Shows the scenario's fields as the wizard's pages and gives what the wizard ends with:
        /// Ok on Finish, Cancel otherwise.
        /// </summary>
        public DataCollectionResult CollectData()
        {
            List<IWizardPage> pages = new List<IWizardPage>();
            foreach (FieldInfo field in scenario.Fields)
            {
                Type controlType = TypeResolver.Instance.ResolveType(field.ControlTypeName);
                FieldControlBase control = (FieldControlBase)Activator.CreateInstance(controlType, field);
                pages.Add(new FieldPage(control, values, WizardContext));
            }

            return wizardUI.Run(pages);
        }

        /// <summary>
        /// Runs the scenario's actions in order with the context and the collected values; stops
        /// with false at the first one that fails.
        /// </summary>
        public bool ExecuteActions()
        {
            foreach (string actionTypeName in scenario.ActionTypeNames)
            {
                ActionBase action = (ActionBase)Activator.CreateInstance(TypeResolver.Instance.ResolveType(actionTypeName));
                if (!action.Execute(WizardContext, values))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Collects the data, and runs the actions only when the wizard ended with Ok.
        /// </summary>
        public void ExecuteScenario()
        {
            if (CollectData() == DataCollectionResult.Ok)
            {
                ExecuteActions();
            }
        }
    }
}
