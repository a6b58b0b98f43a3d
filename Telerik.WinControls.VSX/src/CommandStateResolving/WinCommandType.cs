/*
 * Adds one command type, LaunchStyleBuilder, a single shared instance positioned before the
 * project menu.
 */
using Telerik.VSX.CommandStateResolving;

namespace Telerik.WinControls.VSX.CommandStateResolving
{
	class WinCommandType : CommandType
	{
		public static WinCommandType LaunchStyleBuilder { get { return launchStyleBuilder; } }

		private static WinCommandType launchStyleBuilder = new WinCommandType { CommandPosition = CommandPosition.BeforeProjectMenu };
	}
}
