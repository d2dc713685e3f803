namespace ConvertExcelToVideo4dots
{
    /// <summary>
    /// Shows the errors collected while adding or converting files.
    /// </summary>
    public class frmError : frmMessage
    {
        public frmError(string title, string text)
        {
            this.Text = title;
            this.txtMsg.Text = text;
        }
    }
}
