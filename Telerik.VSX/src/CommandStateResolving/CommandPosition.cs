namespace Telerik.VSX.CommandStateResolving
{
    /// <summary>
    /// Where a command sits in the host's menu: in the product's project menu or before it.
    /// </summary>
    public enum CommandPosition
    {
        ProjectMenu,
        BeforeProjectMenu
    }
}
