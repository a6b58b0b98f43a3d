namespace Telerik.VSX.Internal
{
    /// <summary>
    /// Whether a wrapped assembly is a managed assembly or an ActiveX control.
    /// </summary>
    public enum AssemblyWrapType
    {
        Managed,
        ActiveX
    }
}
