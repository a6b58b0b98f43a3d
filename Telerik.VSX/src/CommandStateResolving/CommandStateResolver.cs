using Telerik.VSX.Internal.ProjectManagement;

namespace Telerik.VSX.CommandStateResolving
{
    /// <summary>
    /// Decides the state of the framework's commands for a project: convert for a supported
    /// project that does not use the product yet, configure and upgrade for one that does, the
    /// toolbox always. Any other command is hidden.
    /// </summary>
    public class CommandStateResolver
    {
        public CommandStateResolver(IProjectWrapUIComponents project)
        {
            Project = project;
        }

        protected IProjectWrapUIComponents Project { get; private set; }

        public virtual CommandState GetCommandState(CommandType commandType)
        {
            bool available = false;
            if (commandType == CommandType.ConvertProject)
            {
                available = Project.IsSupportedProject && !Project.IsTelerikEnabled;
            }
            else if (commandType == CommandType.ConfigureProject || commandType == CommandType.UpgradeProject)
            {
                available = Project.IsTelerikEnabled;
            }
            else if (commandType == CommandType.ConfigureToolbox)
            {
                available = true;
            }

            return new CommandState { Enabled = available, Visible = available };
        }
    }
}
