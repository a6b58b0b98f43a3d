namespace Telerik.WinControls.VSX
{
    /// <summary>
    /// Contains WinControls-related configuration constant values.
    /// </summary>
    class ConfigurationConstants : Telerik.VSX.ConfigurationConstants
    {
        public const string WinControlsAssemblyName = "Telerik.WinControls";

        public const string WinControlsAssemblyFileName = "Telerik.WinControls.dll";

        public const string WinFormsAssemblyName = "System.Windows.Forms";

        public const string StyleBuilderExecutableFileName = "VisualStyleBuilder.exe";

        /// <summary>
        /// The reference update actions read these two values.
        /// </summary>
        public const string WinFormsReferenceMask = "Telerik";

        public const string WinFormsPublicKeyToken = "5bb2a467cbec794e";
    }
}
