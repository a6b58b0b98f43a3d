/*
 * Applies AdvancedUpdateReferencesAction to several projects by closing MultiProjectActionBase
 * over it; the empty class body means every behaviour is inherited.
 */
using System.Diagnostics.CodeAnalysis;

namespace Telerik.WinControls.VSX.Actions
{
	[SuppressMessage("Microsoft.MSInternal", "CA904:DeclareTypesInPublicNamespaces", Justification = "This type is placed in the public namespace for VSX update purposes. It is not supposed to be included in a wizard.")]
	class MultiProjectUpdateReferencesAction : Telerik.VSX.Actions.MultiProjectActionBase<AdvancedUpdateReferencesAction>
	{
	}
}
