using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.PictureBrowser
{
    /// <summary>
    /// The window that shows a tile's picture at its own size. The tile keeps one and shows it
    /// again, so closing it only hides it.
    /// </summary>
    public class FrmOrginalImage : Form
    {
        private readonly PictureBox m_pictureBox;

        public FrmOrginalImage()
        {
            this.m_pictureBox = new PictureBox();
            this.m_pictureBox.Dock = DockStyle.Fill;
            this.m_pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.Controls.Add(this.m_pictureBox);
            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;
            this.Text = "原图";
        }

        public Image Picture
        {
            get { return this.m_pictureBox.Image; }
            set { this.m_pictureBox.Image = value; }
        }

        /// <summary>
        /// Sizes the picture area to the picture, at most the working area of the screen.
        /// </summary>
        public void SetSize(int width, int height)
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Size border = this.Size - this.ClientSize;
            this.ClientSize = new Size(System.Math.Min(width, area.Width - border.Width), System.Math.Min(height, area.Height - border.Height));
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
                return;
            }
            base.OnFormClosing(e);
        }
    }
}
