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
        /// These two values are repeated as literals in the reference update actions; keep them in
        /// step.
        /// </summary>
        public const string WinFormsReferenceMask = "Telerik";

        public const string WinFormsPublicKeyToken = "5bb2a467cbec794e";
    }
}
