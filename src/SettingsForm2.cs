using BFDX.IO.Ports.Protocol_v1;
using BFDX.Windows.Forms;
using System;
using System.ComponentModel;
using System.Windows.Forms;

public sealed partial class SettingsForm2 : Form {
  ProSerialPort serialPort;
  int targetWorkingSetLength;
  int maxPacketSize;
  RemoteCaller remoteCaller;
  bool isWorking;
  bool isClosing;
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
    MethodInvoker b = ResourceLoader.atr();
    System.IO.Stream c = ResourceLoader.ats();
    string d = "TL5?DT:_aJ";
    object[] f = A_1;
    b.azp(c, d, f);
  }

  void SettingsForm2_FormClosing(object a, FormClosingEventArgs e) {
    object[] A_2 = new object[]{
      this,
      a,
      e
    };
    MethodInvoker b = ResourceLoader.atr();
    System.IO.Stream c = ResourceLoader.ats();
    string d = "$%8G<T:_aJ";
    object[] f = A_2;
    b.azp(c, d, f);
  }

  void RefreshState() {
    object[] A_0 = new object[]{
      this
    };
    MethodInvoker b = ResourceLoader.atr();
    System.IO.Stream c = ResourceLoader.ats();
    string d = "I!_KXT:_aJ";
    object[] e = A_0;
    b.azp(c, d, e);
  }

  void toDiskButton_Click(object a, EventArgs e) {
    object[] A_1 = new object[]{
      this,
      a,
      e
    };
    MethodInvoker b = ResourceLoader.atr();
    System.IO.Stream c = ResourceLoader.ats();
    string d = ")aL$fT:_aJ";
    object[] f = A_1;
    b.azp(c, d, f);
  }

  void cancelButton_Click(object a, EventArgs e) {
    object[] A_1 = new object[]{
      this,
      a,
      e
    };
    MethodInvoker b = ResourceLoader.atr();
    System.IO.Stream c = ResourceLoader.ats();
    string d = "dXRm]T:_aJ";
    object[] f = A_1;
    b.azp(c, d, f);
  }

  void StartWork() {
    object[] A_0 = new object[]{
      this
    };
    MethodInvoker b = ResourceLoader.atr();
    System.IO.Stream c = ResourceLoader.ats();
    string d = "k'3MjT:_aJ";
    object[] e = A_0;
    b.azp(c, d, e);
  }

  void StopWork() {
    object[] A_0 = new object[]{
      this
    };
    MethodInvoker b = ResourceLoader.atr();
    System.IO.Stream c = ResourceLoader.ats();
    string d = "b]f\\OT:_aJ";
    object[] e = A_0;
    b.azp(c, d, e);
  }

  void AppendMessage(string message) {
    object[] A_1 = new object[]{
      this,
      message
    };
    MethodInvoker b = ResourceLoader.atr();
    System.IO.Stream c = ResourceLoader.ats();
    string d = "<L'/JT:_aJ";
    object[] e = A_1;
    b.azp(c, d, e);
  }

  WorkResult RunWork(bool toDisk, BackgroundWorker worker, DoWorkEventArgs e) {
    object[] A_3 = new object[]{
      this,
      toDisk,
      worker,
      e
    };
    return (WorkResult)ResourceLoader.atr().brs(ResourceLoader.ats(), "", A_3);
  }

  bool ReadStep(BackgroundWorker worker, DoWorkEventArgs e) {
    object[] A_2 = new object[]{
      this,
      worker,
      e
    };
    return (bool)ResourceLoader.atr().brs(ResourceLoader.ats(), "", A_2);
  }

  bool WriteStep(BackgroundWorker worker, DoWorkEventArgs e) {
    object[] A_2 = new object[]{
      this,
      worker,
      e
    };
    return (bool)ResourceLoader.atr().brs(ResourceLoader.ats(), "", A_2);
  }

  void ReadData(BackgroundWorker worker, DoWorkEventArgs e) {
    object[] A_2 = new object[]{
      this,
      worker,
      e
    };
    MethodInvoker b = ResourceLoader.atr();
    System.IO.Stream c = ResourceLoader.ats();
    string d = ">_ScAT:_aJ";
    object[] f = A_2;
    b.azp(c, d, f);
  }

  void WriteData(BackgroundWorker worker, DoWorkEventArgs e) {
    object[] A_2 = new object[]{
      this,
      worker,
      e
    };
    MethodInvoker b = ResourceLoader.atr();
    System.IO.Stream c = ResourceLoader.ats();
    string d = "I\"S#_T:_aJ";
    object[] f = A_2;
    b.azp(c, d, f);
  }

  bool VerifyStep(BackgroundWorker worker, DoWorkEventArgs e) {
    object[] A_2 = new object[]{
      this,
      worker,
      e
    };
    return (bool)ResourceLoader.atr().brs(ResourceLoader.ats(), "", A_2);
  }

  bool ConfirmCancel() {
    object[] A_0 = new object[]{
      this
    };
    return (bool)ResourceLoader.atr().brs(ResourceLoader.ats(), "", A_0);
  }

  void worker_DoWork(object a, DoWorkEventArgs e) {
    object[] A_1 = new object[]{
      this,
      a,
      e
    };
    MethodInvoker b = ResourceLoader.atr();
    System.IO.Stream c = ResourceLoader.ats();
    string d = "3PD#VT:_aJ";
    object[] f = A_1;
    b.azp(c, d, f);
  }

  void worker_RunWorkerCompleted(object a, RunWorkerCompletedEventArgs e) {
    object[] A_1 = new object[]{
      this,
      a,
      e
    };
    MethodInvoker b = ResourceLoader.atr();
    System.IO.Stream c = ResourceLoader.ats();
    string d = "B\"FS+T:_aJ";
    object[] f = A_1;
    b.azp(c, d, f);
  }

  void worker_ProgressChanged(object a, ProgressChangedEventArgs e) {
    object[] A_1 = new object[]{
      this,
      a,
      e
    };
    MethodInvoker b = ResourceLoader.atr();
    System.IO.Stream c = ResourceLoader.ats();
    string d = "\"Lt%qT:_aJ";
    object[] f = A_1;
    b.azp(c, d, f);
  }

  bool HandleStatus(object A_0, SettingsForm2.StatusChangedArgs A_1) {
    object[] A_2 = new object[]{
      this,
      A_0,
      A_1
    };
    return (bool)ResourceLoader.atr().brs(ResourceLoader.ats(), "", A_2);
  }

  protected override void Dispose(bool disposing) {
    object[] A_0 = new object[]{
      this,
      disposing
    };
    MethodInvoker b = ResourceLoader.atr();
    System.IO.Stream c = ResourceLoader.ats();
    string d = "&4`@bT:_aJ";
    object[] e = A_0;
    b.azp(c, d, e);
  }

  void InitializeComponent() {
    object[] A_0 = new object[]{
      this
    };
    MethodInvoker b = ResourceLoader.atr();
    System.IO.Stream c = ResourceLoader.ats();
    string d = "]UtdfT:_aJ";
    object[] e = A_0;
    b.azp(c, d, e);
  }

  static void CreateRemoteCaller(ref RemoteCaller A_0) {
    object[] A_1 = new object[]{
      A_0
    };
    MethodInvoker b = ResourceLoader.atr();
    System.IO.Stream c = ResourceLoader.ats();
    try {
      b.azp(c, "", A_1);
    } finally {
      A_0 = (RemoteCaller)A_1[0];
    }
  }

  void InitializeForm(bool bmp) {
    object[] A_1 = new object[]{
      this,
      bmp
    };
    MethodInvoker b = ResourceLoader.atr();
    System.IO.Stream c = ResourceLoader.ats();
    string d = "]18KcT:_aJ";
    object[] e = A_1;
    b.azp(c, d, e);
  }

  sealed class StatusChangedArgs : EventArgs {
    string message;
    et handler;
    public StatusChangedArgs(string msg, et inc) {
      Initialize(msg, inc);
    }

    void Initialize(string msg, et inc) {
      object[] A_2 = new object[]{
        this,
        msg,
        inc
      };
      MethodInvoker b = ResourceLoader.atr();
      System.IO.Stream c = ResourceLoader.ats();
      string d = "ca048T:_aJ";
      object[] e = A_2;
      b.azp(c, d, e);
    }
  }

  delegate bool ValidateArgsHandler(object sender, SettingsForm2.StatusChangedArgs e);
}
