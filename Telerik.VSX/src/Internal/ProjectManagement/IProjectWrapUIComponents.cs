namespace Telerik.VSX.Internal.ProjectManagement
{
    /// <summary>
    /// A project as a product's commands and wizards see it.
    /// </summary>
    public interface IProjectWrapUIComponents : IProjectWrap
    {
        /// <summary>
        /// The project references the product's main assembly.
        /// </summary>
        bool IsTelerikEnabled { get; }

        /// <summary>
        /// The product can be used in this kind of project.
        /// </summary>
        bool IsSupportedProject { get; }

        string TelerikControlsAssemblyName { get; }

        /// <summary>
        /// The runtime of the distribution assemblies the project takes.
        /// </summary>
        TargetFramework DistributionTargetFramework { get; }
    }
}
