/*
 * Decides whether the style-builder command is shown and leaves every other command type to the
 * base resolver.
 */
using System;
using Telerik.VSX.CommandStateResolving;
using Telerik.VSX.Internal.ProjectManagement;
using Telerik.WinControls.VSX.Helpers;

namespace Telerik.WinControls.VSX.CommandStateResolving
{
	class WinCommandStateResolver : CommandStateResolver
	{
		public WinCommandStateResolver(IProjectWrapUIComponents project) : base(project) { }

		public override CommandState GetCommandState(CommandType commandType)
		{
			if (commandType == WinCommandType.LaunchStyleBuilder)
			{
				// Starts hidden and disabled; it is shown only when the project is enabled and a
				// style builder path was found.
				CommandState toReturn = new CommandState { Enabled = false, Visible = false };
				if (!this.Project.IsTelerikEnabled)
				{
					return toReturn;
				}

				// Assumes the wrapped project is this assembly's ProjectWrap, whose cached
				// StyleBuilderPath may search the installed distributions on first read.
				string styleBuilderPath = ((ProjectWrap)Project).StyleBuilderPath;

				if (!String.IsNullOrEmpty(styleBuilderPath))
				{
					toReturn.Enabled = true;
					toReturn.Visible = true;
				}

				return toReturn;
			}
			return base.GetCommandState(commandType);
		}
	}
}
