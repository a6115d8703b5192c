/*
 * A Splitter that draws an arrow image at its left edge and toggles LinkControl's visibility when
 * the mouse is released over that image. The band starts at (Height - 35) / 2 - 35 and is 35
 * pixels high; the cursor handler, the release handler and OnPaint each work it out this way, so
 * all three must change together. The two PictureBoxes only hold the arrow images loaded from
 * resources.
 */
namespace Microsoft.WinControls
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;

    public class SplitEx : Splitter
    {
        private PictureBox spRight;
        private PictureBox spLeft;

        private System.Windows.Forms.Control m_linkControl = null;
        private Color m_color = Color.Transparent;
        public SplitEx()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplitEx));
            this.spRight = new System.Windows.Forms.PictureBox();
            this.spLeft = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.spRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spLeft)).BeginInit();
            this.SuspendLayout();
            //
            // spRight
            //
            this.spRight.Image = ((System.Drawing.Image)(resources.GetObject("spRight.Image")));
            this.spRight.Location = new System.Drawing.Point(0, 0);
            this.spRight.Name = "spRight";
            this.spRight.Size = new System.Drawing.Size(100, 50);
            this.spRight.TabIndex = 0;
            this.spRight.TabStop = false;
            //
            // spLeft
            //
            this.spLeft.Image = ((System.Drawing.Image)(resources.GetObject("spLeft.Image")));
            this.spLeft.Location = new System.Drawing.Point(0, 0);
            this.spLeft.Name = "spLeft";
            this.spLeft.Size = new System.Drawing.Size(100, 50);
            this.spLeft.TabIndex = 0;
            this.spLeft.TabStop = false;

            this.LocationChanged += new EventHandler(SplitEx_LocationChanged);
            this.MouseMove += new MouseEventHandler(SplitEx_MouseMove);
            this.Resize += new EventHandler(SplitEx_Resize);
            this.MouseUp += new MouseEventHandler(SplitEx_MouseUp);

            ((System.ComponentModel.ISupportInitialize)(this.spRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spLeft)).EndInit();
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.Control LinkControl
        {
            get
            {
                return m_linkControl;
            }
            set
            {
                m_linkControl = value;
            }
        }

        private void SplitEx_MouseMove(object sender, MouseEventArgs e)
        {
            // Height 300 gives h = 265 / 2 - 35 = 97, so Y from 98 to 131 shows the hand cursor;
            // both bounds are exclusive.
            int h = (this.Height - 35) / 2 - 35;
            if (e.Y > h && e.Y < h + 35)
            {
                this.Cursor = Cursors.Hand;
            }
            else
            {
                this.Cursor = Cursors.VSplit;
            }
        }

        private void SplitEx_Resize(object sender, EventArgs e)
        {
            Color cl = this.BackColor;
            // BackColor acts only on a change, so passing through White forces a repaint; when
            // BackColor is already White, neither set changes anything.
            this.BackColor = Color.White;
            this.BackColor = cl;
        }

        private void SplitEx_LocationChanged(object sender, EventArgs e)
        {
            Color cl = this.BackColor;
            this.BackColor = Color.White;
            this.BackColor = cl;
        }

        private void SplitEx_MouseUp(object sender, MouseEventArgs e)
        {
            DelayDelegate dl = new DelayDelegate(this.ReseVisible);
            // BeginInvoke posts the toggle to run after the current mouse-up handling returns.
            this.BeginInvoke(dl, e);
        }
        private void ReseVisible(MouseEventArgs e)
        {
            System.Threading.Thread.Sleep(100);
            m_color = this.BackColor;
            this.BackColor = Color.Silver;
            int h = (this.Height - 35) / 2 - 35;
            if (e.Y > h && e.Y < h + 35 && this.LinkControl != null)
            {
                this.LinkControl.Visible = !this.LinkControl.Visible;
            }
            this.BackColor = m_color;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            if (!this.DesignMode && m_linkControl != null)
            {
                Image img = null;
                // spLeft's image shows while LinkControl is visible, spRight's while it is hidden.
                if (this.m_linkControl.Visible)
                {
                    img = this.spLeft.Image;
                }
                else
                {
                    img = this.spRight.Image;
                }
                int x = 0;
                int y = (this.Height - 35) / 2 - 35;
                int width = 5;
                int height = 35;
                g.DrawImage(img, new Rectangle(x, y, width, height));
            }
        }

        private delegate void DelayDelegate(MouseEventArgs e);
    }
}
