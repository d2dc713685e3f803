/*
 * Runs frmMain until its window closes, then saves the user settings once, so changes from the
 * session are kept.
 */
using System;
using System.Windows.Forms;
using ConvertExcelToVideo4dots.Properties;

namespace ConvertExcelToVideo4dots
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
            Settings.Default.Save();
        }
    }
}
