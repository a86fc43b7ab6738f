/*
 * Checks the SettingsForm dialog. It covers the offered start frequencies, the default sweep time,
 * and that choices saved on closing are shown on the next opening. It also checks that closing is
 * refused with a message while the start is not below the stop.
 */
using System.Linq;
using System.Windows.Forms;
using BFDX.Windows.Forms;
using Xunit;

public class SettingsFormTests : FormTest
{
    [Fact]
    public void ChosenValuesComeBackOnTheNextStart()
    {
        Form form = Open("SettingsForm");
        // The start list must hold exactly these eight entries, in this order.
        Assert.Equal(new object[] { "136", "174", "350", "390", "400", "450", "480", "520" }, Get<ComboBox>(form, "ComboBoxFreqStart").Items.Cast<object>());
        Assert.Equal(100, Get<ExNumericUpDown>(form, "ExNumericUpDownSweepTime").Value);
        Get<ComboBox>(form, "ComboBoxFreqStart").SelectedItem = "400";
        Get<ComboBox>(form, "ComboBoxFreqStop").SelectedItem = "480";
        Get<ComboBox>(form, "ComboBoxTraceMode").SelectedItem = "Max Hold";
        Get<ExNumericUpDown>(form, "ExNumericUpDownSweepTime").Value = 2500;
        form.Close();

        form = Open("SettingsForm");
        // Text is compared here, so each restored choice must be the one shown in its box.
        Assert.Equal("400", Get<ComboBox>(form, "ComboBoxFreqStart").Text);
        Assert.Equal("480", Get<ComboBox>(form, "ComboBoxFreqStop").Text);
        Assert.Equal("Max Hold", Get<ComboBox>(form, "ComboBoxTraceMode").Text);
        Assert.Equal(2500, Get<ExNumericUpDown>(form, "ExNumericUpDownSweepTime").Value);
        form.Close();
    }

    [Fact]
    public void AStartNotBelowTheStopKeepsTheDialogOpen()
    {
        Form form = Open("SettingsForm");
        Get<ComboBox>(form, "ComboBoxFreqStart").SelectedItem = "450";
        Get<ComboBox>(form, "ComboBoxFreqStop").SelectedItem = "400";
        // With a start of 450 and a stop of 400, Close must show one message containing "below",
        // leave the dialog visible and save nothing.
        Assert.Contains("below", Assert.Single(Answering(DialogResult.OK, form.Close)));
        Assert.True(form.Visible);
        Assert.Empty(SettingsFile.Read("SettingsForm"));
        // An equal start and stop of 450 is refused too, with one further message.
        Get<ComboBox>(form, "ComboBoxFreqStop").SelectedItem = "450";
        Assert.Single(Answering(DialogResult.OK, form.Close));
        // Only a stop of 480, above the start of 450, lets Close succeed and hide the dialog.
        Get<ComboBox>(form, "ComboBoxFreqStop").SelectedItem = "480";
        form.Close();
        Assert.False(form.Visible);
    }
}
