using System.ComponentModel;
using System.Windows.Forms;

#region Grid Layout

/// <summary>
/// Holds the layout of a grid: its items, filters, sorting, title and size.
/// </summary>
internal sealed class GridLayout
{
	#region Internal Members

	private SequenceHolder[] _items;
	private ReadIntHolder[] _filters;
	private bool _sorted;
	private string _title;
	private int _width;
	private int _height;

	/// <summary>
	/// Gets or sets the items of the grid.
	/// </summary>
	public SequenceHolder[] Items { get { return _items; } set { _items = value; } }

	/// <summary>
	/// Gets or sets the filters of the grid.
	/// </summary>
	public ReadIntHolder[] Filters { get { return _filters; } set { _filters = value; } }

	/// <summary>
	/// Gets or sets a boolean that defines whether the grid is sorted.
	/// </summary>
	public bool IsSorted { get { return _sorted; } set { _sorted = value; } }

	/// <summary>
	/// Gets or sets a string that holds the grid title.
	/// </summary>
	public string Title { get { return _title; } set { _title = value; } }

	/// <summary>
	/// Gets or sets an integer that holds the grid width.
	/// </summary>
	public int Width { get { return _width; } set { _width = value; } }

	/// <summary>
	/// Gets or sets an integer that holds the grid height.
	/// </summary>
	public int Height { get { return _height; } set { _height = value; } }

	#endregion
}

#endregion

#region Main Window

/// <summary>
/// Used for editing the phrase definitions in a grid.
/// </summary>
public sealed partial class GridEditorForm : Form
{
	#region Internal Fields

	int NOMINMAX;
	int NOMAXLEN;

	string PHRASE_FILE;

	string ACT_PHRASE;
	string USER_PHRASE;

	string ERR_FILE_LOAD;
	string ERR_FILE_SAVE;

	string SAV_FILE_QS;
	string SAV_FILE_QS_T;

	string BOX_CAPTION_Q;
	string BOX_CAPTION_E;
	string BOX_CAPTION_E2;
	string BOX_RESET1;
	string BOX_OUTPUT1;

	string OPT_ACT;
	string OPT_STANDALONE;

	#endregion

	#region Internal Member Variables

	// GUI
	private System.ComponentModel.IContainer components;
	private TableLayoutPanel tlpbottom;
	private Button btnOK;
	private Button btnCancel;
	private Button btnReset;
	private Button btnSave;
	private Button btnHelp;
	private TableLayoutPanel tlpTop;
	private Label label1;
	private Label label2;
	private NumericUpDown numFirstpage;
	private DataGridView grid;
	private DataGridViewTextBoxColumn Description;
	private DataGridViewTextBoxColumn Key;
	private DataGridViewTextBoxColumn Value;
	private DataGridViewComboBoxColumn ValueMin;
	private DataGridViewComboBoxColumn  ValueMax;
	private DataGridViewComboBoxColumn Style;
	private DataGridViewComboBoxColumn Length;
	private DataGridViewComboBoxColumn Value00;
	private DataGridViewComboBoxColumn  Value11;
	private DataGridViewComboBoxColumn Value12;
	private DataGridViewComboBoxColumn Value13;
	private DataGridViewComboBoxColumn Value14;
	private DataGridViewComboBoxColumn Value15;
	private DataGridViewComboBoxColumn Value16;
	private DataGridViewComboBoxColumn  Value17;
	private DataGridViewComboBoxColumn  Value18;
	private Label lblCaption;
	private TextBox txtCaption;
	private Button btnDefault;

	// Logic
	private bool  editing;
	private TextBox editingTextBox;
	private ComboBox editingComboBox;
	private int	  lastrec;

	#endregion

	#region Construction

	/// <summary>
	/// Creates the window.
	/// </summary>
	public GridEditorForm()
	{
		LoadTexts(ref USER_PHRASE, ref ERR_FILE_LOAD, ref ERR_FILE_SAVE, ref SAV_FILE_QS, ref SAV_FILE_QS_T, ref BOX_CAPTION_Q, ref BOX_CAPTION_E, ref BOX_CAPTION_E2, ref BOX_RESET1, ref BOX_OUTPUT1, ref lastrec);
		InitializeComponent();
	}

	#endregion

	#region Public Members

	/// <summary>
	/// Processes a command key.
	/// </summary>
	/// <param name="msg">Windows message</param>
	/// <param name="keyData">Keypress</param>
	/// <returns><c>false</c></returns>
	protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
	{
		return false;
	}

	/// <summary>
	/// Performs application specific tasks associated with freeing, releasing, or resetting unmanaged resources.
	/// </summary>
	/// <param name="disposing">Whether it is disposing.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
			components.Dispose();

		base.Dispose(disposing);
	}

	#endregion
}

#endregion
