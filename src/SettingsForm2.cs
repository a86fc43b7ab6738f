using BFDX.IO.Ports.Protocol_v1;
using BFDX.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

public sealed partial class SettingsForm2 : Form {
  ProSerialPort serialPort;
  int targetWorkingSetLength;
  int maxPacketSize;
  RemoteCaller remoteCaller;
  bool isWorking;
  bool isClosing;
  string fileName;
  IContainer components;
  ProgressBar progressBar;
  Button cancelButton;
  Button toDiskButton;
  BackgroundWorker worker;
  TableLayoutPanel tableLayoutPanel;
  TextBox contentBox;
  Label mainLabel;

  public SettingsForm2(bool bmp) {
    CreateRemoteCaller(ref remoteCaller);
    InitializeForm(bmp);
  }

  int GetMaxPacketSize() {
    return maxPacketSize;
  }

  void OnPortDisconnected(object a, EventArgs e) {
    object[] A_1 = new object[]{
      this,
      a,
      e
    };
    MethodInvoker b = ResourceLoader.GetInvoker();
    System.IO.Stream c = ResourceLoader.GetStream();
    string d = "TL5?DT:_aJ";
    object[] f = A_1;
    b.Invoke(c, d, f);
  }

  [Body("TL5?DT:_aJ")]
  void OnPortDisconnectedBody(object a, EventArgs e) {
    AppendMessage("The port was lost.");
    worker.CancelAsync();
  }

  void SettingsForm2_FormClosing(object a, FormClosingEventArgs e) {
    object[] A_2 = new object[]{
      this,
      a,
      e
    };
    MethodInvoker b = ResourceLoader.GetInvoker();
    System.IO.Stream c = ResourceLoader.GetStream();
    string d = "$%8G<T:_aJ";
    object[] f = A_2;
    b.Invoke(c, d, f);
  }

  [Body("$%8G<T:_aJ")]
  void SettingsForm2_FormClosingBody(object a, FormClosingEventArgs e) {
    if (!isWorking)
      return;
    e.Cancel = true;
    if (ConfirmCancel()) {
      isClosing = true;
      worker.CancelAsync();
    }
  }

  void RefreshState() {
    object[] A_0 = new object[]{
      this
    };
    MethodInvoker b = ResourceLoader.GetInvoker();
    System.IO.Stream c = ResourceLoader.GetStream();
    string d = "I!_KXT:_aJ";
    object[] e = A_0;
    b.Invoke(c, d, e);
  }

  [Body("I!_KXT:_aJ")]
  void RefreshStateBody() {
    isWorking = worker.IsBusy;
    toDiskButton.Enabled = !isWorking;
  }

  void toDiskButton_Click(object a, EventArgs e) {
    object[] A_1 = new object[]{
      this,
      a,
      e
    };
    MethodInvoker b = ResourceLoader.GetInvoker();
    System.IO.Stream c = ResourceLoader.GetStream();
    string d = ")aL$fT:_aJ";
    object[] f = A_1;
    b.Invoke(c, d, f);
  }

  [Body(")aL$fT:_aJ")]
  void toDiskButton_ClickBody(object a, EventArgs e) {
    using (SaveFileDialog dialog = new SaveFileDialog()) {
      if (dialog.ShowDialog(this) != DialogResult.OK)
        return;
      fileName = dialog.FileName;
    }
    StartWork();
  }

  void cancelButton_Click(object a, EventArgs e) {
    object[] A_1 = new object[]{
      this,
      a,
      e
    };
    MethodInvoker b = ResourceLoader.GetInvoker();
    System.IO.Stream c = ResourceLoader.GetStream();
    string d = "dXRm]T:_aJ";
    object[] f = A_1;
    b.Invoke(c, d, f);
  }

  [Body("dXRm]T:_aJ")]
  void cancelButton_ClickBody(object a, EventArgs e) {
    if (!isWorking)
      Close();
    else if (ConfirmCancel())
      worker.CancelAsync();
  }

  void StartWork() {
    object[] A_0 = new object[]{
      this
    };
    MethodInvoker b = ResourceLoader.GetInvoker();
    System.IO.Stream c = ResourceLoader.GetStream();
    string d = "k'3MjT:_aJ";
    object[] e = A_0;
    b.Invoke(c, d, e);
  }

  [Body("k'3MjT:_aJ")]
  void StartWorkBody() {
    serialPort = new ProSerialPort(new SerialPortSettings(SerialForm.ReadSettings()["PortName"]));
    serialPort.Disconnected += OnPortDisconnected;
    try {
      serialPort.Open();
    } catch (Exception ex) {
      AppendMessage("The port failed: " + ex.Message);
      return;
    }
    remoteCaller.Begin(serialPort, HandleStatus);
    progressBar.Value = 0;
    worker.RunWorkerAsync(fileName);
    RefreshState();
  }

  void StopWork() {
    object[] A_0 = new object[]{
      this
    };
    MethodInvoker b = ResourceLoader.GetInvoker();
    System.IO.Stream c = ResourceLoader.GetStream();
    string d = "b]f\\OT:_aJ";
    object[] e = A_0;
    b.Invoke(c, d, e);
  }

  [Body("b]f\\OT:_aJ")]
  void StopWorkBody() {
    serialPort.Close();
  }

  void AppendMessage(string message) {
    object[] A_1 = new object[]{
      this,
      message
    };
    MethodInvoker b = ResourceLoader.GetInvoker();
    System.IO.Stream c = ResourceLoader.GetStream();
    string d = "<L'/JT:_aJ";
    object[] e = A_1;
    b.Invoke(c, d, e);
  }

  [Body("<L'/JT:_aJ")]
  void AppendMessageBody(string message) {
    if (contentBox.InvokeRequired)
      contentBox.Invoke(new Action<string>(AppendMessage), message);
    else
      contentBox.AppendText(message + Environment.NewLine);
  }

  WorkResult RunWork(bool toDisk, BackgroundWorker worker, DoWorkEventArgs e) {
    try {
      ReadData(worker, e);
      if (toDisk && !worker.CancellationPending)
        WriteData(worker, e);
      return new WorkResult(worker.CancellationPending, null);
    } catch (Exception ex) {
      return new WorkResult(false, ex.Message);
    }
  }

  bool ReadStep(BackgroundWorker worker, DoWorkEventArgs e) {
    return remoteCaller.ReadPacket(Math.Min(GetMaxPacketSize(), targetWorkingSetLength - remoteCaller.Length), targetWorkingSetLength);
  }

  bool WriteStep(BackgroundWorker worker, DoWorkEventArgs e) {
    File.WriteAllBytes((string)e.Argument, remoteCaller.WorkingSet);
    AppendMessage("Written to " + e.Argument);
    return !worker.CancellationPending;
  }

  void ReadData(BackgroundWorker worker, DoWorkEventArgs e) {
    object[] A_2 = new object[]{
      this,
      worker,
      e
    };
    MethodInvoker b = ResourceLoader.GetInvoker();
    System.IO.Stream c = ResourceLoader.GetStream();
    string d = ">_ScAT:_aJ";
    object[] f = A_2;
    b.Invoke(c, d, f);
  }

  [Body(">_ScAT:_aJ")]
  void ReadDataBody(BackgroundWorker worker, DoWorkEventArgs e) {
    while (remoteCaller.Length < targetWorkingSetLength && ReadStep(worker, e)) {
    }
  }

  void WriteData(BackgroundWorker worker, DoWorkEventArgs e) {
    object[] A_2 = new object[]{
      this,
      worker,
      e
    };
    MethodInvoker b = ResourceLoader.GetInvoker();
    System.IO.Stream c = ResourceLoader.GetStream();
    string d = "I\"S#_T:_aJ";
    object[] f = A_2;
    b.Invoke(c, d, f);
  }

  [Body("I\"S#_T:_aJ")]
  void WriteDataBody(BackgroundWorker worker, DoWorkEventArgs e) {
    if (WriteStep(worker, e) && !VerifyStep(worker, e))
      throw new InvalidDataException("The file differs from what was read.");
  }

  bool VerifyStep(BackgroundWorker worker, DoWorkEventArgs e) {
    bool same = File.ReadAllBytes((string)e.Argument).SequenceEqual(remoteCaller.WorkingSet);
    if (same)
      AppendMessage("The file is verified.");
    return same;
  }

  bool ConfirmCancel() {
    return MessageBox.Show(this, "Stop reading?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
  }

  void worker_DoWork(object a, DoWorkEventArgs e) {
    object[] A_1 = new object[]{
      this,
      a,
      e
    };
    MethodInvoker b = ResourceLoader.GetInvoker();
    System.IO.Stream c = ResourceLoader.GetStream();
    string d = "3PD#VT:_aJ";
    object[] f = A_1;
    b.Invoke(c, d, f);
  }

  [Body("3PD#VT:_aJ")]
  void worker_DoWorkBody(object a, DoWorkEventArgs e) {
    e.Result = RunWork(e.Argument != null, (BackgroundWorker)a, e);
  }

  void worker_RunWorkerCompleted(object a, RunWorkerCompletedEventArgs e) {
    object[] A_1 = new object[]{
      this,
      a,
      e
    };
    MethodInvoker b = ResourceLoader.GetInvoker();
    System.IO.Stream c = ResourceLoader.GetStream();
    string d = "B\"FS+T:_aJ";
    object[] f = A_1;
    b.Invoke(c, d, f);
  }

  [Body("B\"FS+T:_aJ")]
  void worker_RunWorkerCompletedBody(object a, RunWorkerCompletedEventArgs e) {
    StopWork();
    AppendMessage(e.Result.ToString());
    RefreshState();
    if (isClosing)
      Close();
  }

  void worker_ProgressChanged(object a, ProgressChangedEventArgs e) {
    object[] A_1 = new object[]{
      this,
      a,
      e
    };
    MethodInvoker b = ResourceLoader.GetInvoker();
    System.IO.Stream c = ResourceLoader.GetStream();
    string d = "\"Lt%qT:_aJ";
    object[] f = A_1;
    b.Invoke(c, d, f);
  }

  [Body("\"Lt%qT:_aJ")]
  void worker_ProgressChangedBody(object a, ProgressChangedEventArgs e) {
    progressBar.Value = e.ProgressPercentage;
  }

  bool HandleStatus(object A_0, SettingsForm2.StatusChangedArgs A_1) {
    AppendMessage(A_1.Message);
    worker.ReportProgress(A_1.Progress.Percent);
    return !worker.CancellationPending;
  }

  protected override void Dispose(bool disposing) {
    object[] A_0 = new object[]{
      this,
      disposing
    };
    MethodInvoker b = ResourceLoader.GetInvoker();
    System.IO.Stream c = ResourceLoader.GetStream();
    string d = "&4`@bT:_aJ";
    object[] e = A_0;
    b.Invoke(c, d, e);
  }

  [Body("&4`@bT:_aJ")]
  void DisposeBody(bool disposing) {
    if (disposing && components != null)
      components.Dispose();
    base.Dispose(disposing);
  }

  void InitializeComponent() {
    object[] A_0 = new object[]{
      this
    };
    MethodInvoker b = ResourceLoader.GetInvoker();
    System.IO.Stream c = ResourceLoader.GetStream();
    string d = "]UtdfT:_aJ";
    object[] e = A_0;
    b.Invoke(c, d, e);
  }

  [Body("]UtdfT:_aJ")]
  void InitializeComponentBody() {
    components = new Container();
    tableLayoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
    mainLabel = new Label { AutoSize = true };
    progressBar = new ProgressBar { Dock = DockStyle.Fill };
    contentBox = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
    toDiskButton = new Button { Text = "To disk..." };
    cancelButton = new Button { Text = "Cancel" };
    worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
    foreach (Control control in new Control[] { mainLabel, progressBar, contentBox }) {
      tableLayoutPanel.Controls.Add(control, 0, tableLayoutPanel.Controls.Count);
      tableLayoutPanel.SetColumnSpan(control, 2);
    }
    tableLayoutPanel.Controls.Add(toDiskButton, 0, 3);
    tableLayoutPanel.Controls.Add(cancelButton, 1, 3);
    foreach (SizeType size in new[] { SizeType.AutoSize, SizeType.AutoSize, SizeType.Percent, SizeType.AutoSize })
      tableLayoutPanel.RowStyles.Add(new RowStyle(size, 100));
    Controls.Add(tableLayoutPanel);
    ClientSize = new System.Drawing.Size(420, 320);
    worker.DoWork += worker_DoWork;
    worker.ProgressChanged += worker_ProgressChanged;
    worker.RunWorkerCompleted += worker_RunWorkerCompleted;
    toDiskButton.Click += toDiskButton_Click;
    cancelButton.Click += cancelButton_Click;
    FormClosing += SettingsForm2_FormClosing;
  }

  static void CreateRemoteCaller(ref RemoteCaller A_0) {
    object[] A_1 = new object[]{
      A_0
    };
    MethodInvoker b = ResourceLoader.GetInvoker();
    System.IO.Stream c = ResourceLoader.GetStream();
    try {
      A_1[0] = new RemoteCaller();
    } finally {
      A_0 = (RemoteCaller)A_1[0];
    }
  }

  void InitializeForm(bool bmp) {
    object[] A_1 = new object[]{
      this,
      bmp
    };
    MethodInvoker b = ResourceLoader.GetInvoker();
    System.IO.Stream c = ResourceLoader.GetStream();
    string d = "]18KcT:_aJ";
    object[] e = A_1;
    b.Invoke(c, d, e);
  }

  [Body("]18KcT:_aJ")]
  void InitializeFormBody(bool bmp) {
    InitializeComponent();
    remoteCaller.Area = bmp ? FrameType.ReadPicture : FrameType.ReadData;
    mainLabel.Text = Text = bmp ? "Read the picture area" : "Read the data area";
    Dictionary<string, string> settings = SerialForm.ReadSettings();
    maxPacketSize = int.Parse(settings["PacketSize"]);
    targetWorkingSetLength = int.Parse(settings["DataLength"]);
    RefreshState();
  }

  sealed class StatusChangedArgs : EventArgs {
    string message;
    et handler;
    public StatusChangedArgs(string msg, et inc) {
      Initialize(msg, inc);
    }

    public string Message {
      get { return message; }
    }

    public et Progress {
      get { return handler; }
    }

    void Initialize(string msg, et inc) {
      object[] A_2 = new object[]{
        this,
        msg,
        inc
      };
      MethodInvoker b = ResourceLoader.GetInvoker();
      System.IO.Stream c = ResourceLoader.GetStream();
      string d = "ca048T:_aJ";
      object[] e = A_2;
      b.Invoke(c, d, e);
    }

    [Body("ca048T:_aJ")]
    void InitializeBody(string msg, et inc) {
      message = msg;
      handler = inc;
    }
  }

  delegate bool ValidateArgsHandler(object sender, SettingsForm2.StatusChangedArgs e);
}
