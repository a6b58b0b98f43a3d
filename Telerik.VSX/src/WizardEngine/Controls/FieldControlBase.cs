using System.Windows.Forms;
using Telerik.VSX.WizardEngine.Configuration;
using Telerik.WizardFramework;

namespace Telerik.VSX.WizardEngine.Controls
{
    /// <summary>
    /// The base of the wizard's page controls: one page per scenario field. The page is filled by
    /// InitModel each time it is entered, and its Value is stored under the field's name when it
    /// is left.
    /// </summary>
    public abstract class FieldControlBase : UserControl
    {
        protected FieldControlBase(FieldInfo fieldInfo)
        {
            FieldInfo = fieldInfo;
            Dock = DockStyle.Fill;
        }

        public FieldInfo FieldInfo { get; private set; }

        /// <summary>
        /// The value the page collected.
        /// </summary>
        public abstract object Value { get; }

        /// <summary>
        /// Fills the page from the values collected so far (the pre-wizard data included).
        /// Protected, not protected internal: the product's assembly sees this one's internals, and
        /// overrides it as protected.
        /// </summary>
        protected virtual void InitModel(IPropertyDataDictionary allPropertyValues, WizardContext context)
        {
        }

        /// <summary>
        /// Called by the wizard as the page is entered.
        /// </summary>
        internal void EnterPage(IPropertyDataDictionary allPropertyValues, WizardContext context)
        {
            InitModel(allPropertyValues, context);
        }
    }
}
