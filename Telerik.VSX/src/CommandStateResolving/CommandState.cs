namespace Telerik.VSX.CommandStateResolving
{
    /// <summary>
    /// Whether a menu command is shown and can be run.
    /// </summary>
    public class CommandState
    {
        public bool Enabled { get; set; }

        public bool Visible { get; set; }
    }
}
