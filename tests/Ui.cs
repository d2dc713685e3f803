using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConvertExcelToVideo4dots.Tests
{
    /// <summary>
    /// Drives frmMain as a user does: its handlers, its controls and the dialogs it opens.
    /// </summary>
    static class Ui
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static frmMain Start()
        {
            frmMain f = new frmMain();
            f.Show();
            Application.DoEvents();
            return f;
        }

        public static T Get<T>(frmMain f, string field)
        {
            return (T)typeof(frmMain).GetField(field, All).GetValue(f);
        }

        public static void Call(frmMain f, string handler, EventArgs e = null)
        {
            typeof(frmMain).GetMethod(handler, All).Invoke(f, new object[] { null, e ?? EventArgs.Empty });
        }

        public static void Pick(frmMain f, string handler, string item)
        {
            Call(f, handler, new ToolStripItemClickedEventArgs(new ToolStripMenuItem(item)));
        }

        /// <summary>
        /// Runs the action and answers each modal dialog that opens meanwhile; returns the text
        /// of each (the message of a frmMessage or a MessageBox, else the title).
        /// </summary>
        public static List<string> Dialogs(Action action, Action<Form> answer)
        {
            List<string> seen = new List<string>();
            HashSet<Form> answered = new HashSet<Form>();
            Timer t = new Timer();
            t.Interval = 200;
            t.Tick += (s, e) =>
            {
                foreach (Form d in Application.OpenForms.Cast<Form>().Where(d => d.Modal && answered.Add(d)).ToArray())
                {
                    frmMessage m = d as frmMessage;
                    FieldInfo box = d.GetType().GetField("msgbox_text", All);
                    seen.Add(m != null ? m.txtMsg.Text : box != null ? (string)box.GetValue(d) : d.Text);
                    answer(d);
                }
            };
            t.Start();
            try { action(); }
            finally { t.Stop(); }
            return seen;
        }

        /// <summary>
        /// Types a path into a file dialog's name box (when it has one) and presses a button.
        /// </summary>
        public static void Press(Form d, string button, string path = null)
        {
            ComboBox name = d.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).FirstOrDefault();
            if (path != null && name != null)
                name.Text = path;
            d.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
        }

        /// <summary>
        /// Presses Convert, answers the closing message and returns what it said.
        /// </summary>
        public static string Convert(frmMain f)
        {
            return Dialogs(() =>
            {
                Call(f, "tsbConvert_Click");
                WaitUntil(() => Get<ToolStrip>(f, "tsMain").Enabled);
            }, d => Press(d, "OK")).Single();
        }

        public static void WaitUntil(Func<bool> done)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(sw.Elapsed.TotalSeconds < 120, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// A new folder holding an empty file for each name given (a name may hold a subfolder).
        /// </summary>
        public static string NewDir(params string[] emptyFiles)
        {
            string dir = Path.Combine(Path.GetTempPath(), "excel-to-video-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string name in emptyFiles)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dir, name)));
                File.WriteAllText(Path.Combine(dir, name), "");
            }
            return dir;
        }

        /// <summary>
        /// A real workbook with the given number of rows, made by LibreOffice from a CSV file.
        /// </summary>
        public static string Workbook(string dir, string name, int rows)
        {
            string csv = Path.Combine(dir, name + ".csv");
            File.WriteAllLines(csv, Enumerable.Range(1, rows).Select(i => "Row " + i + "," + i * 2));
            Run("soffice", "-env:UserInstallation=file://" + Path.GetTempPath() + "excel-to-video-tests/office --headless --convert-to xlsx --outdir \"" + dir + "\" \"" + csv + "\"");
            File.Delete(csv);
            return Path.Combine(dir, name + ".xlsx");
        }

        public static string Run(string filename, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(filename, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process p = Process.Start(info))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }
    }
}
