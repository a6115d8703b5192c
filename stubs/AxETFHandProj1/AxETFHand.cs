// Stand-in for the outside ETF handwriting ActiveX control (AxETFHandProj1.AxETFHand), which
// cannot be had here. A plain panel: with Hand on, the pen draws ink in PenColor/PenWidth; there
// is no recognition engine, so FullCACText/PrefixCACText stay empty and OnOutText is never raised.
// OnCreate is raised once the handle exists. Only the members the till's form uses are written.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AxETFHandProj1
{
    public class AxETFHand : Control, ISupportInitialize
    {
        private Point m_last = Point.Empty;

        public AxETFHand()
        {
            this.BackColor = Color.White;
            this.DoubleBuffered = true;
        }

        public event EventHandler OnCreate;
        public event EventHandler OnOutText;

        public AxHost.State OcxState { get; set; }
        public bool Hand { get; set; }
        public int Interval { get; set; }
        public int PenWidth { get; set; }
        public int PenHeight { get; set; }
        public Color PenColor { get; set; } = Color.Black;
        public string SN { get; set; }
        public string FullCACText { get { return string.Empty; } }
        public string PrefixCACText { get { return string.Empty; } }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            OnCreate?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            m_last = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!Hand || e.Button != MouseButtons.Left) return;
            using (Graphics g = CreateGraphics())
            using (Pen pen = new Pen(PenColor, Math.Max(1, PenWidth / 20)))
            {
                g.DrawLine(pen, m_last, e.Location);
            }
            m_last = e.Location;
        }
    }
}
