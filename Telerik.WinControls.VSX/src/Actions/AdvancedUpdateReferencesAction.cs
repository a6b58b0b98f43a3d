/*
 * Gives the base advanced reference update the WinForms suite's values: references matching the
 * "Telerik" mask, the suite's public key token, and Telerik.WinControls as the main assembly's
 * short name.
 */
using System.Diagnostics.CodeAnalysis;

namespace Telerik.WinControls.VSX.Actions
{
	/// <summary>
	/// The attribute only silences the namespace analysis rule.
	/// </summary>
	[SuppressMessage("Microsoft.MSInternal", "CA904:DeclareTypesInPublicNamespaces", Justification = "This type is placed in the public namespace for VSX update purposes. It is not supposed to be included in a wizard.")]
	class AdvancedUpdateReferencesAction : Telerik.VSX.Actions.AdvancedUpdateReferencesAction
	{
		protected override string ReferenceNameMask
		{
			get { return ConfigurationConstants.WinFormsReferenceMask; }
		}

		protected override string ProductPublicKeyToken
		{
			get { return ConfigurationConstants.WinFormsPublicKeyToken; }
		}

		protected override string MainAssemblyShortName
		{
			get { return ConfigurationConstants.WinControlsAssemblyName; }
		}
	}
}
