using System;
using System.Windows.Forms;

static class Program {


    /// <summary>
    /// アプリケーションのメイン エントリ ポイントです。
    /// </summary>
    [STAThread]
    static void Main() {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "=\\GBZT:_aJ", null);
    }
}
