namespace Telerik.VSX.CommandStateResolving
{
    /// <summary>
    /// A kind of menu command. Each is one shared instance, compared by reference; products
    /// derive their own.
    /// </summary>
    public class CommandType
    {
        private static readonly CommandType convertProject = new CommandType { CommandPosition = CommandPosition.ProjectMenu };
        private static readonly CommandType configureProject = new CommandType { CommandPosition = CommandPosition.ProjectMenu };
        private static readonly CommandType upgradeProject = new CommandType { CommandPosition = CommandPosition.ProjectMenu };
        /// <summary>
        /// ConfigureToolbox also sits on the project menu, so all four built-in kinds share one
        /// position.
        /// </summary>
        private static readonly CommandType configureToolbox = new CommandType { CommandPosition = CommandPosition.ProjectMenu };

        /// <summary>
        /// Protected so only derived kinds can be made; kinds are compared by reference, so each
        /// must stay one shared instance.
        /// </summary>
        protected CommandType()
        {
        }

        public static CommandType ConvertProject
        {
            get { return convertProject; }
        }

        public static CommandType ConfigureProject
        {
            get { return configureProject; }
        }

        public static CommandType UpgradeProject
        {
            get { return upgradeProject; }
        }

        public static CommandType ConfigureToolbox
        {
            get { return configureToolbox; }
        }

        public CommandPosition CommandPosition { get; protected set; }
    }
}
