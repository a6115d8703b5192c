// Replacement for the outside CSharpCustomPanelControl library, which cannot be had here: a panel
// filled with a gradient from BackColor to BackColor2 inside a rounded border (Curvature is the
// corner radius), with MyText drawn in TextFont and MyColor, laid out by TextAlign. Only the
// members the till's forms set are written.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CSharpCustomPanelControl
{
    public class CustomPanel : Panel
    {
        private Color m_backColor2 = Color.White;
        private Color m_borderColor = Color.Gray;
        private int m_curvature;
        private Color m_myColor = Color.Black;
        private string m_myText;
        private Font m_textFont = new Font("微软雅黑", 9F);
        private StringFormat m_textAlign = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

        public CustomPanel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        /// <summary>渐变的第二种颜色</summary>
        public Color BackColor2 { get { return m_backColor2; } set { m_backColor2 = value; Invalidate(); } }

        /// <summary>边框颜色</summary>
        public Color BorderColor { get { return m_borderColor; } set { m_borderColor = value; Invalidate(); } }

        /// <summary>圆角半径</summary>
        public int Curvature { get { return m_curvature; } set { m_curvature = value; Invalidate(); } }

        /// <summary>文字颜色</summary>
        public Color MyColor { get { return m_myColor; } set { m_myColor = value; Invalidate(); } }

        /// <summary>显示的文字</summary>
        public string MyText { get { return m_myText; } set { m_myText = value; Invalidate(); } }

        /// <summary>文字字体</summary>
        public Font TextFont { get { return m_textFont; } set { m_textFont = value; Invalidate(); } }

        /// <summary>文字对齐方式</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StringFormat TextAlign { get { return m_textAlign; } set { m_textAlign = value; Invalidate(); } }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (Parent != null)
            {
                using (var back = new SolidBrush(Parent.BackColor))
                    e.Graphics.FillRectangle(back, ClientRectangle);
            }
            Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
            if (rect.Width <= 0 || rect.Height <= 0)
                return;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath path = RoundPath(rect, m_curvature))
            using (var fill = new LinearGradientBrush(rect, BackColor, m_backColor2, LinearGradientMode.Vertical))
            {
                e.Graphics.FillPath(fill, path);
                if (BorderStyle != BorderStyle.None)
                {
                    using (var pen = new Pen(m_borderColor))
                        e.Graphics.DrawPath(pen, path);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (string.IsNullOrEmpty(m_myText))
                return;
            using (var brush = new SolidBrush(m_myColor))
                e.Graphics.DrawString(m_myText, m_textFont ?? Font, brush, ClientRectangle, m_textAlign);
        }

        private static GraphicsPath RoundPath(Rectangle rect, int radius)
        {
            var path = new GraphicsPath();
            int d = System.Math.Min(radius * 2, System.Math.Min(rect.Width, rect.Height));
            if (d <= 0)
            {
                path.AddRectangle(rect);
                return path;
            }
            path.AddArc(rect.X, rect.Y, d, d, 180, 90);
            path.AddArc(rect.Right - d, rect.Y, d, d, 270, 90);
            path.AddArc(rect.Right - d, rect.Bottom - d, d, d, 0, 90);
            path.AddArc(rect.X, rect.Bottom - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}
