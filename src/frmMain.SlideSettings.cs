/*
 * Drives the main form's file grid and its per-file slide override editor. Files and folders
 * dropped on the grid go to AddFile or AddFolder, and a double-click maps a row's input path
 * through the output-folder combo and opens Explorer there. The slide editor takes three steps:
 * btnViewSettings runs a background worker that extracts slide images through Office automation,
 * the completion handler fills flpnlModifiedSlides with one ucSlideExeption per image, and
 * SaveModifiedSlides stores the checked overrides in SlideExceptions under the path in
 * txtModifiedSlideFilepath. The selection handler saves the current panel before loading another
 * file's stored entry, so that text box acts as the key shared by these methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ConvertExcelToVideo4dots.Properties;

namespace ConvertExcelToVideo4dots
{
    public partial class frmMain : CustomForm
    {
        /// <summary>
        /// Designer components are released only on an explicit Dispose, where disposing is true,
        /// and not from the finalizer path; the base form then frees its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {           
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region PictureUI

        /// <summary>
        /// Resolves where the row's file would be written and shows it in Explorer, using the first
        /// selected cell's row or row 0 when nothing is selected.
        /// </summary>
        private void dgvData_CellDoubleClick(object sender, EventArgs e)
        {
            // Commits any pending cell edit so the Filepath value read below is current.
            dgvData.EndEdit();
            if (dt.Rows.Count > 0)
            {                
                string OriginalFilepath = "";
                string inputFile = "";
                string Filepath = "";
                if (dgvData.SelectedCells.Count == 0)
                {
                    inputFile = dgvData.Rows[0].Cells["Filepath"].Value.ToString();
                }
                else
                {
                    inputFile = dgvData.SelectedCells[0].OwningRow.Cells["Filepath"].Value.ToString();
                }

                // The combo text is compared with translated labels, so these branches match in
                // any UI language. Example: C:\in\book.xlsx becomes "book" + "_" + ".xlsx", giving
                // C:\in\book_.xlsx.
                if (Instance.cmbOutputDir.Text.Trim() == TranslateHelper.Translate("Same Location"))
                {
                    OriginalFilepath = Path.GetDirectoryName(inputFile);
                    Filepath = Path.Combine(OriginalFilepath, Path.GetFileNameWithoutExtension(inputFile) + "_" + Path.GetExtension(inputFile));
                }
                else
                {                    
                    // A relative "[Application Dir]\sub" entry is resolved under the input file's
                    // own directory: suffix "sub" turns C:\in\book.xlsx into C:\in\sub\book.xlsx.
                    if (Instance.cmbOutputDir.Text.StartsWith(TranslateHelper.Translate("[Application Dir]") + @"\"))
                    {
                        int endpos = (TranslateHelper.Translate("[Application Dir]") + @"\").Length;
                        string suffix = Instance.cmbOutputDir.Text.Substring(endpos);
                        Filepath = Path.Combine(Path.GetDirectoryName(inputFile) + @"\" + suffix, Path.GetFileName(inputFile));
                    }
                    else if (Instance.cmbOutputDir.Text.Trim() == TranslateHelper.Translate("Original Location"))
                    {
                        Filepath = inputFile;
                    }
                    else
                    {
                        Filepath = Path.Combine(Instance.cmbOutputDir.Text, Path.GetFileName(inputFile));
                    }
                }

                // When the computed path is neither an existing file nor a folder, Explorer is
                // pointed at its parent directory instead.
                if (!File.Exists(Filepath))
                {
                    if (!Directory.Exists(Filepath))
                    {
                        Filepath = Path.GetDirectoryName(Filepath);
                    }
                }

                // The /select switch takes the quoted path, so Explorer highlights that item
                // inside its folder, and spaces in the path are kept intact.
                var explorerArgs = string.Format("/select,\"{0}\"", Filepath);
                var explorerInfo = new ProcessStartInfo();
                explorerInfo.FileName = "explorer.exe";
                explorerInfo.UseShellExecute = true;
                explorerInfo.Arguments = explorerArgs;
                Process.Start(explorerInfo);
            }
            else
            {
                Common.ShowMessage("Please add files first !");
            }
        }

        /// <summary>
        /// The combo is not written here; the chosen folder is passed only to
        /// OutputFolderHelper.SaveOutputFolder.
        /// </summary>
        private void btnBrowseOutputDir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog saveFolder = new FolderBrowserDialog();

            // The dialog starts at the current output folder only when that text names an existing
            // directory.
            if (cmbOutputDir.Text != string.Empty && Directory.Exists(cmbOutputDir.Text))
            {
                saveFolder.SelectedPath = cmbOutputDir.Text;
            }

            if (saveFolder.ShowDialog() == DialogResult.OK)
            {
                OutputFolderHelper.SaveOutputFolder(saveFolder.SelectedPath);
            }
        }

        /// <summary>
        /// Only file-drop data gets a drop effect, so other dragged content shows the no-drop
        /// cursor over the grid.
        /// </summary>
        private void dgvData_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                e.Effect = DragDropEffects.All;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Narrows the effect to Copy whenever the drag source allows copying; otherwise the effect
        /// set on enter stays.
        /// </summary>
        private void dgvData_DragOver(object sender, DragEventArgs e)
        {
            if ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Each dropped path is sent to AddFile or AddFolder by what exists on disk, and a path
        /// that is neither is skipped without a message.
        /// </summary>
        private void dgvData_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                string[] filepaths = (string[])e.Data.GetData(DataFormats.FileDrop);
                for (int i = 0; i < filepaths.Length; i++)
                {
                    try
                    {
                        // The wait cursor is set per item and reset in the finally block even if
                        // adding throws.
                        Cursor = Cursors.WaitCursor;
                        if (File.Exists(filepaths[i]))
                        {
                            AddFile(filepaths[i]);
                        }
                        else if (Directory.Exists(filepaths[i]))
                        {
                            AddFolder(filepaths[i]);
                        }
                    }
                    finally
                    {
                        Cursor = null;
                    }
                }
            }
        }

        private void cmbWireformat_SelectionChangeCommitted(object sender, EventArgs e)
        {
        }

        private void SetWire(object sender, EventArgs e)
        {
        }

        private void dgvData_SelectionChanged(object sender, EventArgs e)
        {
        }

        #endregion
        
        /// <summary>
        /// The two bitness menu items are kept mutually exclusive, and the choice is stored as a
        /// code in Settings.Default.FFMPEG64Bit: 1 for 64-bit, 2 for 32-bit.
        /// </summary>
        private void x64ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            x64ToolStripMenuItem.Checked = true;
            x32ToolStripMenuItem.Checked = false;
            Settings.Default.FFMPEG64Bit = 1;
        }

        private void x32ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            x64ToolStripMenuItem.Checked = false;
            x32ToolStripMenuItem.Checked = true;
            Settings.Default.FFMPEG64Bit = 2;
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// With no selected row, the editor is emptied and the button that loads slides is
        /// disabled.
        /// </summary>
        private void dgvData_SelectionChanged_1(object sender, EventArgs e)
        {
            if (dgvData.SelectedRows.Count == 0)
            {
                flpnlModifiedSlides.Controls.Clear();
                txtModifiedSlideFilepath.Text = "";
                btnViewSettings.Enabled = false;
            }
            else
            {
                // Only the tab at index 1 reloads the panel; on tab 0 the current panel is saved
                // and nothing is loaded.
                if (tabControl1.SelectedIndex == 1)
                {
                    btnViewSettings.Enabled = true;
                    // Nothing is reloaded when the selected row is already the file shown in the
                    // editor.
                    if (dgvData.SelectedRows[0].Cells["Filepath"].Value.ToString() != txtModifiedSlideFilepath.Text)
                    {
                        bool found = false;
                        int pos = -1;
                        for (int i = 0; i < SlideExceptions.Count; i++)
                        {
                            string filepath = SlideExceptions[i].Filepath;
                            if (filepath == dgvData.SelectedRows[0].Cells["Filepath"].Value.ToString())
                            {
                                found = true;
                                pos = i;
                                break;
                            }
                        }

                        // This save must run before txtModifiedSlideFilepath changes, because
                        // SaveModifiedSlides keys the panel state by that text; afterwards the
                        // previous file's edits are kept in SlideExceptions.
                        SaveModifiedSlides();
                        if (!found)
                        {
                            flpnlModifiedSlides.Controls.Clear();
                            txtModifiedSlideFilepath.Text = dgvData.SelectedRows[0].Cells["Filepath"].Value.ToString();
                        }
                        else
                        {
                            txtModifiedSlideFilepath.Text = dgvData.SelectedRows[0].Cells["Filepath"].Value.ToString();
                            flpnlModifiedSlides.Controls.Clear();
                            // Rebuilds one control per stored image with 1-based labels; an image
                            // that fails to load leaves that picture empty, but the control is
                            // still added.
                            for (int i = 0; i < SlideExceptions[pos].ImageFilepaths.Count; i++)
                            {
                                ucSlideExeption s = new ucSlideExeption();
                                try
                                {
                                    s.picSlide.Image = System.Drawing.Image.FromFile(SlideExceptions[pos].ImageFilepaths[i]);
                                }
                                catch
                                {

                                }
                                s.ImageFilepath = SlideExceptions[pos].ImageFilepaths[i];
                                s.lblSlideNumber.Text = (i + 1).ToString();
                                flpnlModifiedSlides.Controls.Add(s);
                            }

                            for (int i = 0; i < SlideExceptions[pos].ImageTransitionExceptions.Count; i++)
                            {
                                // A stored transition SlideNumber is used directly as the panel
                                // index; it was saved as label minus 1, so label 3 maps to 2, the
                                // third control. A stored -1 leaves the combo as it is but still
                                // ticks the box.
                                ucSlideExeption cont = (ucSlideExeption)flpnlModifiedSlides.Controls[SlideExceptions[pos].ImageTransitionExceptions[i].SlideNumber];
                                if (SlideExceptions[pos].ImageTransitionExceptions[i].ImageTransition != -1)
                                {
                                    cont.cmbImageTransition.SelectedIndex = SlideExceptions[pos].ImageTransitionExceptions[i].ImageTransition;
                                }
                                cont.chkImageTransition.Checked = true;
                            }

                            for (int i = 0; i < SlideExceptions[pos].StayDurationExceptions.Count; i++)
                            {
                                // Durations were saved as label minus 2, so adding 1 restores the
                                // panel index: label 3 is stored as 1 and maps back to index 2,
                                // the third control.
                                ucSlideExeption cont = (ucSlideExeption)flpnlModifiedSlides.Controls[SlideExceptions[pos].StayDurationExceptions[i].SlideNumber + 1];
                                cont.nudStayDuration.Value = SlideExceptions[pos].StayDurationExceptions[i].StayDuration;
                                cont.chkDuration.Checked = true;
                            }
                        }
                    }
                }
                else if (tabControl1.SelectedIndex == 0)
                {
                    SaveModifiedSlides();
                }
            }
        }

        /// <summary>
        /// Finds the SlideExceptions entry whose Filepath equals the editor's path, or appends a
        /// new one, then replaces all three of its lists with the panel's current state.
        /// </summary>
        private void SaveModifiedSlides()
        {
            int ret = -1;
            for (int i = 0; i < SlideExceptions.Count; i++)
            {
                if (SlideExceptions[i].Filepath == txtModifiedSlideFilepath.Text)
                {
                    ret = i;
                    break;
                }
            }
            SlideExceptionSlide slideexception = null;
            if (ret == -1)
            {
                slideexception = new SlideExceptionSlide();
                SlideExceptions.Add(slideexception);
            }
            else
            {
                slideexception = SlideExceptions[ret];
            }

            slideexception.Filepath = txtModifiedSlideFilepath.Text;
            slideexception.ImageTransitionExceptions.Clear();
            slideexception.StayDurationExceptions.Clear();
            slideexception.ImageFilepaths.Clear();
            // Controls are read in panel order. Every control adds its image path, but overrides
            // are recorded only for ticked boxes.
            for (int i = 0; i < flpnlModifiedSlides.Controls.Count; i++)
            {
                ucSlideExeption cont = (ucSlideExeption)flpnlModifiedSlides.Controls[i];
                if (cont.chkDuration.Checked)
                {
                    SlideExceptionStayDuration stayduration = new SlideExceptionStayDuration();
                    // The offsets differ by type: label 1 stores duration slide -1 but transition
                    // slide 0. The loader reverses each one separately.
                    stayduration.SlideNumber = int.Parse(cont.lblSlideNumber.Text) - 2;
                    stayduration.StayDuration = cont.nudStayDuration.Value;
                    slideexception.StayDurationExceptions.Add(stayduration);
                }

                if (cont.chkImageTransition.Checked)
                {
                    SlideExceptionImageTranstion imagetransition = new SlideExceptionImageTranstion();
                    imagetransition.SlideNumber = int.Parse(cont.lblSlideNumber.Text) - 1;
                    imagetransition.ImageTransition = cont.cmbImageTransition.SelectedIndex;
                    slideexception.ImageTransitionExceptions.Add(imagetransition);
                }

                slideexception.ImageFilepaths.Add(cont.ImageFilepath);
            }           
        }

        private void flpnlModifiedSlides_ControlRemoved(object sender, ControlEventArgs e)
        {
            // A slide taken off the panel is done with; disposing it lets go of its image file.
            e.Control.Dispose();
        }

        private void dgvData_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {            
        }

        /// <summary>
        /// Stores the selected row's Filepath and WindowsTitle values in args before the panel is
        /// refilled from a new extraction.
        /// </summary>
        private void btnViewSettings_Click(object sender, EventArgs e)
        {
            // A click while the slides are still loading (the loop below pumps messages) is ignored.
            if (backgroundWorker1.IsBusy) return;
            flpnlModifiedSlides.Controls.Clear();
            // Each handler is removed before it is added, so repeated clicks leave exactly one
            // subscription per event and no duplicated slide controls.
            backgroundWorker1.DoWork -= new DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.ProgressChanged -= new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
            backgroundWorker1.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            string[] args = new string[2];
            args[0] = txtModifiedSlideFilepath.Text;
            args[1] = dgvData.SelectedRows[0].Cells["WindowsTitle"].Value.ToString();
            backgroundWorker1.RunWorkerAsync(args);
            pgbrLoadSlides.Visible = true;            

            // Common.BaseImageDir is switched to the input file's directory while the worker runs,
            // and the finally block restores it even if directory creation fails.
            String OriginalBaseImageDir = Common.BaseImageDir;
            try
            {
                Common.BaseImageDir = Path.GetDirectoryName(args[0]);
                if (!Directory.Exists(Common.BaseImageDir))
                {
                    Directory.CreateDirectory(Common.BaseImageDir);
                }

                // Pumping messages keeps the form responsive and lets the completion handler run
                // on the UI thread while this method stays blocked; the base directory is restored
                // only after the worker is no longer busy.
                while (backgroundWorker1.IsBusy)
                {
                    Application.DoEvents();
                }
            }
            finally
            {
                Common.BaseImageDir = OriginalBaseImageDir;
            }
        }

        /// <summary>
        /// Runs on the UI thread once extraction ends. It hides the progress bar and, on error,
        /// shows the message and adds no slides.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            pgbrLoadSlides.Visible = false;
            if (e.Error != null)
            {
                Common.ShowMessage(e.Error.Message);
                return;
            }

            // The result is the list that DoWork took from the extractor, one image path per slide
            // in order.
            List<string> filepaths = (List<string>)e.Result;
            for (int i = 0; i < filepaths.Count; i++)
            {
                ucSlideExeption u = new ucSlideExeption();
                try
                {
                    u.picSlide.Image = System.Drawing.Image.FromFile(filepaths[i]);
                }
                catch
                {

                }
                // Each new slide starts with the main form's stay duration as its default.
                u.nudStayDuration.Value = nudStayDuration.Value;
                // When the new control would not fit within the panel's width from the current
                // scroll X, the previous control gets a flow break so that the new one starts a
                // new row.
                if (!(flpnlModifiedSlides.AutoScrollPosition.X + u.Width <= flpnlModifiedSlides.Width))
                {
                    flpnlModifiedSlides.SetFlowBreak(flpnlModifiedSlides.Controls[flpnlModifiedSlides.Controls.Count - 1], true);
                }
                u.lblSlideNumber.Text = (i + 1).ToString();
                u.ImageFilepath = filepaths[i];
                flpnlModifiedSlides.Controls.Add(u);
            }
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {           
        }

        /// <summary>
        /// Runs off the UI thread. The same Office cleanup and setup calls run before and after
        /// extraction, so each run starts and ends from the same automation state.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            OfficeHelper.ForceKillOfficeInstances();
            OfficeHelper.AutomatePowerPoint();
            OfficeHelper.RemoveDesignMode();
            OfficeHelper.StopAlertsAll();
            ExcelImageExtractor extractor = new ExcelImageExtractor();
            string[] s = (string[])e.Argument;
            // s[0] is the workbook path and s[1] the window title taken from the grid row.
            extractor.ExtractImages(s[0], s[1]);            
            e.Result = extractor.ExtractedFilepaths;
            OfficeHelper.ForceKillOfficeInstances();
            OfficeHelper.AutomatePowerPoint();
            OfficeHelper.RemoveDesignMode();
            OfficeHelper.StopAlertsAll();
        }

        /// <summary>
        /// Picks a background music file using the Common.Music filter, starting in the folder of
        /// the current entry when that file exists.
        /// </summary>
        private void btnBrowseMusic_Click(object sender, EventArgs e)
        {
            OpenFileDialog openfile = new OpenFileDialog();
            openfile.Filter = Common.Music;
            if (File.Exists(cmbBackgroundMusic.Text))
            {
                openfile.InitialDirectory = Path.GetDirectoryName(cmbBackgroundMusic.Text);
            }
            if (openfile.ShowDialog() == DialogResult.OK)
            {
                cmbBackgroundMusic.Text = openfile.FileName;
            }
        }

        /// <summary>
        /// Shows the output format dialog modally, owned by this form, so the main form stays
        /// blocked until it closes.
        /// </summary>
        private void btnOutputFormats_Click(object sender, EventArgs e)
        {
            frmOutputFormat f = new frmOutputFormat();
            f.ShowDialog(this);            
        }
    }
}
