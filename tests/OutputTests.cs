/*
 * Checks the main form's output choices: the output folder box and its saved list, where a
 * double-click on a row opens the video's location, the music and format dialogs, and which FFmpeg
 * executable the process is set up with.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ConvertExcelToVideo4dots.Properties;
using Xunit;

namespace ConvertExcelToVideo4dots.Tests
{
    public class OutputTests
    {
        [Fact]
        public void OutputFolder_IsSelectedListedOnce_AndBackAfterARestart()
        {
            string dir = Ui.NewDir();
            using (frmMain f = Ui.Start())
            {
                // Browsing to the same folder twice must select it but list it only once.
                for (int i = 0; i < 2; i++)
                {
                    f.cmbOutputDir.Text = dir;
                    Ui.Dialogs(() => Ui.Call(f, "btnBrowseOutputDir_Click"), d => Ui.Press(d, "OK"));
                }
                Assert.Equal(dir, f.cmbOutputDir.SelectedItem);
                Assert.Single(f.cmbOutputDir.Items.Cast<string>().Where(i => i == dir));
            }
            // Saving and reloading the settings between two forms stands for a restart. The folder
            // comes back in the list, yet the box opens on Same Location.
            Settings.Default.Save();
            Settings.Default.Reload();
            using (frmMain f = Ui.Start())
            {
                Assert.Equal(dir, f.cmbOutputDir.Items[0]);
                Assert.Equal("Same Location", f.cmbOutputDir.Text);
            }
        }

        [Fact]
        public void DoubleClick_ShowsWhereTheFilesVideoGoes()
        {
            string dir = Ui.NewDir("Book.xlsx");
            string book = Path.Combine(dir, "Book.xlsx");
            string log = Path.Combine(dir, "explorer.log");
            // The test reads each opened location from the file named by EXPLORER_LOG, one line
            // per double-click.
            Environment.SetEnvironmentVariable("EXPLORER_LOG", log);
            using (frmMain f = Ui.Start())
            {
                // With no rows, a double-click only shows the add-files message.
                Assert.Equal("Please add files first !", Ui.Dialogs(() => Ui.Call(f, "dgvData_CellDoubleClick"), d => Ui.Press(d, "OK")).Single());
                f.AddFile(book);
                string[] choices = { "Same Location", Path.Combine(dir, "videos"), "Original Location" };
                for (int i = 0; i < choices.Length; i++)
                {
                    f.cmbOutputDir.Text = choices[i];
                    Ui.Call(f, "dgvData_CellDoubleClick");
                    // Each location opens outside the form, so the test waits until its line is
                    // written before trying the next choice.
                    Ui.WaitUntil(() => File.Exists(log) && File.ReadAllLines(log).Length == i + 1);
                }
                // Same Location gives the workbook's folder, a named folder gives that folder, and
                // Original Location gives the workbook itself.
                Assert.Equal(new[] { dir, Path.Combine(dir, "videos"), book }, File.ReadAllLines(log));
            }
        }

        [Fact]
        public void Music_ChosenInTheDialog_ShowsInTheList()
        {
            string music = Path.Combine(Ui.NewDir("tune.mp3"), "tune.mp3");
            using (frmMain f = Ui.Start())
            {
                Ui.Dialogs(() => Ui.Call(f, "btnBrowseMusic_Click"), d => Ui.Press(d, "Open", music));
                Assert.Equal(music, f.cmbBackgroundMusic.Text);
            }
        }

        static void ChooseFormat(frmMain f, string format, string button)
        {
            // Opens the format dialog, selects the format in its list, and closes it with the
            // given button.
            Ui.Dialogs(() => Ui.Call(f, "btnOutputFormats_Click"), d =>
            {
                d.Controls.OfType<ListBox>().Single().SelectedItem = format;
                Ui.Press(d, button);
            });
        }

        [Fact]
        public void OutputFormat_ChosenInTheDialog_NamesTheNextVideo()
        {
            Settings.Default.OutputFormat = "MP4";
            string dir = Ui.NewDir();
            using (frmMain f = Ui.Start())
            {
                ChooseFormat(f, "AVI", "OK");
                // Cancel after selecting MKV keeps the AVI choice, so the video comes out as
                // Book.avi.
                ChooseFormat(f, "MKV", "Cancel");
                f.AddFile(Ui.Workbook(dir, "Book", 2));
                f.nudStayDuration.Value = 1;
                Ui.Convert(f);
                Assert.True(File.Exists(Path.Combine(dir, "Book.avi")));
            }
        }

        [Fact]
        public void FFmpegChoice_PicksTheExecutable()
        {
            using (frmMain f = Ui.Start())
            {
                // The choice takes effect when the process is created again: the 32-bit item gives
                // ffmpeg.exe and the 64-bit item gives ffmpeg64.exe.
                Ui.Call(f, "x32ToolStripMenuItem_Click");
                f.CreateFFMpegProcess();
                Assert.Equal("ffmpeg.exe", f.psFFMpeg.StartInfo.FileName);
                Ui.Call(f, "x64ToolStripMenuItem_Click");
                f.CreateFFMpegProcess();
                Assert.Equal("ffmpeg64.exe", f.psFFMpeg.StartInfo.FileName);
            }
        }
    }
}
