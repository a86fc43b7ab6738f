/*
 * Edits the phrase file in a form. A caption box, a first-page number and a sixteen-column grid
 * are built in code, filled from the file when the form loads, and written back on OK or Save. The
 * file is tab-separated text in the settings folder: the first line is the caption, the second the
 * first page, and each later line one grid row. Change events set the modified flag and each
 * finished load or save clears it, so Cancel asks before closing only after an edit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// The other half of the phrase editor: its texts, its controls, and loading and saving the phrase file.
/// </summary>
public sealed partial class GridEditorForm
{
	/// <summary>
	/// Set by any grid, caption or first-page change; LoadPhrases clears it last because filling
	/// the controls raises those same change events.
	/// </summary>
	private bool modified;

	private static void LoadTexts(ref string userPhrase, ref string errFileLoad, ref string errFileSave, ref string savFileQs, ref string savFileQsT, ref string boxCaptionQ, ref string boxCaptionE, ref string boxCaptionE2, ref string boxReset1, ref string boxOutput1, ref int lastRecord)
	{
		userPhrase = "phrases.txt";
		errFileLoad = "The phrase file could not be loaded.";
		errFileSave = "The phrase file could not be saved.";
		savFileQs = "The phrases were changed. Save them first?";
		savFileQsT = "Save phrases";
		boxCaptionQ = "Question";
		boxCaptionE = "Error";
		boxCaptionE2 = "Error";
		boxReset1 = "Discard the changes and load the phrase file again?";
		boxOutput1 = "The phrase file was written.";
		lastRecord = -1;
	}

	/// <summary>
	/// The editing flag and the editor references track the grid's open cell editor between
	/// EditingControlShowing and CellEndEdit, so SavePhrases can commit a pending edit first; OK
	/// closes only when the save succeeded.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		tlpTop = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true };
		label1 = new Label { Text = "First page" };
		numFirstpage = new NumericUpDown { Maximum = 999 };
		lblCaption = new Label { Text = "Caption" };
		txtCaption = new TextBox { Dock = DockStyle.Fill };
		label2 = new Label { Text = "Phrases", AutoSize = true };
		tlpTop.Controls.AddRange(new Control[] { label1, numFirstpage, lblCaption, txtCaption, label2 });
		grid = new DataGridView { Dock = DockStyle.Fill };
		Description = new DataGridViewTextBoxColumn { Name = "Description" };
		Key = new DataGridViewTextBoxColumn { Name = "Key" };
		Value = new DataGridViewTextBoxColumn { Name = "Value" };
		ValueMin = new DataGridViewComboBoxColumn { Name = "ValueMin" };
		ValueMax = new DataGridViewComboBoxColumn { Name = "ValueMax" };
		Style = new DataGridViewComboBoxColumn { Name = "Style" };
		Length = new DataGridViewComboBoxColumn { Name = "Length" };
		Value00 = new DataGridViewComboBoxColumn { Name = "Value00" };
		Value11 = new DataGridViewComboBoxColumn { Name = "Value11" };
		Value12 = new DataGridViewComboBoxColumn { Name = "Value12" };
		Value13 = new DataGridViewComboBoxColumn { Name = "Value13" };
		Value14 = new DataGridViewComboBoxColumn { Name = "Value14" };
		Value15 = new DataGridViewComboBoxColumn { Name = "Value15" };
		Value16 = new DataGridViewComboBoxColumn { Name = "Value16" };
		Value17 = new DataGridViewComboBoxColumn { Name = "Value17" };
		Value18 = new DataGridViewComboBoxColumn { Name = "Value18" };
		grid.Columns.AddRange(new DataGridViewColumn[] { Description, Key, Value, ValueMin, ValueMax, Style, Length, Value00, Value11, Value12, Value13, Value14, Value15, Value16, Value17, Value18 });
		tlpbottom = new TableLayoutPanel { Dock = DockStyle.Bottom, ColumnCount = 6, AutoSize = true };
		btnOK = new Button { Text = "OK" };
		btnCancel = new Button { Text = "Cancel" };
		btnReset = new Button { Text = "Reset" };
		btnSave = new Button { Text = "Save" };
		btnHelp = new Button { Text = "Help" };
		btnDefault = new Button { Text = "Default" };
		tlpbottom.Controls.AddRange(new Control[] { btnOK, btnCancel, btnReset, btnSave, btnHelp, btnDefault });
		Controls.AddRange(new Control[] { grid, tlpTop, tlpbottom });
		ClientSize = new System.Drawing.Size(760, 400);
		Text = "Phrases";
		Load += delegate { LoadPhrases(); };
		btnOK.Click += delegate { if (SavePhrases()) Close(); };
		btnCancel.Click += btnCancel_Click;
		btnReset.Click += btnReset_Click;
		btnSave.Click += delegate { if (SavePhrases()) MessageBox.Show(this, BOX_OUTPUT1, Text); };
		btnHelp.Click += btnHelp_Click;
		btnDefault.Click += btnDefault_Click;
		grid.CellValueChanged += delegate { modified = true; };
		txtCaption.TextChanged += delegate { modified = true; };
		numFirstpage.ValueChanged += delegate { modified = true; };
		grid.EditingControlShowing += delegate(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			editing = true;
			editingTextBox = e.Control as TextBox;
			editingComboBox = e.Control as ComboBox;
		};
		grid.CellEndEdit += delegate
		{
			editing = false;
			editingTextBox = null;
			editingComboBox = null;
		};
	}

	private string PhrasePath
	{
		get { return Path.Combine(SettingsFile.Folder, USER_PHRASE); }
	}

	/// <summary>
	/// Fills the grid from the phrase file: the caption, the first page, then one definition a line.
	/// </summary>
	private void LoadPhrases()
	{
		grid.Rows.Clear();
		if (File.Exists(PhrasePath))
		{
			try
			{
				string[] lines = File.ReadAllLines(PhrasePath);
				txtCaption.Text = lines[0];
				numFirstpage.Value = decimal.Parse(lines[1]);
				List<string[]> rows = new List<string[]>();
				for (int i = 2; i < lines.Length; i++)
					rows.Add(lines[i].Split('\t'));
				foreach (DataGridViewColumn column in grid.Columns)
				{
					DataGridViewComboBoxColumn combo = column as DataGridViewComboBoxColumn;
					if (combo == null)
						continue;
					// A combo cell accepts only values among its column's items, so every distinct
					// value the file holds for that field is added before any row; a line with
					// fewer fields than the grid has columns makes this indexing throw, which ends
					// in the load error box.
					combo.Items.Clear();
					if (combo == ValueMin || combo == ValueMax)
						combo.Items.Add(NOMINMAX.ToString());
					if (combo == Length)
						combo.Items.Add(NOMAXLEN.ToString());
					foreach (string[] row in rows)
						if (!combo.Items.Contains(row[combo.Index]))
							combo.Items.Add(row[combo.Index]);
				}
				foreach (string[] row in rows)
					grid.Rows.Add(row);
			}
			catch (Exception)
			{
				grid.Rows.Clear();
				MessageBox.Show(this, ERR_FILE_LOAD, BOX_CAPTION_E, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		modified = false;
	}

	/// <summary>
	/// Writes the phrase file; false, after an error box, when it fails.
	/// </summary>
	private bool SavePhrases()
	{
		if (editing)
			grid.EndEdit();
		List<string> lines = new List<string> { txtCaption.Text, numFirstpage.Value.ToString() };
		foreach (DataGridViewRow row in grid.Rows)
		{
			if (row.IsNewRow)
				continue;
			// Convert.ToString turns an empty cell's null into an empty string, so a blank cell is
			// written as an empty field between tabs.
			string[] cells = new string[row.Cells.Count];
			for (int i = 0; i < cells.Length; i++)
				cells[i] = Convert.ToString(row.Cells[i].Value);
			lines.Add(string.Join("\t", cells));
		}
		try
		{
			Directory.CreateDirectory(SettingsFile.Folder);
			File.WriteAllLines(PhrasePath, lines.ToArray());
		}
		catch (Exception)
		{
			MessageBox.Show(this, ERR_FILE_SAVE, BOX_CAPTION_E2, MessageBoxButtons.OK, MessageBoxIcon.Error);
			return false;
		}
		modified = false;
		return true;
	}

	private void btnCancel_Click(object sender, EventArgs e)
	{
		// With nothing modified the question is skipped and treated as No; Yes closes only when
		// the save succeeds, and Cancel keeps the form open.
		DialogResult answer = modified ? MessageBox.Show(this, SAV_FILE_QS, SAV_FILE_QS_T, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) : DialogResult.No;
		if (answer == DialogResult.No || (answer == DialogResult.Yes && SavePhrases()))
			Close();
	}

	private void btnReset_Click(object sender, EventArgs e)
	{
		if (MessageBox.Show(this, BOX_RESET1, BOX_CAPTION_Q, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			LoadPhrases();
	}

	private void btnDefault_Click(object sender, EventArgs e)
	{
		// Several selected cells in one row just set that row again to the same values; the grid's
		// trailing new row is skipped.
		foreach (DataGridViewCell cell in grid.SelectedCells)
		{
			DataGridViewRow row = cell.OwningRow;
			if (row.IsNewRow)
				continue;
			row.Cells[ValueMin.Index].Value = NOMINMAX.ToString();
			row.Cells[ValueMax.Index].Value = NOMINMAX.ToString();
			row.Cells[Length.Index].Value = NOMAXLEN.ToString();
		}
	}

	private void btnHelp_Click(object sender, EventArgs e)
	{
		MessageBox.Show(this, "Description, Key, Value: the phrase's text, its key and its value.\n"
			+ "ValueMin, ValueMax: the limits of the value; Style: how it shows; Length: its longest length.\n"
			+ "Value00, Value11 to Value18: the values for each setting.\n\n"
			+ "OK saves and closes; Cancel closes, asking first when something changed; Reset loads the file again;\n"
			+ "Save writes the file; Default puts the selected rows' limits and length back.", btnHelp.Text);
	}
}
