using System;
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
        MethodInvoker invoker = ResourceLoader.atr();
        Stream stream = ResourceLoader.ats();
        invoker.azp(stream, "hi42!T:_aJ", args);
    }

    private void SettingsForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        MethodInvoker invoker = ResourceLoader.atr();
        Stream stream = ResourceLoader.ats();
        invoker.azp(stream, ";N76>T:_aJ", args);
    }

    private void UpdateBinding()
    {
        object[] args = new object[] { this };
        MethodInvoker invoker = ResourceLoader.atr();
        Stream stream = ResourceLoader.ats();
        invoker.azp(stream, "?Z;U/T:_aJ", args);
    }

    private void UpdateLanguage()
    {
        object[] args = new object[] { this };
        MethodInvoker invoker = ResourceLoader.atr();
        Stream stream = ResourceLoader.ats();
        invoker.azp(stream, "7q\\EcT:_aJ", args);
    }

    protected override void Dispose(bool disposing)
    {
        object[] args = new object[] { this, disposing };
        MethodInvoker invoker = ResourceLoader.atr();
        Stream stream = ResourceLoader.ats();
        invoker.azp(stream, "#`>1FT:_aJ", args);
    }

    private void InitializeControls()
    {
        object[] args = new object[] { this };
        MethodInvoker invoker = ResourceLoader.atr();
        Stream stream = ResourceLoader.ats();
        invoker.azp(stream, "P[U/UT:_aJ", args);
    }

    private void InitializeComponent()
    {
        object[] args = new object[] { this };
        MethodInvoker invoker = ResourceLoader.atr();
        Stream stream = ResourceLoader.ats();
        invoker.azp(stream, "pMujtT:_aJ", args);
    }
}
