using System.Windows.Forms;

namespace ConvertExcelToVideo4dots
{
    /// <summary>
    /// The base of the program's windows.
    /// </summary>
    public class CustomForm : Form
    {
    }
}
