/*
 * Supplies the shared toolbox-update action with its naming formats, its assembly list and its
 * installer. The toolbox assemblies come from the base helper's filtered distribution list, and
 * CreateToolboxInstaller passes every argument unchanged to a new ToolboxInstaller.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Telerik.VSX.Internal;
using Telerik.VSX.WizardEngine;
using Telerik.VSX.Update;

namespace Telerik.WinControls.VSX.Actions
{
	[SuppressMessage("Microsoft.MSInternal", "CA904:DeclareTypesInPublicNamespaces", Justification = "This type is placed in the public namespace for VSX update purposes. It is not supposed to be included in a wizard.")]
	class UpdateToolBoxAction : Telerik.VSX.Actions.UpdateToolBoxActionBase
	{
		/// <summary>
		/// Format slot 1 follows the letter Q and slot 0 comes last; which values fill the slots is
		/// decided by the base class.
		/// </summary>
		protected override string VersionBasedTabNameFormatString
		{
			get { return "RadControls for WinForms Q{1} {0}"; }
		}

		protected override string VersionBasedCategoriesFormatString
		{
			get
			{
				// The slots appear out of order: 0 first, 2 after Q, 1 last.
				return "{0} Q{2} {1}";
			}
		}

		protected override IList<AssemblyWrap> GetToolboxAssemblies(AssemblyWrap mainAssembly, WizardContext wizardContext)
		{
			return GetFilteredDistributionToolboxAssemblies(mainAssembly, wizardContext);
		}

		protected override ToolboxInstaller CreateToolboxInstaller(EnvDTE.DTE dte, string tabName, string categoriesFormatString, IList<AssemblyWrap> assemblies, IServiceProvider serviceProvider)
		{
			return new ToolboxInstaller(dte, tabName, categoriesFormatString, assemblies, serviceProvider);
		}
	}
}
