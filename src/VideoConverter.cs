using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using ConvertExcelToVideo4dots.Properties;

namespace ConvertExcelToVideo4dots
{
    /// <summary>
    /// Turns a workbook into a video through frmMain.Instance: each printed page becomes a slide,
    /// slides are joined by transitions, and FFmpeg encodes them with the background music.
    /// </summary>
    public class VideoConverter
    {
        private decimal StayDuration;
        private int ImageTransition;
        private string OutputDir;
        private string BackgroundMusic;
        private bool LoopBackgroundMusic;
        private bool Overwrite;
        private string OutputFormat;

        /// <summary>
        /// Reads the options of the main window, so it is created on the UI thread.
        /// </summary>
        public VideoConverter()
        {
            frmMain f = frmMain.Instance;
            StayDuration = f.nudStayDuration.Value;
            ImageTransition = f.cmbImageTransition.SelectedIndex;
            OutputDir = f.cmbOutputDir.Text;
            BackgroundMusic = f.cmbBackgroundMusic.Text;
            LoopBackgroundMusic = f.chkLookBackgroundMusic.Checked;
            Overwrite = f.chkOverwrite.Checked;
            OutputFormat = Settings.Default.OutputFormat;
        }

        /// <summary>
        /// Returns the video's path, or throws with the reason the workbook was not converted.
        /// </summary>
        public string Convert(string filepath, string windowTitle)
        {
            string outpath = GetOutputFilepath(filepath);
            if (File.Exists(outpath) && !Overwrite)
                throw new Exception(TranslateHelper.Translate("Convert_VideoExists") + " " + outpath);

            ExcelImageExtractor extractor = new ExcelImageExtractor();
            extractor.ExtractImages(filepath, windowTitle);
            if (extractor.ExtractedFilepaths.Count == 0)
                throw new Exception(TranslateHelper.Translate("Convert_NoPages"));

            frmMain.Instance.CreateFFMpegProcess();
            frmMain.Instance.LastFFMpegOutput = "";
            Process ps = frmMain.Instance.psFFMpeg;
            ps.StartInfo.Arguments = GetArguments(filepath, extractor.ExtractedFilepaths, outpath);
            if (frmMain.Instance.OperationStopped)
                throw new OperationCanceledException();
            ps.Start();
            ps.BeginErrorReadLine();
            ps.BeginOutputReadLine();
            ps.WaitForExit();
            if (ps.ExitCode != 0)
            {
                string[] lines = frmMain.Instance.LastFFMpegOutput.Trim().Split('\n');
                throw new Exception(lines[lines.Length - 1].Trim());
            }
            return outpath;
        }

        /// <summary>
        /// The folder follows the rules of cmbOutputDir that the main window's double-click applies.
        /// </summary>
        private string GetOutputFilepath(string filepath)
        {
            string dir = OutputDir.Trim();
            string appdir = TranslateHelper.Translate("[Application Dir]") + @"\";
            if (dir == TranslateHelper.Translate("Same Location") || dir == TranslateHelper.Translate("Original Location"))
                dir = Path.GetDirectoryName(filepath);
            else if (dir.StartsWith(appdir))
                dir = Path.Combine(Path.GetDirectoryName(filepath), dir.Substring(appdir.Length));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, Path.GetFileNameWithoutExtension(filepath) + "." + OutputFormat.ToLower());
        }

        /// <summary>
        /// One input a slide, scaled and padded to the first page's size. The slide exceptions use
        /// the numbering that frmMain.SaveModifiedSlides writes.
        /// </summary>
        private string GetArguments(string filepath, List<string> images, string outpath)
        {
            SlideExceptionSlide exceptions = frmMain.Instance.SlideExceptions.Find(s => s.Filepath == filepath) ?? new SlideExceptionSlide();
            int width, height;
            using (Image first = Image.FromFile(images[0]))
            {
                width = first.Width / 2 * 2;
                height = first.Height / 2 * 2;
            }

            StringBuilder inputs = new StringBuilder();
            StringBuilder filter = new StringBuilder();
            string joined = "[v0]";
            decimal length = 0, previous = 0;
            for (int i = 0; i < images.Count; i++)
            {
                decimal duration = StayDuration;
                SlideExceptionStayDuration stay = exceptions.StayDurationExceptions.Find(s => s.SlideNumber + 1 == i);
                if (stay != null)
                    duration = stay.StayDuration;
                inputs.AppendFormat(CultureInfo.InvariantCulture, "-loop 1 -t {0} -i \"{1}\" ", duration, images[i]);
                filter.AppendFormat("[{0}:v]scale={1}:{2}:force_original_aspect_ratio=decrease,pad={1}:{2}:(ow-iw)/2:(oh-ih)/2,setsar=1,fps=25,format=yuv420p[v{0}];", i, width, height);
                if (i > 0)
                {
                    int transition = ImageTransition;
                    SlideExceptionImageTranstion t = exceptions.ImageTransitionExceptions.Find(s => s.SlideNumber == i && s.ImageTransition != -1);
                    if (t != null)
                        transition = t.ImageTransition;
                    if (transition > 0)
                    {
                        // A transition lasts 1 s, at most half of the shorter of its two slides.
                        decimal overlap = Math.Min(1, Math.Min(previous, duration) / 2);
                        length -= overlap;
                        filter.AppendFormat(CultureInfo.InvariantCulture, "{0}[v{1}]xfade=transition={2}:duration={3}:offset={4}[j{1}];",
                            joined, i, Common.ImageTransitions[transition].ToLower().Replace(" ", ""), overlap, length);
                    }
                    else
                    {
                        filter.AppendFormat("{0}[v{1}]concat[j{1}];", joined, i);
                    }
                    joined = "[j" + i + "]";
                }
                length += duration;
                previous = duration;
            }

            string audio = "";
            if (File.Exists(BackgroundMusic))
            {
                // The music is looped or padded with silence; -shortest ends both with the last slide.
                inputs.AppendFormat("{0}-i \"{1}\" ", LoopBackgroundMusic ? "-stream_loop -1 " : "", BackgroundMusic);
                audio = "-map " + images.Count + ":a -af apad -shortest ";
            }
            return string.Format("-y {0}-filter_complex \"{1}\" -map \"{2}\" {3}\"{4}\"", inputs, filter.ToString().TrimEnd(';'), joined, audio, outpath);
        }
    }
}
