using System.IO;
using System.Windows.Forms;

namespace ConvertExcelToVideo4dots
{
    public static class Common
    {
        public const string Music = "Audio Files (*.mp3;*.wav;*.wma;*.m4a;*.aac;*.ogg;*.flac)|*.mp3;*.wav;*.wma;*.m4a;*.aac;*.ogg;*.flac|All Files (*.*)|*.*";

        /// <summary>
        /// The items of every transition list. Apart from "None", each is an FFmpeg xfade
        /// transition: the item lower-cased without spaces.
        /// </summary>
        public static readonly string[] ImageTransitions = { "None", "Fade", "Wipe Left", "Wipe Right", "Slide Left", "Slide Right", "Dissolve" };

        /// <summary>
        /// Page images are written to a folder of each workbook under this one.
        /// </summary>
        public static string BaseImageDir = Path.Combine(Path.GetTempPath(), typeof(Common).Namespace);

        public static void ShowMessage(string text)
        {
            MessageBox.Show(text, TranslateHelper.Translate("Application_Name"));
        }
    }
}
