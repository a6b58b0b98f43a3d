namespace Telerik.VSX.Internal.ProjectManagement
{
    /// <summary>
    /// Makes a product's wrap of a host project.
    /// </summary>
    public delegate T ProjectWrapCreator<T>(EnvDTE.Project project) where T : IProjectWrap;
}
