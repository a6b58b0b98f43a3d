// Stand-in for Visual Studio, the extension's host: the DTE with its solution, projects, references, selection, toolbox, Output panes and status bar.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using EnvDTE;
using EnvDTE80;
using VSLangProj;

namespace VisualStudioHost
{
    /// <summary>
    /// A host with one solution: add projects, select one, hand ServiceProvider to the extension,
    /// then read back what it did (Describe, StatusText, OutputPanes, ToolboxTabs).
    /// </summary>
    public class VsHost : IServiceProvider
    {
        public const string CSharpProjectKind = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}";

        /// <summary>The token reported for references to assemblies whose name starts with "Telerik".</summary>
        public const string SuitePublicKeyToken = "5bb2a467cbec794e";

        private readonly List<HostObject> projects = new List<HostObject>();
        private readonly List<HostObject> tabs = new List<HostObject>();
        private readonly List<HostObject> panes = new List<HostObject>();
        private readonly Dictionary<string, StringBuilder> paneTexts = new Dictionary<string, StringBuilder>();
        private HostObject selectedItem;

        public VsHost()
        {
            Version = "10.0";
            SolutionDirectory = Path.Combine(Path.GetTempPath(), "VsHostSolution");
            StatusText = string.Empty;

            object solutionProjects = new HostObject(typeof(Projects)).Collection(() => projects, ByTag).Proxy;
            object solution = new HostObject(typeof(Solution)).Collection(() => projects, ByTag).Get("Projects", () => solutionProjects).Proxy;
            object toolBoxTabs = new HostObject(typeof(ToolBoxTabs)).Collection(() => tabs, ByTag)
                .Call("Add", args => AddTab((string)args[0]).Proxy).Proxy;
            object outputPanes = new HostObject(typeof(OutputWindowPanes)).Collection(() => panes, ByTag)
                .Call("Add", args => AddPane((string)args[0])).Proxy;
            object toolWindows = new HostObject(typeof(ToolWindows))
                .Get("ToolBox", () => new HostObject(typeof(ToolBox)).Get("ToolBoxTabs", () => toolBoxTabs).Proxy)
                .Get("OutputWindow", () => new HostObject(typeof(OutputWindow)).Get("OutputWindowPanes", () => outputPanes).Proxy).Proxy;
            object statusBar = new HostObject(typeof(StatusBar)).Get("Text", () => StatusText).Set("Text", v => { StatusText = (string)v; StatusTexts.Add(StatusText); }).Proxy;
            // HWnd is always zero in this stub, while Visual Studio gives its main window's real
            // handle.
            object mainWindow = new HostObject(typeof(Window)).Get("HWnd", () => IntPtr.Zero).Proxy;
            object selectedItems = new HostObject(typeof(SelectedItems))
                .Collection(() => selectedItem == null ? new HostObject[0] : new[] { selectedItem }, s => ((SelectedItem)s.Proxy).Name).Proxy;

            Dte = (DTE)new HostObject(typeof(DTE), typeof(DTE2))
                .Get("Version", () => Version)
                .Get("Solution", () => solution)
                .Get("ActiveSolutionProjects", () => ActiveProject == null ? new object[0] : new object[] { ActiveProject })
                .Get("SelectedItems", () => selectedItems)
                .Get("ToolWindows", () => toolWindows)
                .Get("StatusBar", () => statusBar)
                .Get("MainWindow", () => mainWindow).Proxy;
        }

        public DTE Dte { get; private set; }

        public IServiceProvider ServiceProvider
        {
            get { return this; }
        }

        public string Version { get; set; }

        /// <summary>The folder the projects' FullName point into (nothing is written there).</summary>
        public string SolutionDirectory { get; set; }

        public string StatusText { get; set; }

        /// <summary>Every text the status bar showed, in order.</summary>
        public readonly List<string> StatusTexts = new List<string>();

        /// <summary>The project of the selection (DTE.ActiveSolutionProjects), or null.</summary>
        public Project ActiveProject { get; private set; }

        /// <summary>Output pane name to its text; toolbox tab name to its items' names.</summary>
        public IDictionary<string, string> OutputPanes
        {
            get { return paneTexts.ToDictionary(p => p.Key, p => p.Value.ToString()); }
        }

        public IDictionary<string, IList<string>> ToolboxTabs
        {
            get { return tabs.ToDictionary(t => (string)t.Tag, t => (IList<string>)TabItems(t).Select(i => i.Name).ToList()); }
        }

        public object GetService(Type serviceType)
        {
            // Only the DTE is served in this stub and every other service gives null, while Visual
            // Studio serves many more.
            return serviceType == typeof(DTE) || serviceType == typeof(DTE2) || serviceType == typeof(_DTE) ? Dte : null;
        }

        /// <summary>A C# project; each reference a file path or a framework assembly's name, as References.Add takes them.</summary>
        public Project AddProject(string name, prjOutputType outputType, params string[] references)
        {
            HostObject project = new HostObject(typeof(Project)) { Tag = name };
            List<HostObject> refs = new List<HostObject>();
            // Every project here reports this fixed framework and the C# kind, unlike Visual
            // Studio, which reports each project's own.
            Dictionary<string, object> values = new Dictionary<string, object>
            {
                { "OutputType", (int)outputType },
                { "TargetFrameworkMoniker", ".NETFramework,Version=v4.0" }
            };
            List<HostObject> properties = values.Keys.Select(key => new HostObject(typeof(Property)) { Tag = key }
                .Get("Name", () => key).Get("Value", () => values[key]).Set("Value", v => values[key] = v)).ToList();

            HostObject referenceList = new HostObject(typeof(References)).Collection(() => refs, ByTag);
            referenceList.Call("Find", args => refs.Where(r => (string)r.Tag == (string)args[0]).Select(r => r.Proxy).FirstOrDefault())
                .Call("Add", args => AddReference(refs, (string)args[0]).Proxy);
            object vsProject = new HostObject(typeof(VSProject)).Get("References", () => referenceList.Proxy).Get("Project", () => project.Proxy).Proxy;

            project.Get("Kind", () => CSharpProjectKind).Get("Name", () => name)
                .Get("UniqueName", () => name + "\\" + name + ".csproj")
                .Get("FullName", () => Path.Combine(SolutionDirectory, name, name + ".csproj"))
                .Get("Properties", () => new HostObject(typeof(Properties)).Collection(() => properties, ByTag).Proxy)
                .Get("Object", () => vsProject);
            projects.Add(project);

            foreach (string reference in references)
            {
                ((VSProject)vsProject).References.Add(reference);
            }
            return (Project)project.Proxy;
        }

        /// <summary>Selects a project's node in Solution Explorer.</summary>
        public void Select(Project project)
        {
            ActiveProject = project;
            selectedItem = new HostObject(typeof(SelectedItem)).Get("Name", () => project.Name)
                .Get("Project", () => project).Get("ProjectItem", () => null);
        }

        /// <summary>Selects an item under a project: its own, or (inProject false) a folder outside it (ContainingProject null).</summary>
        public ProjectItem SelectItem(Project project, string itemName, bool inProject = true)
        {
            ActiveProject = project;
            object item = new HostObject(typeof(ProjectItem)) { Tag = itemName }.Get("Name", () => itemName)
                .Get("ContainingProject", () => inProject ? project : null).Proxy;
            selectedItem = new HostObject(typeof(SelectedItem)).Get("Name", () => itemName)
                .Get("Project", () => null).Get("ProjectItem", () => item);
            return (ProjectItem)item;
        }

        /// <summary>The host's state: projects with their references, toolbox tabs, status text, Output panes.</summary>
        public string Describe()
        {
            StringBuilder text = new StringBuilder();
            foreach (Project project in Dte.Solution.Projects)
            {
                text.AppendFormat("Project {0} ({1}, {2})\n", project.Name, (prjOutputType)project.Properties.Item("OutputType").Value,
                    project.Properties.Item("TargetFrameworkMoniker").Value);
                foreach (Reference r in ((VSProject)project.Object).References)
                {
                    text.AppendFormat("  Reference {0}, Version={1}, PublicKeyToken={2}, {3}\n", r.Name, r.Version, r.PublicKeyToken, r.Path);
                }
            }
            foreach (HostObject tab in tabs)
            {
                text.AppendFormat("Toolbox tab \"{0}\"\n", tab.Tag);
                foreach (ToolBoxItem item in TabItems(tab))
                {
                    text.AppendFormat("  {0}\n", item.Name);
                }
            }
            StatusTexts.ForEach(t => text.AppendFormat("Status bar: {0}\n", t));
            foreach (KeyValuePair<string, string> pane in OutputPanes)
            {
                text.AppendFormat("Output pane \"{0}\":\n{1}", pane.Key, pane.Value);
            }
            return text.ToString();
        }

        private static string ByTag(HostObject o)
        {
            return o.Tag.ToString();
        }

        private static IEnumerable<ToolBoxItem> TabItems(HostObject tab)
        {
            return ((ToolBoxTab)tab.Proxy).ToolBoxItems.Cast<ToolBoxItem>();
        }

        /// <summary>A name (short or full) is looked up in the runtime's folder; a reference of the same name is replaced.</summary>
        private static HostObject AddReference(List<HostObject> refs, string pathOrName)
        {
            string path = pathOrName;
            if (!File.Exists(path))
            {
                path = Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), new AssemblyName(pathOrName).Name + ".dll");
                if (!File.Exists(path))
                {
                    throw new ArgumentException("Cannot find the assembly " + pathOrName);
                }
            }
            path = Path.GetFullPath(path);
            AssemblyName assembly = AssemblyName.GetAssemblyName(path);
            // Any assembly whose name starts with "Telerik" reports this fixed token here,
            // whatever key signed it. Visual Studio reports the assembly's own token.
            string token = assembly.Name.StartsWith("Telerik") ? SuitePublicKeyToken
                : string.Concat((assembly.GetPublicKeyToken() ?? new byte[0]).Select(b => b.ToString("x2")));

            refs.RemoveAll(r => (string)r.Tag == assembly.Name);
            HostObject reference = new HostObject(typeof(Reference)) { Tag = assembly.Name };
            reference.Get("Name", () => assembly.Name).Get("Version", () => assembly.Version.ToString())
                .Get("Culture", () => string.IsNullOrEmpty(assembly.CultureName) ? "neutral" : assembly.CultureName)
                .Get("PublicKeyToken", () => token).Get("Path", () => path)
                .Get("Type", () => prjReferenceType.prjReferenceTypeAssembly)
                .Call("Remove", args => refs.Remove(reference));
            refs.Add(reference);
            return reference;
        }

        /// <summary>Two tabs of one name are refused (an installer must delete the old one first).</summary>
        private HostObject AddTab(string name)
        {
            if (tabs.Any(t => ByTag(t) == name))
            {
                throw new ArgumentException("The toolbox already has a tab named " + name);
            }
            HostObject tab = new HostObject(typeof(ToolBoxTab)) { Tag = name };
            List<HostObject> items = new List<HostObject>();
            object toolBoxItems = new HostObject(typeof(ToolBoxItems)).Collection(() => items, ByTag)
                .Call("Add", args =>
                {
                    HostObject item = new HostObject(typeof(ToolBoxItem)) { Tag = args[0] }.Get("Name", () => args[0]);
                    items.Add(item);
                    return item.Proxy;
                }).Proxy;
            tab.Get("Name", () => name).Get("ToolBoxItems", () => toolBoxItems).Call("Delete", args => tabs.Remove(tab));
            tabs.Add(tab);
            return tab;
        }

        private object AddPane(string name)
        {
            StringBuilder text = paneTexts[name] = new StringBuilder();
            HostObject pane = new HostObject(typeof(OutputWindowPane)) { Tag = name }.Get("Name", () => name)
                .Call("OutputString", args => text.Append((string)args[0])).Call("Clear", args => text.Clear());
            panes.Add(pane);
            return pane.Proxy;
        }
    }
}
