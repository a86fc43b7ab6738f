/*
 * Dialog where the user enters a serial port name, packet size and data length. It tests the port
 * by opening and closing it, then stores the values. Each handler packs this and its arguments
 * into an object array and passes them, with a key string, to an invoker from ResourceLoader; the
 * method whose Body attribute carries that key holds the matching logic. Load fills the boxes from
 * saved settings, and every text change re-validates the input to enable OK. OK saves and closes
 * only after the test open succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using BFDX.IO.Ports.Protocol_v1;

public sealed class SerialForm : Form
{
    /// <summary>
    /// Replaced on each OK click by a port for the trimmed name; it is opened and closed there only
    /// as a test.
    /// </summary>
    private ProSerialPort serialPort;

    /// <summary>
    /// Set when settings load and when they save; only the saved value is trimmed.
    /// </summary>
    private string portName;

    private IContainer components;

    private Panel Panel1;

    private Button Button1;

    private Button Button2;

    private TableLayoutPanel TableLayoutPanel1;

    private Label Label1;

    private Label Label2;

    private Label Label3;

    private TextBox TextBox1;

    private TextBox TextBox2;

    private TextBox TextBox3;

    public SerialForm()
    {
        InitializeComponent();
    }

    private void LoadSettings()
    {
        object[] args = new object[] { this };
        MethodInvoker invoker = ResourceLoader.GetInvoker();
        Stream stream = ResourceLoader.GetStream();
        invoker.Invoke(stream, "&7D!\"T:_aJ", args);
    }

    [Body("&7D!\"T:_aJ")]
    private void LoadSettingsBody()
    {
        // ReadSettings seeds all three keys with defaults, so these lookups find a value even when
        // nothing is saved.
        Dictionary<string, string> settings = ReadSettings();
        TextBox1.Text = settings["PortName"];
        TextBox2.Text = settings["PacketSize"];
        TextBox3.Text = settings["DataLength"];
        portName = TextBox1.Text;
    }

    /// <summary>
    /// The saved connection settings, with the defaults where none is saved.
    /// </summary>
    internal static Dictionary<string, string> ReadSettings()
    {
        // Defaults go in first, then each saved pair overwrites its key. A saved PacketSize of 128
        // replaces 64 while unsaved keys keep their defaults, and saved keys outside these three
        // are added as well.
        Dictionary<string, string> settings = new Dictionary<string, string> { { "PortName", "COM1" }, { "PacketSize", "64" }, { "DataLength", "4096" } };
        foreach (KeyValuePair<string, string> pair in SettingsFile.Read("SerialForm"))
            settings[pair.Key] = pair.Value;
        return settings;
    }

    private void SerialForm_Load(object sender, EventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        MethodInvoker invoker = ResourceLoader.GetInvoker();
        Stream stream = ResourceLoader.GetStream();
        invoker.Invoke(stream, "DiU9YT:_aJ", args);
    }

    [Body("DiU9YT:_aJ")]
    private void SerialForm_LoadBody(object sender, EventArgs e)
    {
        // Runs on Load, before the first Shown, so the boxes hold their saved values when Shown
        // validates them.
        LoadSettings();
    }

    private void SerialForm_Shown(object sender, EventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        MethodInvoker invoker = ResourceLoader.GetInvoker();
        Stream stream = ResourceLoader.GetStream();
        invoker.Invoke(stream, "2N=/tT:_aJ", args);
    }

    [Body("2N=/tT:_aJ")]
    private void SerialForm_ShownBody(object sender, EventArgs e)
    {
        TextBox1.Focus();
        // Sets the OK state from the loaded values before the user types anything.
        Button1.Enabled = ValidateInput();
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        object[] args = new object[] { this, msg, keyData };
        MethodInvoker invoker = ResourceLoader.GetInvoker();
        Stream stream = ResourceLoader.GetStream();
        try
        {
            return (bool)invoker.InvokeResult(stream, "`/:\"UT:_aJ", args);
        }
        finally
        {
            // args[1] holds a boxed copy of msg; copying it back in finally returns any change
            // made to the ref parameter, even when the call throws.
            msg = (Message)args[1];
        }
    }

    [Body("`/:\"UT:_aJ")]
    private bool ProcessCmdKeyBody(ref Message msg, Keys keyData)
    {
        // Escape acts as Cancel and is reported as handled.
        if (keyData == Keys.Escape)
        {
            Button2_Click(this, EventArgs.Empty);
            return true;
        }
        // Enter submits only while OK is enabled, so invalid input never reaches the port test;
        // any other key falls through to the base handling.
        if (keyData == Keys.Enter && Button1.Enabled)
        {
            Button1_Click(this, EventArgs.Empty);
            return true;
        }
        return base.ProcessCmdKey(ref msg, keyData);
    }

    private void Button1_Click(object sender, EventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        MethodInvoker invoker = ResourceLoader.GetInvoker();
        Stream stream = ResourceLoader.GetStream();
        invoker.Invoke(stream, "6&h>*T:_aJ", args);
    }

    [Body("6&h>*T:_aJ")]
    private void Button1_ClickBody(object sender, EventArgs e)
    {
        // Only the trimmed port name reaches the port; ValidateInput checks packet size and data
        // length, but they are not passed here.
        serialPort = new ProSerialPort(new SerialPortSettings(TextBox1.Text.Trim()));
        try
        {
            // Opens and at once closes the port to prove it can be opened; any exception shows its
            // message and leaves the dialog open with nothing saved.
            serialPort.Open();
            serialPort.Close();
        }
        catch (Exception ex)
        {
            MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
        }
        // Settings are written only after a successful test, and then the dialog closes with OK.
        SaveSettings();
        DialogResult = DialogResult.OK;
        Close();
    }

    private void Button2_Click(object sender, EventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        MethodInvoker invoker = ResourceLoader.GetInvoker();
        Stream stream = ResourceLoader.GetStream();
        invoker.Invoke(stream, "m#7C*T:_aJ", args);
    }

    [Body("m#7C*T:_aJ")]
    private void Button2_ClickBody(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
        Close();
    }

    private void TextBox_TextChanged(object sender, EventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        MethodInvoker invoker = ResourceLoader.GetInvoker();
        Stream stream = ResourceLoader.GetStream();
        invoker.Invoke(stream, "[u6]IT:_aJ", args);
    }

    [Body("[u6]IT:_aJ")]
    private void TextBox_TextChangedBody(object sender, EventArgs e)
    {
        // All three boxes share this handler, so any edit re-checks every field.
        Button1.Enabled = ValidateInput();
    }

    private bool ValidateInput()
    {
        int packetSize, dataLength;
        // The port must be non-blank after trimming, packet size an integer from 1 to 255, and
        // data length at least 1. A packet size of 300 or a data length of 0 disables OK, while
        // int.TryParse accepts spaces around the numbers.
        return TextBox1.Text.Trim().Length > 0
            && int.TryParse(TextBox2.Text, out packetSize) && packetSize >= 1 && packetSize <= 255
            && int.TryParse(TextBox3.Text, out dataLength) && dataLength >= 1;
    }

    protected override void Dispose(bool disposing)
    {
        object[] args = new object[] { this, disposing };
        MethodInvoker invoker = ResourceLoader.GetInvoker();
        Stream stream = ResourceLoader.GetStream();
        invoker.Invoke(stream, "_4@3jT:_aJ", args);
    }

    [Body("_4@3jT:_aJ")]
    private void DisposeBody(bool disposing)
    {
        // Components are disposed only when disposing is true; the base call runs either way.
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void SaveSettings()
    {
        object[] args = new object[] { this };
        MethodInvoker invoker = ResourceLoader.GetInvoker();
        Stream stream = ResourceLoader.GetStream();
        invoker.Invoke(stream, "':tYbT:_aJ", args);
    }

    [Body("':tYbT:_aJ")]
    private void SaveSettingsBody()
    {
        // The field takes the trimmed name, so later reads match what was saved.
        portName = TextBox1.Text.Trim();
        // Stores all three values trimmed, under the same keys that ReadSettings looks up.
        SettingsFile.Write("SerialForm", new Dictionary<string, string> { { "PortName", portName }, { "PacketSize", TextBox2.Text.Trim() }, { "DataLength", TextBox3.Text.Trim() } });
    }

    private void InitializeComponent()
    {
        object[] args = new object[] { this };
        MethodInvoker invoker = ResourceLoader.GetInvoker();
        Stream stream = ResourceLoader.GetStream();
        invoker.Invoke(stream, "LL?UDT:_aJ", args);
    }

    [Body("LL?UDT:_aJ")]
    private void InitializeComponentBody()
    {
        components = new Container();
        Panel1 = new Panel { Dock = DockStyle.Bottom, Height = 36 };
        Button1 = new Button { Text = "OK", Location = new System.Drawing.Point(120, 6) };
        Button2 = new Button { Text = "Cancel", Location = new System.Drawing.Point(205, 6) };
        Panel1.Controls.AddRange(new Control[] { Button1, Button2 });
        TableLayoutPanel1 = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
        Label1 = new Label { Text = "Port" };
        Label2 = new Label { Text = "Packet size" };
        Label3 = new Label { Text = "Data length" };
        TextBox1 = new TextBox { Dock = DockStyle.Fill };
        TextBox2 = new TextBox { Dock = DockStyle.Fill };
        TextBox3 = new TextBox { Dock = DockStyle.Fill };
        // With two columns the controls flow label then box, so each setting takes one row: port,
        // then packet size, then data length.
        TableLayoutPanel1.Controls.AddRange(new Control[] { Label1, TextBox1, Label2, TextBox2, Label3, TextBox3 });
        Controls.Add(TableLayoutPanel1);
        Controls.Add(Panel1);
        ClientSize = new System.Drawing.Size(290, 130);
        Text = "Serial port";
        // Handlers are hooked last, once every control they touch exists.
        Load += SerialForm_Load;
        Shown += SerialForm_Shown;
        Button1.Click += Button1_Click;
        Button2.Click += Button2_Click;
        foreach (TextBox box in new[] { TextBox1, TextBox2, TextBox3 })
            box.TextChanged += TextBox_TextChanged;
    }
}
