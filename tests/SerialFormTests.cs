/*
 * Drives the dialog opened with the SerialForm argument through its three text boxes and Button1.
 * The tests check that valid values are saved and read back, that Button1 is enabled only for
 * acceptable input, and that a port which fails to open shows one message box and saves nothing. A
 * "stub:" port naming radio.bin opens here, while one naming the missing file fails.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

public class SerialFormTests : FormTest
{
    [Fact]
    public void ValidSettingsAreSavedAndLoadedBack()
    {
        string radio = Path.Combine(Folder, "radio.bin");
        File.WriteAllBytes(radio, new byte[16]);
        Form form = Open("SerialForm");
        // COM1 is the port name a fresh settings folder is expected to show.
        Assert.Equal("COM1", Get<TextBox>(form, "TextBox1").Text);
        Get<TextBox>(form, "TextBox1").Text = "stub:" + radio;
        Get<TextBox>(form, "TextBox2").Text = "32";
        Get<TextBox>(form, "TextBox3").Text = "100";
        Get<Button>(form, "Button1").PerformClick();
        Assert.Equal(DialogResult.OK, form.DialogResult);

        form = Open("SerialForm");
        // The saved port name is checked through the portName field rather than through TextBox1.
        Assert.Equal("stub:" + radio, Get<string>(form, "portName"));
        Assert.Equal("32", Get<TextBox>(form, "TextBox2").Text);
        Assert.Equal("100", Get<TextBox>(form, "TextBox3").Text);
        // Escape is passed to ProcessCmdKey by reflection with an empty Message, and the dialog
        // must then report Cancel.
        Call(form, "ProcessCmdKey", new Message(), Keys.Escape);
        Assert.Equal(DialogResult.Cancel, form.DialogResult);
    }

    [Fact]
    public void OkIsEnabledOnlyForValidInput()
    {
        Form form = Open("SerialForm");
        Button ok = Get<Button>(form, "Button1");
        Assert.True(ok.Enabled);
        // Each row breaks one rule while the others stay valid: a blank port, TextBox2 at 0 and
        // then 256, and TextBox3 as abc and then 0. The joined row is the failure message, so it
        // names the row that wrongly left Button1 enabled.
        foreach (string[] input in new[] { new[] { " ", "64", "10" }, new[] { "COM2", "0", "10" }, new[] { "COM2", "256", "10" }, new[] { "COM2", "64", "abc" }, new[] { "COM2", "64", "0" } })
        {
            Get<TextBox>(form, "TextBox1").Text = input[0];
            Get<TextBox>(form, "TextBox2").Text = input[1];
            Get<TextBox>(form, "TextBox3").Text = input[2];
            Assert.False(ok.Enabled, string.Join(",", input));
        }
        // Only TextBox3 is wrong after the last row, so 1 there must enable Button1 again, where 0
        // did not.
        Get<TextBox>(form, "TextBox3").Text = "1";
        Assert.True(ok.Enabled);
        form.Close();
    }

    [Fact]
    public void APortThatDoesNotOpenIsShownAndNothingIsSaved()
    {
        Form form = Open("SerialForm");
        Get<TextBox>(form, "TextBox1").Text = "stub:" + Path.Combine(Folder, "missing.bin");
        // The failing port raises a message box, which Answering closes with OK so that
        // PerformClick can return.
        List<string> boxes = Answering(DialogResult.OK, () => Get<Button>(form, "Button1").PerformClick());
        Assert.Contains("missing.bin", Assert.Single(boxes));
        Assert.True(form.Visible);
        Assert.Empty(SettingsFile.Read("SerialForm"));
        form.Close();
    }
}
