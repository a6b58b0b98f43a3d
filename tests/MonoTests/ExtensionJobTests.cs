using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EnvDTE;
using Telerik.VSX.CommandStateResolving;
using Telerik.VSX.Internal.ProjectManagement;
using Telerik.WinControls.VSX;
using VSLangProj;
using Xunit;
using static Wizard;

/// <summary>
/// Each job of the extension through its start, as the host runs it, the wizards clicked through.
/// </summary>
public class ExtensionJobTests : ExtensionTestBase
{
    /// <summary>
    /// Expected version-and-token text of a suite reference, as returned by Ref, follows the
    /// version and a space.
    /// </summary>
    private const string Token = "5bb2a467cbec794e";

    [Fact]
    public void ConvertGivesAPlainWinFormsAppTheChosenDistributionsAssemblies()
    {
        Project app = AddApp("WinApp");
        Host.Select(app);

        // The actions run in order against the wizard windows as they open: pick the old
        // distribution, go to the next page, then finish.
        Run(() => Package.Execute("Convert"), Choose("distributionList", Old), Click("nextButton"), Click("finishButton"));

        Assert.Equal(Old + " " + Token, Ref(app, "Telerik.WinControls"));
        Assert.Equal(Old + " " + Token, Ref(app, "Telerik.WinControls.UI"));
    }

    [Fact]
    public void ConfigureOffersOnlyTheVersionInUseAndKeepsTheTickedAssembliesAndTheMainOne()
    {
        Project app = Host.AddProject("OldApp", prjOutputType.prjOutputTypeWinExe, "System", "System.Windows.Forms",
            SuiteAssembly(Old), SuiteAssembly(Old, "Telerik.WinControls.UI"));
        Host.Select(app);
        string[] offered = null;

        // Both assemblies are unticked. Only the UI one goes, because the main assembly is kept
        // even when unticked.
        Run(() => Package.Execute("Configure"), Read("distributionList", (items, selected) => offered = items.ToArray()), Click("nextButton"),
            Tick("assemblyList", "Telerik.WinControls", false), Tick("assemblyList", "Telerik.WinControls.UI", false), Click("finishButton"));

        // Only the distribution the project already references is offered. Its "(...)" part may
        // hold any word.
        Assert.Matches("v." + Old + @" \(\w*\) \[Installation\]$", Assert.Single(offered));
        Assert.Null(Ref(app, "Telerik.WinControls.UI"));
        Assert.Equal(Old + " " + Token, Ref(app, "Telerik.WinControls"));
    }

    [Fact]
    public void UpgradeMovesTheTickedProjectsToTheNewestDistribution()
    {
        AddApp("WinApp");
        Project ticked = Host.AddProject("OldApp", prjOutputType.prjOutputTypeWinExe, "System", "System.Windows.Forms",
            SuiteAssembly(Old), SuiteAssembly(Old, "Telerik.WinControls.UI"));
        Project unticked = AddApp("OldApp2", Old);
        Host.Select(ticked);
        string[] projects = null;
        string preselected = null;

        // Every project is ticked at first, so only OldApp2 has to be unticked.
        Run(() => Package.Execute("Upgrade"), Read("projectList", (items, selected) => projects = items.ToArray()),
            Tick("projectList", "OldApp2", false), Click("nextButton"),
            Read("distributionList", (items, selected) => preselected = selected), Click("finishButton"));

        // WinApp has no suite reference and so is not listed as a candidate for upgrade.
        Assert.Equal(new[] { "OldApp", "OldApp2" }, projects);
        // The newest distribution is preselected even though the selected project is on the old
        // one.
        Assert.Contains("v." + New, preselected);
        Assert.Equal(New + " " + Token, Ref(ticked, "Telerik.WinControls"));
        Assert.Equal(New + " " + Token, Ref(ticked, "Telerik.WinControls.UI"));
        Assert.Equal(Old + " " + Token, Ref(unticked, "Telerik.WinControls"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void NewProjectWizardConfiguresTheGeneratedProjectUnlessCancelled(bool finish)
    {
        // Starts opposite to the expected result, so the assert below fails if RunStarted never
        // assigns it.
        bool collected = !finish;
        Run(() => collected = Package.RunStarted(TargetFramework.Net40),
            finish ? new[] { Click("nextButton"), Click("finishButton") } : new[] { Click("cancelButton") });
        // The host generates the project only after RunStarted has returned. On cancel it is still
        // created but gets no reference.
        Project app = AddApp("NewApp");

        Assert.Equal(finish, collected);
        if (collected)
        {
            Assert.True(Package.ProjectFinishedGenerating(app));
        }
        Assert.Equal(finish ? New + " " + Token : null, Ref(app, "Telerik.WinControls.UI"));
    }

    [Fact]
    public void ToolboxTabOfTheChosenVersionHoldsItsControlsAndASecondRunReplacesIt()
    {
        const string Tab = "RadControls for WinForms Q2 2012";
        string preselected = null;

        Run(() => Package.Execute("Toolbox"), Choose("distributionList", "v." + New), Click("finishButton"));
        // The second run is read, not chosen: it must preselect the version chosen in the first.
        Run(() => Package.Execute("Toolbox"), Read("distributionList", (items, selected) => preselected = selected), Click("finishButton"));

        Assert.Contains("v." + New, preselected);
        // A single tab after two runs means the second run replaced the tab rather than adding
        // one.
        Assert.Equal(new[] { Tab }, Host.ToolboxTabs.Keys);
        // Items are assembly-qualified names; the part before the first comma is the type name.
        // Ordinal order keeps the comparison independent of culture.
        Assert.Equal(new[] { "Telerik.WinControls.RadControl", "Telerik.WinControls.UI.RadButton", "Telerik.WinControls.UI.RadLabel" },
            Host.ToolboxTabs[Tab].Select(item => item.Split(',')[0]).OrderBy(name => name, StringComparer.Ordinal));
        Assert.All(Host.ToolboxTabs[Tab], item => Assert.Contains("Version=" + New, item));
    }

    [Theory]
    [InlineData(null, false)]
    [InlineData("Forms", true)]
    [InlineData("Outside", false)]
    public void ItemWizardConfiguresTheProjectButNotForAFolderOutsideIt(string item, bool inProject)
    {
        Project app = AddApp("WinApp");
        // A null item means the project node itself is selected rather than an item in it.
        if (item == null)
        {
            Host.Select(app);
        }
        else
        {
            Host.SelectItem(app, item, inProject);
        }
        bool outside = item != null && !inProject;
        string message = null;

        // For a folder outside the project, no wizard opens, only a message window. Its title is
        // recorded and the window closed.
        Run(() => Package.RunItemWizard("RadForm1", "WinForms", "RadForm"), outside
            ? new Action<Form>[] { form => { message = form.Text; form.Close(); } }
            : new[] { Click("nextButton"), Click("finishButton") });

        Assert.Equal(outside ? "Unable to launch item template wizard" : null, message);
        Assert.Equal(outside ? null : New + " " + Token, Ref(app, "Telerik.WinControls.UI"));
    }

    [Fact]
    public void StyleBuilderIsHiddenWithoutTheSuiteAndStartsTheBuilderOfTheProjectsVersion()
    {
        Project winApp = AddApp("WinApp");
        Project oldApp = AddApp("OldApp", Old);
        Host.Select(winApp);
        CommandState hidden = Package.GetCommandState("StyleBuilder");
        // Without the suite's reference the project has no style builder path: null, not an error.
        object wrap = Activator.CreateInstance(typeof(WinControlsPackage).Assembly.GetType("Telerik.WinControls.VSX.Helpers.ProjectWrap"), winApp);
        Assert.Null(wrap.GetType().GetProperty("StyleBuilderPath").GetValue(wrap));
        Host.Select(oldApp);
        CommandState shown = Package.GetCommandState("StyleBuilder");
        // The path is unique per run, so no earlier run's log is read.
        string log = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
        // The started builder process writes its start line and pid to this file, which the test
        // then reads.
        Environment.SetEnvironmentVariable("VISUAL_STYLE_BUILDER_LOG", log);

        Package.Execute("StyleBuilder");
        string line = string.Empty;
        // The process writes on its own schedule, so the file is polled every 100 ms until a whole
        // line ending in a newline appears, for at most 30 seconds.
        for (Stopwatch clock = Stopwatch.StartNew(); !line.EndsWith("\n") && clock.Elapsed < TimeSpan.FromSeconds(30); System.Threading.Thread.Sleep(100))
        {
            line = File.Exists(log) ? File.ReadAllText(log) : line;
        }
        // The started process is killed by the pid from its log line so that it does not outlive
        // the test.
        System.Diagnostics.Process.GetProcessById(int.Parse(Regex.Match(line, @"pid (\d+)").Groups[1].Value)).Kill();
        File.Delete(log);

        Assert.False(hidden.Visible || hidden.Enabled);
        Assert.True(shown.Visible && shown.Enabled);
        Assert.StartsWith("VisualStyleBuilder stand-in " + Old + " started", line);
        Assert.Contains(Path.Combine(Dist(Old), "Bin", "VisualStyleBuilder.exe"), line);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void LoadTellsOfANewerReleaseOncePerDayWhenChecksAreOn(bool checksOn)
    {
        Host.Select(AddApp("WinApp"));
        if (!checksOn)
        {
            // With checks left on, the online check runs; the off case must produce no notice at
            // all.
            SetSetting("WinControlsShouldCheckForOnlineUpdates", false);
        }

        Package.OnLoad();
        // A second package loading on the same day must not repeat the notice, so only one text is
        // expected.
        new WinControlsPackage(Host.ServiceProvider).OnLoad();

        Assert.Equal(checksOn ? new[] { "A newer version of RadControls for WinForms is available: Q3 2012 (2012.3.1017.0). The installed version is " + New + "." } : new string[0],
            Host.StatusTexts);
    }

    [Fact]
    public void LoadTellsOfTheProjectsOnAnOlderVersion()
    {
        // Online checks are off so that only the project notice reaches the status bar.
        SetSetting("WinControlsShouldCheckForOnlineUpdates", false);
        AddApp("WinApp");
        AddApp("OldApp", Old);
        Host.Select(AddApp("NewApp", New));

        Package.OnLoad();

        // WinApp has no suite reference and NewApp is already on the newest version, so only
        // OldApp is reported.
        Assert.Equal(new[] { "Project OldApp uses RadControls for WinForms " + Old + "; version " + New + " is available. Use the upgrade wizard to move to it." },
            Host.StatusTexts);
    }
}
