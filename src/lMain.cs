/*
 * Holds the open-dialog filters for Excel workbooks and for import lists, and a yes/no question
 * box that returns the button the user pressed.
 */
using System.Windows.Forms;

namespace ConvertExcelToVideo4dots
{
    public static class lMain
    {
        public const string FileType_Excel = "Excel Workbooks (*.xls;*.xlsx;*.xlsm)|*.xls;*.xlsx;*.xlsm";
        public const string FileType_ImportListFilter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";

        public static DialogResult MessageBox_QuestionYesNo(string title, string text)
        {
            return MessageBox.Show(text, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
