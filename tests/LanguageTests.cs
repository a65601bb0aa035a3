/*
 * Checks how the upgrade window chooses and writes its language files. The cases are a first start
 * with no files, a stored choice used at the next start, an edited file read as it stands, and a
 * setting file that fails to parse. Each start builds the window in a fresh AppDomain and reads
 * its texts back through that domain's data slot.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;
using 第三代915发卡器V2.FormUI;
using 第三代915发卡器V2.Language;
using 第三代915发卡器V2.Properties;

/// <summary>
/// Each test starts and ends with no language files, so the other tests' windows are English.
/// MulitLanguages loads once per AppDomain, so each start of the window runs in a new one, as a
/// new start of the program would.
/// </summary>
public class LanguageTests : IDisposable
{
    /// <summary>
    /// The language files and Logcat.txt that the tests read lie under this base.
    /// </summary>
    private static readonly string Base = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
    private static readonly string LanguagePath = Base + "Languages/";

    public LanguageTests()
    {
        // Clearing here too removes a Languages folder left behind by an earlier run that ended
        // before Dispose.
        Dispose();
    }

    public void Dispose()
    {
        if (Directory.Exists(LanguagePath))
        {
            Directory.Delete(LanguagePath, true);
        }
    }

    /// <summary>
    /// Starts the window as Program.Main does, and returns its title, the texts of its buttons,
    /// labels and group, whether the bar shows, and GetCurrentLanguageSetting().
    /// </summary>
    private static string[] StartWindow()
    {
        // Passing the current setup information keeps the same ApplicationBase, so the new domain
        // reads and writes the same Languages folder and Logcat.txt as the test.
        AppDomain domain = AppDomain.CreateDomain("start", null, AppDomain.CurrentDomain.SetupInformation);
        try
        {
            domain.DoCallBack(() =>
            {
                using (var form = new UpgradeForm())
                {
                    form.Show();
                    Application.DoEvents();
                    // The tests rely on this order: 0 is the title, 1 to 5 are control texts, 6 is
                    // the progress bar's visibility and 7 is the stored language code.
                    AppDomain.CurrentDomain.SetData("texts", new[]
                    {
                        form.Text,
                        FormDriver.Find<Control>(form, "mBtnOpenFile").Text,
                        FormDriver.Find<Control>(form, "mBtnStart").Text,
                        FormDriver.Find<Control>(form, "mLabFilePath").Text,
                        FormDriver.Find<Control>(form, "mLabFileSize").Text,
                        FormDriver.Find<Control>(form, "mGroupFirmData").Text,
                        FormDriver.Find<Control>(form, "mProgressBar").Visible.ToString(),
                        MulitLanguages.GetCurrentLanguageSetting()
                    });
                }
            });
            return (string[])domain.GetData("texts");
        }
        finally
        {
            // Unloading in finally drops the domain, along with the language state loaded in it,
            // even when the callback throws.
            AppDomain.Unload(domain);
        }
    }

    [Fact]
    public void FirstStartWritesEnglishFilesAndShowsTheirTexts()
    {
        // With no files, the title comes from the resources, the texts are English, the bar is
        // hidden and the code written is en.
        Assert.Equal(new[] { Resources.mStrSoftwareName, "Open File", "Start", "File Path", "File Size", "Firmware Data", "False", "en" },
            StartWindow());
        Assert.Equal("en", (string)JObject.Parse(File.ReadAllText(LanguagePath + "LanguageSetting.json"))["languageSetting"]);
        Assert.Equal("Start", (string)JObject.Parse(File.ReadAllText(LanguagePath + "LanguageEN.json"))["ButtonStart"]);
    }

    [Theory]
    [InlineData("cn", "LanguageCN.json", "打开文件", "开始")]
    [InlineData("other", "LanguageOther.json", "Open File", "Start")]
    [InlineData("fr", "LanguageEN.json", "Open File", "Start")]
    public void StoredLanguageIsUsedAtTheNextStart(string code, string file, string openFile, string start)
    {
        // The choice is saved from the test's own domain before the window's domain starts, as a
        // choice made in an earlier session would be.
        MulitLanguages.SetLanguage(code);

        string[] texts = StartWindow();

        // An unknown code such as fr stays stored as given, while the English file and texts are
        // used.
        Assert.Equal(code, texts[7]);
        Assert.Equal(new[] { openFile, start }, new[] { texts[1], texts[2] });
        Assert.True(File.Exists(LanguagePath + file));
    }

    [Fact]
    public void AnExistingLanguageFilesTextsWin()
    {
        // The first start writes LanguageOther.json with default texts, and only ButtonStart is
        // then edited.
        MulitLanguages.SetLanguage("other");
        StartWindow();
        JObject other = JObject.Parse(File.ReadAllText(LanguagePath + "LanguageOther.json"));
        other["ButtonStart"] = "Begin";
        File.WriteAllText(LanguagePath + "LanguageOther.json", other.ToString());

        // The next start reads the edited file instead of rewriting it.
        Assert.Equal("Begin", StartWindow()[2]);
    }

    [Fact]
    public void UnreadableSettingIsLoggedAndLeavesNoLanguage()
    {
        Directory.CreateDirectory(LanguagePath);
        File.WriteAllText(LanguagePath + "LanguageSetting.json", "not json");
        string log = Path.Combine(Base, "Logcat.txt");
        // The log's length before the start marks where new entries begin, or 0 if there is no log
        // yet, so an entry from an earlier run cannot pass the check.
        long logged = File.Exists(log) ? new FileInfo(log).Length : 0;

        // The failed parse leaves no current setting, yet the window still starts.
        Assert.Null(StartWindow()[7]);
        using (var reader = new StreamReader(log))
        {
            reader.BaseStream.Seek(logged, SeekOrigin.Begin);
            Assert.Contains("Newtonsoft.Json.JsonReaderException", reader.ReadToEnd());
        }
    }
}
