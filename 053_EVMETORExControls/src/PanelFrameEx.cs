/*
 * Paints a panel framed by a one-pixel rectangle in BorderColor, with short diagonal strokes in
 * BorderColorAss at the four corners. ShowBorder switches the frame off. InitializeComponent sets
 * a light grey background and a one-pixel Padding and Margin, so docked children stay inside the
 * frame line.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.ExControls
{
    public class PanelFrameEx : System.Windows.Forms.Panel
    {
        private System.ComponentModel.IContainer components = null;
        private bool _showBorder = true;

        private Color _borderColor = Color.FromArgb(165, 172, 181);
        private Color _borderColorAss = Color.FromArgb(225,229, 233);

        public PanelFrameEx()
            : base()
        {
            InitializeComponent();
            // ResizeRedraw repaints the full panel on resize, so the frame is redrawn at the new
            // edges.
            this.ResizeRedraw = true;
        }

        public PanelFrameEx(System.ComponentModel.IContainer container)
            : base()
        {
            /// <summary>
            /// Required for Windows.Forms Class Composition Designer support
            /// </summary>
            container.Add(this);
            InitializeComponent();
            this.ResizeRedraw = true;
        }
        [Browsable(true), Description("显示边框")]
        public bool ShowBorder
        {
            get { return _showBorder; }
            // None of these three setters calls Invalidate, so a change appears only at the next
            // repaint, for example after a resize.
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

        protected override void OnPaint(PaintEventArgs pe)
        {
            // With the border off, only the base Panel paint runs.
            if (!_showBorder)
            {
                base.OnPaint(pe);
                return;
            }

            base.OnPaint(pe);

            Pen p1 = new Pen(_borderColor, 1);
            Pen p2 = new Pen(_borderColorAss, 1);

            // Width-1 and Height-1 keep the frame inside the client area.
            pe.Graphics.DrawRectangle(p1, 0, 0, this.Width - 1, this.Height - 1);

            // Each corner gets a short diagonal stroke over the frame's corner pixel: top-left
            // from (0,0) to (1,1), bottom-left toward (1,Height-2), top-right toward (Width-2,1),
            // and bottom-right from (Width-2,Height-2) outward.
            pe.Graphics.DrawLine(p2, 0, 0, 1, 1);
            pe.Graphics.DrawLine(p2, 0, this.Height - 1, 1, this.Height - 2);
            pe.Graphics.DrawLine(p2, this.Width - 1, 0, this.Width - 2, 1);
            pe.Graphics.DrawLine(p2, this.Width - 2, this.Height - 2, this.Width, this.Height);

            p1.Dispose();
            p2.Dispose();
        }

      
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PanelFrame
            // 
            this.BackColor = System.Drawing.Color.FromArgb(233, 237, 241);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
