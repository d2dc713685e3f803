using System.Drawing;
using System.Windows.Forms;

namespace ConvertExcelToVideo4dots
{
    partial class frmMain
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mnuMain = new MenuStrip();
            this.mnuOptions = new ToolStripMenuItem();
            this.x64ToolStripMenuItem = new ToolStripMenuItem();
            this.x32ToolStripMenuItem = new ToolStripMenuItem();
            this.tsMain = new ToolStrip();
            this.tsdbAddFile = new ToolStripSplitButton();
            this.tsdbAddFolder = new ToolStripSplitButton();
            this.tsdbImportList = new ToolStripSplitButton();
            this.tsSeparator1 = new ToolStripSeparator();
            this.tsbDeleteFiles = new ToolStripButton();
            this.tsSeparator2 = new ToolStripSeparator();
            this.tsbConvert = new ToolStripButton();
            this.tabControl1 = new TabControl();
            this.tabFiles = new TabPage();
            this.tabOptions = new TabPage();
            this.dgvData = new DataGridView();
            this.colFilepath = new DataGridViewTextBoxColumn();
            this.colWindowsTitle = new DataGridViewTextBoxColumn();
            this.colStatus = new DataGridViewTextBoxColumn();
            this.colPerc = new DataGridViewTextBoxColumn();
            this.colOutPath = new DataGridViewTextBoxColumn();
            this.cmsFiles = new ContextMenuStrip(this.components);
            this.cmsFilesRemove = new ToolStripMenuItem();
            this.cmsFilesRemoveAll = new ToolStripMenuItem();
            this.txtModifiedSlideFilepath = new TextBox();
            this.btnViewSettings = new Button();
            this.pgbrLoadSlides = new ProgressBar();
            this.flpnlModifiedSlides = new FlowLayoutPanel();
            this.lblTotFiles = new Label();
            this.grpOutputFolder = new GroupBox();
            this.lblOutputDir = new Label();
            this.cmbOutputDir = new ComboBox();
            this.btnBrowseOutputDir = new Button();
            this.grpVideoOptions = new GroupBox();
            this.lblBackgroundMusic = new Label();
            this.cmbBackgroundMusic = new ComboBox();
            this.btnBrowseMusic = new Button();
            this.chkLookBackgroundMusic = new CheckBox();
            this.lblImageTransition = new Label();
            this.cmbImageTransition = new ComboBox();
            this.lblStayDuration = new Label();
            this.nudStayDuration = new NumericUpDown();
            this.lblSeconds = new Label();
            this.chkOverwrite = new CheckBox();
            this.btnOutputFormats = new Button();
            this.flpProgress = new FlowLayoutPanel();
            this.lblProgress = new Label();
            this.pbProgress = new ProgressBar();
            this.txtProgress = new TextBox();
            this.btnCancel = new Button();
            this.dlgOpenFile = new OpenFileDialog();
            this.fbdMain = new FolderBrowserDialog();
            this.bwConvert = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStayDuration)).BeginInit();
            this.SuspendLayout();
            //
            // mnuMain
            //
            this.mnuMain.Items.AddRange(new ToolStripItem[] { this.mnuOptions });
            this.mnuOptions.DropDownItems.AddRange(new ToolStripItem[] { this.x64ToolStripMenuItem, this.x32ToolStripMenuItem });
            this.mnuOptions.Text = "&Options";
            this.x64ToolStripMenuItem.Text = "FFmpeg 64-bit";
            this.x64ToolStripMenuItem.Click += new System.EventHandler(this.x64ToolStripMenuItem_Click);
            this.x32ToolStripMenuItem.Text = "FFmpeg 32-bit";
            this.x32ToolStripMenuItem.Click += new System.EventHandler(this.x32ToolStripMenuItem_Click);
            //
            // tsMain
            //
            this.tsMain.Items.AddRange(new ToolStripItem[] { this.tsdbAddFile, this.tsdbAddFolder, this.tsdbImportList, this.tsSeparator1, this.tsbDeleteFiles, this.tsSeparator2, this.tsbConvert });
            this.tsdbAddFile.Text = "Add File(s)";
            this.tsdbAddFile.ButtonClick += new System.EventHandler(this.tsdbAddFile_ButtonClick);
            this.tsdbAddFile.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.tsdbAddFile_DropDownItemClicked);
            this.tsdbAddFolder.Text = "Add Folder";
            this.tsdbAddFolder.ButtonClick += new System.EventHandler(this.tsdbAddFolder_ButtonClick);
            this.tsdbAddFolder.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.tsdbAddFolder_DropDownItemClicked);
            this.tsdbImportList.Text = "Import List";
            this.tsdbImportList.ButtonClick += new System.EventHandler(this.tsdbImportList_Click);
            this.tsdbImportList.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.tsdbImportList_DropDownItemClicked);
            this.tsbDeleteFiles.Text = "Remove";
            this.tsbDeleteFiles.Click += new System.EventHandler(this.tsbDeleteFiles_Click);
            this.tsbConvert.Font = new Font(this.tsMain.Font, FontStyle.Bold);
            this.tsbConvert.Text = "Convert";
            this.tsbConvert.Click += new System.EventHandler(this.tsbConvert_Click);
            //
            // tabControl1
            //
            this.tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabControl1.Controls.Add(this.tabFiles);
            this.tabControl1.Controls.Add(this.tabOptions);
            this.tabControl1.Location = new Point(8, 56);
            this.tabControl1.Size = new Size(884, 330);
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.dgvData_SelectionChanged_1);
            this.tabFiles.Controls.Add(this.dgvData);
            this.tabFiles.Text = "Files";
            this.tabOptions.Controls.Add(this.txtModifiedSlideFilepath);
            this.tabOptions.Controls.Add(this.btnViewSettings);
            this.tabOptions.Controls.Add(this.pgbrLoadSlides);
            this.tabOptions.Controls.Add(this.flpnlModifiedSlides);
            this.tabOptions.Size = new Size(876, 304);
            this.tabOptions.Text = "Slide Settings";
            //
            // dgvData
            //
            this.dgvData.AllowDrop = true;
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvData.Columns.AddRange(new DataGridViewColumn[] { this.colFilepath, this.colWindowsTitle, this.colStatus, this.colPerc, this.colOutPath });
            this.dgvData.ContextMenuStrip = this.cmsFiles;
            this.dgvData.Dock = DockStyle.Fill;
            this.dgvData.ReadOnly = true;
            this.dgvData.RowHeadersVisible = false;
            this.dgvData.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvData.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvData_CellDoubleClick);
            this.dgvData.SelectionChanged += new System.EventHandler(this.dgvData_SelectionChanged_1);
            this.dgvData.DragDrop += new DragEventHandler(this.dgvData_DragDrop);
            this.dgvData.DragEnter += new DragEventHandler(this.dgvData_DragEnter);
            this.dgvData.DragOver += new DragEventHandler(this.dgvData_DragOver);
            this.colFilepath.DataPropertyName = "FilePath";
            this.colFilepath.FillWeight = 250;
            this.colFilepath.HeaderText = "File";
            this.colFilepath.Name = "Filepath";
            this.colWindowsTitle.DataPropertyName = "WindowsTitle";
            this.colWindowsTitle.HeaderText = "Title";
            this.colWindowsTitle.Name = "WindowsTitle";
            this.colStatus.DataPropertyName = "Status";
            this.colStatus.HeaderText = "Status";
            this.colStatus.Name = "Status";
            this.colPerc.DataPropertyName = "Perc";
            this.colPerc.FillWeight = 50;
            this.colPerc.HeaderText = "%";
            this.colPerc.Name = "Perc";
            this.colOutPath.DataPropertyName = "OutPath";
            this.colOutPath.FillWeight = 250;
            this.colOutPath.HeaderText = "Video";
            this.colOutPath.Name = "OutPath";
            this.cmsFiles.Items.AddRange(new ToolStripItem[] { this.cmsFilesRemove, this.cmsFilesRemoveAll });
            this.cmsFilesRemove.Text = "Remove";
            this.cmsFilesRemove.Click += new System.EventHandler(this.tsbDeleteFiles_Click);
            this.cmsFilesRemoveAll.Text = "Remove All";
            this.cmsFilesRemoveAll.Click += new System.EventHandler(this.tsbDeleteAllFiles_Click);
            //
            // tabOptions
            //
            this.txtModifiedSlideFilepath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtModifiedSlideFilepath.Location = new Point(6, 8);
            this.txtModifiedSlideFilepath.ReadOnly = true;
            this.txtModifiedSlideFilepath.Size = new Size(740, 22);
            this.btnViewSettings.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnViewSettings.Enabled = false;
            this.btnViewSettings.Location = new Point(752, 6);
            this.btnViewSettings.Size = new Size(118, 26);
            this.btnViewSettings.Text = "View Slides";
            this.btnViewSettings.Click += new System.EventHandler(this.btnViewSettings_Click);
            this.pgbrLoadSlides.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pgbrLoadSlides.Location = new Point(6, 36);
            this.pgbrLoadSlides.Size = new Size(864, 12);
            this.pgbrLoadSlides.Style = ProgressBarStyle.Marquee;
            this.pgbrLoadSlides.Visible = false;
            this.flpnlModifiedSlides.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.flpnlModifiedSlides.AutoScroll = true;
            this.flpnlModifiedSlides.Location = new Point(6, 52);
            this.flpnlModifiedSlides.Size = new Size(864, 244);
            this.flpnlModifiedSlides.ControlRemoved += new ControlEventHandler(this.flpnlModifiedSlides_ControlRemoved);
            //
            // lblTotFiles
            //
            this.lblTotFiles.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblTotFiles.Location = new Point(8, 390);
            this.lblTotFiles.Size = new Size(300, 20);
            //
            // grpOutputFolder
            //
            this.grpOutputFolder.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grpOutputFolder.Controls.Add(this.lblOutputDir);
            this.grpOutputFolder.Controls.Add(this.cmbOutputDir);
            this.grpOutputFolder.Controls.Add(this.btnBrowseOutputDir);
            this.grpOutputFolder.Location = new Point(8, 412);
            this.grpOutputFolder.Size = new Size(884, 56);
            this.grpOutputFolder.Text = "Output Folder";
            this.lblOutputDir.Location = new Point(10, 24);
            this.lblOutputDir.Size = new Size(120, 20);
            this.lblOutputDir.Text = "Save videos in:";
            this.cmbOutputDir.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cmbOutputDir.Location = new Point(140, 21);
            this.cmbOutputDir.Size = new Size(630, 22);
            this.btnBrowseOutputDir.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnBrowseOutputDir.Location = new Point(780, 19);
            this.btnBrowseOutputDir.Size = new Size(94, 26);
            this.btnBrowseOutputDir.Text = "Browse...";
            this.btnBrowseOutputDir.Click += new System.EventHandler(this.btnBrowseOutputDir_Click);
            //
            // grpVideoOptions
            //
            this.grpVideoOptions.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grpVideoOptions.Controls.AddRange(new Control[] { this.lblBackgroundMusic, this.cmbBackgroundMusic, this.btnBrowseMusic, this.chkLookBackgroundMusic,
                this.lblImageTransition, this.cmbImageTransition, this.lblStayDuration, this.nudStayDuration, this.lblSeconds, this.chkOverwrite, this.btnOutputFormats });
            this.grpVideoOptions.Location = new Point(8, 472);
            this.grpVideoOptions.Size = new Size(884, 88);
            this.grpVideoOptions.Text = "Video Options";
            this.lblBackgroundMusic.Location = new Point(10, 24);
            this.lblBackgroundMusic.Size = new Size(125, 20);
            this.lblBackgroundMusic.Text = "Background music:";
            this.cmbBackgroundMusic.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cmbBackgroundMusic.Location = new Point(140, 21);
            this.cmbBackgroundMusic.Size = new Size(440, 22);
            this.btnBrowseMusic.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnBrowseMusic.Location = new Point(590, 19);
            this.btnBrowseMusic.Size = new Size(94, 26);
            this.btnBrowseMusic.Text = "Browse...";
            this.btnBrowseMusic.Click += new System.EventHandler(this.btnBrowseMusic_Click);
            this.chkLookBackgroundMusic.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkLookBackgroundMusic.Location = new Point(694, 21);
            this.chkLookBackgroundMusic.Size = new Size(180, 22);
            this.chkLookBackgroundMusic.Text = "Loop background music";
            this.lblImageTransition.Location = new Point(10, 56);
            this.lblImageTransition.Size = new Size(125, 20);
            this.lblImageTransition.Text = "Transition:";
            this.cmbImageTransition.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbImageTransition.Items.AddRange(Common.ImageTransitions);
            this.cmbImageTransition.Location = new Point(140, 53);
            this.cmbImageTransition.Size = new Size(140, 22);
            this.cmbImageTransition.SelectedIndex = 1;
            this.lblStayDuration.Location = new Point(300, 56);
            this.lblStayDuration.Size = new Size(95, 20);
            this.lblStayDuration.Text = "Stay duration:";
            this.nudStayDuration.DecimalPlaces = 1;
            this.nudStayDuration.Increment = 0.5m;
            this.nudStayDuration.Minimum = 0.5m;
            this.nudStayDuration.Maximum = 3600;
            this.nudStayDuration.Location = new Point(400, 53);
            this.nudStayDuration.Size = new Size(70, 22);
            this.nudStayDuration.Value = 5;
            this.lblSeconds.Location = new Point(475, 56);
            this.lblSeconds.Size = new Size(60, 20);
            this.lblSeconds.Text = "seconds";
            this.chkOverwrite.Location = new Point(545, 54);
            this.chkOverwrite.Size = new Size(140, 22);
            this.chkOverwrite.Text = "Overwrite videos";
            this.btnOutputFormats.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOutputFormats.Location = new Point(744, 51);
            this.btnOutputFormats.Size = new Size(130, 26);
            this.btnOutputFormats.Text = "Output Format...";
            this.btnOutputFormats.Click += new System.EventHandler(this.btnOutputFormats_Click);
            //
            // flpProgress
            //
            this.flpProgress.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.flpProgress.Controls.AddRange(new Control[] { this.lblProgress, this.pbProgress, this.txtProgress, this.btnCancel });
            this.flpProgress.Location = new Point(8, 566);
            this.flpProgress.Size = new Size(884, 34);
            this.flpProgress.Visible = false;
            this.lblProgress.Size = new Size(70, 26);
            this.lblProgress.TextAlign = ContentAlignment.MiddleLeft;
            this.pbProgress.Size = new Size(250, 26);
            this.txtProgress.ReadOnly = true;
            this.txtProgress.Size = new Size(440, 26);
            this.btnCancel.Size = new Size(94, 26);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // bwConvert
            //
            this.bwConvert.WorkerReportsProgress = true;
            this.bwConvert.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwConvert_DoWork);
            this.bwConvert.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwConvert_ProgressChanged);
            this.bwConvert.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwConvert_RunWorkerCompleted);
            //
            // frmMain
            //
            this.ClientSize = new Size(900, 606);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.lblTotFiles);
            this.Controls.Add(this.grpOutputFolder);
            this.Controls.Add(this.grpVideoOptions);
            this.Controls.Add(this.flpProgress);
            this.Controls.Add(this.tsMain);
            this.Controls.Add(this.mnuMain);
            this.MainMenuStrip = this.mnuMain;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = TranslateHelper.Translate("Application_Name");
            this.Load += new System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStayDuration)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
