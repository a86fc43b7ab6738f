using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a settings folder of its own (never a real user's), and a way to reach the forms' parts.
/// </summary>
public abstract class FormTest : IDisposable
{
    protected readonly string Folder = Path.Combine(Path.GetTempPath(), "app-tests-" + Guid.NewGuid().ToString("N"));

    protected FormTest()
    {
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
        Directory.CreateDirectory(Folder);
    }

    public void Dispose()
    {
        Directory.Delete(Folder, true);
    }

    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

    protected static T Get<T>(object owner, string field)
    {
        return (T)owner.GetType().GetField(field, Members).GetValue(owner);
    }

    protected static void Set(object owner, string field, object value)
    {
        owner.GetType().GetField(field, Members).SetValue(owner, value);
    }

    protected static object Call(object owner, string method, params object[] args)
    {
        try
        {
            return owner.GetType().GetMethod(method, Members).Invoke(owner, args);
        }
        catch (TargetInvocationException e)
        {
            throw e.InnerException;
        }
    }

    /// <summary>Opens the form that Program opens for these arguments, and lets it show.</summary>
    protected static Form Open(params string[] args)
    {
        List<string> line = new List<string> { "App.exe" };
        line.AddRange(args);
        Form form = Program.CreateForm(line.ToArray());
        form.Show();
        Application.DoEvents();
        return form;
    }

    /// <summary>Lets the forms run until done says so, for at most 20 seconds.</summary>
    protected static void RunUntil(Func<bool> done)
    {
        for (DateTime end = DateTime.Now.AddSeconds(20); !done() && DateTime.Now < end; )
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(5);
        }
        Assert.True(done());
    }

    /// <summary>Runs action, answering each message box it shows; returns their texts.</summary>
    protected static List<string> Answering(DialogResult answer, Action action)
    {
        List<string> texts = new List<string>();
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += delegate
        {
            foreach (Form box in Application.OpenForms)
            {
                if (box.GetType().Name != "MessageBoxForm")
                    continue;
                texts.Add((string)box.GetType().GetField("msgbox_text", Members).GetValue(box));
                box.DialogResult = answer;
                break;
            }
        };
        timer.Start();
        try
        {
            action();
        }
        finally
        {
            timer.Stop();
        }
        return texts;
    }
}
