/*
 * Checks the second tab, which renders the chosen workbook's pages as slide cards. Ticks and
 * values set on the cards are stored per workbook in SlideExceptions when another row is chosen,
 * and they come back when that workbook is chosen again. A workbook that can no longer be read
 * yields no cards and leaves the progress bar hidden.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ConvertExcelToVideo4dots.Tests
{
    public class SlideSettingsTests
    {
        static ucSlideExeption[] Slides(frmMain f)
        {
            // Cards are read in panel order, which the assertions expect to be slide order.
            return Ui.Get<FlowLayoutPanel>(f, "flpnlModifiedSlides").Controls.Cast<ucSlideExeption>().ToArray();
        }

        /// <summary>
        /// Back to the first tab, a click on the row, then the second tab.
        /// </summary>
        static void Open(frmMain f, int row)
        {
            TabControl tabs = Ui.Get<TabControl>(f, "tabControl1");
            DataGridView grid = Ui.Get<DataGridView>(f, "dgvData");
            // Going to tab 0 first makes the later switch to tab 1 a real change of tab rather
            // than a repeat of the current one.
            tabs.SelectedIndex = 0;
            grid.CurrentCell = grid.Rows[row].Cells[0];
            tabs.SelectedIndex = 1;
        }

        [Fact]
        public void SlideSettings_AreKeptPerWorkbook_AndComeBack()
        {
            string dir = Ui.NewDir();
            string pages = Ui.Workbook(dir, "Pages", 120);
            using (frmMain f = Ui.Start())
            {
                f.AddFile(pages);
                f.AddFile(Ui.Workbook(dir, "Single", 2));
                Open(f, 0);
                Exception again = null;
                // The timer tick can only run while the first click pumps messages, so the second
                // click lands during that load. Any exception from it is caught, and it must stay
                // null.
                Timer click = new Timer { Interval = 100 };
                click.Tick += (s, e) =>
                {
                    click.Stop();
                    try { Ui.Call(f, "btnViewSettings_Click"); }
                    catch (Exception ex) { again = ex; }
                };
                click.Start();
                Ui.Call(f, "btnViewSettings_Click");
                Assert.Null(again);
                ucSlideExeption[] slides = Slides(f);
                Assert.Equal(new[] { "1", "2", "3" }, slides.Select(s => s.lblSlideNumber.Text));
                Assert.NotNull(slides[2].picSlide.Image);
                slides[1].chkDuration.Checked = true;
                slides[1].nudStayDuration.Value = 2.5m;
                slides[2].chkImageTransition.Checked = true;
                slides[2].cmbImageTransition.SelectedIndex = 3;

                // The other workbook, never loaded on this tab, shows an empty panel.
                Open(f, 1);
                Assert.Empty(Slides(f));
                Open(f, 0);

                SlideExceptionSlide saved = f.SlideExceptions.Single(s => s.Filepath == pages);
                Assert.Equal(3, saved.ImageFilepaths.Count);
                // Only the ticked cards produce entries, one stay time and one transition, while
                // all three slide images are recorded.
                Assert.Equal(0, saved.StayDurationExceptions.Single().SlideNumber);
                Assert.Equal(2, saved.ImageTransitionExceptions.Single().SlideNumber);
                slides = Slides(f);
                Assert.Equal(3, slides.Length);
                Assert.Equal(new[] { false, true, false }, slides.Select(s => s.chkDuration.Checked));
                Assert.Equal(2.5m, slides[1].nudStayDuration.Value);
                Assert.Equal(new[] { false, false, true }, slides.Select(s => s.chkImageTransition.Checked));
                Assert.Equal(3, slides[2].cmbImageTransition.SelectedIndex);

                // A file picked while the tab is shown (here one with settings) saves the panel first.
                slides[0].chkDuration.Checked = true;
                // Selecting another row alone is not the test; Open then makes row 0 current
                // again, and the tick on the first card must survive.
                Ui.Get<DataGridView>(f, "dgvData").Rows[1].Selected = true;
                Open(f, 0);
                Assert.True(Slides(f)[0].chkDuration.Checked);
            }
        }

        [Fact]
        public void SlideSettings_OfAWorkbookThatCantBeRendered_AreEmpty()
        {
            string gone = Path.Combine(Ui.NewDir("Gone.xlsx"), "Gone.xlsx");
            using (frmMain f = Ui.Start())
            {
                f.AddFile(gone);
                // Deleting the file after adding it leaves a row whose workbook cannot be
                // rendered.
                File.Delete(gone);
                Open(f, 0);
                Ui.Call(f, "btnViewSettings_Click");
                Assert.Empty(Slides(f));
                Assert.False(Ui.Get<ProgressBar>(f, "pgbrLoadSlides").Visible);
            }
        }
    }
}
