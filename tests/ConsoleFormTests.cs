/*
 * Drives the channel form through its controls by name and checks what reaches the Channels
 * settings file, then checks the id lookups on ItemEntry lists.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

public class ConsoleFormTests : FormTest
{
    static Form Enter(string number, string name)
    {
        Form form = Open("ConsoleForm");
        Get<TextBox>(form, "textBox1").Text = number;
        Get<TextBox>(form, "textBox2").Text = name;
        return form;
    }

    [Fact]
    public void AChannelIsAddedThenRenamedAndCancelSavesNothing()
    {
        // Adding number 3 again replaces its name and a new number adds a key; button2 then closes
        // with Cancel without writing the pending entry.
        Get<Button>(Enter("3", "Gate"), "button1").PerformClick();
        Assert.Equal("Gate", SettingsFile.Read("Channels")["3"]);
        Get<Button>(Enter("3", "Yard"), "button1").PerformClick();
        Get<Button>(Enter("5", "Dock"), "button1").PerformClick();
        Assert.Equal(new Dictionary<string, string> { { "3", "Yard" }, { "5", "Dock" } }, SettingsFile.Read("Channels"));
        Form form = Enter("7", "Pier");
        Get<Button>(form, "button2").PerformClick();
        Assert.Equal(DialogResult.Cancel, form.DialogResult);
        Assert.Equal(2, SettingsFile.Read("Channels").Count);
    }

    [Fact]
    public void ABadNumberOrABlankNameIsRefusedWithTheReason()
    {
        // Each input is a number, a name and a text that the single expected message box must
        // contain: 20, 0 and x fail the number check, and a space-only name fails as blank; the
        // form stays open and nothing is saved.
        foreach (string[] input in new[] { new[] { "20", "Gate", "1 to 16" }, new[] { "0", "Gate", "1 to 16" }, new[] { "x", "Gate", "1 to 16" }, new[] { "3", " ", "blank" } })
        {
            Form form = Enter(input[0], input[1]);
            List<string> boxes = Answering(DialogResult.OK, Get<Button>(form, "button1").PerformClick);
            Assert.Contains(input[2], Assert.Single(boxes));
            Assert.True(form.Visible);
            form.Close();
        }
        Assert.Empty(SettingsFile.Read("Channels"));
    }

    [Fact]
    public void ContainsAndFindLookUpByID()
    {
        List<ItemEntry> list = new List<ItemEntry> { new ItemEntry(2, "A"), new ItemEntry(9, "B") };
        Assert.True(ItemEntry.Contains(list, 9));
        Assert.Equal("B", ItemEntry.Find(list, 9).Name);
        Assert.False(ItemEntry.Contains(list, 3));
        Assert.Null(ItemEntry.Find(list, 3));
    }
}
