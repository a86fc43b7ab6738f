/*
 * Stores each form's control values as name=value lines in a text file named after the form, in an
 * App folder under the user's application data. Load reads the file through Read and writes
 * matching values into controls. Save collects the given controls' values and replaces the whole
 * file through Write, so a key not among the saved controls is dropped.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// The program's settings folder: one plain name=value text file a form.
/// </summary>
internal static class SettingsFile
{
    public static string Folder
    {
        get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "App"); }
    }

    public static Dictionary<string, string> Read(string name)
    {
        Dictionary<string, string> values = new Dictionary<string, string>();
        string path = Path.Combine(Folder, name + ".txt");
        if (File.Exists(path))
        {
            foreach (string line in File.ReadAllLines(path))
            {
                // Splits at the first '=', so "a=b=c" gives key a and value b=c; a line with no
                // '=' or starting with one is skipped, and a repeated key keeps its last value.
                int i = line.IndexOf('=');
                if (i > 0)
                    values[line.Substring(0, i)] = line.Substring(i + 1);
            }
        }
        return values;
    }

    public static void Write(string name, Dictionary<string, string> values)
    {
        List<string> lines = new List<string>();
        foreach (KeyValuePair<string, string> pair in values)
            lines.Add(pair.Key + "=" + pair.Value);
        Directory.CreateDirectory(Folder);
        File.WriteAllLines(Path.Combine(Folder, name + ".txt"), lines.ToArray());
    }

    /// <summary>Puts the saved values into the controls, by their names; a number out of range or a choice not among the items is left as it is.</summary>
    public static void Load(string name, params Control[] controls)
    {
        Dictionary<string, string> values = Read(name);
        foreach (Control control in controls)
        {
            string text;
            decimal number;
            if (!values.TryGetValue(control.Name, out text))
                continue;
            NumericUpDown numeric = control as NumericUpDown;
            ComboBox combo = control as ComboBox;
            if (numeric != null)
            {
                // The invariant culture matches how Save writes numbers; a value outside Minimum
                // to Maximum is skipped because setting it would throw.
                if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out number) && number >= numeric.Minimum && number <= numeric.Maximum)
                    numeric.Value = number;
            }
            else if (combo != null)
            {
                if (combo.Items.Contains(text))
                    combo.SelectedItem = text;
            }
            else
                control.Text = text;
        }
    }

    public static void Save(string name, params Control[] controls)
    {
        Dictionary<string, string> values = new Dictionary<string, string>();
        foreach (Control control in controls)
        {
            NumericUpDown numeric = control as NumericUpDown;
            // Numbers are written in the invariant culture so the decimal separator reads back the
            // same under any locale; a combo box saves its Text.
            values[control.Name] = numeric != null ? numeric.Value.ToString(CultureInfo.InvariantCulture) : control.Text;
        }
        Write(name, values);
    }
}
