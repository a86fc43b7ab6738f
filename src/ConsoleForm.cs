/*
 * Dialog for adding or renaming one numbered channel in the "Channels" settings section. Each
 * handler and Dispose hands this instance and its arguments to ResourceLoader's invoker under a
 * key string; the method tagged with the same key in a Body attribute holds the logic. On Shown
 * the section is read into the channels list. OK validates the input, updates the list and
 * rewrites the section, while Cancel closes without writing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

public sealed class ConsoleForm : Form
{
    private IContainer components;
    private TableLayoutPanel tableLayoutPanel1;
    private Label label1;
    private Button button1;
    private TextBox textBox1;
    private Button button2;
    private Label label2;
    private TextBox textBox2;
    private List<ItemEntry> channels;

    private void ConsoleForm_Shown(object sender, EventArgs e)
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "RU2SXT:_aJ", new object[] { this, sender, e });
    }

    [Body("RU2SXT:_aJ")]
    private void ConsoleForm_ShownBody(object sender, EventArgs e)
    {
        // Loading runs when the dialog is displayed rather than in the constructor, so the list
        // and the cleared boxes match the settings file at that moment.
        InitializeParam();
    }

    /// <summary>
    /// キャンセルボタンの押下
    /// </summary>
    private void m_btnChannelCancel_Click(object sender, EventArgs e)
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "7U2OWT:_aJ", new object[] { this, sender, e });
    }

    [Body("7U2OWT:_aJ")]
    private void m_btnChannelCancel_ClickBody(object sender, EventArgs e)
    {
        // Setting DialogResult before Close lets a ShowDialog caller see Cancel; nothing is
        // written to the settings file on this path.
        DialogResult = DialogResult.Cancel;
        Close();
    }

    /// <summary>
    /// OKボタンの押下
    /// </summary>
    private void m_btnChannelOK_Click(object sender, EventArgs e)
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "DHWR'T:_aJ", new object[] { this, sender, e });
    }

    [Body("DHWR'T:_aJ")]
    private void m_btnChannelOK_ClickBody(object sender, EventArgs e)
    {
        int id;
        string name = textBox2.Text.Trim();
        // int.TryParse with its default style accepts surrounding spaces and a sign, so " 7 " and
        // "+7" both give 7, while "7.5", "0" and "17" keep the dialog open.
        if (!int.TryParse(textBox1.Text, out id) || id < 1 || id > 16)
        {
            MessageBox.Show(this, "The channel must be a whole number from 1 to 16.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }
        if (name.Length == 0)
        {
            MessageBox.Show(this, "The name must not be blank.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }
        // An existing ID is replaced in its own slot: Find gives the first entry with that ID, and
        // IndexOf locates that same object because ItemEntry keeps reference equality. Entering 3
        // and "Base" over an existing 3 and "Old" therefore keeps its position.
        if (ItemEntry.Contains(channels, id))
            channels[channels.IndexOf(ItemEntry.Find(channels, id))] = new ItemEntry(id, name);
        else
            channels.Add(new ItemEntry(id, name));
        // Entries are keyed by the ID's decimal text, so "05" typed above is stored as "5". If the
        // list held two entries with one ID, the later one's name wins.
        Dictionary<string, string> lines = new Dictionary<string, string>();
        foreach (ItemEntry channel in channels)
            lines[channel.ID.ToString()] = channel.Name;
        SettingsFile.Write("Channels", lines);
        DialogResult = DialogResult.OK;
        Close();
    }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ConsoleForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// 後始末
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "YZRKhT:_aJ", new object[] { this, disposing });
    }

    [Body("YZRKhT:_aJ")]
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
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "(+PoJT:_aJ", new object[] { this });
    }

    [Body("(+PoJT:_aJ")]
    private void InitializeParamBody()
    {
        channels = new List<ItemEntry>();
        foreach (KeyValuePair<string, string> line in SettingsFile.Read("Channels"))
        {
            int id;
            // Keys that are not integers are dropped silently and are absent when OK rewrites the
            // section.
            if (int.TryParse(line.Key, out id))
                channels.Add(new ItemEntry(id, line.Value));
        }
        textBox1.Text = textBox2.Text = "";
        textBox1.Focus();
    }

    /// <summary>
    /// 画面コンポーネントセット
    /// </summary>
    private void InitializeComponent()
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "9e;m.T:_aJ", new object[] { this });
    }

    [Body("9e;m.T:_aJ")]
    private void InitializeComponentBody()
    {
        components = new Container();
        tableLayoutPanel1 = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
        label1 = new Label { Text = "Channel" };
        textBox1 = new TextBox { Dock = DockStyle.Fill };
        label2 = new Label { Text = "Name" };
        textBox2 = new TextBox { Dock = DockStyle.Fill };
        button1 = new Button { Text = "OK" };
        button2 = new Button { Text = "Cancel" };
        tableLayoutPanel1.Controls.AddRange(new Control[] { label1, textBox1, label2, textBox2, button1, button2 });
        Controls.Add(tableLayoutPanel1);
        ClientSize = new System.Drawing.Size(260, 100);
        Text = "Channel";
        Shown += ConsoleForm_Shown;
        button1.Click += m_btnChannelOK_Click;
        button2.Click += m_btnChannelCancel_Click;
    }
}
