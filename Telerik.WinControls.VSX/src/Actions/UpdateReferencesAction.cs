using System.Diagnostics.CodeAnalysis;

namespace Telerik.WinControls.VSX.Actions
{
	/// <summary>
	/// The mask, token and assembly name must stay identical to AdvancedUpdateReferencesAction and
	/// to the matching ConfigurationConstants values.
	/// </summary>
	[SuppressMessage("Microsoft.MSInternal", "CA904:DeclareTypesInPublicNamespaces", Justification = "This type is placed in the public namespace for VSX update purposes. It is not supposed to be included in a wizard.")]
	class UpdateReferencesAction : Telerik.VSX.Actions.UpdateReferencesAction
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
