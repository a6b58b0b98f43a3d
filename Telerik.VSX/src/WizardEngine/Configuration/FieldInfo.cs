namespace Telerik.VSX.WizardEngine.Configuration
{
    /// <summary>
    /// One field of a scenario: the page that collects it and the name its value is stored under.
    /// </summary>
    public class FieldInfo
    {
        public FieldInfo(string name, string controlTypeName, string title, string filterTypeName)
        {
            Name = name;
            ControlTypeName = controlTypeName;
            Title = title;
            FilterTypeName = filterTypeName;
        }

        /// <summary>
        /// The name the field's value is stored under.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The page control's type name, resolved through the TypeResolver.
        /// </summary>
        public string ControlTypeName { get; private set; }

        /// <summary>
        /// The page's title, shown in the wizard window's header.
        /// </summary>
        public string Title { get; private set; }

        /// <summary>
        /// The type name of a distribution filter for a distribution list; null when there is none.
        /// </summary>
        public string FilterTypeName { get; private set; }
    }
}
