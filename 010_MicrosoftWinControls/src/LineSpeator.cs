/*
 * Draws a thin two-tone separator line, horizontal or vertical, with an optional shadow drawn by
 * BorderTool.DrawShadowLine. The Direction, ShadowWidth and ShadowType setters call RefreshFace,
 * which resizes the control to fit the line. RefreshFace sets the thickness from the shadow
 * settings and leaves the length alone unless it is under 5 pixels. The paint handler is wired in
 * InitializeComponent. It draws color A one pixel before color B, both with the optional dash
 * pattern, and ends the lines OffsetLength short of the far edge. The color, pattern and offset
 * setters only store their value and do not request a repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using mm = Microsoft.WinControls.Common;



namespace Microsoft.WinControls
{
    public class LineSpeator : UserControl
    {

        /// <summary>
        /// Selects both the axis RefreshFace resizes and the branch the paint handler runs.
        /// </summary>
        private SplitLineDirection m_direction = SplitLineDirection.Horizontal;

        private Color m_lineColorA = Color.Gray;

        private Color m_lineColorB = Color.White;

        private SplitShadowType m_shadowType = SplitShadowType.None;

        /// <summary>
        /// Shadow thickness in pixels. When ShadowType is not None, the control becomes ShadowWidth
        /// + 1 pixels thick.
        /// </summary>
        private int m_shadowWidth = 0;

        private Color m_shadowColor;

        /// <summary>
        /// When non-null, this dash pattern is given to both pens; when null, both lines stay
        /// solid.
        /// </summary>
        private float[] m_linePattern = null;

        /// <summary>
        /// Subtracted from the end coordinate of every drawn line, which shortens the separator at
        /// its right or bottom end.
        /// </summary>
        private int m_offsetLength = 0;

        private System.ComponentModel.IContainer components = null;


        public LineSpeator()
        {
            InitializeComponent();
        }

        public SplitLineDirection Direction
        {
            get
            {
                return m_direction;
            }
            set
            {
                m_direction = value;
                this.RefreshFace();
            }
        }

        /// <summary>
        /// Stored only. Like the other color, pattern and offset properties, the new value appears
        /// at the next paint, which this setter does not trigger.
        /// </summary>
        public Color LineColorA
        {
            get
            {
                return m_lineColorA;
            }
            set
            {
                m_lineColorA = value;
            }
        }

        public Color LineColorB
        {
            get
            {
                return m_lineColorB;
            }
            set
            {
                m_lineColorB = value;
            }
        }

        public int ShadowWidth
        {
            get
            {
                return m_shadowWidth;
            }
            set
            {
                m_shadowWidth = value;
                RefreshFace();
            }
        }

        public Color ShadowColor
        {
            get
            {
                return m_shadowColor;
            }
            set
            {
                m_shadowColor = value;
            }
        }

        public SplitShadowType ShadowType
        {
            get
            {
                return this.m_shadowType;
            }
            set
            {
                this.m_shadowType = value;
                RefreshFace();
            }
        }

        public float[] LinePattern
        {
            get
            {
                return m_linePattern;
            }
            set
            {
                m_linePattern = value;
            }
        }

        public int OffsetLength
        {
            get
            {
                return m_offsetLength;
            }
            set
            {
                m_offsetLength = value;
            }
        }

        /// <summary>
        /// Runs RefreshFace once at first layout, so a newly placed separator takes its thin shape
        /// before any resize.
        /// </summary>
        protected override void InitLayout()
        {
            base.InitLayout();
            this.RefreshFace();
        }

        /// <summary>
        /// RefreshFace may set Width or Height, which raises OnResize again. On that second pass
        /// the sizes are already settled, so assigning the same values changes nothing and the
        /// chain stops. Refresh then repaints immediately.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.RefreshFace();

            this.Refresh();
        }

        private void lineSpeator_Paint(object sender, PaintEventArgs e)
        {
            Graphics grfx = e.Graphics;

            Pen pen;
            if (this.Direction == SplitLineDirection.Horizontal)
            {
                // The lines move down past the shadow only for Shadow_Line. For example, with
                // ShadowWidth 3, top is 4, so color A goes on row 3 and color B on row 4.
                // Otherwise the lines go on rows 0 and 1.
                int top = this.ShadowType == SplitShadowType.Shadow_Line ? this.ShadowWidth + 1 : 1;
                pen = new Pen(m_lineColorA, 1f);
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                if (LinePattern != null) pen.DashPattern = LinePattern;
                // The line starts at Padding.Left but ends at Width minus both paddings minus
                // OffsetLength. For example, Width 100, paddings 5 and 5, and OffsetLength 10 give
                // a line from x 5 to x 80.
                grfx.DrawLine(pen, new Point(Padding.Left, top - 1), new Point(Width - Padding.Left - Padding.Right - OffsetLength, top - 1));
                pen.Dispose();

                pen = new Pen(m_lineColorB, 1f);
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                if (LinePattern != null) pen.DashPattern = LinePattern;
                grfx.DrawLine(pen, new Point(Padding.Left, top), new Point(Width - Padding.Left - Padding.Right - OffsetLength, top));
                pen.Dispose();

                var a = new Point(Padding.Left, top - 1);
                var b = new Point(Width - Padding.Left - Padding.Right - OffsetLength, top - 1);
                // The shadow follows color A's line and blends toward Parent.BackColor, so the
                // control must have a parent whenever it paints.
                mm.BorderTool.DrawShadowLine(grfx, a, b, this.Parent.BackColor, ShadowColor, ShadowWidth, ShadowType, 0);
            }
            else
            {
                // The vertical case mirrors the horizontal one using columns: color A at left - 1
                // and color B at left.
                int left = this.ShadowType == SplitShadowType.Shadow_Line ? this.ShadowWidth + 1 : 1;
                pen = new Pen(this.m_lineColorA, 1f);
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                if (this.LinePattern != null) pen.DashPattern = LinePattern;
                grfx.DrawLine(pen, new Point(left - 1, Padding.Top), new Point(left - 1, Height - Padding.Top - Padding.Bottom - OffsetLength));
                pen.Dispose();

                pen = new Pen(m_lineColorB, 1f);
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                if (LinePattern != null) pen.DashPattern = LinePattern;
                grfx.DrawLine(pen, new Point(left, Padding.Top), new Point(left, Height - Padding.Top - Padding.Bottom - OffsetLength));
                pen.Dispose();

                // Unlike the two lines, this shadow span ignores padding and runs from y 0 to
                // Height minus OffsetLength.
                var a = new Point(left - 1, 0);
                var b = new Point(left - 1, Height - OffsetLength);

                mm.BorderTool.DrawShadowLine(grfx, a, b, this.Parent.BackColor, ShadowColor, ShadowWidth, ShadowType, 0);
            }

        }

        /// <summary>
        /// Fits the control to its line. The thickness is ShadowWidth + 1 when any shadow type is
        /// set, else 2; for example, ShadowWidth 4 gives 5. A length under 5 is reset to 100.
        /// Negative Top or Left values are clamped to 0 so the line stays inside the parent's
        /// client area.
        /// </summary>
        private void RefreshFace()
        {
            if (this.Direction == SplitLineDirection.Horizontal)
            {
                if (this.Width < 5) this.Width = 100;
                this.Height = this.ShadowType != SplitShadowType.None ? this.ShadowWidth + 1 : 2;
            }

            if (this.Direction == SplitLineDirection.Vertical)
            {
                if (this.Height < 5) this.Height = 100;
                this.Width = this.ShadowType != SplitShadowType.None ? this.ShadowWidth + 1 : 2;
            }

            if (this.Top < 0)
            {
                this.Top = 0;
            }

            if (this.Left < 0)
            {
                this.Left = 0;
            }
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LineSpeator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "LineSpeator";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.lineSpeator_Paint);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
