/*
 * Each Add method rebuilds one settings list with AddToTop, stores it back and then redraws all
 * three drop-downs through ShowRecentPaths. The settings lists are the only record of the order
 * shown. Because ShowRecentPaths reads controls through frmMain.Instance, it works only once the
 * main window exists.
 */
using System.Collections.Specialized;
using System.Windows.Forms;
using ConvertExcelToVideo4dots.Properties;

namespace ConvertExcelToVideo4dots
{
    /// <summary>
    /// The recent files, folders and import lists, kept in the settings and shown in the drop-downs
    /// of the toolbar's split buttons.
    /// </summary>
    public static class RecentPaths
    {
        public static void AddRecentFile(string path)
        {
            Settings.Default.RecentFiles = AddToTop(Settings.Default.RecentFiles, path);
            ShowRecentPaths();
        }

        public static void AddRecentFolder(string path)
        {
            Settings.Default.RecentFolders = AddToTop(Settings.Default.RecentFolders, path);
            ShowRecentPaths();
        }

        public static void AddRecentImportList(string path)
        {
            Settings.Default.RecentImportLists = AddToTop(Settings.Default.RecentImportLists, path);
            ShowRecentPaths();
        }

        /// <summary>
        /// Newest first, no repeats, at most 10.
        /// </summary>
        public static StringCollection AddToTop(StringCollection list, string path)
        {
            // The new path always goes first, even if it was already in the list.
            StringCollection paths = new StringCollection();
            paths.Add(path);
            // A null list, which is what the settings return before anything is saved, yields a
            // one-item collection.
            if (list != null)
            {
                foreach (string p in list)
                {
                    // Older copies of the path are skipped, and nothing is added once 10 entries
                    // are reached. For example, adding b to [a, b, c] gives [b, a, c].
                    if (p != path && paths.Count < 10)
                        paths.Add(p);
                }
            }
            return paths;
        }

        public static void ShowRecentPaths()
        {
            ShowRecent(frmMain.Instance.tsdbAddFile, Settings.Default.RecentFiles);
            ShowRecent(frmMain.Instance.tsdbAddFolder, Settings.Default.RecentFolders);
            ShowRecent(frmMain.Instance.tsdbImportList, Settings.Default.RecentImportLists);
        }

        private static void ShowRecent(ToolStripSplitButton button, StringCollection list)
        {
            // Clearing first stops items from an earlier call from piling up. A null list leaves
            // the drop-down empty.
            button.DropDownItems.Clear();
            if (list != null)
            {
                foreach (string p in list)
                    button.DropDownItems.Add(p);
            }
        }
    }
}
