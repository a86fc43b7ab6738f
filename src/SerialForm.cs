using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using BFDX.IO.Ports.Protocol_v1;

public sealed class SerialForm : Form
{
    private ProSerialPort serialPort;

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
        MethodInvoker invoker = ResourceLoader.atr();
        Stream stream = ResourceLoader.ats();
        invoker.azp(stream, "&7D!\"T:_aJ", args);
    }

    private void SerialForm_Load(object sender, EventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        MethodInvoker invoker = ResourceLoader.atr();
        Stream stream = ResourceLoader.ats();
        invoker.azp(stream, "DiU9YT:_aJ", args);
    }

    private void SerialForm_Shown(object sender, EventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        MethodInvoker invoker = ResourceLoader.atr();
        Stream stream = ResourceLoader.ats();
        invoker.azp(stream, "2N=/tT:_aJ", args);
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        object[] args = new object[] { this, msg, keyData };
        MethodInvoker invoker = ResourceLoader.atr();
        Stream stream = ResourceLoader.ats();
        try
        {
            return (bool)invoker.brs(stream, "`/:\"UT:_aJ", args);
        }
        finally
        {
            msg = (Message)args[1];
        }
    }

    private void Button1_Click(object sender, EventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        MethodInvoker invoker = ResourceLoader.atr();
        Stream stream = ResourceLoader.ats();
        invoker.azp(stream, "6&h>*T:_aJ", args);
    }

    private void Button2_Click(object sender, EventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        MethodInvoker invoker = ResourceLoader.atr();
        Stream stream = ResourceLoader.ats();
        invoker.azp(stream, "m#7C*T:_aJ", args);
    }

    private void TextBox_TextChanged(object sender, EventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        MethodInvoker invoker = ResourceLoader.atr();
        Stream stream = ResourceLoader.ats();
        invoker.azp(stream, "[u6]IT:_aJ", args);
    }

    private bool ValidateInput()
    {
        object[] args = new object[] { this };
        return (bool)ResourceLoader.atr().brs(ResourceLoader.ats(), "", args);
    }

    protected override void Dispose(bool disposing)
    {
        object[] args = new object[] { this, disposing };
        MethodInvoker invoker = ResourceLoader.atr();
        Stream stream = ResourceLoader.ats();
        invoker.azp(stream, "_4@3jT:_aJ", args);
    }

    private void SaveSettings()
    {
        object[] args = new object[] { this };
        MethodInvoker invoker = ResourceLoader.atr();
        Stream stream = ResourceLoader.ats();
        invoker.azp(stream, "':tYbT:_aJ", args);
    }

    private void InitializeComponent()
    {
        object[] args = new object[] { this };
        MethodInvoker invoker = ResourceLoader.atr();
        Stream stream = ResourceLoader.ats();
        invoker.azp(stream, "LL?UDT:_aJ", args);
    }
}
