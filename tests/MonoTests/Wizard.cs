using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Clicks through the windows a call opens (wizards, message boxes) as a user would: a timer
/// started before the call takes one scripted step per tick on the open window, until the call
/// returns. A step that throws, or a window left open with no step to take, closes the window and
/// fails the run.
/// </summary>
internal static class Wizard
{
    public static void Run(Action call, params Action<Form>[] steps)
    {
        Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
        Stopwatch sinceStep = Stopwatch.StartNew();
        Exception failure = null;
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += delegate
        {
            Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
            if (form == null)
            {
                return;
            }
            try
            {
                if (queue.Count > 0)
                {
                    queue.Dequeue()(form);
                    sinceStep.Restart();
                }
                else if (sinceStep.Elapsed > TimeSpan.FromSeconds(10))
                {
                    throw new InvalidOperationException("Window \"" + form.Text + "\" left open with no step to take");
                }
            }
            catch (Exception e)
            {
                failure = failure ?? e;
                form.Close();
            }
        };
        timer.Start();
        try
        {
            call();
        }
        finally
        {
            timer.Dispose();
        }
        if (failure != null)
        {
            throw new InvalidOperationException("Wizard step failed", failure);
        }
        if (queue.Count > 0)
        {
            throw new InvalidOperationException(queue.Count + " steps not taken");
        }
    }

    public static Action<Form> Click(string button)
    {
        return form => Find<Button>(form, button).PerformClick();
    }

    /// <summary>Selects the list's item whose text contains the given text.</summary>
    public static Action<Form> Choose(string list, string text)
    {
        return form =>
        {
            ListBox box = Find<ListBox>(form, list);
            int index = Items(box).FindIndex(item => item.Contains(text));
            if (index < 0)
            {
                throw new ArgumentException(text + " not in " + string.Join(" | ", Items(box)));
            }
            box.SelectedIndex = index;
        };
    }

    public static Action<Form> Tick(string list, string item, bool check)
    {
        return form =>
        {
            CheckedListBox box = Find<CheckedListBox>(form, list);
            box.SetItemChecked(Items(box).IndexOf(item), check);
        };
    }

    /// <summary>Hands the list's items (and the selected one) to the test.</summary>
    public static Action<Form> Read(string list, Action<List<string>, string> seen)
    {
        return form =>
        {
            ListBox box = Find<ListBox>(form, list);
            seen(Items(box), box.SelectedItem as string);
        };
    }

    public static List<string> Items(ListBox box)
    {
        return box.Items.Cast<object>().Select(item => item.ToString()).ToList();
    }

    private static T Find<T>(Form form, string name) where T : Control
    {
        return form.Controls.Find(name, true).OfType<T>().Single();
    }
}
