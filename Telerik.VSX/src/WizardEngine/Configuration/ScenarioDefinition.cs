using System.Collections.Generic;
using System.Xml;
using Telerik.WizardFramework.ScenarioDriven;

namespace Telerik.VSX.WizardEngine.Configuration
{
    /// <summary>
    /// A scenario read from a ScenarioDefinition.xml file: its fields, one wizard page each, and
    /// the actions run on the collected values.
    /// </summary>
    /// <example>
    /// &lt;ScenarioDefinition Name="Convert"&gt;
    ///   &lt;Fields&gt;&lt;Field Name="Distribution" Control="DistributionChooser" Title="..." Filter="..." /&gt;&lt;/Fields&gt;
    ///   &lt;Actions&gt;&lt;Action Type="UpdateReferencesAction" /&gt;&lt;/Actions&gt;
    /// &lt;/ScenarioDefinition&gt;
    /// </example>
    public class ScenarioDefinition : IScenarioDef
    {
        private readonly List<FieldInfo> fields = new List<FieldInfo>();
        private readonly List<string> actionTypeNames = new List<string>();

        public string Name { get; private set; }

        /// <summary>
        /// The folder the scenario was read from; null until SetBaseFolder is called.
        /// </summary>
        public string BaseFolderPath { get; private set; }

        /// <summary>
        /// The fields in the order of the file, which is the order of the wizard's pages.
        /// </summary>
        public IList<FieldInfo> Fields
        {
            get { return fields; }
        }

        /// <summary>
        /// The action type names in the order they run, resolved through the TypeResolver.
        /// </summary>
        public IList<string> ActionTypeNames
        {
            get { return actionTypeNames; }
        }

        public void SetBaseFolder(string folder)
        {
            BaseFolderPath = folder;
        }

        public static ScenarioDefinition Deserialize(string path)
        {
            XmlDocument document = new XmlDocument();
            document.Load(path);
            XmlElement root = document.DocumentElement;

            ScenarioDefinition scenario = new ScenarioDefinition { Name = root.GetAttribute("Name") };
            foreach (XmlElement field in root.SelectNodes("Fields/Field"))
            {
                string filter = field.HasAttribute("Filter") ? field.GetAttribute("Filter") : null;
                scenario.fields.Add(new FieldInfo(field.GetAttribute("Name"), field.GetAttribute("Control"), field.GetAttribute("Title"), filter));
            }

            foreach (XmlElement action in root.SelectNodes("Actions/Action"))
            {
                scenario.actionTypeNames.Add(action.GetAttribute("Type"));
            }

            return scenario;
        }
    }
}
