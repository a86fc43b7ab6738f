/*
 * Main window that edits radio parameters and persists them under the "MainForm" settings section.
 * The parameters are name, squelch, volume, timers, VOX, battery save, TX power and bandwidth. On
 * Shown it sets ranges and defaults, overlays the saved values, then refreshes dependent state; on
 * FormClosing it saves. Any change to the name box, a numeric box or a combo box reruns
 * UpdateControls. As in the other forms, each handler forwards to ResourceLoader's invoker under a
 * key that matches the Body attribute of the method holding the logic.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using BFDX.Windows.Forms;

public sealed class MainForm : Form
{
    private IContainer components;
    private TableLayoutPanel tableLayoutPanel1;
    private Label label1;
    private Label label2;
    private Label label3;
    private Label label4;
    private Label label5;
    private Label label6;
    private Label label7;
    private Label label8;
    private Label label9;
    private Label label10;
    private Label label11;
    private TextBox textBox1;
    private ExNumericUpDown exNumericUpDown1;
    private ExNumericUpDown exNumericUpDown2;
    private ExNumericUpDown exNumericUpDown3;
    private ExNumericUpDown exNumericUpDown4;
    private ExNumericUpDown exNumericUpDown5;
    private ExNumericUpDown exNumericUpDown6;
    private ExNumericUpDown exNumericUpDown7;
    private ComboBox comboBox1;
    private Label label12;
    private ComboBox comboBox2;
    private Label label13;
    private ComboBox comboBox3;

    private void MainForm_Shown(object sender, EventArgs e)
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "2VFRlT:_aJ", new object[] { this, sender, e });
    }

    [Body("2VFRlT:_aJ")]
    private void MainForm_ShownBody(object sender, EventArgs e)
    {
        // Order matters: ranges, defaults and combo items must exist before LoadParam overlays
        // saved values on them. UpdateControls then applies the enable rule and the title to the
        // loaded state rather than to the defaults.
        InitializeParam();
        LoadParam();
        UpdateControls();
    }

    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "MV\">iT:_aJ", new object[] { this, sender, e });
    }

    [Body("MV\">iT:_aJ")]
    private void MainForm_FormClosingBody(object sender, FormClosingEventArgs e)
    {
        // Saving runs on every FormClosing whatever the close reason, so the file reflects the
        // controls as they stand at that moment.
        SaveParam();
    }

    private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), ":\"c#.T:_aJ", new object[] { this, sender, e });
    }

    [Body(":\"c#.T:_aJ")]
    private void ComboBox_SelectedIndexChangedBody(object sender, EventArgs e)
    {
        UpdateControls();
    }

    private void NumericUpDown_ValueChanged(object sender, EventArgs e)
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "^t>-KT:_aJ", new object[] { this, sender, e });
    }

    [Body("^t>-KT:_aJ")]
    private void NumericUpDown_ValueChangedBody(object sender, EventArgs e)
    {
        UpdateControls();
    }

    private void TextBox_TextChanged(object sender, EventArgs e)
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "J(U6_T:_aJ", new object[] { this, sender, e });
    }

    [Body("J(U6_T:_aJ")]
    private void TextBox_TextChangedBody(object sender, EventArgs e)
    {
        UpdateControls();
    }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public MainForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// 後始末
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "Ustm+T:_aJ", new object[] { this, disposing });
    }

    [Body("Ustm+T:_aJ")]
    private void DisposeBody(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// パラメータ初期化
    /// </summary>
    private void InitializeParam()
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "<g&rET:_aJ", new object[] { this });
    }

    [Body("<g&rET:_aJ")]
    private void InitializeParamBody()
    {
        // Assigning these values fires the change handlers wired in InitializeComponentBody, each
        // rerunning UpdateControls. Each Minimum and Maximum is set before its Value so the
        // default is in range when assigned, for example 500 within a Maximum of 3000 and an
        // Increment of 100.
        textBox1.Text = "Radio";
        exNumericUpDown1.Maximum = 9;
        exNumericUpDown1.Value = 3;
        exNumericUpDown2.Minimum = 1;
        exNumericUpDown2.Maximum = 8;
        exNumericUpDown2.Value = 4;
        exNumericUpDown3.Maximum = 600;
        exNumericUpDown3.Increment = 15;
        exNumericUpDown3.Value = 60;
        exNumericUpDown4.Maximum = 9;
        exNumericUpDown4.Value = 0;
        exNumericUpDown5.Maximum = 3000;
        exNumericUpDown5.Increment = 100;
        exNumericUpDown5.Value = 500;
        exNumericUpDown6.Maximum = 30;
        exNumericUpDown6.Value = 5;
        exNumericUpDown7.Maximum = 60;
        exNumericUpDown7.Value = 0;
        // Items are added before SelectedIndex is set because index 0 exists only once the list is
        // filled, so each combo starts on its first entry, such as "Off" or "High".
        comboBox1.Items.AddRange(new object[] { "Off", "1:1", "1:2", "1:4" });
        comboBox1.SelectedIndex = 0;
        comboBox2.Items.AddRange(new object[] { "High", "Low" });
        comboBox2.SelectedIndex = 0;
        comboBox3.Items.AddRange(new object[] { "Wide", "Narrow" });
        comboBox3.SelectedIndex = 0;
    }

    /// <summary>
    /// 保存するコントロール
    /// </summary>
    private Control[] ParamControls
    {
        // Builds a new array on each read, in a fixed order: the name box, the seven numeric
        // boxes, then the three combos. The same set drives loading, saving and the change-event
        // wiring, so a control added here is persisted and, if it is numeric or a combo, also
        // hooked up.
        get { return new Control[] { textBox1, exNumericUpDown1, exNumericUpDown2, exNumericUpDown3, exNumericUpDown4, exNumericUpDown5, exNumericUpDown6, exNumericUpDown7, comboBox1, comboBox2, comboBox3 }; }
    }

    private void LoadParam()
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "\\VHZHT:_aJ", new object[] { this });
    }

    [Body("\\VHZHT:_aJ")]
    private void LoadParamBody()
    {
        // The same section name and control set as SaveParamBody ties this load to that save.
        SettingsFile.Load("MainForm", ParamControls);
    }

    private void SaveParam()
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "@>(,BT:_aJ", new object[] { this });
    }

    [Body("@>(,BT:_aJ")]
    private void SaveParamBody()
    {
        SettingsFile.Save("MainForm", ParamControls);
    }

    private void UpdateControls()
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "nUd7&T:_aJ", new object[] { this });
    }

    [Body("nUd7&T:_aJ")]
    private void UpdateControlsBody()
    {
        // The VOX delay box is usable only when the VOX level is above zero: level 0 disables it
        // and level 3 enables it. Its value is kept either way.
        exNumericUpDown5.Enabled = exNumericUpDown4.Value > 0;
        // The window title follows the radio name, for example "Radio" after InitializeParam.
        Text = textBox1.Text;
    }


    /// <summary>
    /// 画面コンポーネントセット
    /// </summary>
    private void InitializeComponent()
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), ":6h<@T:_aJ", new object[] { this });
    }

    [Body(":6h<@T:_aJ")]
    private void InitializeComponentBody()
    {
        components = new Container();
        // AutoScroll lets the twelve rows scroll when the 360 by 360 client area is too small.
        tableLayoutPanel1 = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, AutoScroll = true };
        label1 = new Label { Text = "Parameter" };
        label2 = new Label { Text = "Value" };
        label3 = new Label { Text = "Radio name" };
        textBox1 = new TextBox { Name = "textBox1" };
        label4 = new Label { Text = "Squelch level" };
        exNumericUpDown1 = new ExNumericUpDown { Name = "exNumericUpDown1" };
        label5 = new Label { Text = "Volume" };
        exNumericUpDown2 = new ExNumericUpDown { Name = "exNumericUpDown2" };
        label6 = new Label { Text = "Time-out timer (s)" };
        exNumericUpDown3 = new ExNumericUpDown { Name = "exNumericUpDown3" };
        label7 = new Label { Text = "VOX level" };
        exNumericUpDown4 = new ExNumericUpDown { Name = "exNumericUpDown4" };
        label8 = new Label { Text = "VOX delay (ms)" };
        exNumericUpDown5 = new ExNumericUpDown { Name = "exNumericUpDown5" };
        label9 = new Label { Text = "Backlight (s)" };
        exNumericUpDown6 = new ExNumericUpDown { Name = "exNumericUpDown6" };
        label10 = new Label { Text = "Key lock delay (s)" };
        exNumericUpDown7 = new ExNumericUpDown { Name = "exNumericUpDown7" };
        label11 = new Label { Text = "Battery save" };
        comboBox1 = new ComboBox { Name = "comboBox1", DropDownStyle = ComboBoxStyle.DropDownList };
        label12 = new Label { Text = "TX power" };
        comboBox2 = new ComboBox { Name = "comboBox2", DropDownStyle = ComboBoxStyle.DropDownList };
        label13 = new Label { Text = "Bandwidth" };
        comboBox3 = new ComboBox { Name = "comboBox3", DropDownStyle = ComboBoxStyle.DropDownList };
        // With two columns the controls fill row by row: the header pair first, then each label
        // beside the editor it names.
        tableLayoutPanel1.Controls.AddRange(new Control[] { label1, label2, label3, textBox1, label4, exNumericUpDown1, label5, exNumericUpDown2, label6, exNumericUpDown3, label7, exNumericUpDown4, label8, exNumericUpDown5, label9, exNumericUpDown6, label10, exNumericUpDown7, label11, comboBox1, label12, comboBox2, label13, comboBox3 });
        // Every child, labels included, is docked to fill its cell.
        foreach (Control control in tableLayoutPanel1.Controls)
            control.Dock = DockStyle.Fill;
        Controls.Add(tableLayoutPanel1);
        ClientSize = new System.Drawing.Size(360, 360);
        Shown += MainForm_Shown;
        FormClosing += MainForm_FormClosing;
        // The name box is wired on its own because the loop below hooks only NumericUpDown and
        // ComboBox controls.
        textBox1.TextChanged += TextBox_TextChanged;
        foreach (Control control in ParamControls)
        {
            if (control is NumericUpDown)
                ((NumericUpDown)control).ValueChanged += NumericUpDown_ValueChanged;
            else if (control is ComboBox)
                ((ComboBox)control).SelectedIndexChanged += ComboBox_SelectedIndexChanged;
        }
    }


}
