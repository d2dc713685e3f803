/*
 * Converts real workbooks end to end through the main form and measures the results with ffprobe.
 * The video length must follow from the stay time, the per-slide settings and the fade, and the
 * music must give the video an audio track. A second run must refuse to overwrite the videos. A
 * second test cancels during the first file and checks that the second file is never started.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using ConvertExcelToVideo4dots.Properties;
using Xunit;

namespace ConvertExcelToVideo4dots.Tests
{
    public class ConvertTests
    {
        static double Probe(string video, string entries, string stream = "")
        {
            // Asks ffprobe for one entry as bare CSV. The stream argument is either empty or a
            // selector ending in a space, such as "-select_streams a ", so it joins the rest of
            // the arguments cleanly.
            string output = Ui.Run("ffprobe", "-v error " + stream + "-show_entries " + entries + " -of csv=p=0 \"" + video + "\"");
            // Invariant culture keeps the decimal point a dot whatever the machine's locale.
            return double.Parse(output.Trim(), CultureInfo.InvariantCulture);
        }

        [Fact]
        public void Convert_MakesAVideoOfEachWorkbook_WithItsSlideSettingsAndMusic()
        {
            Settings.Default.OutputFormat = "MP4";
            string dir = Ui.NewDir();
            string output = Path.Combine(dir, "videos");
            string music = Path.Combine(dir, "music.wav");
            Ui.Run("ffmpeg", "-v error -f lavfi -i sine=duration=1 \"" + music + "\"");
            using (frmMain f = Ui.Start())
            {
                string pages = Ui.Workbook(dir, "Pages", 120);
                f.AddFile(pages);
                f.AddFile(Ui.Workbook(dir, "Single", 2));
                f.nudStayDuration.Value = 2;
                f.cmbImageTransition.SelectedIndex = 1;
                f.cmbBackgroundMusic.Text = music;
                f.cmbOutputDir.Text = output;
                // Slide 2 stays 3 s; slide 3 follows with a cut instead of the fade.
                SlideExceptionSlide slides = new SlideExceptionSlide();
                slides.Filepath = pages;
                slides.StayDurationExceptions.Add(new SlideExceptionStayDuration { SlideNumber = 0, StayDuration = 3 });
                slides.ImageTransitionExceptions.Add(new SlideExceptionImageTranstion { SlideNumber = 2, ImageTransition = 0 });
                f.SlideExceptions.Add(slides);

                Assert.Equal("The conversion has finished.", Ui.Convert(f));
                Assert.Equal(new[] { "OK", "OK" }, f.dt.Rows.Cast<System.Data.DataRow>().Select(r => r["Status"]));
                Assert.Equal(Path.Combine(output, "Pages.mp4"), f.dt.Rows[0]["OutPath"]);
                // 2 s + 3 s - 1 s of fade + 2 s
                Assert.InRange(Probe(Path.Combine(output, "Pages.mp4"), "format=duration"), 5.9, 6.2);
                // The audio stream is measured on its own: the one-second tone still yields an
                // audio track of about six seconds, so the music lasts the whole video.
                Assert.InRange(Probe(Path.Combine(output, "Pages.mp4"), "stream=duration", "-select_streams a "), 5.8, 6.2);
                // Single has two rows, which give one page, so its video is just the two-second
                // stay with no transition.
                Assert.InRange(Probe(Path.Combine(output, "Single.mp4"), "format=duration"), 1.9, 2.2);

                string again = Ui.Convert(f);
                Assert.Contains("The video already exists: " + Path.Combine(output, "Pages.mp4"), again);
                Assert.Contains("The video already exists: " + Path.Combine(output, "Single.mp4"), again);
                Assert.Equal("Error", f.dt.Rows[1]["Status"]);
            }
        }

        [Fact]
        public void Cancel_StopsBeforeTheNextFile()
        {
            string dir = Ui.NewDir();
            using (frmMain f = Ui.Start())
            {
                f.AddFile(Ui.Workbook(dir, "First", 2));
                f.AddFile(Ui.Workbook(dir, "Second", 2));
                f.dt.RowChanged += (s, e) =>
                {
                    // RowChanged fires on each status change, so the cancel click lands while the
                    // first file is still converting.
                    if (e.Row["Status"].ToString() == "Converting")
                        Ui.Call(f, "btnCancel_Click");
                };
                Ui.Convert(f);
                // An empty status on the second row means it was never started.
                Assert.Equal("", f.dt.Rows[1]["Status"]);
                Assert.False(File.Exists(Path.Combine(dir, "Second.mp4")));
            }
        }
    }
}
