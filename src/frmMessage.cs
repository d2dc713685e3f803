/*
 * Shows a block of text in a read-only, scrollable box with an OK button docked under it. The
 * dialog is titled with the translated application name, and callers set txtMsg before showing it.
 */
using System.Windows.Forms;

namespace ConvertExcelToVideo4dots
{
    /// <summary>
    /// A dialog that shows a text, such as the lines of an import list that could not be added.
    /// </summary>
    public class frmMessage : CustomForm
    {
        /// <summary>
        /// Public so that callers can fill in the text, and so that the tests can read it back as
        /// the message the dialog showed.
        /// </summary>
        public TextBox txtMsg;
        private Button btnOK;

        public frmMessage()
        {
            this.txtMsg = new TextBox();
            this.btnOK = new Button();
            this.SuspendLayout();
            this.txtMsg.Dock = DockStyle.Fill;
            this.txtMsg.Multiline = true;
            this.txtMsg.ReadOnly = true;
            this.txtMsg.ScrollBars = ScrollBars.Both;
            this.btnOK.Dock = DockStyle.Bottom;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Text = "OK";
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(500, 260);
            this.Controls.Add(this.txtMsg);
            this.Controls.Add(this.btnOK);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = TranslateHelper.Translate("Application_Name");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
