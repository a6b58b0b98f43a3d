using System.Diagnostics.CodeAnalysis;

namespace Telerik.WinControls.VSX.Actions
{
	/// <summary>
	/// The reference mask, public key token and main assembly name below hold the same values as
	/// ConfigurationConstants.WinFormsReferenceMask, WinFormsPublicKeyToken and
	/// WinControlsAssemblyName; change them together.
	/// </summary>
	[SuppressMessage("Microsoft.MSInternal", "CA904:DeclareTypesInPublicNamespaces", Justification = "This type is placed in the public namespace for VSX update purposes. It is not supposed to be included in a wizard.")]
	class AdvancedUpdateReferencesAction : Telerik.VSX.Actions.AdvancedUpdateReferencesAction
	{
		protected override string ReferenceNameMask
		{
			get { return "Telerik"; }
		}

		protected override string ProductPublicKeyToken
		{
			get { return "5bb2a467cbec794e"; }
		}

		protected override string MainAssemblyShortName
		{
			get { return "Telerik.WinControls"; }
		}
	}
}
