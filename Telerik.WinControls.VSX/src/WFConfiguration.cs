/*
 * Supplies WinForms user settings to the shared configuration base by returning a new UserSettings
 * from its settings factory override.
 */
namespace Telerik.WinControls.VSX
{
    using Telerik.VSX;
    using Telerik.VSX.UserSettings;
    using Telerik.WinControls.VSX.UserSettings;

    internal class WFConfiguration : ConfigurationBase
    {
        override protected GeneralUserSettings CreateUserSettings()
        {            
            return new Telerik.WinControls.VSX.UserSettings.UserSettings();
        }
    }
}
