using System;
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

    private void ConsoleForm_Shown(object sender, EventArgs e)
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "RU2SXT:_aJ", new object[] { this, sender, e });
    }

    /// <summary>
    /// キャンセルボタンの押下
    /// </summary>
    private void m_btnChannelCancel_Click(object sender, EventArgs e)
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "7U2OWT:_aJ", new object[] { this, sender, e });
    }

    /// <summary>
    /// OKボタンの押下
    /// </summary>
    private void m_btnChannelOK_Click(object sender, EventArgs e)
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "DHWR'T:_aJ", new object[] { this, sender, e });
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

    /// <summary>
    /// パラメータ初期化
    /// </summary>
    private void InitializeParam()
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "(+PoJT:_aJ", new object[] { this });
    }

    /// <summary>
    /// 画面コンポーネントセット
    /// </summary>
    private void InitializeComponent()
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "9e;m.T:_aJ", new object[] { this });
    }
}
