/*
 * Lets the user pick one of six video formats from a list. The list opens on the format held in
 * the settings, and OK writes the selected item back to that setting, while Cancel leaves it
 * unchanged. The conversion names its output from this setting, so a choice of AVI turns Book.xlsx
 * into Book.avi.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ConvertExcelToVideo4dots.Properties;

namespace ConvertExcelToVideo4dots
{
    /// <summary>
    /// Chooses the video format of the conversion. Each format is one that FFmpeg writes from the
    /// file extension alone.
    /// </summary>
    public class frmOutputFormat : CustomForm
    {
        private ListBox lstFormats;
        private Button btnOK;
        private Button btnCancel;

        public frmOutputFormat()
        {
            this.lstFormats = new ListBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lstFormats.Items.AddRange(new object[] { "MP4", "AVI", "WMV", "MKV", "MOV", "FLV" });
            this.lstFormats.Location = new Point(12, 12);
            this.lstFormats.Size = new Size(180, 110);
            // Preselects the stored format, so opening the dialog and pressing OK keeps the
            // current choice.
            this.lstFormats.SelectedItem = Settings.Default.OutputFormat;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(12, 130);
            this.btnOK.Size = new Size(85, 26);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(107, 130);
            this.btnCancel.Size = new Size(85, 26);
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(204, 168);
            this.Controls.Add(this.lstFormats);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Output Format";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Runs on OK before the dialog closes. With no item selected, the stored format stays as
        /// it was. The value is only assigned here and is not saved to disk.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.lstFormats.SelectedItem != null)
                Settings.Default.OutputFormat = this.lstFormats.SelectedItem.ToString();
        }
    }
}
