/*
 * Looks up this product's install directories by passing its registry key name to the base
 * GetInstallDirsForKey helper. GetInstallDirs hides the base method, so calls bound to the base
 * type still run the base version.
 */
using Microsoft.Win32;
using System.Collections.Generic;

namespace Telerik.WinControls.VSX.Helpers
{
    class Registry : Telerik.VSX.Helpers.Registry
    {
        private static readonly string winControlsRegKeyName = "RadControlsForWinForms";

        public new static List<string> GetInstallDirs()
        {
            return Telerik.VSX.Helpers.Registry.GetInstallDirsForKey(winControlsRegKeyName);
        }
    }
}
