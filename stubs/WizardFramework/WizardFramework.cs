// Stand-in for the outside wizard framework (namespaces Telerik.WizardFramework, .ScenarioDriven
// and .UI) that cannot be had: only the members Telerik.VSX and Telerik.WinControls.VSX call.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Telerik.WizardFramework
{
    /// <summary>How a wizard ended: None while nothing was collected, Ok on Finish, Cancel otherwise.</summary>
    public enum DataCollectionResult
    {
        None,
        Ok,
        Cancel
    }

    /// <summary>One value collected by a wizard or handed to it beforehand.</summary>
    public class PropertyData
    {
        public object Value { get; set; }

        public static PropertyData Create(object value)
        {
            return new PropertyData { Value = value };
        }
    }

    public interface IPropertyDataDictionary : IDictionary<string, PropertyData>
    {
    }

    public class PropertyDataDictionary : Dictionary<string, PropertyData>, IPropertyDataDictionary
    {
    }
}

namespace Telerik.WizardFramework.ScenarioDriven
{
    public interface IScenarioDef
    {
        string Name { get; }

        string BaseFolderPath { get; }
    }

    public interface IScenarioFolder
    {
        string Name { get; }

        IEnumerable<IScenarioFolder> SubFolders { get; }

        IEnumerable<IScenarioDef> Scenarios { get; }
    }
}

namespace Telerik.WizardFramework.UI
{
    /// <summary>One page of a wizard: its control, entered before it is shown and left when the user moves on.</summary>
    public interface IWizardPage
    {
        string Title { get; }

        Control Control { get; }

        void OnEnter();

        void OnLeave();
    }

    /// <summary>A wizard window: shows the pages in order and says Ok on Finish, Cancel otherwise.</summary>
    public interface IWizardUI
    {
        DataCollectionResult Run(IList<IWizardPage> pages);
    }
}
