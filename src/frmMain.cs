/*
 * Main window that gathers Excel workbooks into a DataTable bound to a grid, then converts them
 * one at a time on a background worker. Files arrive through the add-file and add-folder buttons,
 * their drop-down items, or an import list. Every route ends in AddFile, which checks, makes
 * absolute and de-duplicates each path, and collects problems in SilentAddErr so each batch shows
 * a single dialog. The convert button takes the grid's rows and hands them, with a VideoConverter,
 * to bwConvert; the worker reports each row's status back, so dt and the progress panel are only
 * changed on the UI thread. Conversion failures and error lines from the ffmpeg process are
 * gathered in Err and shown when the worker completes, and cancelling sets OperationStopped and
 * kills psFFMpeg.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ConvertExcelToVideo4dots
{
    public partial class frmMain : CustomForm
    {
        #region Local Variables

        public System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.Timer timer2;
        public System.Windows.Forms.Timer timer3;

        private Label lblTotFiles;
        private GroupBox grpOutputFolder;
        public ComboBox cmbOutputDir;
        private Button btnBrowseOutputDir;
        private Button btnOpenOutputDir;
        private ContextMenuStrip cmsFiles;
        private ToolStripMenuItem cmsFilesRemove;
        private ToolStripMenuItem cmsFilesRemoveAll;
        private ToolStripMenuItem cmsFilesItem3;
        private ToolStripMenuItem cmsFilesItem4;
        private ToolStripMenuItem cmsFilesItem5;
        private ToolStripMenuItem cmsFilesItem6;
        private ToolStripSeparator cmsFilesSeparator1;
        private ToolStripMenuItem cmsFilesItem7;
        private ToolStripButton tsbConvert;
        private ToolStripSeparator tsSeparator1;
        public ToolStripSplitButton tsdbImportList;
        public ToolStripSplitButton tsdbAddFolder;
        private ToolStripSeparator tsSeparator2;
        private ToolStripButton tsbDeleteFiles;
        public ToolStripSplitButton tsdbAddFile;
        private BackgroundWorker bwConvert;
        private OpenFileDialog dlgOpenFile;
        private FolderBrowserDialog fbdMain;
        private ToolStrip tsMain;
        private MenuStrip mnuMain;
        private ToolStripMenuItem mnuOptions;
        private ToolStripMenuItem mnuItem2;
        private ToolStripMenuItem mnuItem3;
        private ToolStripMenuItem mnuItem4;
        private ToolStripSeparator mnuSeparator1;
        private ToolStripMenuItem mnuItem5;
        private ToolStripMenuItem mnuItem6;
        private ToolStripMenuItem mnuItem7;
        private ToolStripMenuItem mnuItem8;
        private ToolStripMenuItem mnuItem9;
        private ToolStripMenuItem mnuItem10;
        private ToolStripMenuItem mnuItem11;
        private ToolStripMenuItem mnuItem12;
        private ToolStripMenuItem mnuItem13;
        private ToolStripMenuItem mnuItem14;
        private ToolStripMenuItem mnuItem15;
        private ToolStripMenuItem mnuItem16;
        private ToolStripMenuItem mnuItem17;
        private ToolStripMenuItem mnuItem18;
        private ToolStripMenuItem mnuItem19;
        private ToolStripMenuItem mnuItem20;
        private ToolStripMenuItem mnuItem21;
        private ToolStripMenuItem mnuItem22;
        private ToolStripMenuItem mnuItem23;
        private ToolStripMenuItem mnuItem24;
        private ToolStripMenuItem mnuItem25;
        private ToolStripMenuItem mnuItem26;
        private ToolStripMenuItem mnuItem27;
        private ToolStripMenuItem mnuItem28;
        private DataGridView dgvData;
        private Label lblOutputDir;
        private Label lblBackgroundMusic;
        private Label lblStayDuration;
        public ComboBox cmbBackgroundMusic;
        private Button btnBrowseMusic;
        public ComboBox cmbImageTransition;
        private Label lblImageTransition;
        private GroupBox grpVideoOptions;
        public NumericUpDown nudStayDuration;
        public CheckBox chkLookBackgroundMusic;
        private ToolStripMenuItem mnuItem29;
        private ToolStripMenuItem mnuItem30;
        private TabControl tabControl1;
        private TabPage tabFiles;
        private TabPage tabOptions;
        private FlowLayoutPanel flpProgress;
        private ProgressBar pbProgress;
        private Button btnCancel;
        private TextBox txtProgress;
        private Label lblProgress;
        private ToolStripMenuItem mnuItem31;
        public CheckBox chkOverwrite;
        private DataGridViewTextBoxColumn colFilepath;
        private DataGridViewTextBoxColumn colWindowsTitle;
        private DataGridViewTextBoxColumn colStatus;
        private DataGridViewTextBoxColumn colPerc;
        private DataGridViewTextBoxColumn colOutPath;
        private Label lblSeconds;
        private Label lblInfo;
        private ToolStripMenuItem mnuItem32;

        public List<SlideExceptionSlide> SlideExceptions = new List<SlideExceptionSlide>();

        // This flag indicates if we are adding DIRECTLY in code (Used in AddFolder, AddFile)
        // In this case we do not add to DataTable but we directly add to Grid
        public bool SilentAdd = false;
        /// <summary>
        /// Accumulates one message per rejected file, folder or list line, each ending in \r\n;
        /// every add handler clears it before a batch and shows it afterwards if it is non-empty.
        /// </summary>
        public string SilentAddErr = "";

        /// <summary>
        /// Set by btnCancel_Click on the UI thread and read by bwConvert_DoWork on the worker
        /// thread.
        /// </summary>
        public bool OperationStopped = false;
        public bool OperationPaused = false;

        /// <summary>
        /// Collects conversion failures from bwConvert_DoWork and error lines from ffmpeg's
        /// standard error; it is reset at each convert start and shown by
        /// bwConvert_RunWorkerCompleted when non-empty.
        /// </summary>
        public string Err = "";
        private string tmpFile = "";
        private bool HashingCancelled = false;
        private bool CloseNext = false;
        public string FirstOutputDocument = "";

        public int[] de = new int[5];

        /// <summary>
        /// The ffmpeg process built by CreateFFMpegProcess; btnCancel_Click kills it to end the
        /// file in progress.
        /// </summary>
        public Process psFFMpeg = null;
        /// <summary>
        /// Every standard-error line from ffmpeg, appended with \r\n; it is not cleared in this
        /// class.
        /// </summary>
        public string LastFFMpegOutput = "";
        private int lastperc = 0;
        /// <summary>
        /// True after a cancel, so error lines ffmpeg writes afterwards are kept out of Err.
        /// </summary>
        private bool LastConvertCancelled = false;

        private string sOutputexception = "";
        private string mainCurrFile = "";

        #pragma warning disable CA1416
        /// <summary>
        /// The file list: one row per workbook with the seven string columns added in the
        /// constructor. The grid is bound to it, so adding or removing rows here changes the grid.
        /// </summary>
        public DataTable dt = new DataTable("All");
        #pragma warning restore CA1416

        private bool RefreshRefs = false;
        private bool ReturnValue = false;
        
        BackgroundWorker backgroundWorker1 = new BackgroundWorker();

        private ToolStripMenuItem x64ToolStripMenuItem;
        private ToolStripMenuItem x32ToolStripMenuItem;
        private FlowLayoutPanel flpnlModifiedSlides;
        private TextBox txtModifiedSlideFilepath;
        private Button btnViewSettings;
        private ProgressBar pgbrLoadSlides;
        private Button btnOutputFormats;
        #endregion

        #region Initialization

        /// <summary>
        /// Set by the constructor so other classes can reach the form.
        /// </summary>
        public static frmMain Instance = null;

        private IContainer components = null;

        public frmMain()
		{
			InitializeComponent();
            
            // We set static member
            frmMain.Instance = this;

            // Column order here must match the value order in AddFile's dt.Rows.Add call, which
            // fills the columns by position.
            dt.Columns.Add("FilePath");
            dt.Columns.Add("StorageDir");
            dt.Columns.Add("Status");
            dt.Columns.Add("Code");
            dt.Columns.Add("Perc");
            dt.Columns.Add("OutPath");
            dt.Columns.Add("WindowsTitle");

            dgvData.AutoGenerateColumns = false;

            for (int i = 0; i < de.Length; i++)
            {
                de[i] = 0;
            }

		}

        private void frmMain_Load(object sender, EventArgs e)
        {
            // dt has its columns only once the constructor has run, so the grid is bound here.
            this.dgvData.DataSource = dt;
            RecentPaths.ShowRecentPaths();
            OutputFolderHelper.ShowOutputFolders(TranslateHelper.Translate("Same Location"));
            // A setting of 1 checks x64 and 2 checks x32; any other stored value leaves both
            // unchecked, while CreateFFMpegProcess treats every value but 1 as the 32-bit build.
            this.x64ToolStripMenuItem.Checked = Properties.Settings.Default.FFMPEG64Bit == 1;
            this.x32ToolStripMenuItem.Checked = Properties.Settings.Default.FFMPEG64Bit == 2;
            // Assigning IsModified refreshes the file-count label, so the label shows 0 files at
            // start.
            this.IsModified = false;
        }

        #endregion

        #region Extended operations

        private void tsbConvert_Click(object sender, EventArgs e)
        {
            if (dt.Rows.Count == 0)
            {
                Common.ShowMessage("Please add files first !");
                return;
            }
            // When the second tab is selected, its slide edits are saved before the run starts.
            if (this.tabControl1.SelectedIndex == 1)
            {
                SaveModifiedSlides();
            }
            OperationStopped = false;
            LastConvertCancelled = false;
            Err = "";

            // The rows in grid order; the worker reports each change of a row back to this thread.
            List<DataRow> rows = new List<DataRow>();
            // Rows are read from the grid rather than dt, so conversion follows the grid's current
            // order, for example after the user sorts a column.
            foreach (DataGridViewRow r in this.dgvData.Rows)
            {
                rows.Add(((DataRowView)r.DataBoundItem).Row);
            }
            // Progress counts finished files, so the maximum is the file count; a list of 4 runs
            // from 0 / 4 to 4 / 4.
            this.pbProgress.Maximum = rows.Count;
            this.pbProgress.Value = 0;
            this.lblProgress.Text = "0 / " + rows.Count;
            this.flpProgress.Visible = true;
            // The toolbar is disabled so files can't be added or removed while the worker holds
            // references to the rows.
            this.tsMain.Enabled = false;
            // The converter and the row list travel as one object array, unpacked in
            // bwConvert_DoWork in the same order.
            bwConvert.RunWorkerAsync(new object[] { new VideoConverter(), rows });
        }

        /// <summary>
        /// Runs on a worker thread; it reads the rows but leaves every write to them to
        /// bwConvert_ProgressChanged.
        /// </summary>
        private void bwConvert_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] args = (object[])e.Argument;
            VideoConverter converter = (VideoConverter)args[0];
            List<DataRow> rows = (List<DataRow>)args[1];
            // The stop flag is checked only in the loop condition, so the file in progress
            // finishes or fails before the loop ends.
            for (int i = 0; i < rows.Count && !OperationStopped; i++)
            {
                string filepath = rows[i]["FilePath"].ToString();
                // Reported with i before the file starts, so the count stays at files done; the
                // empty Perc and OutPath clear values left by an earlier run.
                bwConvert.ReportProgress(i, new object[] { rows[i], "Converting", "", "" });
                try
                {
                    string outpath = converter.Convert(filepath, rows[i]["WindowsTitle"].ToString());
                    // Example with three files where the second throws: the count goes 0, 1, 1, 2,
                    // 2, 3 and the rows end as OK, Error, OK.
                    bwConvert.ReportProgress(i + 1, new object[] { rows[i], "OK", "100%", outpath });
                }
                catch (Exception ex)
                {
                    // Once stopped, the failing file is still marked Error on its row but is left
                    // out of Err, so it doesn't appear in the error dialog.
                    if (!OperationStopped)
                        Err += filepath + ": " + ex.Message + "\r\n";
                    bwConvert.ReportProgress(i + 1, new object[] { rows[i], "Error", "", "" });
                }
            }
        }

        /// <summary>
        /// The progress is the number of files done.
        /// </summary>
        private void bwConvert_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // UserState holds the row, Status, Perc and OutPath in that order, as built by
            // bwConvert_DoWork. ProgressPercentage carries the file count, not a percentage, and
            // must stay within pbProgress.Maximum.
            object[] state = (object[])e.UserState;
            DataRow row = (DataRow)state[0];
            row["Status"] = state[1];
            row["Perc"] = state[2];
            row["OutPath"] = state[3];
            this.pbProgress.Value = e.ProgressPercentage;
            this.lblProgress.Text = e.ProgressPercentage + " / " + this.pbProgress.Maximum;
            this.txtProgress.Text = row["FilePath"].ToString();
        }

        private void bwConvert_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.flpProgress.Visible = false;
            this.tsMain.Enabled = true;
            // A cancelled run with no collected errors still shows the finished message.
            if (Err != string.Empty)
            {
                frmError f = new frmError(TranslateHelper.Translate("Application_Name"), Err);
                f.ShowDialog(this);
            }
            else
            {
                Common.ShowMessage(TranslateHelper.Translate("Convert_Finished"));
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Both flags are set before the kill so that errors reported from this point on are
            // kept out of Err.
            OperationStopped = true;
            LastConvertCancelled = true;
            // A process that has not started or has already ended makes Kill throw.
            try
            {
                psFFMpeg.Kill();
            }
            catch { }
        }

        /// <summary>
        /// Builds a fresh ffmpeg process without starting it, first killing the previous one if it
        /// is still running; the calling thread sleeps 300 ms before and after that step, so each
        /// call blocks for at least 600 ms. The caller must set arguments, call Start and begin
        /// asynchronous reads of the redirected streams, or the DataReceived handlers are never
        /// called.
        /// </summary>
        public void CreateFFMpegProcess()
        {
            Thread.Sleep(300);
            try
            {
                if (psFFMpeg != null)
                {
                    if (psFFMpeg.HasExited == false)
                        psFFMpeg.Kill();
                }
            }
            catch { }
            Thread.Sleep(300);

            psFFMpeg = new Process();

            // Only a setting of 1 selects ffmpeg64.exe; 2 and any other value use ffmpeg.exe.
            if (Properties.Settings.Default.FFMPEG64Bit == 1)
                psFFMpeg.StartInfo.FileName = "ffmpeg64.exe";
            else
                psFFMpeg.StartInfo.FileName = "ffmpeg.exe";
            psFFMpeg.StartInfo.CreateNoWindow = true;
            psFFMpeg.StartInfo.UseShellExecute = false;
			
            // Redirection needs UseShellExecute to be false; each redirected line is raised as an
            // event to the handlers attached below.
            psFFMpeg.StartInfo.RedirectStandardError = true;
            psFFMpeg.StartInfo.RedirectStandardOutput = true;
            psFFMpeg.OutputDataReceived += new DataReceivedEventHandler(proc_OutputDataReceived);
            psFFMpeg.ErrorDataReceived += new DataReceivedEventHandler(proc_ErrorDataReceived);
            psFFMpeg.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

        }

        /// <summary>
        /// Called on a thread-pool thread for each line ffmpeg writes to standard error, and once
        /// more with null when the stream closes.
        /// </summary>
        void proc_ErrorDataReceived(object sendingProcess, DataReceivedEventArgs outLine)
        {
            string str = outLine.Data;

            Console.WriteLine(str);

            if (str != null)
            {
                // sOutputexception ends up holding the last non-null line.
                sOutputexception = str;
            }

            // The null end-of-stream call appends just a blank line.
            LastFFMpegOutput += str + "\r\n";

            Application.DoEvents();

            // The match ignores case, so a line such as "Error opening input" is added to Err;
            // such lines are appended with no separator between them.
            if (str != null && str.ToLower().StartsWith("error"))
            {
				if (LastConvertCancelled == false)
					Err += str;
            }
        }

        /// <summary>
        /// Lines from standard output are received but not kept.
        /// </summary>
        void proc_OutputDataReceived(object sendingProcess, DataReceivedEventArgs outLine)
        {

        }

        #endregion

        #region Cmdbar and MainMenu

        /// <summary>
        /// The getter returns the stored flag. Every assignment, true or false, also rewrites the
        /// file-count label from dt.Rows.Count, which is why the add and remove paths assign it
        /// after changing dt.
        /// </summary>
        private bool IsModified
        {
            get { return RefreshRefs;  }
            set
            {
                RefreshRefs = value;
                this.lblTotFiles.Text = TranslateHelper.Translate("While_TAB") + ": " + dt.Rows.Count + " " + TranslateHelper.Translate("Files_hint");
            }
        }

        private void tsdbAddFile_ButtonClick(object sender, EventArgs e)
        {
            this.dlgOpenFile.Filter = ConvertExcelToVideo4dots.lMain.FileType_Excel;
            this.dlgOpenFile.Multiselect = true;
            this.dlgOpenFile.FileName = "";

            if (this.dlgOpenFile.ShowDialog() == DialogResult.OK)
            {
                // Cleared once before the loop so problems with all selected files appear together
                // in one dialog after the cursor is restored.
                this.SilentAddErr = "";
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    for (int i = 0; i < this.dlgOpenFile.FileNames.Length ; i++)
                    {
                        AddFile(this.dlgOpenFile.FileNames[i]);
                        // Each chosen path goes into the recent list whether or not AddFile
                        // accepted it.
                        RecentPaths.AddRecentFile(this.dlgOpenFile.FileNames[i]);
                    }
                }
                finally
                {
                    this.Cursor = null;
                    if (this.SilentAddErr != string.Empty)
                    {
                        frmError f = new frmError(TranslateHelper.Translate("Application_Name"), this.SilentAddErr);
                        f.ShowDialog(this);
                    }
                }
            }
        }

        private void tsdbAddFile_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                SilentAddErr = "";
                // The clicked item's text is taken as the file path.
                AddFile(e.ClickedItem.Text);
                RecentPaths.AddRecentFile(e.ClickedItem.Text);
            }
            finally
            {
                this.Cursor = null;
                if (this.SilentAddErr != string.Empty)
                {
                    frmError f = new frmError(TranslateHelper.Translate("Application_Name"), this.SilentAddErr);
                    f.ShowDialog(this);
                }
            }
        }

        private void tsbDeleteFiles_Click(object sender, EventArgs e)
        {
            // Selection is by cell, so several selected cells can share a row; the IndexOf check
            // keeps each row once, so four cells across two rows remove two rows.
            DataGridViewSelectedCellCollection rows = dgvData.SelectedCells;
            List<DataGridViewRow> remrows = new List<DataGridViewRow>();
            for (int i = 0; i < rows.Count; i++)
            {
                if (remrows.IndexOf(dgvData.Rows[rows[i].RowIndex]) < 0)
                    remrows.Add(dgvData.Rows[rows[i].RowIndex]);
            }
            // Rows are collected first because removing a row from dt also removes the grid row,
            // which would shift the indexes of later cells.
            for (int i = 0; i < remrows.Count; i++ )
            {
                dt.Rows.Remove(((DataRowView)remrows[i].DataBoundItem).Row);
            }

            this.IsModified = true;
        }

        private void tsbDeleteAllFiles_Click(object sender, EventArgs e)
        {
            DialogResult rv = ConvertExcelToVideo4dots.lMain.MessageBox_QuestionYesNo(TranslateHelper.Translate("Application_Name"), TranslateHelper.Translate("What_RemoveAllFiles"));
            // Rows are cleared only on Yes; the label refresh below runs either way.
            if (rv == DialogResult.Yes) dt.Rows.Clear();

            this.IsModified = true;
        }

        private void tsdbAddFolder_ButtonClick(object sender, EventArgs e)
        {
            // Clearing SelectedPath keeps the previous choice from being preselected.
            fbdMain.SelectedPath = "";
            if (this.fbdMain.ShowDialog() == DialogResult.OK)
            {
                this.SilentAddErr = "";
                AddFolder(this.fbdMain.SelectedPath);
                RecentPaths.AddRecentFolder(this.fbdMain.SelectedPath);
                if (this.SilentAddErr != string.Empty)
                {
                    frmError f = new frmError(TranslateHelper.Translate("Application_Name"), this.SilentAddErr);
                    f.ShowDialog(this);
                }
            }
        }

        private void tsdbAddFolder_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            this.SilentAddErr = "";
            // The clicked item's text is taken as the folder path.
            AddFolder(e.ClickedItem.Text, "");
            RecentPaths.AddRecentFolder(e.ClickedItem.Text);

            if (this.SilentAddErr != string.Empty)
            {
                frmError f = new frmError(TranslateHelper.Translate("Application_Name"), this.SilentAddErr);
                f.ShowDialog(this);
            }
            
        }

        private static bool IsExcelFile(string filepath)
        {
            // Checks only the last extension and ignores case: "Book.XLSX" passes, while
            // "book.xlsx.bak" and a name with no extension fail.
            string ext = System.IO.Path.GetExtension(filepath).ToLower();
            return ext == ".xls" || ext == ".xlsx" || ext == ".xlsm";
        }

        /// <summary>
        /// Adds a workbook to dt; a file already listed is skipped. A missing or non-Excel file is
        /// reported in SilentAddErr.
        /// </summary>
        public bool AddFile(string filepath, string ExtraArgs = "")
        {
            // Existence is checked before type, so a missing file is reported as not found
            // whatever its extension.
            if (!System.IO.File.Exists(filepath))
            {
                this.SilentAddErr += TranslateHelper.Translate("Application_AddFileNotFound") + " " + filepath + "\r\n";
                return false;
            }
            if (!IsExcelFile(filepath))
            {
                this.SilentAddErr += TranslateHelper.Translate("Application_AddFileNotExcel") + " " + filepath + "\r\n";
                return false;
            }
            // Paths are made absolute before comparing, so a relative "book.xlsx" and its full
            // form count as one file. The comparison is case-sensitive, so two paths that differ
            // only in letter case are both added.
            filepath = System.IO.Path.GetFullPath(filepath);
            foreach (DataRow row in dt.Rows)
            {
                // A duplicate returns false with no entry in SilentAddErr, so adding an already
                // listed file does nothing visible.
                if (row["FilePath"].ToString() == filepath)
                    return false;
            }
            // FilePath, StorageDir, Status, Code, Perc, OutPath, WindowsTitle
            dt.Rows.Add(filepath, System.IO.Path.GetDirectoryName(filepath), "", ExtraArgs, "", "", System.IO.Path.GetFileNameWithoutExtension(filepath));
            // The row just added stores ExtraArgs in Code and the name without extension, for
            // example "Sales" for Sales.xlsx, as the WindowsTitle that bwConvert_DoWork passes to
            // the converter.
            this.IsModified = true;
            return true;
        }

        /// <summary>
        /// Adds every workbook in the folder and its subfolders.
        /// </summary>
        public void AddFolder(string folderpath, string ExtraArgs = "")
        {
            // A missing folder adds one message and nothing else.
            if (!System.IO.Directory.Exists(folderpath))
            {
                this.SilentAddErr += TranslateHelper.Translate("Application_AddFolderNotFound") + " " + folderpath + "\r\n";
                return;
            }
            // Every file under the folder and its subfolders is visited, but only Excel files
            // reach AddFile, so other files are skipped without messages.
            foreach (string filepath in System.IO.Directory.GetFiles(folderpath, "*", System.IO.SearchOption.AllDirectories))
            {
                if (IsExcelFile(filepath))
                    AddFile(filepath, ExtraArgs);
            }
        }

        public void ImportList(string listfilepath)
        {
            // Relative paths in the list resolve against the list file's folder because the
            // current directory is switched to it for each line; the saved directory d is restored
            // in finally.
            string d = System.Environment.CurrentDirectory;
            try
            {
                SilentAdd = true;
                using (System.IO.StreamReader file = new System.IO.StreamReader(listfilepath, Encoding.Default, true))
                {
                    string line;
                    while ((line = file.ReadLine()) != null)
                    {
                        // If prefixed with # then flag this line as a comment
                        if (line.StartsWith("#"))
                        {
                            continue;
                        }
                        string pt = line;
                        string ExtraArgs = "";
                        try
                        {
                            // A quoted line such as "C:\My Books\a.xlsx"<<x takes the text between
                            // the first two quotes as the path; with no closing quote the whole
                            // line stays the path.
                            if (line.StartsWith("\""))
                            {
                                int n = line.IndexOf("\"", 1);
                                if (n > 0)
                                    pt = line.Substring(1, n - 1);
                            }
                            else if (line.StartsWith("AddFolder="))
                            {
                                // The folder is the text after the prefix, up to "<<" if any.
                                int n = line.IndexOf("<<");
                                // For AddFolder=Docs<<y the path starts at index 10, the prefix
                                // length, and ends at the "<<" found at 14, giving "Docs".
                                pt = n > 0 ? line.Substring(10, n - 10) : line.Substring(10);
                            }
                            // A "<<" at index 0 is not treated as a separator, so such a line
                            // keeps empty ExtraArgs.
                            int p = line.IndexOf("<<");
                            if (p > 0)
                            {
                                ExtraArgs = line.Substring(p + 2);
                                // Only a plain line takes its path from the text before "<<", so
                                // book.xlsx<<opt gives "book.xlsx" and "opt".
                                if (!line.StartsWith("\""))
                                    if (!line.StartsWith("AddFolder="))
                                        pt = line.Substring(0, p);
                                // Arguments wrapped in quotes are unwrapped, so "opt" in quotes
                                // becomes opt, and a bare pair of quotes becomes empty.
                                if ((ExtraArgs.StartsWith("\"") && ExtraArgs.EndsWith("\"")) || (ExtraArgs.StartsWith("AddFolder=") && ExtraArgs.EndsWith("AddFolder=")))
                                    if (ExtraArgs.Length == 2)
                                        ExtraArgs = "";
                                    else
                                        ExtraArgs = ExtraArgs.Substring(1, ExtraArgs.Length - 2);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A line that fails to parse is reported but is still processed below
                            // with whatever pt held when the exception was thrown.
                            this.SilentAddErr += TranslateHelper.Translate("Application_AddListUnrecognizedLine") + " " + line + " " + ex.Message + "\r\n";
                        }
                        line = pt;
                        Environment.CurrentDirectory = System.IO.Path.GetDirectoryName(listfilepath);
                        // GetFullPath sits outside the inner try; if it throws, for example on an
                        // empty line, the outer catch ends the whole import and later lines are
                        // not read.
                        line = System.IO.Path.GetFullPath(line);
                        // A path is tried as a file first and then as a folder; a listed non-Excel
                        // file is reported by AddFile.
                        if (System.IO.File.Exists(line))    // See if this is a file
                        {
                            AddFile(line, ExtraArgs);
                        }
                        else if (System.IO.Directory.Exists(line))    // or a directory
                        {
                            AddFolder(line, ExtraArgs);
                        }
                        else
                        {
                            this.SilentAddErr += TranslateHelper.Translate("Application_AddListUnrecognizedPath") + " " + line + "\r\n";
                        }
                    }
                }
            }
            catch (System.Exception excpt)
            {
                this.SilentAddErr = this.SilentAddErr + TranslateHelper.Translate("Application_AddListExcept") + " " + excpt.Message + "\r\n";
            }
            finally
            {
                Environment.CurrentDirectory = d;
                SilentAdd = false;
            }
        }

        private void tsdbImportList_Click(object sender, EventArgs e)
        {
            SilentAddErr = "";
            this.dlgOpenFile.Filter = ConvertExcelToVideo4dots.lMain.FileType_ImportListFilter;
            this.dlgOpenFile.FilterIndex = 0;
            this.dlgOpenFile.FileName = "";

            if (this.dlgOpenFile.ShowDialog() == DialogResult.OK)
            {
                ImportListAndShowErrors(this.dlgOpenFile.FileName);
            }

        }

        private void tsdbImportList_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            SilentAddErr = "";
            ImportListAndShowErrors(e.ClickedItem.Text);
        }

        /// <summary>
        /// Shared by both import handlers, which clear SilentAddErr first. The list path is
        /// recorded as recent even if some lines failed, and problems are shown in frmMessage
        /// rather than frmError.
        /// </summary>
        private void ImportListAndShowErrors(string listfilepath)
        {
            ImportList(listfilepath);
            RecentPaths.AddRecentImportList(listfilepath);

            if (this.SilentAddErr != string.Empty)
            {
                frmMessage f = new frmMessage();
                f.txtMsg.Text = this.SilentAddErr;
                f.ShowDialog();
            }
        }

        #endregion
     }
}
