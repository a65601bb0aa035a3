using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using 第三代915发卡器V2.FormUI;

/// <summary>
/// Drives the real upgrade window on the test's own thread, as a person would.
/// </summary>
static class FormDriver
{
    public static T Find<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    /// <summary>
    /// What Open File runs once a file is picked, here on the window's own thread.
    /// </summary>
    public static void Open(UpgradeForm form, string path)
    {
        typeof(UpgradeForm).GetMethod("OpenBinorHexFile", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(form, new object[] { path });
    }

    /// <summary>
    /// Handles the window's events until done() holds or the time runs out.
    /// </summary>
    public static void PumpUntil(Func<bool> done, int milliseconds)
    {
        var watch = Stopwatch.StartNew();
        while (!done() && watch.ElapsedMilliseconds < milliseconds)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }
}

/// <summary>
/// Closes each message box shown on this thread as it opens, and keeps its text.
/// </summary>
sealed class MessageBoxes : IDisposable
{
    private static readonly Type BoxType = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);
    private readonly System.Windows.Forms.Timer mTimer = new System.Windows.Forms.Timer { Interval = 50 };
    public readonly List<string> Texts = new List<string>();

    public MessageBoxes()
    {
        mTimer.Tick += (sender, e) =>
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType() == BoxType).ToList())
            {
                Texts.Add((string)BoxType.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                box.Close();
            }
        };
        mTimer.Start();
    }

    public void Dispose()
    {
        mTimer.Dispose();
    }
}
