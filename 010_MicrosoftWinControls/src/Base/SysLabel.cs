/*
 * Extends the WinForms Label with an optional text template, a rounded border painted behind the
 * text, public delegate hooks that run after the base mouse, click and paint handlers, and
 * dragging of the containing form. OnMouseDown records the press point, OnMouseMove shifts the
 * nearest ancestor Form by the pointer's offset from that point while IsCanMoveForm is true, and
 * OnMouseUp clears it. OnPaint checks BorderParameters and the formatted Text to decide on the
 * border, then lets the base draw the text, and CustomPaint draws last.
 */
namespace Microsoft.WinControls.Base
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    using Microsoft.WinControls.Common;
    public class SysLabel : System.Windows.Forms.Label
    {
        public SysLabel()
        {

        }

        /// <summary>超出时以省略号结尾（Label.AutoEllipsis）</summary>
        public bool EndEllipsis
        {
            get { return AutoEllipsis; }
            set { AutoEllipsis = value; }
        }
        protected Form ParentForm
        {
            get
            {
                return UIAssistor.GetTopForm(this);
            }
        }
        public override string Text
        {
            get
            {
                string text = base.Text;
                // The getter swaps every "{0}" in Format for the stored text, e.g. Format "Total:
                // {0}" and stored "5" give "Total: 5", while the setter stores the raw value, so
                // assigning the read value back stores the formatted string. Other braces in
                // Format stay as they are, since this is a plain Replace and not string.Format.
                return string.IsNullOrEmpty(this.Format) ? text : this.Format.Replace("{0}", text);
            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// Applied to the Graphics in OnPaint before the base Label draws its text; SystemDefault
        /// leaves the system setting in force.
        /// </summary>
        private System.Drawing.Text.TextRenderingHint m_textRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
        public System.Drawing.Text.TextRenderingHint TextRenderingHint
        {
            get
            {
                return this.m_textRenderingHint;
            }
            set
            {
                this.m_textRenderingHint = value;
            }
        }
 
        /// <summary>
        /// Null or empty makes Text return the stored text unchanged.
        /// </summary>
        private string m_format;
        public string Format
        {
            get
            {
                return this.m_format;
            }
            set
            {
                this.m_format = value;
            }
        }

        /// <summary>
        /// Press position in client coordinates; Point.Empty stands for no button held.
        /// </summary>
        private Point m_initPoint;
        /// <summary>
        /// Public delegate fields rather than events: each is invoked with this label as sender
        /// after the matching base handler has run, and only when it is not null.
        /// </summary>
        public MouseEventHandler CustomMouseUp;
        public MouseEventHandler CustomMouseDown;
        public EventHandler CustomMouseEnter;
        public EventHandler CustomMouseLeave;
        public EventHandler CustomClick;

        public PaintEventHandler CustomPaint;

         private int m_index;
        /// <summary>
        /// Browsable(false) hides it from the property grid; the value is only stored here.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int Index
        {
            get { return this.m_index; }
            set { this.m_index = value; }
        }


         
        #region like FilterControl

        /// <summary>
        /// Starts hidden, so OnPaint draws no border until Visible is set; a null value also turns
        /// the border off.
        /// </summary>
        private BorderParameters m_virtualRectangle = new BorderParameters();
        public BorderParameters BorderParameters
        {
            get
            {
                return this.m_virtualRectangle;
            }
            set
            {
                this.m_virtualRectangle = value;
            }
        }

        private bool m_isCanMoveForm = false;
        public bool IsCanMoveForm
        {
            get
            {
                return this.m_isCanMoveForm;
            }
            set
            {
                this.m_isCanMoveForm = value;
            }
        }

        #endregion 

        #region event

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (this.CustomMouseDown != null) this.CustomMouseDown(this, e);
            // Recorded after the custom handler runs; it is the base point for every drag offset
            // in OnMouseMove.
            this.m_initPoint = new Point(e.X, e.Y);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (this.CustomMouseUp != null) this.CustomMouseUp(this, e);
            this.m_initPoint = Point.Empty;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.m_initPoint != Point.Empty && this.IsCanMoveForm)
            {
                // The offset is measured from the original press point each time, and the label
                // travels with the form, e.g. press at (10,5), move to (14,5): the form shifts
                // right by 4 and the pointer is back near x=10 in the label's coordinates.
                int xmove = e.X - this.m_initPoint.X;
                int ymove = e.Y - this.m_initPoint.Y;
                Form frm = GetParentForm();
                frm.Top += ymove;
                frm.Left += xmove;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
           
            if (this.CustomClick != null) this.CustomClick(this, e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            
            if (this.CustomMouseEnter != null) this.CustomMouseEnter(this, e);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            
            if (this.CustomMouseLeave != null) this.CustomMouseLeave(this, e);
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            // Refresh repaints at once instead of waiting for a later invalidation.
            this.Refresh();
        }
        
        protected override void OnPaint(PaintEventArgs e)
        {
            // draw control itself
            Graphics grap = e.Graphics;
            grap.SmoothingMode = SmoothingMode.HighQuality;
            // draw text smoothness
            grap.TextRenderingHint = this.TextRenderingHint;

            // The border is drawn only when it is visible and the formatted Text is non-empty, so
            // a Format with text besides "{0}" keeps it drawn even when the stored text is empty.
            if (this.BorderParameters != null && this.BorderParameters.Visible && !string.IsNullOrEmpty(this.Text))
            {
                // The border is sized from the client rectangle, so a partial repaint draws it
                // at its full size.
                Rectangle rectangle = this.ClientRectangle;
                BorderParameters bp = this.BorderParameters;
                // A positive Width or Height overrides that dimension and applies the matching
                // offset; 0 keeps the client size.
                if (bp.Width > 0)
                {
                    // Example: a 120x30 client area with Width 80 and OffsetX 4 gives (4,0,80,30).
                    rectangle = new Rectangle(rectangle.Left + bp.OffsetX, rectangle.Top, bp.Width, rectangle.Height);
                }
                if (bp.Height > 0)
                {
                    rectangle = new Rectangle(rectangle.Left, rectangle.Top + bp.OffsetY, rectangle.Width, bp.Height);
                }

                // The fill rectangle is 1 pixel narrower and shorter than the border rectangle,
                // keeping the fill inside the 1-pixel outline drawn next; the parent's back colour
                // is passed to the fill call too.
                Rectangle rectangle2 = new Rectangle(rectangle.Left, rectangle.Top, rectangle.Width - 1, rectangle.Height - 1);
                BorderTool.FillArcArea(grap, rectangle2, bp.BackColor, this.Parent.BackColor, bp.Radius);
                BorderTool.DrawArcBorder(grap, rectangle, bp.Color, bp.Radius, 1);
           }

            // The base text is drawn after the border so it lands on top, and CustomPaint runs
            // last so its drawing covers both.
            base.OnPaint(e);
            if (this.CustomPaint != null)
            {
                this.CustomPaint(this, e);
            }
        }
        #endregion
        /// <summary>
        /// Checks only the ancestors, not the label itself, and returns null when none of them is a
        /// Form.
        /// </summary>
        private Form GetParentForm()
        {
            Control ctr = this.Parent;
            while (!(ctr is Form) && ctr != null)
            {
                ctr = ctr.Parent;
            }
            return ctr as Form;
        }
    }
    /// <summary>
    /// Border settings for SysLabel: hidden by default, Silver line, White fill, radius 8, and 0
    /// for Width and Height, which means the client size is used.
    /// </summary>
    public class BorderParameters
    {
        private bool m_visible=false;
        private Color m_color=System.Drawing.Color.Silver;
        private Color m_backColor=System.Drawing.Color.White;
        private int m_width = 0;
        private int m_height = 0;
        private int m_offsetX = 0;
        private int m_offsetY = 0;
        /// <summary>
        /// Corner radius handed to both BorderTool calls in SysLabel.OnPaint.
        /// </summary>
        private int m_raduis = 8;

 

        public bool Visible
        {
            get { return this.m_visible; }
            set { this.m_visible = value; }
        }
        public Color Color
        {
            get { return this.m_color; }
            set { this.m_color = value; }
        }
        public Color BackColor
        {
            get { return this.m_backColor; }
            set { this.m_backColor = value; }
        }

        public int Width
        {
            get { return this.m_width; }
            set { this.m_width = value; }
        }
        public int Height
        {
            get { return this.m_height; }
            set { this.m_height = value; }
        }
        public int OffsetX
        {
            get { return this.m_offsetX; }
            set { this.m_offsetX = value; }
        }
        public int OffsetY
        {
            get { return this.m_offsetY; }
            set { this.m_offsetY = value; }
        }
        public int Radius
        {
            get { return this.m_raduis; }
            set { this.m_raduis = value; }
        }
    }
}
