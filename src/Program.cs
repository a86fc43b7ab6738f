/*
 * Entry point that enables visual styles and runs one form chosen from the command line.
 */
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

    [Body("=\\GBZT:_aJ")]
    static void MainBody() {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        Application.Run(CreateForm(Environment.GetCommandLineArgs()));
    }

    /// <summary>
    /// The form named on the command line (args[1]), else the main window.
    /// </summary>
    internal static Form CreateForm(string[] args) {
        // Environment.GetCommandLineArgs puts the program path at index 0, so args[1] is the first
        // real argument. Matching is case-sensitive: "SettingsForm2 bmp" passes true, and no
        // argument or an unknown name opens MainForm.
        switch (args.Length > 1 ? args[1] : "") {
            case "ConsoleForm": return new ConsoleForm();
            case "SerialForm": return new SerialForm();
            case "SettingsForm": return new SettingsForm();
            case "SettingsForm2": return new SettingsForm2(args.Length > 2 && args[2] == "bmp");
            case "GridEditorForm": return new GridEditorForm();
            default: return new MainForm();
        }
    }
}
