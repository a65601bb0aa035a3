/*
 * Runs upgrades of a 100-byte image through the window's Start button and checks the button texts,
 * the progress bar and the message boxes. It lets one run finish, ends one with Stop and ends one
 * by closing the window.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using 第三代915发卡器V2.FormUI;

/// <summary>
/// Start, Stop and closing the window, through the real form, ProtocoHelper and the
/// bootloader library's stand-in.
/// </summary>
public class UpgradeTests : IDisposable
{
    private readonly string mImage = Path.Combine(Path.GetTempPath(), "upgrade-test.bin");
    private readonly UpgradeForm mForm = new UpgradeForm();
    private readonly MessageBoxes mBoxes = new MessageBoxes();

    public UpgradeTests()
    {
        // The image holds bytes 0 to 99.
        File.WriteAllBytes(mImage, Enumerable.Range(0, 100).Select(i => (byte)i).ToArray());
        mForm.Show();
    }

    public void Dispose()
    {
        mBoxes.Dispose();
        mForm.Dispose();
        File.Delete(mImage);
    }

    private Button StartButton => FormDriver.Find<Button>(mForm, "mBtnStart");

    private Button OpenFileButton => FormDriver.Find<Button>(mForm, "mBtnOpenFile");

    private void StartUpgrade()
    {
        FormDriver.Open(mForm, mImage);
        StartButton.PerformClick();
        // While a run lasts, the button reads Stop ... and Open File is disabled, so the image
        // cannot change mid-run.
        Assert.Equal("Stop ...", StartButton.Text);
        Assert.False(OpenFileButton.Enabled);
    }

    [Fact]
    public void UpgradeOfASmallImageReachesTheEndAndCompletes()
    {
        StartUpgrade();

        // Pumping lets the worker's updates to the window run. The button's return to Start marks
        // the end, and the wait lasts at most ten seconds.
        FormDriver.PumpUntil(() => StartButton.Text == "Start", 10000);

        Assert.Equal(new[] { "Upgrade reader complete!" }, mBoxes.Texts);
        Assert.Equal(100, FormDriver.Find<ProgressBar>(mForm, "mProgressBar").Value);
        Assert.True(OpenFileButton.Enabled);
    }

    [Fact]
    public void StartWithoutAFileAsksForOne()
    {
        StartButton.PerformClick();

        Assert.Equal(new[] { "Please open bin file!" }, mBoxes.Texts);
        Assert.Equal("Start", StartButton.Text);
        Assert.False(FormDriver.Find<ProgressBar>(mForm, "mProgressBar").Visible);
    }

    [Fact]
    public void StopEndsTheUpgradeBeforeTheJump()
    {
        StartUpgrade();
        // Pumping for 300 ms lets the worker begin before the button is clicked again.
        FormDriver.PumpUntil(() => false, 300);

        StartButton.PerformClick();
        // The second click stops the run, and the button resets at once without waiting for the
        // worker.
        Assert.Equal("Start", StartButton.Text);
        Assert.True(OpenFileButton.Enabled);
        // Three more seconds give the worker time to reach its next step, during which neither a
        // completion nor a failure message may appear.
        FormDriver.PumpUntil(() => false, 3000);

        Assert.Empty(mBoxes.Texts);
    }

    [Fact]
    public void ClosingMidUpgradeEndsTheWorkerQuietly()
    {
        StartUpgrade();
        FormDriver.PumpUntil(() => false, 300);

        mForm.Close();
        FormDriver.PumpUntil(() => false, 3000);

        Assert.Empty(mBoxes.Texts);
        // The test host swallows a worker thread's exception, so what the worker reads at its next
        // step is checked: stop, and keep off the closed window.
        Assert.False(Flag("mIsUpgrading"));
        Assert.True(Flag("mIsClosing"));
    }

    private bool Flag(string name)
    {
        // Reads one of the form's private bool fields by reflection.
        return (bool)typeof(UpgradeForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mForm);
    }
}
