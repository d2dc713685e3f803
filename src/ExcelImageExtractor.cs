using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace ConvertExcelToVideo4dots
{
    /// <summary>
    /// Renders every printed page of a workbook to a PNG: LibreOffice prints the workbook to a PDF,
    /// and poppler's pdftoppm turns each page of it into an image.
    /// </summary>
    public class ExcelImageExtractor
    {
        public List<string> ExtractedFilepaths = new List<string>();

        /// <summary>
        /// The images go to the folder windowTitle under Common.BaseImageDir. A workbook that can't
        /// be rendered leaves ExtractedFilepaths empty.
        /// </summary>
        public void ExtractImages(string filepath, string windowTitle)
        {
            try
            {
                string dir = Path.Combine(Common.BaseImageDir, windowTitle);
                if (Directory.Exists(dir))
                    Directory.Delete(dir, true);
                Directory.CreateDirectory(dir);

                // A profile of its own keeps LibreOffice from handing the work to an instance that
                // is already running.
                string profile = new Uri(Path.Combine(Path.GetTempPath(), typeof(Common).Namespace + "-office")).AbsoluteUri;
                Run("soffice", string.Format("-env:UserInstallation={0} --headless --convert-to pdf --outdir \"{1}\" \"{2}\"", profile, dir, filepath));
                string pdf = Path.Combine(dir, Path.GetFileNameWithoutExtension(filepath) + ".pdf");
                Run("pdftoppm", string.Format("-png \"{0}\" \"{1}\"", pdf, Path.Combine(dir, windowTitle)));

                // The pages are <windowTitle>-1.png, -2.png, ..., zero-padded from 10 pages on.
                ExtractedFilepaths = Directory.GetFiles(dir, "*.png")
                    .OrderBy(p => int.Parse(Path.GetFileNameWithoutExtension(p).Split('-').Last()))
                    .ToList();
            }
            catch
            {
                ExtractedFilepaths.Clear();
            }
        }

        private static void Run(string filename, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(filename, arguments);
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            using (Process p = Process.Start(info))
            {
                p.WaitForExit();
            }
        }
    }
}
