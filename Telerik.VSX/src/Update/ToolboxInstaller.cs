using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using EnvDTE;
using EnvDTE80;
using Telerik.VSX.Internal;

namespace Telerik.VSX.Update
{
    /// <summary>
    /// Installs the components of assemblies into the host's toolbox. The tab of the given name is
    /// replaced: deleted when it exists and added again. Each public, non-abstract component type
    /// becomes an item named by its assembly-qualified name; a type marked with a Category goes to
    /// the tab that categoriesFormatString names for it (with the category, the assembly's year and
    /// quarter), also replaced.
    /// </summary>
    public class ToolboxInstaller
    {
        private readonly DTE dte;
        private readonly string tabName;
        private readonly string categoriesFormatString;
        private readonly IList<AssemblyWrap> assemblies;

        /// <summary>
        /// The service provider is not used: everything is reached through the DTE.
        /// </summary>
        public ToolboxInstaller(DTE dte, string tabName, string categoriesFormatString, IList<AssemblyWrap> assemblies, IServiceProvider serviceProvider)
        {
            this.dte = dte;
            this.tabName = tabName;
            this.categoriesFormatString = categoriesFormatString;
            this.assemblies = assemblies;
        }

        public void Install()
        {
            ToolBoxTabs tabs = ((DTE2)dte).ToolWindows.ToolBox.ToolBoxTabs;
            Dictionary<string, ToolBoxTab> replaced = new Dictionary<string, ToolBoxTab>();
            ReplaceTab(tabs, replaced, tabName);

            foreach (AssemblyWrap assembly in assemblies)
            {
                Assembly loaded = Assembly.LoadFile(assembly.Path);
                Version version = loaded.GetName().Version;
                foreach (Type type in loaded.GetExportedTypes())
                {
                    if (type.IsAbstract || !typeof(IComponent).IsAssignableFrom(type))
                    {
                        continue;
                    }

                    CategoryAttribute category = (CategoryAttribute)Attribute.GetCustomAttribute(type, typeof(CategoryAttribute), false);
                    string name = category == null ? tabName : string.Format(categoriesFormatString, category.Category, version.Major, version.Minor);
                    ReplaceTab(tabs, replaced, name).ToolBoxItems.Add(type.AssemblyQualifiedName, assembly.Path, vsToolBoxItemFormat.vsToolBoxItemFormatDotNETComponent);
                }
            }
        }

        /// <summary>
        /// The tab of that name, made anew the first time it is asked for in this install.
        /// </summary>
        private static ToolBoxTab ReplaceTab(ToolBoxTabs tabs, Dictionary<string, ToolBoxTab> replaced, string name)
        {
            ToolBoxTab tab;
            if (replaced.TryGetValue(name, out tab))
            {
                return tab;
            }

            foreach (ToolBoxTab existing in tabs)
            {
                if (existing.Name == name)
                {
                    existing.Delete();
                    break;
                }
            }

            tab = tabs.Add(name);
            replaced[name] = tab;
            return tab;
        }
    }
}
