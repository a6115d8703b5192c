using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.Default.Buttons
{
    /// <summary>
    /// Round badge that ButtonEx lays over its top-right corner: a filled circle of CircleColor with
    /// the text centred in it; the corners outside the circle are painted ClipBackColor.
    /// </summary>
    public class LabelCircle : SysLabel
    {
        public LabelCircle()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            this.AutoSize = false;
            this.Radius = 16;
        }

        private int m_radius;
        /// <summary>Diameter of the badge; the label is sized to it.</summary>
        public int Radius
        {
            get { return m_radius; }
            set
            {
                m_radius = value;
                this.Size = new Size(value, value);
            }
        }

        public Color CircleColor { get; set; } = Color.Red;

        public Color ClipBackColor { get; set; } = Color.Transparent;

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (ClipBackColor != Color.Transparent)
                g.Clear(ClipBackColor);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (SolidBrush brush = new SolidBrush(CircleColor))
                g.FillEllipse(brush, 0, 0, Width - 1, Height - 1);
            TextRenderer.DrawText(g, Text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }
}
