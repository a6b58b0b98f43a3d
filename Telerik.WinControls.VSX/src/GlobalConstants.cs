namespace Telerik.WinControls.VSX
{
    /// <summary>
    /// Contains WinControls-related global constant values.
    /// </summary>
    class GlobalConstants : Telerik.VSX.GlobalConstants
    {
        /// <summary>
        /// The UpdateManager product name for the WinControls that is shown in Add/Remove programs.
        /// </summary>
        public const string WinControlsVsExtensionsProductName = "Telerik WinForms VSExtensions";

        /// <summary>
        /// The product version for WinControls VSExtension.
        /// </summary>
        public const string WinControlsVsExtensionsProductVersion = "2012.01.215.0";

        /// <summary>
        /// The folder within the AppData of the current user where the data about RADControlsForWinForms is saved.
        /// </summary>
        public const string RadControlsForWinformsAppDataDir = @"Telerik\RadControls for WinForms";

        /// <summary>
        /// The product code name of the RadControls for WinForms.
        /// </summary>
        public const string RadControlsForWinFormsProductCode = "RCWF";

        /// <summary>
        /// The product display name of the RadControls for WinForms.
        /// </summary>
        public const string RadControlsForWinFormsProductName = "RadControls for WinForms";
    }
}
