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

    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "MV\">iT:_aJ", new object[] { this, sender, e });
    }

    private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), ":\"c#.T:_aJ", new object[] { this, sender, e });
    }

    private void NumericUpDown_ValueChanged(object sender, EventArgs e)
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "^t>-KT:_aJ", new object[] { this, sender, e });
    }

    private void TextBox_TextChanged(object sender, EventArgs e)
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "J(U6_T:_aJ", new object[] { this, sender, e });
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

    /// <summary>
    /// パラメータ初期化
    /// </summary>
    private void InitializeParam()
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "<g&rET:_aJ", new object[] { this });
    }

    private void LoadParam()
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "\\VHZHT:_aJ", new object[] { this });
    }

    private void SaveParam()
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "@>(,BT:_aJ", new object[] { this });
    }

    private void UpdateControls()
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "nUd7&T:_aJ", new object[] { this });
    }


    /// <summary>
    /// 画面コンポーネントセット
    /// </summary>
    private void InitializeComponent()
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), ":6h<@T:_aJ", new object[] { this });
    }


}
