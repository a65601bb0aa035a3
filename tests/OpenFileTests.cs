/*
 * Opens .bin files, an Intel HEX file and three bad files, all written to a temporary folder, by
 * invoking the window's private open handler. It compares the hex dump rows the handler adds, the
 * path and size boxes and any message boxes with expected values.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using 第三代915发卡器V2.FormUI;

/// <summary>
/// Open File with .bin and Intel .hex images, through the real form, on files written here.
/// </summary>
public class OpenFileTests : IDisposable
{
    /// <summary>
    /// One blank per missing byte column fills out a short last row.
    /// </summary>
    private const string Blank = "   ";
    /// <summary>
    /// Intel HEX: an extended linear address record of 0x0800 sets the upper half of the address,
    /// so the four data bytes land at 0x08000000 and the two at 0x08000010. The final record ends
    /// the file.
    /// </summary>
    private const string HexImage = ":020000040800F2\n:04000000DEADBEEFC4\n:020010001122BB\n:00000001FF\n";
    private readonly string mFolder = Path.Combine(Path.GetTempPath(), "open-file-tests");
    private readonly UpgradeForm mForm = new UpgradeForm();
    private readonly MessageBoxes mBoxes = new MessageBoxes();

    public OpenFileTests()
    {
        Directory.CreateDirectory(mFolder);
        mForm.Show();
    }

    public void Dispose()
    {
        mBoxes.Dispose();
        mForm.Dispose();
        Directory.Delete(mFolder, true);
    }

    private string Write(string name, byte[] bytes)
    {
        string path = Path.Combine(mFolder, name);
        File.WriteAllBytes(path, bytes);
        return path;
    }

    private string Write(string name, string text)
    {
        // Each char becomes one byte, so only single-byte text such as these ASCII records comes
        // through unchanged.
        return Write(name, text.Select(c => (byte)c).ToArray());
    }

    private string Text(string name)
    {
        return FormDriver.Find<Control>(mForm, name).Text;
    }

    /// <summary>
    /// Opens the file and returns the dump rows it added.
    /// </summary>
    private string[] OpenAndDump(string path)
    {
        int shown = Text("mRichTextBin").Length;
        FormDriver.Open(mForm, path);
        // Only text past the earlier length belongs to this open. Dropping \r lets rows split on
        // \n whatever line ending the box uses.
        return Text("mRichTextBin").Substring(shown).Replace("\r", "").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
    }

    [Theory]
    [InlineData("fw.bin")]
    [InlineData("fw")]
    public void BinShowsPathSizeAndDump(string name)
    {
        string path = Write(name, "0123456789:;<=>?@ABC");

        string[] rows = OpenAndDump(path);

        Assert.Equal(new[]
        {
            "00000000 :   30 31 32 33 34 35 36 37 38 39 3A 3B 3C 3D 3E 3F  ;   0123456789:;<=>?",
            "00000010 :   40 41 42 43 " + string.Concat(Enumerable.Repeat(Blank, 12)) + " ;   @ABC"
        }, rows);
        Assert.Equal(Path.GetFullPath(path), Text("mTextFileName"));
        // The 20 bytes are expected as 0.02 K byte.
        Assert.Equal("0.02 K byte", Text("mTextFileSize"));
        Assert.Empty(mBoxes.Texts);
    }

    [Fact]
    public void HexIsPlacedFromItsLowestAddressWithErasedGaps()
    {
        // The .bin opened first leaves its bytes in the shared buffer, where the .hex has a gap.
        FormDriver.Open(mForm, Write("before.bin", "0123456789:;<=>?@ABC"));
        string[] expected =
        {
            "08000000 :   DE AD BE EF FF FF FF FF FF FF FF FF FF FF FF FF  ;   ................",
            "08000010 :   11 22 " + string.Concat(Enumerable.Repeat(Blank, 14)) + " ;   .\""
        };

        // Bytes 4 to 0x0F are in no record and show as FF, and each non-printable byte shows as a
        // dot.
        Assert.Equal(expected, OpenAndDump(Write("fw.hex", HexImage)));
        // The size spans the lowest to the highest filled address with the gap included: 0x10 + 2
        // = 0x12, which is 18 bytes.
        Assert.Equal("0.018 K byte", Text("mTextFileSize"));
        // An upper-case extension is still taken as hex, and reopening an image gives the same
        // rows.
        Assert.Equal(expected, OpenAndDump(Write("FW2.HEX", HexImage)));
        Assert.Empty(mBoxes.Texts);
    }

    [Theory]
    [InlineData("bad-checksum.hex")]
    [InlineData("no-end-record.hex")]
    [InlineData("too-big.bin")]
    public void BadFileIsRefusedAndLeavesNoFileOpen(string name)
    {
        // The bad files are one byte more than 0x1FC000 zero bytes, the hex image with its second
        // record's checksum changed from C4 to C5, and the hex image without its end record.
        string path = name == "too-big.bin" ? Write(name, new byte[0x1FC000 + 1])
            : Write(name, name == "bad-checksum.hex" ? HexImage.Replace("C4", "C5") : HexImage.Replace(":00000001FF\n", ""));
        // A good file is opened first, so the check below shows that the refusal also drops it.
        FormDriver.Open(mForm, Write("before.bin", "0123456789"));

        FormDriver.Open(mForm, path);
        Assert.Contains("Open file failed!", mBoxes.Texts);
        // Cleared so that only the message from Start is compared.
        mBoxes.Texts.Clear();
        FormDriver.Find<Button>(mForm, "mBtnStart").PerformClick();

        Assert.Equal(new[] { "Please open bin file!" }, mBoxes.Texts);
    }
}
