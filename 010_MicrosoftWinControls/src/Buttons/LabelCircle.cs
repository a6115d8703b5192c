using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.Default.Buttons
{
    /// <summary>
    /// The round number badge that ButtonEx places over its top-right corner: a circle of
    /// CircleColor on a square of twice Radius, centred on that corner, with its text centred.
    /// </summary>
    public class LabelCircle : SysLabel
    {
        private int m_radius = 8;
        private Color m_circleColor = Color.FromArgb(203, 72, 72);
        private Color m_clipBackColor = Color.Transparent;

        public LabelCircle()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.SupportsTransparentBackColor, true);
            this.AutoSize = false;
            this.Size = new Size(m_radius * 2, m_radius * 2);
        }

        /// <summary>
        /// Radius of the circle; the badge is a square of twice this size.
        /// </summary>
        public int Radius
        {
            get { return m_radius; }
            set
            {
                m_radius = value;
                this.Size = new Size(value * 2, value * 2);
            }
        }

        /// <summary>
        /// Fill colour of the circle.
        /// </summary>
        public Color CircleColor
        {
            get { return m_circleColor; }
            set { m_circleColor = value; Invalidate(); }
        }

        /// <summary>
        /// Colour drawn around the circle, so its corners blend with what lies behind.
        /// </summary>
        public Color ClipBackColor
        {
            get { return m_clipBackColor; }
            set { m_clipBackColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.TextRenderingHint = this.TextRenderingHint;
            if (m_clipBackColor != Color.Transparent && m_clipBackColor != Color.Empty)
            {
                using (SolidBrush back = new SolidBrush(m_clipBackColor))
                    g.FillRectangle(back, this.ClientRectangle);
            }
            Rectangle circle = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            using (SolidBrush brush = new SolidBrush(m_circleColor))
                g.FillEllipse(brush, circle);
            TextRenderer.DrawText(g, this.Text, this.Font, this.ClientRectangle, this.ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
            if (this.CustomPaint != null)
                this.CustomPaint(this, e);
        }
    }
}
