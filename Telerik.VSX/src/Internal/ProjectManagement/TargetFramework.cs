namespace Telerik.VSX.Internal.ProjectManagement
{
    /// <summary>
    /// The two runtimes a project or a distribution's assemblies target.
    /// </summary>
    public enum TargetFramework
    {
        Net20,
        Net40
    }
}
