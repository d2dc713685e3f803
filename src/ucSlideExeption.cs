/*
 * Builds one slide's card: a zoomed thumbnail, the slide number, and two check boxes that each
 * pair with an editor, one for how long the slide stays and one for its transition. The fields are
 * public so that the owning form can fill them and later read which boxes are ticked and what
 * values go with them. The card owns its thumbnail image and disposes of it together with itself.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ConvertExcelToVideo4dots
{
    /// <summary>
    /// One slide of a workbook on the main window's second tab: its thumbnail, and its own stay
    /// duration and transition where their check boxes are ticked.
    /// </summary>
    public class ucSlideExeption : UserControl
    {
        public PictureBox picSlide;
        public Label lblSlideNumber;
        public CheckBox chkDuration;
        public NumericUpDown nudStayDuration;
        public CheckBox chkImageTransition;
        public ComboBox cmbImageTransition;
        /// <summary>
        /// Starts empty and holds the path of the slide's image file once the owner sets one.
        /// </summary>
        public string ImageFilepath = "";

        public ucSlideExeption()
        {
            this.picSlide = new PictureBox();
            this.lblSlideNumber = new Label();
            this.chkDuration = new CheckBox();
            this.nudStayDuration = new NumericUpDown();
            this.chkImageTransition = new CheckBox();
            this.cmbImageTransition = new ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.picSlide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStayDuration)).BeginInit();
            this.SuspendLayout();
            this.picSlide.BorderStyle = BorderStyle.FixedSingle;
            this.picSlide.Location = new Point(5, 5);
            this.picSlide.Size = new Size(190, 140);
            this.picSlide.SizeMode = PictureBoxSizeMode.Zoom;
            this.lblSlideNumber.Location = new Point(5, 150);
            this.lblSlideNumber.Size = new Size(190, 18);
            this.lblSlideNumber.TextAlign = ContentAlignment.MiddleCenter;
            this.chkDuration.Location = new Point(5, 172);
            this.chkDuration.Size = new Size(105, 22);
            this.chkDuration.Text = "Stay (sec.)";
            // Allows half-second steps from 0.5 s up to one hour, so a stay of zero or less cannot
            // be entered on a card.
            this.nudStayDuration.DecimalPlaces = 1;
            this.nudStayDuration.Increment = 0.5m;
            this.nudStayDuration.Minimum = 0.5m;
            this.nudStayDuration.Maximum = 3600;
            this.nudStayDuration.Location = new Point(115, 172);
            this.nudStayDuration.Size = new Size(80, 22);
            this.chkImageTransition.Location = new Point(5, 200);
            this.chkImageTransition.Size = new Size(90, 22);
            this.chkImageTransition.Text = "Transition";
            this.cmbImageTransition.DropDownStyle = ComboBoxStyle.DropDownList;
            // Filled from the shared list of transition names, so an index picked here is the same
            // index that gets stored as a slide's transition and restored when the card is
            // rebuilt.
            this.cmbImageTransition.Items.AddRange(Common.ImageTransitions);
            this.cmbImageTransition.Location = new Point(95, 200);
            this.cmbImageTransition.Size = new Size(100, 22);
            this.Controls.Add(this.picSlide);
            this.Controls.Add(this.lblSlideNumber);
            this.Controls.Add(this.chkDuration);
            this.Controls.Add(this.nudStayDuration);
            this.Controls.Add(this.chkImageTransition);
            this.Controls.Add(this.cmbImageTransition);
            this.Size = new Size(200, 228);
            ((System.ComponentModel.ISupportInitialize)(this.picSlide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStayDuration)).EndInit();
            this.ResumeLayout(false);
            // Frees the thumbnail when the card is disposed, so rebuilding the panel for another
            // workbook does not keep the old bitmaps alive.
            this.Disposed += (s, e) => { if (this.picSlide.Image != null) this.picSlide.Image.Dispose(); };
        }
    }
}
