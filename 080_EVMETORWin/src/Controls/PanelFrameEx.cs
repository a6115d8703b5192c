/*
 * Panel drawn as a framed box. While ShowBorder is true, OnPaint outlines it with a one-pixel
 * rectangle and softens each corner with a short diagonal in the secondary color. When Radius is
 * positive, WndProc lets the normal paint finish on each WM_PAINT. It then clips the control to a
 * rounded rectangle and traces that outline over the frame, using a Graphics taken from the window
 * handle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EVMETOR.Win.Controls
{
    public class PanelFrameEx : System.Windows.Forms.Panel
    {
        #region 属性

        [Browsable(true), Description("显示边框")]
        public bool ShowBorder
        {
            get { return _showBorder; }
            set { _showBorder = value; }
        }
        [Browsable(true), Description("边框颜色")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        [Browsable(true), Description("边框辅助颜色")]
        public Color BorderColorAss
        {
            get { return _borderColorAss; }
            set { _borderColorAss = value; }
        }

        private int _radius;
        [Browsable(true), Description("圆角弧度大小")]
        public int Radius
        {
            get { return _radius; }
            set
            {
                _radius = value;
                // Zero or less removes the clipping, so the control is rectangular again.
                // Invalidate triggers the WM_PAINT in which a positive radius rebuilds the rounded
                // region.
                if (_radius <= 0) this.Region = null;
                this.Invalidate();
            }
        }
        #endregion

        #region 构造

        public PanelFrameEx()
        {
            InitializeComponent();
            // Repaints on resize so the frame and the rounded region follow the new size.
            this.ResizeRedraw = true;
        }

        public PanelFrameEx(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            InitializeComponent();
            this.ResizeRedraw = true;
        }
        #endregion

        #region 变量
        private Color _borderColor = Color.FromArgb(165, 172, 181);
        private Color _borderColorAss = Color.FromArgb(225, 229, 233);
        private bool _showBorder = true;
        #endregion

        #region 绘图
        protected override void OnPaint(PaintEventArgs pe)
        {
            // With the frame hidden, only the base paint runs; with it shown, the frame is drawn
            // after it.
            if (!_showBorder)
            {
                base.OnPaint(pe);
                return;
            }
            base.OnPaint(pe);
            Pen pen = new Pen(_borderColor, 1);
            Pen penAss = new Pen(_borderColorAss, 1);
            pe.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            // Each corner gets a two-pixel diagonal from the corner into the control, for example
            // from (0, 0) to (1, 1) at the top left.
            pe.Graphics.DrawLine(penAss, 0, 0, 1, 1);
            pe.Graphics.DrawLine(penAss, 0, Height - 1, 1, Height - 2);
            pe.Graphics.DrawLine(penAss, Width - 1, 0, Width - 2, 1);
            pe.Graphics.DrawLine(penAss, Width - 2, Height - 2, Width, Height);
            pen.Dispose();
            penAss.Dispose();
        }
        #endregion

        #region 重写
        /// <summary>
        /// 此管道处理发送到窗口程序的消息
        /// </summary>
        /// <param name="m">要处理的窗口消息。</param>
        protected override void WndProc(ref Message m)
        {
            try
            {
                // The base procedure runs first, so the rounded outline is drawn after, and over,
                // what the ordinary paint produced.
                base.WndProc(ref m);

                const int WM_PAINT = 0xf;

                if (m.Msg == WM_PAINT && Radius > 0)
                {
                    using (Graphics g = Graphics.FromHwnd(this.Handle))
                    {
                        Rectangle rectangle = new Rectangle();
                        rectangle.Width = this.Width;
                        rectangle.Height = this.Height;

                        DrawBorder(g, rectangle, Radius);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }


        }
        /// <summary>
        /// 绘制边框椭圆
        /// </summary>
        /// <param name="g">绘图控件来源</param>
        /// <param name="rect">边框的位置矩形</param>
        /// <param name="radius">椭圆的半径大小</param>
        private void DrawBorder(Graphics g, Rectangle rect, int radius)
        {

            // Shrinking by one puts Right and Bottom on the last pixel. For a width of 200 and a
            // radius of 20, Right is 199 and the top-right arc box starts at x 179.
            rect.Width = rect.Width - 1;
            rect.Height = rect.Height - 1;

            //绘制路径
            GraphicsPath path = new GraphicsPath();
            // Radius is the side of each arc's bounding square, so a quarter arc curves over half
            // of it: with 20, each corner bends over 10 pixels. The arcs run clockwise from the
            // top left, and the path joins them with the straight edges.
            path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
            path.AddArc(rect.Right - radius, rect.Y, radius, radius, 270, 90);
            path.AddArc(rect.Right - radius, rect.Bottom - radius, radius, radius, 0, 90);
            path.AddArc(rect.X, rect.Bottom - radius, radius, radius, 90, 90);
            path.CloseFigure();

            // Everything outside the path stops being part of the window, which cuts off the
            // square corners.
            this.Region = new Region(path);
            using (Pen pen = new Pen(BorderColor))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.CompositingQuality = CompositingQuality.HighQuality;
                g.DrawPath(pen, path);
            }
            path.Dispose();
        }
        #endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PanelFrameEx
            // 
            this.BackColor = Color.FromArgb(233, 237, 241);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Padding = new System.Windows.Forms.Padding(1);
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
