/*
 * Checks that the window opened with no arguments keeps its control values from one opening to the
 * next, and that saved values it cannot use give way to defaults. Each test starts from an empty
 * settings folder of its own, so any saved value comes only from this test's own writes and
 * closes.
 */
using System.Windows.Forms;
using BFDX.Windows.Forms;
using Xunit;

public class MainFormTests : FormTest
{
    [Fact]
    public void ValuesChangedComeBackInTheNextWindow()
    {
        Form form = Open();
        // The text put into textBox1 is expected to come back as the window's title, which the
        // second opening asserts.
        Get<TextBox>(form, "textBox1").Text = "Base";
        Get<ExNumericUpDown>(form, "exNumericUpDown4").Value = 5;
        Get<ComboBox>(form, "comboBox2").SelectedItem = "Low";
        // Closing is the point where the values are expected to be stored; the next Open must read
        // them back.
        form.Close();

        form = Open();
        Assert.Equal("Base", form.Text);
        Assert.Equal(5, Get<ExNumericUpDown>(form, "exNumericUpDown4").Value);
        Assert.True(Get<ExNumericUpDown>(form, "exNumericUpDown5").Enabled);
        Assert.Equal("Low", Get<ComboBox>(form, "comboBox2").SelectedItem);
        form.Close();
    }

    [Fact]
    public void BadSavedValuesFallBackToDefaultsAndVoxDelayFollowsVoxLevel()
    {
        // A hand-written save holds 42, Medium and the non-number x; the asserts expect each one
        // replaced by 3, Wide and 4.
        SettingsFile.Write("MainForm", new System.Collections.Generic.Dictionary<string, string> { { "exNumericUpDown1", "42" }, { "comboBox3", "Medium" }, { "exNumericUpDown2", "x" } });
        Form form = Open();
        Assert.Equal(3, Get<ExNumericUpDown>(form, "exNumericUpDown1").Value);
        Assert.Equal(4, Get<ExNumericUpDown>(form, "exNumericUpDown2").Value);
        Assert.Equal("Wide", Get<ComboBox>(form, "comboBox3").SelectedItem);
        // With exNumericUpDown4 at its default, exNumericUpDown5 starts disabled, and setting
        // exNumericUpDown4 to 1 must enable it without reopening.
        Assert.False(Get<ExNumericUpDown>(form, "exNumericUpDown5").Enabled);
        Get<ExNumericUpDown>(form, "exNumericUpDown4").Value = 1;
        Assert.True(Get<ExNumericUpDown>(form, "exNumericUpDown5").Enabled);
        form.Close();
    }
}
