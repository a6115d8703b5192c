using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EVMETOR.ExControls
{
    /// <summary>
    /// 带圆角边框的背景面板:按Radius和RoundeStyle画出背景色和BorderColor边框
    /// </summary>
    public class JalviNoBackgroundPanel : Panel
    {
        private Color _borderColor = Color.Gray;
        private int _radius = 6;
        private RoundStyle _roundeStyle = RoundStyle.All;

        public JalviNoBackgroundPanel()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; Invalidate(); }
        }

        public int Radius
        {
            get { return _radius; }
            set { _radius = value; Invalidate(); }
        }

        public RoundStyle RoundeStyle
        {
            get { return _roundeStyle; }
            set { _roundeStyle = value; Invalidate(); }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Color parentBack = Parent != null ? Parent.BackColor : SystemColors.Control;
            e.Graphics.Clear(parentBack);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
            using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, Radius, RoundeStyle, false))
            using (var brush = new SolidBrush(BackColor))
            using (var pen = new Pen(BorderColor))
            {
                e.Graphics.FillPath(brush, path);
                e.Graphics.DrawPath(pen, path);
            }
        }
    }
}
