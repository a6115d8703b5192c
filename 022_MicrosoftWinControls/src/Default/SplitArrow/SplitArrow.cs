/*
 * Draws a filled triangle against the right edge of the control. ArrowY places it and ArrowWidth
 * and ArrowHeight size it. The arrow is painted during background painting, so resizing, moving or
 * toggling ArrowVisible redraws it through Refresh. Changes to position, size or color are only
 * stored and appear at the next repaint. RefreshArrow draws straight onto a Graphics created from
 * the control instead of waiting for a paint message.
 */
using Microsoft.WinControls.Common;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using System.ComponentModel.Design;

namespace Microsoft.WinControls.Default.SplitArrow
{

    /// <summary>
    /// 用于切换两个区域比例的箭头
    /// </summary>
    public partial class SplitArrow : UserControl
    {
        /// <summary>
        /// 初始化一个 SplitArrow 对象
        /// </summary>
        public SplitArrow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Private; DrawArrow reads it to pick the orientation: Vertical gives a triangle pointing
        /// left, any other value one pointing up.
        /// </summary>
        ArrowDirection m_arrowDirection = ArrowDirection.Vertical;
        ArrowDirection ArrowDirection
        {
            get
            {
                return this.m_arrowDirection;
            }
            set
            {
                this.m_arrowDirection = value;
            }
        }

        /// <summary>
        /// DrawArrow uses this as the top of the triangle's bounding box in both orientations.
        /// </summary>
        int m_arrowY = 50;
        /// <summary>
        /// 箭头顶点的垂直坐标或水平坐标（由 ArrowDirection 确定）
        /// </summary>
        public int ArrowY
        {
            get
            {
                return this.m_arrowY;
            }
            set
            {
                this.m_arrowY = value;
            }
        }

        /// <summary>
        /// Also fixes the arrow's left edge: DrawArrow places the box at Width - ArrowWidth, so the
        /// arrow touches the right edge.
        /// </summary>
        int m_arrowWidth = 13;
        /// <summary>
        /// 箭头宽度
        /// </summary>
        public int ArrowWidth
        {
            get
            {
                return this.m_arrowWidth;
            }
            set
            {
                this.m_arrowWidth = value;
            }
        }

        int m_arrowHeight = 28;
        /// <summary>
        /// 箭头高度
        /// </summary>
        public int ArrowHeight
        {
            get
            {
                return this.m_arrowHeight;
            }
            set
            {
                this.m_arrowHeight = value;
            }
        }

        Color m_arrowColor = Color.White;
        /// <summary>
        /// 箭头底色
        /// </summary>
        public Color ArrowColor
        {
            get
            {
                return this.m_arrowColor;
            }
            set
            {
                this.m_arrowColor = value;
            }
        }

        bool m_arrowVisible = true;
        /// <summary>
        /// 箭头是否可见
        /// </summary>
        public bool ArrowVisible
        {
            get
            {
                return this.m_arrowVisible;
            }
            // Unlike the other arrow setters, this one repaints immediately, so hiding or showing
            // takes effect without a separate Refresh.
            set
            {
                this.m_arrowVisible = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// 刷新一次
        /// </summary>
        public void RefreshArrow()
        {
            // Passing null makes DrawArrow create and then dispose its own Graphics, so the arrow
            // is drawn at once outside a paint cycle.
            DrawArrow(null);
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            // Repaint so the arrow, whose x depends on Width, is redrawn at the new right edge.
            this.Refresh();
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            this.Refresh();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // During background painting the arrow is drawn when it is visible.
            if (this.ArrowVisible)
            {
                // Drawing here, after the base has filled the background, puts the arrow beneath
                // anything drawn later in the paint cycle.
                DrawArrow(e.Graphics);
            }
            
        }

        private void DrawArrow(Graphics _g)
        {
            if (!this.ArrowVisible)
            {
                return;
            }
            // Tracks whether the Graphics was created here; a Graphics supplied by a paint event
            // belongs to the caller and must not be disposed here.
            bool ownsGraphics = false;
            if (_g == null)
            {
                _g = this.CreateGraphics();
                ownsGraphics = true;
            }
            _g.SmoothingMode = SmoothingMode.HighQuality;
            _g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            // With Width 109 and the default ArrowWidth 13, x = 96, so the default box spans x
            // 96..109 and y 50..78.
            int x = this.Width - ArrowWidth;
            int y = ArrowY;
            int width = ArrowWidth;
            int height = ArrowHeight;

            // 箭头三角形的三个顶点
            Point line1P1, line1P2, line1P3;
            
            // Vertical example with the defaults gives the points (109,50), (96,64), (109,78),
            // with the apex on the left at half height. Otherwise it gives (96,78), (102,50),
            // (109,78), with the apex at top center, because 13 / 2 truncates to 6.
            if (this.ArrowDirection == ArrowDirection.Vertical)
            {
                line1P1 = new Point(x + width, y);
                line1P2 = new Point(x, y + height / 2);
                line1P3 = new Point(x + width, y + height);
            }
            else
            {
                line1P1 = new Point(x, y + height);
                line1P2 = new Point(x + width/2, y);
                line1P3 = new Point(x + width, y + height);
            }

            // The three lines close the triangle, and FillPath fills the enclosed area with
            // ArrowColor.
            GraphicsPath arrowPath = new GraphicsPath();
            arrowPath.AddLine(line1P1, line1P2);
            arrowPath.AddLine(line1P2, line1P3);
            arrowPath.AddLine(line1P3, line1P1);
            
            using (SolidBrush b = new SolidBrush(this.ArrowColor))
            {
                _g.FillPath(b, arrowPath);
            }
            arrowPath.Dispose();
            if (ownsGraphics)
            {
                _g.Dispose();
            }

        }

    }
}
