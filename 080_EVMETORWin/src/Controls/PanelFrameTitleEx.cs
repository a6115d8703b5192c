/*
 * Label styled as a title strip. It docks to the top of its parent at a default height of 20, with
 * its text left-aligned, vertically centred and 10 pixels in. After the normal label painting, it
 * draws a one-pixel line along its bottom edge in BorderBottomColor.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.Win.Controls
{
    public class PanelFrameTitleEx : System.Windows.Forms.Label
    {
        #region
        [Browsable(true), Description("底线颜色")]
        public Color BorderBottomColor
        {
            get { return _borderBottomColor; }
            set { _borderBottomColor = value; }
        }
        #endregion

        #region 构造
        public PanelFrameTitleEx()
        {
            InitializeComponent();
        }

        public PanelFrameTitleEx(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }
        #endregion

        #region 变量
        private Color _borderBottomColor = Color.FromArgb(209, 213, 218);
        #endregion

        #region 绘图
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle rect = new Rectangle(0, 0, Width, Height);
            // Left, top and right get a width of 0, so only the bottom side is drawn, and the
            // white colors passed for them have no visible effect.
            ControlPaint.DrawBorder(e.Graphics, rect, Color.White, 0, ButtonBorderStyle.Solid, Color.White, 0, ButtonBorderStyle.Solid, Color.White, 0, ButtonBorderStyle.Solid, _borderBottomColor, 1, ButtonBorderStyle.Solid);
        }
        #endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = Color.FromArgb(222, 227, 231);
            this.Dock = DockStyle.Top;
            this.Padding = new Padding(10, 0, 0, 0);
            this.Size = new Size(100, 20);
            this.TextAlign = ContentAlignment.MiddleLeft;
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
