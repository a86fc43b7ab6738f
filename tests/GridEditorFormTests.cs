/*
 * Writes a phrase file, opens the phrase editor on it, and checks loading, saving, Default, Reset,
 * a cancelled Cancel and an unreadable file through the grid and its buttons.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

public class GridEditorFormTests : FormTest
{
    string Phrases
    {
        get { return Path.Combine(Folder, "App", "phrases.txt"); }
    }

    void WritePhrases(params string[] lines)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Phrases));
        File.WriteAllLines(Phrases, lines);
    }

    [Fact]
    public void PhrasesAreLoadedEditedSavedAndLoadedAgain()
    {
        // Each row is Description and Key plus these fourteen fields, sixteen in all, one for each
        // grid column.
        string row = "\t5\t1\t20\t3\t16\t0\t0\t0\t0\t0\t0\t0\t0\t0";
        WritePhrases("Menu", "2", "Hello\tK1" + row, "Bye\tK2" + row, "Wait\tK3" + row);
        Form form = Open("GridEditorForm");
        DataGridView grid = Get<DataGridView>(form, "grid");
        // Rows.Count includes the grid's trailing new row, hence the minus one; the caption and
        // first page take the file's first two lines, so the second phrase is read back from index
        // 3.
        Assert.Equal(3, grid.Rows.Count - 1);
        grid.Rows[1].Cells[0].Value = "Later";
        Assert.Single(Answering(DialogResult.OK, Get<Button>(form, "btnSave").PerformClick));
        Assert.Equal("Later\tK2" + row, File.ReadAllLines(Phrases)[3]);

        grid.Rows[2].Cells[0].Value = "Stop";
        grid.Rows[2].Cells[3].Selected = true;
        Get<Button>(form, "btnDefault").PerformClick();
        // Default is expected to leave "0" in the ValueMin and Length cells; Reset, answered Yes,
        // then reloads the file and undoes both the edit and Default.
        Assert.Equal("0", grid.Rows[2].Cells[3].Value);
        Assert.Equal("0", grid.Rows[2].Cells[6].Value);
        Assert.Single(Answering(DialogResult.Yes, Get<Button>(form, "btnReset").PerformClick));
        Assert.Equal("Wait", grid.Rows[2].Cells[0].Value);
        Assert.Equal("20", grid.Rows[2].Cells[4].Value);

        grid.Rows[0].Cells[0].Value = "Hi";
        Assert.Single(Answering(DialogResult.Cancel, Get<Button>(form, "btnCancel").PerformClick));
        Assert.True(form.Visible);
        form.Close();

        form = Open("GridEditorForm");
        Assert.Equal("Later", Get<DataGridView>(form, "grid").Rows[1].Cells[0].Value);
        Assert.Equal("Menu", Get<TextBox>(form, "txtCaption").Text);
        form.Close();
    }

    [Fact]
    public void AnUnreadablePhraseFileIsReportedAndLeavesTheGridEmpty()
    {
        // "two" fails the first-page parse, so loading shows one error box and adds no rows.
        WritePhrases("Menu", "two", "Hello\tK1");
        Form form = null;
        Assert.Single(Answering(DialogResult.OK, () => form = Open("GridEditorForm")));
        Assert.Equal(0, Get<DataGridView>(form, "grid").Rows.Count - 1);
        form.Close();
    }
}
