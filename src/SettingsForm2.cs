/*
 * A form that reads a configured number of bytes from a serial device through RemoteCaller on a
 * BackgroundWorker, writes them to a chosen file and verifies the file by reading it back. Each
 * wrapper method packs this and its arguments into an array and hands them, with a key string, to
 * the invoker from ResourceLoader; the method tagged with the same key in a Body attribute holds
 * the logic. The To disk button picks a file and starts the work; on completion the port is
 * closed, the result is logged and the button state is refreshed. isWorking and isClosing
 * coordinate cancel and close with the running worker.
 */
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
  /// <summary>
  /// Total number of bytes to read, parsed from the DataLength setting in InitializeFormBody.
  /// </summary>
  int targetWorkingSetLength;
  /// <summary>
  /// Upper bound on the bytes requested per ReadPacket call, parsed from the PacketSize setting.
  /// </summary>
  int maxPacketSize;
  RemoteCaller remoteCaller;
  /// <summary>
  /// Copy of worker.IsBusy as of the last RefreshStateBody; it decides whether Cancel and closing
  /// the form stop the work or act at once.
  /// </summary>
  bool isWorking;
  /// <summary>
  /// Set when the user confirms stopping during a close attempt, so the completion handler closes
  /// the form once the worker has ended.
  /// </summary>
  bool isClosing;
  /// <summary>
  /// Path chosen in the save dialog; it is passed as the worker argument, and a non-null argument
  /// turns on writing to disk.
  /// </summary>
  string fileName;
  IContainer components;
  ProgressBar progressBar;
  Button cancelButton;
  Button toDiskButton;
  BackgroundWorker worker;
  TableLayoutPanel tableLayoutPanel;
  TextBox contentBox;
  Label mainLabel;

  /// <summary>
  /// The RemoteCaller must exist before InitializeFormBody sets its Area.
  /// </summary>
  public SettingsForm2(bool bmp) {
    CreateRemoteCaller(ref remoteCaller);
    InitializeForm(bmp);
  }

  int GetMaxPacketSize() {
    return maxPacketSize;
  }

  /// <summary>
  /// Like every wrapper here, this puts this and then its parameters, in order, into args and
  /// passes them to the invoker with the key of the matching Body-tagged method.
  /// </summary>
  void OnPortDisconnected(object sender, EventArgs e) {
    object[] args = new object[]{
      this,
      sender,
      e
    };
    MethodInvoker invoker = ResourceLoader.GetInvoker();
    Stream stream = ResourceLoader.GetStream();
    invoker.Invoke(stream, "TL5?DT:_aJ", args);
  }

  /// <summary>
  /// CancelAsync only sets CancellationPending; the work stops only where that flag is checked, as
  /// in HandleStatus's return value and RunWork.
  /// </summary>
  [Body("TL5?DT:_aJ")]
  void OnPortDisconnectedBody(object sender, EventArgs e) {
    AppendMessage("The port was lost.");
    worker.CancelAsync();
  }

  void SettingsForm2_FormClosing(object sender, FormClosingEventArgs e) {
    object[] args = new object[]{
      this,
      sender,
      e
    };
    MethodInvoker invoker = ResourceLoader.GetInvoker();
    Stream stream = ResourceLoader.GetStream();
    invoker.Invoke(stream, "$%8G<T:_aJ", args);
  }

  /// <summary>
  /// While work is running, the close is always cancelled; if the user confirms, isClosing makes
  /// the completion handler close the form after the worker stops; otherwise the form stays open.
  /// </summary>
  [Body("$%8G<T:_aJ")]
  void SettingsForm2_FormClosingBody(object sender, FormClosingEventArgs e) {
    if (!isWorking)
      return;
    e.Cancel = true;
    if (ConfirmCancel()) {
      isClosing = true;
      worker.CancelAsync();
    }
  }

  void RefreshState() {
    object[] args = new object[]{
      this
    };
    MethodInvoker invoker = ResourceLoader.GetInvoker();
    Stream stream = ResourceLoader.GetStream();
    invoker.Invoke(stream, "I!_KXT:_aJ", args);
  }

  /// <summary>
  /// Touches toDiskButton, so it must run on the UI thread; it is called at setup, after work
  /// starts and after work completes.
  /// </summary>
  [Body("I!_KXT:_aJ")]
  void RefreshStateBody() {
    isWorking = worker.IsBusy;
    toDiskButton.Enabled = !isWorking;
  }

  void toDiskButton_Click(object sender, EventArgs e) {
    object[] args = new object[]{
      this,
      sender,
      e
    };
    MethodInvoker invoker = ResourceLoader.GetInvoker();
    Stream stream = ResourceLoader.GetStream();
    invoker.Invoke(stream, ")aL$fT:_aJ", args);
  }

  /// <summary>
  /// Cancelling the dialog leaves fileName unchanged and starts nothing.
  /// </summary>
  [Body(")aL$fT:_aJ")]
  void toDiskButton_ClickBody(object sender, EventArgs e) {
    using (SaveFileDialog dialog = new SaveFileDialog()) {
      if (dialog.ShowDialog(this) != DialogResult.OK)
        return;
      fileName = dialog.FileName;
    }
    StartWork();
  }

  void cancelButton_Click(object sender, EventArgs e) {
    object[] args = new object[]{
      this,
      sender,
      e
    };
    MethodInvoker invoker = ResourceLoader.GetInvoker();
    Stream stream = ResourceLoader.GetStream();
    invoker.Invoke(stream, "dXRm]T:_aJ", args);
  }

  /// <summary>
  /// When idle, Cancel closes the form; during work it only requests cancellation after
  /// confirmation, and the form stays open.
  /// </summary>
  [Body("dXRm]T:_aJ")]
  void cancelButton_ClickBody(object sender, EventArgs e) {
    if (!isWorking)
      Close();
    else if (ConfirmCancel())
      worker.CancelAsync();
  }

  void StartWork() {
    object[] args = new object[]{
      this
    };
    MethodInvoker invoker = ResourceLoader.GetInvoker();
    Stream stream = ResourceLoader.GetStream();
    invoker.Invoke(stream, "k'3MjT:_aJ", args);
  }

  /// <summary>
  /// Builds a new port for each run from the saved PortName setting, and attaches the Disconnected
  /// handler before Open. If Open fails, the message is logged and the method returns before the
  /// worker starts, so isWorking stays false. RefreshState follows RunWorkerAsync, so IsBusy
  /// already reads true and the button is disabled.
  /// </summary>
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
    object[] args = new object[]{
      this
    };
    MethodInvoker invoker = ResourceLoader.GetInvoker();
    Stream stream = ResourceLoader.GetStream();
    invoker.Invoke(stream, "b]f\\OT:_aJ", args);
  }

  /// <summary>
  /// Closes the port opened by the last StartWorkBody; it is called only from the completion
  /// handler, which runs only after the port has opened.
  /// </summary>
  [Body("b]f\\OT:_aJ")]
  void StopWorkBody() {
    serialPort.Close();
  }

  void AppendMessage(string message) {
    object[] args = new object[]{
      this,
      message
    };
    MethodInvoker invoker = ResourceLoader.GetInvoker();
    Stream stream = ResourceLoader.GetStream();
    invoker.Invoke(stream, "<L'/JT:_aJ", args);
  }

  /// <summary>
  /// Also called from the worker thread, by RunWork's steps and HandleStatus. There it re-enters
  /// through the wrapper on the UI thread with Control.Invoke, which blocks the worker until the
  /// text is appended.
  /// </summary>
  [Body("<L'/JT:_aJ")]
  void AppendMessageBody(string message) {
    if (contentBox.InvokeRequired)
      contentBox.Invoke(new Action<string>(AppendMessage), message);
    else
      contentBox.AppendText(message + Environment.NewLine);
  }

  /// <summary>
  /// Runs on the worker thread. Writing happens only when a path was given and no cancel is pending
  /// after reading. Any exception becomes a result with false as its first argument and the
  /// exception message, so a failed verification is reported as text instead of through
  /// RunWorkerCompletedEventArgs.Error.
  /// </summary>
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

  /// <summary>
  /// Asks for no more than the bytes still missing: with PacketSize 512, DataLength 2000 and Length
  /// 1800, it requests min(512, 200) = 200. A false result from ReadPacket ends the read loop.
  /// </summary>
  bool ReadStep(BackgroundWorker worker, DoWorkEventArgs e) {
    return remoteCaller.ReadPacket(Math.Min(GetMaxPacketSize(), targetWorkingSetLength - remoteCaller.Length), targetWorkingSetLength);
  }

  /// <summary>
  /// e.Argument is the path passed to RunWorkerAsync; the method returns false when a cancel is
  /// pending, so verification is skipped.
  /// </summary>
  bool WriteStep(BackgroundWorker worker, DoWorkEventArgs e) {
    File.WriteAllBytes((string)e.Argument, remoteCaller.WorkingSet);
    AppendMessage("Written to " + e.Argument);
    return !worker.CancellationPending;
  }

  void ReadData(BackgroundWorker worker, DoWorkEventArgs e) {
    object[] args = new object[]{
      this,
      worker,
      e
    };
    MethodInvoker invoker = ResourceLoader.GetInvoker();
    Stream stream = ResourceLoader.GetStream();
    invoker.Invoke(stream, ">_ScAT:_aJ", args);
  }

  /// <summary>
  /// Repeats ReadStep until Length reaches the target or a step returns false; a target of zero or
  /// less skips reading entirely.
  /// </summary>
  [Body(">_ScAT:_aJ")]
  void ReadDataBody(BackgroundWorker worker, DoWorkEventArgs e) {
    while (remoteCaller.Length < targetWorkingSetLength && ReadStep(worker, e)) {
    }
  }

  void WriteData(BackgroundWorker worker, DoWorkEventArgs e) {
    object[] args = new object[]{
      this,
      worker,
      e
    };
    MethodInvoker invoker = ResourceLoader.GetInvoker();
    Stream stream = ResourceLoader.GetStream();
    invoker.Invoke(stream, "I\"S#_T:_aJ", args);
  }

  /// <summary>
  /// Throws only when the write finished with no cancel pending and the read-back check fails;
  /// RunWork turns the exception into a failed result.
  /// </summary>
  [Body("I\"S#_T:_aJ")]
  void WriteDataBody(BackgroundWorker worker, DoWorkEventArgs e) {
    if (WriteStep(worker, e) && !VerifyStep(worker, e))
      throw new InvalidDataException("The file differs from what was read.");
  }

  /// <summary>
  /// Compares the whole file byte by byte with WorkingSet; on a mismatch it logs nothing itself and
  /// leaves reporting to the caller.
  /// </summary>
  bool VerifyStep(BackgroundWorker worker, DoWorkEventArgs e) {
    bool same = File.ReadAllBytes((string)e.Argument).SequenceEqual(remoteCaller.WorkingSet);
    if (same)
      AppendMessage("The file is verified.");
    return same;
  }

  /// <summary>
  /// Modal Yes/No prompt titled with the form caption; only Yes counts as confirmation.
  /// </summary>
  bool ConfirmCancel() {
    return MessageBox.Show(this, "Stop reading?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
  }

  void worker_DoWork(object sender, DoWorkEventArgs e) {
    object[] args = new object[]{
      this,
      sender,
      e
    };
    MethodInvoker invoker = ResourceLoader.GetInvoker();
    Stream stream = ResourceLoader.GetStream();
    invoker.Invoke(stream, "3PD#VT:_aJ", args);
  }

  /// <summary>
  /// A null argument would mean read only; StartWork is called only after the save dialog sets
  /// fileName, so writing is requested here.
  /// </summary>
  [Body("3PD#VT:_aJ")]
  void worker_DoWorkBody(object sender, DoWorkEventArgs e) {
    e.Result = RunWork(e.Argument != null, (BackgroundWorker)sender, e);
  }

  void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
    object[] args = new object[]{
      this,
      sender,
      e
    };
    MethodInvoker invoker = ResourceLoader.GetInvoker();
    Stream stream = ResourceLoader.GetStream();
    invoker.Invoke(stream, "B\"FS+T:_aJ", args);
  }

  /// <summary>
  /// Runs on the UI thread. Closes the port, logs the WorkResult text, then refreshes so isWorking
  /// is false before the pending Close, which lets FormClosingBody return without cancelling the
  /// close.
  /// </summary>
  [Body("B\"FS+T:_aJ")]
  void worker_RunWorkerCompletedBody(object sender, RunWorkerCompletedEventArgs e) {
    StopWork();
    AppendMessage(e.Result.ToString());
    RefreshState();
    if (isClosing)
      Close();
  }

  void worker_ProgressChanged(object sender, ProgressChangedEventArgs e) {
    object[] args = new object[]{
      this,
      sender,
      e
    };
    MethodInvoker invoker = ResourceLoader.GetInvoker();
    Stream stream = ResourceLoader.GetStream();
    invoker.Invoke(stream, "\"Lt%qT:_aJ", args);
  }

  /// <summary>
  /// ProgressPercentage must stay within the bar's range (0 to 100 by default), or setting Value
  /// throws ArgumentOutOfRangeException.
  /// </summary>
  [Body("\"Lt%qT:_aJ")]
  void worker_ProgressChangedBody(object sender, ProgressChangedEventArgs e) {
    progressBar.Value = e.ProgressPercentage;
  }

  /// <summary>
  /// Status callback given to RemoteCaller. It logs the message, forwards the percentage to the UI
  /// through ReportProgress (which throws if WorkerReportsProgress is off; InitializeComponentBody
  /// turns it on) and returns false once cancellation has been requested.
  /// </summary>
  bool HandleStatus(object sender, StatusChangedArgs e) {
    AppendMessage(e.Message);
    worker.ReportProgress(e.Progress.Percent);
    return !worker.CancellationPending;
  }

  protected override void Dispose(bool disposing) {
    object[] args = new object[]{
      this,
      disposing
    };
    MethodInvoker invoker = ResourceLoader.GetInvoker();
    Stream stream = ResourceLoader.GetStream();
    invoker.Invoke(stream, "&4`@bT:_aJ", args);
  }

  /// <summary>
  /// components is null only if InitializeComponentBody has not run.
  /// </summary>
  [Body("&4`@bT:_aJ")]
  void DisposeBody(bool disposing) {
    if (disposing && components != null)
      components.Dispose();
    base.Dispose(disposing);
  }

  void InitializeComponent() {
    object[] args = new object[]{
      this
    };
    MethodInvoker invoker = ResourceLoader.GetInvoker();
    Stream stream = ResourceLoader.GetStream();
    invoker.Invoke(stream, "]UtdfT:_aJ", args);
  }

  /// <summary>
  /// Builds a two-column table in which the label, progress bar and text box each span both
  /// columns; each is placed at row index equal to the current control count, giving rows 0, 1 and
  /// 2, and the two buttons share row 3. The four row styles match those rows: only the text box
  /// row is Percent 100 and takes the remaining height, while AutoSize rows ignore the 100.
  /// </summary>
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

  static void CreateRemoteCaller(ref RemoteCaller remoteCaller) {
    remoteCaller = new RemoteCaller();
  }

  void InitializeForm(bool bmp) {
    object[] args = new object[]{
      this,
      bmp
    };
    MethodInvoker invoker = ResourceLoader.GetInvoker();
    Stream stream = ResourceLoader.GetStream();
    invoker.Invoke(stream, "]18KcT:_aJ", args);
  }

  /// <summary>
  /// The bmp flag picks both the RemoteCaller area and the caption, and the chained assignment
  /// gives the label the same text. A missing PacketSize or DataLength key throws
  /// KeyNotFoundException, and a value that is not a number throws FormatException, out of the
  /// constructor.
  /// </summary>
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

  /// <summary>
  /// Pairs a message with a progress value for HandleStatus; both fields are set once, through
  /// Initialize.
  /// </summary>
  sealed class StatusChangedArgs : EventArgs {
    string message;
    WorkProgress progress;
    public StatusChangedArgs(string msg, WorkProgress progress) {
      Initialize(msg, progress);
    }

    public string Message {
      get { return message; }
    }

    public WorkProgress Progress {
      get { return progress; }
    }

    void Initialize(string msg, WorkProgress progress) {
      object[] args = new object[]{
        this,
        msg,
        progress
      };
      MethodInvoker invoker = ResourceLoader.GetInvoker();
      Stream stream = ResourceLoader.GetStream();
      invoker.Invoke(stream, "ca048T:_aJ", args);
    }

    [Body("ca048T:_aJ")]
    void InitializeBody(string msg, WorkProgress progress) {
      message = msg;
      this.progress = progress;
    }
  }

  /// <summary>
  /// Matches HandleStatus, whose false return reports a pending cancellation.
  /// </summary>
  delegate bool StatusChangedHandler(object sender, StatusChangedArgs e);
}
