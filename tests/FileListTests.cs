/*
 * Checks how workbooks get into the main form's list and leave it. The paths covered are the grid
 * bound to the form's table, the file dialog, the recent-file and recent-folder menus, import
 * lists, drag and drop, and both remove buttons. Files that are not workbooks, missing folders and
 * list lines that match nothing are reported in a dialog instead of being added. The total label
 * follows each change.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ConvertExcelToVideo4dots.Properties;
using Xunit;

namespace ConvertExcelToVideo4dots.Tests
{
    public class FileListTests
    {
        static string[] Listed(frmMain f)
        {
            // Compares file names only, because every test uses a fresh temporary folder whose
            // full path differs from run to run.
            return f.dt.Rows.Cast<DataRow>().Select(r => Path.GetFileName(r["FilePath"].ToString())).ToArray();
        }

        static string Total(frmMain f)
        {
            return Ui.Get<Label>(f, "lblTotFiles").Text;
        }

        [Fact]
        public void Start_BindsTheGridAndShowsTheSavedChoices()
        {
            Settings.Default.FFMPEG64Bit = 2;
            using (frmMain f = Ui.Start())
            {
                DataGridView grid = Ui.Get<DataGridView>(f, "dgvData");
                Assert.Same(f.dt, grid.DataSource);
                Assert.Equal(new[] { "Filepath", "WindowsTitle", "Status", "Perc", "OutPath" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
                Assert.Equal("Total: 0 Files", Total(f));
                Assert.Equal("Same Location", f.cmbOutputDir.Text);
                Assert.True(Ui.Get<ToolStripMenuItem>(f, "x32ToolStripMenuItem").Checked);
                Assert.False(Ui.Get<ToolStripMenuItem>(f, "x64ToolStripMenuItem").Checked);
            }
        }

        [Fact]
        public void AddFiles_FromTheDialogAndTheRecentList_ReportsWhatIsNoWorkbook()
        {
            string dir = Ui.NewDir("a.xlsx", "b.xls", "c.xlsm", "notes.txt");
            using (frmMain f = Ui.Start())
            {
                // The first dialog answered is the file picker, which gets the folder and then the
                // two quoted names in one entry. The error dialog that follows is closed with OK.
                var seen = Ui.Dialogs(() => Ui.Call(f, "tsdbAddFile_ButtonClick"),
                    d =>
                    {
                        if (d is frmError)
                        {
                            Ui.Press(d, "OK");
                            return;
                        }
                        Ui.Press(d, "Open", dir);
                        Ui.Press(d, "Open", "\"a.xlsx\" \"notes.txt\"");
                    });
                Assert.Equal(new[] { "a.xlsx" }, Listed(f));
                // Only a.xlsx is added, and notes.txt is named in the last dialog's text, so a
                // mixed pick keeps its valid workbooks.
                Assert.Contains("Not an Excel workbook: " + Path.Combine(dir, "notes.txt"), seen.Last());
                // WindowsTitle holds the file name without its extension.
                Assert.Equal("a", f.dt.Rows[0]["WindowsTitle"]);

                Ui.Pick(f, "tsdbAddFile_DropDownItemClicked", Path.Combine(dir, "b.xls"));
                // Picking a.xlsx again adds no second row. The recent menu puts the latest pick at
                // the top and lists b.xls only once.
                Ui.Pick(f, "tsdbAddFile_DropDownItemClicked", Path.Combine(dir, "a.xlsx"));
                Assert.Equal(new[] { "a.xlsx", "b.xls" }, Listed(f));
                Assert.Equal("Total: 2 Files", Total(f));
                ToolStripSplitButton recent = Ui.Get<ToolStripSplitButton>(f, "tsdbAddFile");
                Assert.Equal(Path.Combine(dir, "a.xlsx"), recent.DropDownItems[0].Text);
                Assert.Equal(1, recent.DropDownItems.Cast<ToolStripItem>().Count(i => i.Text == Path.Combine(dir, "b.xls")));
            }
        }

        [Fact]
        public void AddFolder_AddsEveryWorkbookBelowIt_AndReportsAMissingFolder()
        {
            string dir = Ui.NewDir("a.xlsx", "sub/b.xlsm", "notes.txt");
            using (frmMain f = Ui.Start())
            {
                // Picking a folder from the recent menu also searches its subfolders and skips
                // files that are not workbooks.
                Ui.Pick(f, "tsdbAddFolder_DropDownItemClicked", dir);
                // Sorted before comparing, so the test does not depend on the order in which the
                // folder and its subfolder are read.
                Assert.Equal(new[] { "a.xlsx", "b.xlsm" }, Listed(f).OrderBy(n => n));
                Assert.Equal("Total: 2 Files", Total(f));

                var seen = Ui.Dialogs(() => Ui.Pick(f, "tsdbAddFolder_DropDownItemClicked", dir + "/gone"), d => Ui.Press(d, "OK"));
                Assert.Contains("Folder not found: " + dir + "/gone", seen.Single());
            }
        }

        [Fact]
        public void ImportList_SkipsComments_AddsQuotedAndRelativePaths_ReportsTheRest()
        {
            string dir = Ui.NewDir("a.xlsx", "sub/b.xlsx", "sub/c.xlsx", "more/d.xlsx");
            string list = Path.Combine(dir, "list.txt");
            // Each line tests one rule: a leading # marks a comment, quotes around a path are
            // dropped, a relative path is taken from the list's own folder, text after << becomes
            // the row's Code, a path that matches nothing is reported, and AddFolder= adds a whole
            // folder.
            File.WriteAllLines(list, new[] { "# sub/c.xlsx", "\"" + Path.Combine(dir, "a.xlsx") + "\"", "sub/b.xlsx<<\"x y\"", "missing.xlsx", "AddFolder=more<<-q" });
            using (frmMain f = Ui.Start())
            {
                var seen = Ui.Dialogs(() => Ui.Call(f, "tsdbImportList_Click"), d => Ui.Press(d, d is frmMessage ? "OK" : "Open", list));
                Assert.Equal(new[] { "a.xlsx", "b.xlsx", "d.xlsx" }, Listed(f));
                // The quotes around x y are removed before it is stored, and a line with no <<
                // gets an empty code.
                Assert.Equal(new[] { "", "x y", "-q" }, f.dt.Rows.Cast<DataRow>().Select(r => r["Code"]));
                // All failures come in one frmMessage, with each line ending in CRLF; here only
                // missing.xlsx fails.
                Assert.Equal("No file or folder found for: " + Path.Combine(dir, "missing.xlsx") + "\r\n", seen.Last());

                f.dt.Rows.Clear();
                // Reopening the same list from its recent menu adds the same three files and moves
                // the list to the top of that menu.
                Ui.Dialogs(() => Ui.Pick(f, "tsdbImportList_DropDownItemClicked", list), d => Ui.Press(d, "OK"));
                Assert.Equal(new[] { "a.xlsx", "b.xlsx", "d.xlsx" }, Listed(f));
                Assert.Equal(list, Ui.Get<ToolStripSplitButton>(f, "tsdbImportList").DropDownItems[0].Text);
            }
        }

        [Fact]
        public void Remove_TheSelectedFiles_ThenAllAfterTheQuestion()
        {
            string dir = Ui.NewDir("a.xlsx", "b.xlsx", "c.xlsx");
            using (frmMain f = Ui.Start())
            {
                foreach (string name in new[] { "a.xlsx", "b.xlsx", "c.xlsx" })
                    f.AddFile(Path.Combine(dir, name));
                DataGridView grid = Ui.Get<DataGridView>(f, "dgvData");
                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                // Removes only the selected row, and the grid, being bound to the table, drops it
                // as well.
                Ui.Call(f, "tsbDeleteFiles_Click");
                Assert.Equal(new[] { "a.xlsx", "c.xlsx" }, Listed(f));
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal("Total: 2 Files", Total(f));

                Ui.Dialogs(() => Ui.Call(f, "tsbDeleteAllFiles_Click"), d => Ui.Press(d, "No"));
                Assert.Equal(2, f.dt.Rows.Count);
                Ui.Dialogs(() => Ui.Call(f, "tsbDeleteAllFiles_Click"), d => Ui.Press(d, "Yes"));
                Assert.Empty(f.dt.Rows);
                Assert.Equal("Total: 0 Files", Total(f));
            }
        }

        [Fact]
        public void Drop_AddsFilesAndFolders()
        {
            string dir = Ui.NewDir("a.xlsx", "sub/b.xlsx");
            using (frmMain f = Ui.Start())
            {
                // The drop mixes a file, a folder and a path that does not exist. The missing path
                // is skipped, and since no dialog is answered here, none may open.
                DataObject data = new DataObject(DataFormats.FileDrop, new[] { Path.Combine(dir, "a.xlsx"), Path.Combine(dir, "sub"), Path.Combine(dir, "none") });
                Ui.Call(f, "dgvData_DragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                Assert.Equal(new[] { "a.xlsx", "b.xlsx" }, Listed(f));
                Assert.Equal("Total: 2 Files", Total(f));
            }
        }
    }
}
