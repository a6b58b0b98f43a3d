// Stand-in for the suite's VisualStyleBuilder.exe: says it started (a line appended to the file
// named by VISUAL_STYLE_BUILDER_LOG, else on stdout), then opens a window saying what it is.
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        string line = string.Format("VisualStyleBuilder stand-in {0} started, pid {1}, from {2} {3}",
            typeof(Program).Assembly.GetName().Version, Process.GetCurrentProcess().Id, Application.ExecutablePath, string.Join(" ", args));
        string log = Environment.GetEnvironmentVariable("VISUAL_STYLE_BUILDER_LOG");
        if (string.IsNullOrEmpty(log))
        {
            Console.WriteLine(line);
        }
        else
        {
            File.AppendAllText(log, line + Environment.NewLine);
        }

        Form form = new Form { Text = "Visual Style Builder (stand-in)", Width = 520, Height = 160 };
        form.Controls.Add(new Label { Text = line, Dock = DockStyle.Fill });
        Application.Run(form);
    }
}
