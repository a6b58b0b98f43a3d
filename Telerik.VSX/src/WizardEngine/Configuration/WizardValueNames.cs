namespace Telerik.VSX.WizardEngine.Configuration
{
    /// <summary>
    /// The names under which the framework's pages and actions expect values: the scenario files
    /// name their fields so, and the wizards' starters put the pre-wizard data so.
    /// </summary>
    internal static class WizardValueNames
    {
        /// <summary>The chosen DistributionToken.</summary>
        public const string Distribution = "Distribution";

        /// <summary>The chosen assemblies, an IList of AssemblyWrap.</summary>
        public const string Assemblies = "Assemblies";

        /// <summary>The chosen projects, an IList of IProjectWrapUIComponents.</summary>
        public const string Projects = "Projects";

        /// <summary>Pre-wizard data: the load information (full name or path) of the main assembly in use.</summary>
        public const string MainAssemblyLoadInformation = "MainAssemblyLoadInformation";
    }
}
