using System.Windows.Forms;
using Telerik.VSX.WizardEngine.Controls;
using Telerik.WizardFramework;
using Telerik.WizardFramework.UI;

namespace Telerik.VSX.WizardEngine.ScenarioManagement
{
    /// <summary>
    /// A field's control as a wizard page: entering it fills it from the values so far, leaving it
    /// stores its value under the field's name.
    /// </summary>
    internal class FieldPage : IWizardPage
    {
        private readonly FieldControlBase control;
        private readonly IPropertyDataDictionary values;
        private readonly WizardContext context;

        public FieldPage(FieldControlBase control, IPropertyDataDictionary values, WizardContext context)
        {
            this.control = control;
            this.values = values;
            this.context = context;
        }

        public string Title
        {
            get { return control.FieldInfo.Title; }
        }

        public Control Control
        {
            get { return control; }
        }

        public void OnEnter()
        {
            control.EnterPage(values, context);
        }

        public void OnLeave()
        {
            values[control.FieldInfo.Name] = PropertyData.Create(control.Value);
        }
    }
}
