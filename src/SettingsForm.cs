/*
 * Dialog for sweep settings: start and stop frequency, RBW, VBW, trace mode, sweep points and
 * sweep time. Each handler packs this and its arguments into an object array and passes them, with
 * a key, to an invoker from ResourceLoader; the method whose Body attribute carries that key holds
 * the logic. On Shown it fills the lists, sets the label texts, then applies defaults and loads
 * saved values, in that order. On closing it rejects a start frequency that is not below the stop
 * frequency, and otherwise saves the same controls it loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using BFDX.Windows.Forms;

public sealed class SettingsForm : Form
{
    private IContainer components;

    private TableLayoutPanel TableLayoutPanel1;

    private Label Label1;

    private Label Label2;

    private Label Label3;

    private Label Label4;

    private Label Label5;

    private ComboBox ComboBoxFreqStart;

    private ComboBox ComboBoxFreqStop;

    private ComboBox ComboBoxRBW;

    private ComboBox ComboBoxVBW;

    private ComboBox ComboBoxTraceMode;

    private ComboBox ComboBoxSweepPoint;

    private Label Label6;

    private ExNumericUpDown ExNumericUpDownSweepTime;

    public SettingsForm()
    {
        InitializeComponent();
    }

    private void SettingsForm_Shown(object sender, EventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        MethodInvoker invoker = ResourceLoader.GetInvoker();
        Stream stream = ResourceLoader.GetStream();
        invoker.Invoke(stream, "hi42!T:_aJ", args);
    }

    [Body("hi42!T:_aJ")]
    private void SettingsForm_ShownBody(object sender, EventArgs e)
    {
        // The order matters: the lists must be filled before UpdateBinding sets SelectedIndex,
        // because index 0 on an empty ComboBox throws ArgumentOutOfRangeException.
        InitializeControls();
        UpdateLanguage();
        UpdateBinding();
    }

    private void SettingsForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        MethodInvoker invoker = ResourceLoader.GetInvoker();
        Stream stream = ResourceLoader.GetStream();
        invoker.Invoke(stream, ";N76>T:_aJ", args);
    }

    [Body(";N76>T:_aJ")]
    private void SettingsForm_FormClosingBody(object sender, FormClosingEventArgs e)
    {
        // Compares the selected texts as integers. Start 400 with stop 350, or both at 400, shows
        // a warning and cancels the close, and nothing is saved until the check passes.
        if (int.Parse(ComboBoxFreqStart.Text) >= int.Parse(ComboBoxFreqStop.Text))
        {
            MessageBox.Show(this, "The start frequency must be below the stop frequency.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            e.Cancel = true;
            return;
        }
        // Saves from the same control list that UpdateBindingBody loads into.
        SettingsFile.Save("SettingsForm", SavedControls);
    }

    /// <summary>
    /// Builds a new array on every read, always in the same order; both Save and Load receive it,
    /// and InitializeComponentBody gives each of these controls a Name.
    /// </summary>
    private Control[] SavedControls
    {
        get { return new Control[] { ComboBoxFreqStart, ComboBoxFreqStop, ComboBoxRBW, ComboBoxVBW, ComboBoxTraceMode, ComboBoxSweepPoint, ExNumericUpDownSweepTime }; }
    }

    private void UpdateBinding()
    {
        object[] args = new object[] { this };
        MethodInvoker invoker = ResourceLoader.GetInvoker();
        Stream stream = ResourceLoader.GetStream();
        invoker.Invoke(stream, "?Z;U/T:_aJ", args);
    }

    [Body("?Z;U/T:_aJ")]
    private void UpdateBindingBody()
    {
        foreach (Control control in SavedControls)
        {
            ComboBox combo = control as ComboBox;
            if (combo != null)
                combo.SelectedIndex = combo == ComboBoxFreqStop ? combo.Items.Count - 1 : 0;
        }
        // Default sweep time, set before loading so that a saved value can replace it.
        ExNumericUpDownSweepTime.Value = 100;
        // Runs after the defaults, so any control with a saved value ends up showing it.
        SettingsFile.Load("SettingsForm", SavedControls);
    }

    private void UpdateLanguage()
    {
        object[] args = new object[] { this };
        MethodInvoker invoker = ResourceLoader.GetInvoker();
        Stream stream = ResourceLoader.GetStream();
        invoker.Invoke(stream, "7q\\EcT:_aJ", args);
    }

    [Body("7q\\EcT:_aJ")]
    private void UpdateLanguageBody()
    {
        // Sets the title and the label texts; InitializeComponentBody creates the labels empty.
        Text = "Sweep settings";
        Label1.Text = "Frequency (MHz)";
        Label2.Text = "RBW";
        Label3.Text = "VBW";
        Label4.Text = "Trace mode";
        Label5.Text = "Sweep points";
        Label6.Text = "Sweep time (ms)";
    }

    protected override void Dispose(bool disposing)
    {
        object[] args = new object[] { this, disposing };
        MethodInvoker invoker = ResourceLoader.GetInvoker();
        Stream stream = ResourceLoader.GetStream();
        invoker.Invoke(stream, "#`>1FT:_aJ", args);
    }

    [Body("#`>1FT:_aJ")]
    private void DisposeBody(bool disposing)
    {
        // Components are disposed only when disposing is true; the base call runs either way.
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeControls()
    {
        object[] args = new object[] { this };
        MethodInvoker invoker = ResourceLoader.GetInvoker();
        Stream stream = ResourceLoader.GetStream();
        invoker.Invoke(stream, "P[U/UT:_aJ", args);
    }

    [Body("P[U/UT:_aJ")]
    private void InitializeControlsBody()
    {
        // The SortedSet both orders the edges and drops duplicates. The four ranges give 136, 174,
        // 350, 390, 400, 450, 480 and 520, and both frequency lists get all eight.
        SortedSet<int> edges = new SortedSet<int>();
        foreach (ValueRange range in new[] { ValueRange.RangeV, ValueRange.RangeM, ValueRange.RangeU, ValueRange.RangeUH })
        {
            edges.Add(range.Minimum);
            edges.Add(range.Maximum);
        }
        foreach (int edge in edges)
        {
            ComboBoxFreqStart.Items.Add(edge.ToString());
            ComboBoxFreqStop.Items.Add(edge.ToString());
        }
        // RBW and VBW offer the same choices.
        string[] bandwidths = { "1 kHz", "3 kHz", "10 kHz", "30 kHz", "100 kHz", "300 kHz", "1 MHz" };
        ComboBoxRBW.Items.AddRange(bandwidths);
        ComboBoxVBW.Items.AddRange(bandwidths);
        ComboBoxTraceMode.Items.AddRange(new object[] { "Clear/Write", "Max Hold", "Min Hold", "Average" });
        ComboBoxSweepPoint.Items.AddRange(new object[] { "101", "201", "401", "801" });
        // Bounds sweep time to 10 through 10000, which includes the default of 100 set in
        // UpdateBindingBody.
        ExNumericUpDownSweepTime.Minimum = 10;
        ExNumericUpDownSweepTime.Maximum = 10000;
    }

    private void InitializeComponent()
    {
        object[] args = new object[] { this };
        MethodInvoker invoker = ResourceLoader.GetInvoker();
        Stream stream = ResourceLoader.GetStream();
        invoker.Invoke(stream, "pMujtT:_aJ", args);
    }

    [Body("pMujtT:_aJ")]
    private void InitializeComponentBody()
    {
        components = new Container();
        // Three columns, so the first row can hold the frequency label with both the start and
        // stop lists.
        TableLayoutPanel1 = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3 };
        Label1 = new Label();
        Label2 = new Label();
        Label3 = new Label();
        Label4 = new Label();
        Label5 = new Label();
        Label6 = new Label();
        ComboBoxFreqStart = new ComboBox { Name = "ComboBoxFreqStart" };
        ComboBoxFreqStop = new ComboBox { Name = "ComboBoxFreqStop" };
        ComboBoxRBW = new ComboBox { Name = "ComboBoxRBW" };
        ComboBoxVBW = new ComboBox { Name = "ComboBoxVBW" };
        ComboBoxTraceMode = new ComboBox { Name = "ComboBoxTraceMode" };
        ComboBoxSweepPoint = new ComboBox { Name = "ComboBoxSweepPoint" };
        ExNumericUpDownSweepTime = new ExNumericUpDown { Name = "ExNumericUpDownSweepTime" };
        // AddRange flows these three into row 0. The loop below places the rest explicitly at rows
        // 1 to 5, each label in column 0 and its control in column 1.
        TableLayoutPanel1.Controls.AddRange(new Control[] { Label1, ComboBoxFreqStart, ComboBoxFreqStop });
        Control[][] rows = { new Control[] { Label2, ComboBoxRBW }, new Control[] { Label3, ComboBoxVBW }, new Control[] { Label4, ComboBoxTraceMode }, new Control[] { Label5, ComboBoxSweepPoint }, new Control[] { Label6, ExNumericUpDownSweepTime } };
        for (int row = 0; row < rows.Length; row++)
        {
            TableLayoutPanel1.Controls.Add(rows[row][0], 0, row + 1);
            TableLayoutPanel1.Controls.Add(rows[row][1], 1, row + 1);
        }
        foreach (Control control in SavedControls)
        {
            // DropDownList limits each list to its own items, so the frequency texts the closing
            // check parses are the numeric edges added in InitializeControlsBody.
            if (control is ComboBox)
                ((ComboBox)control).DropDownStyle = ComboBoxStyle.DropDownList;
        }
        Controls.Add(TableLayoutPanel1);
        ClientSize = new System.Drawing.Size(400, 190);
        // Shown fills the lists and binds the values; FormClosing validates them and saves.
        Shown += SettingsForm_Shown;
        FormClosing += SettingsForm_FormClosing;
    }
}
