using System.Windows.Forms;
using ConvertExcelToVideo4dots.Properties;

namespace ConvertExcelToVideo4dots
{
    /// <summary>
    /// The output folders chosen before, kept in the settings and listed in the main window's
    /// cmbOutputDir above the default "Same Location".
    /// </summary>
    public static class OutputFolderHelper
    {
        public static void SaveOutputFolder(string path)
        {
            Settings.Default.OutputFolders = RecentPaths.AddToTop(Settings.Default.OutputFolders, path);
            ShowOutputFolders(path);
        }

        public static void ShowOutputFolders(string selected)
        {
            ComboBox cmb = frmMain.Instance.cmbOutputDir;
            cmb.Items.Clear();
            if (Settings.Default.OutputFolders != null)
            {
                foreach (string p in Settings.Default.OutputFolders)
                    cmb.Items.Add(p);
            }
            cmb.Items.Add(TranslateHelper.Translate("Same Location"));
            cmb.SelectedItem = selected;
        }
    }
}
