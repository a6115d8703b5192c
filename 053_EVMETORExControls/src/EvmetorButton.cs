/*
 * Draws a rounded, optionally bordered button entirely in OnPaint, taking its fill and border
 * colours from the current ControlState and the Enabled flag. The mouse overrides move
 * ControlState between Normal, Hover and Pressed, and each property setter or state change calls
 * Invalidate so the next paint shows it. OnPaint first lets the parent background show through,
 * then fills and outlines a path from GraphicsPathHelper.CreatePath, then draws the optional image
 * through DrawIamge and the text through DrawText last, so the text lands on top. Text and image
 * are both laid out inside the control's area shrunk by Padding.
 */
using System.Drawing.Drawing2D;
using System.Drawing;
using System.ComponentModel;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EVMETOR.ExControls
{
    [System.IO.IODescription("DescriptionButton")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComVisible(true)]
    [Designer(
 "System.Windows.Forms.Design.ButtonBaseDesigner, " +
 "System.Design, Version=4.0.0.0, Culture=neutral, " +
 "PublicKeyToken=b03f5f7f11d50a3a")]
    public class EvmetorButton : MellaFenBaseControl
    {
        private System.ComponentModel.IContainer components;
        private bool _isDrawBorder = true;
        /// <summary>
        /// Corner radius handed to GraphicsPathHelper.CreatePath on each paint; the initial 8
        /// agrees with the DefaultValue on Radius, so the designer does not serialize it unless it
        /// is changed.
        /// </summary>
        private int _radius = 8;
        /// <summary>
        /// Backs HoverFlag; it starts true, so entering the control switches to the hover colours
        /// by default.
        /// </summary>
        private bool _hover = true;
        private RoundStyle _roundStyle = RoundStyle.All;
        private ContentAlignment _ImageAlign = ContentAlignment.MiddleLeft;
        /// <summary>
        /// Starts at MiddleCenter, the same centring DrawText uses before its switch runs.
        /// </summary>
        private ContentAlignment _textAlign = ContentAlignment.MiddleCenter;
        /// <summary>
        /// 边框颜色
        /// </summary>
        private Color _borderColor;
        /// <summary>
        /// 鼠标悬浮颜色
        /// </summary>
        private Color _hoverColor;
        /// <summary>
        /// icon大小
        /// </summary>
        private int _imageWidth;
        /// <summary>
        /// 当前按钮状态
        /// </summary>
        private ControlState _controlState;
        /// <summary>
        /// 是否显示图标
        /// </summary>
        private bool _imagePart;
        /// <summary>
        /// 基础颜色
        /// </summary>
        private Color _baseColor;
        /// <summary>
        /// 按下时的边框颜色
        /// </summary>
        private Color _pressBorderColor;
        /// <summary>
        /// 按下时的颜色
        /// </summary>
        private Color _pressColor;
        /// <summary>
        /// 按钮的图片
        /// </summary>
        private Image _image;
        /// <summary>
        /// 按钮的文字
        /// </summary>
        private string _text;
        /// <summary>
        /// 鼠标悬浮放大效果
        /// </summary>
        private int _inflate;

        /// <summary>
        /// The base constructor runs first, so SetStyle and LoadLocalResource in
        /// MellaFenBaseControl have already happened when InitializeComponent creates the
        /// components container.
        /// </summary>
        public EvmetorButton()
        {
            InitializeComponent();            
            // Setting Transparent only works because the base enabled
            // ControlStyles.SupportsTransparentBackColor; Control throws ArgumentException for a
            // transparent BackColor without that style.
            BackColor = Color.Transparent;
        }

        /// <summary>
        /// Designer overload: registers the button in the given container so it is disposed with
        /// it; a null container throws at the Add call.
        /// </summary>
        public EvmetorButton(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
            BackColor = Color.Transparent;
        }
        /// <summary>
        /// 基础颜色
        /// </summary>
        [DefaultValue(typeof(Color), "")]
        public Color BaseColor
        {
            get { return this._baseColor; }
            set { this._baseColor = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 鼠标悬浮放大效果
        /// </summary>
        public int Inflate
        {
            get { return this._inflate; }
            // Used in OnPaint through RectangleF.Inflate on both axes: a positive value grows the
            // shape past the client edge, where it is clipped, and a negative one shrinks it, e.g.
            // -2 on a 100x30 button gives a 95x25 rectangle at (2,2).
            set { this._inflate = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 边框背景
        /// </summary>
        [DefaultValue(typeof(Color), "")]
        public Color BorderColor
        {
            get
            {
                return this._borderColor;
            }
            set
            {
                this._borderColor = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 鼠标悬浮颜色
        /// </summary>
        [DefaultValue(typeof(Color), "")]
        public Color HoverColor
        {
            get
            {
                return this._hoverColor;
            }
            set
            {
                this._hoverColor = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 按下时的颜色
        /// </summary>
        [DefaultValue(typeof(Color), "")]
        public Color PressColor
        {
            get
            {
                return this._pressColor;
            }
            set
            {
                this._pressColor = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 按下时的边框颜色
        /// </summary>
        [DefaultValue(typeof(Color), "")]
        public Color PressBorderColor
        {
            get
            {
                return this._pressBorderColor;
            }
            set
            {
                this._pressBorderColor = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 图片大小
        /// </summary>
        [DefaultValue(0)]
        public int ImageWidth
        {
            get
            {
                return this._imageWidth;
            }
            set
            {
                if (value != this._imageWidth)
                {
                    // Values below 12 are raised to 12, so setting 5 stores 12; the inequality
                    // test compares the raw value, so setting 5 again still reassigns and
                    // invalidates.
                    this._imageWidth = ((value < 12) ? 12 : value);
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 圆角大小
        /// </summary>
        [DefaultValue(RoundStyle.All)]
        public RoundStyle RoundStyle
        {
            get
            {
                return _roundStyle;
            }
            set
            {
                // Only a real change repaints; the style goes to GraphicsPathHelper.CreatePath
                // together with Radius for both the fill and the outline.
                if (_roundStyle != value)
                {
                    _roundStyle = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 图标位置
        /// </summary>
        [DefaultValue(ContentAlignment.MiddleLeft)]
        public ContentAlignment ImageAlign
        {
            get
            {
                return this._ImageAlign;
            }
            set
            {
                if (this._ImageAlign != value)
                {
                    this._ImageAlign = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 文字
        /// </summary>
        [DefaultValue(ContentAlignment.MiddleCenter)]
        public ContentAlignment TextAlign
        {
            get
            {
                return this._textAlign;
            }
            set
            {
                if (this._textAlign != value)
                {
                    this._textAlign = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Gates the image: OnPaint calls DrawIamge only when this is true and Image is not null,
        /// so assigning an Image alone shows nothing.
        /// </summary>
        [DefaultValue(false)]
        public bool ImagePart
        {
            get
            {
                return this._imagePart;
            }
            set
            {
                this._imagePart = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 鼠标悬浮效果开关
        /// </summary>
        [DefaultValue(true)]
        public bool HoverFlag
        {
            get
            {
                return this._hover;
            }
            set
            {
                // Turning this off stops OnMouseEnter and OnMouseUp from choosing Hover, but does
                // not reset a Hover state that is already set; that clears on the next mouse
                // leave.
                this._hover = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 圆角尺寸
        /// </summary>
        [DefaultValue(8)]
        public int Radius
        {
            get
            {
                return this._radius;
            }
            set
            {
                if (this._radius != value)
                {
                    this._radius = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 是否绘制外框
        /// </summary>
        [DefaultValue(true)]
        public bool IsDrawBorder
        {
            get
            {
                return this._isDrawBorder;
            }
            set
            {
                this._isDrawBorder = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 状态
        /// </summary>
        internal ControlState ControlState
        {
            get
            {
                return this._controlState;
            }
            set
            {
                // Invalidates only on a real transition, so repeated mouse events that yield the
                // same state cause no extra repaint.
                if (this._controlState != value)
                {
                    this._controlState = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 按钮文字
        /// </summary>
        [DefaultValue(null)]
        public override string Text
        {
            get
            {
                return this._text;
            }
            set
            {
                // The text is kept in _text instead of the base Control text, so the base setter
                // is never called here; it starts null, matching DefaultValue(null).
                if (this._text != value)
                {
                    this._text = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 图标
        /// </summary>
        [DefaultValue(null)]
        public Image Image
        {
            get
            {
                return this._image;
            }
            set
            {
                // Reference comparison: assigning the same Image object again does not repaint,
                // even if its pixels have changed.
                if (this._image != value)
                {
                    this._image = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 鼠标进入
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            // Hover is entered only while HoverFlag is set; otherwise the state is left as it was.
            if (this.HoverFlag)
            {
                this.ControlState = ControlState.Hover;
            }
        }
        /// <summary>
        /// 鼠标离开
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving always returns to Normal, whatever HoverFlag is and whatever the state was.
            this.ControlState = ControlState.Normal;
        }
        /// <summary>
        /// 鼠标按下
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only a single left press goes to Pressed; the second press of a double-click has
            // Clicks equal to 2 and leaves the state unchanged.
            if (e.Button == System.Windows.Forms.MouseButtons.Left && e.Clicks == 1)
            {
                this.ControlState = ControlState.Pressed;
            }
        }
        /// <summary>
        /// 鼠标抬起
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == System.Windows.Forms.MouseButtons.Left && e.Clicks == 1)
            {
                // After a single left release the state goes back to Hover if the pointer is still
                // over the control and hover is enabled, otherwise to Normal; releases of other
                // buttons leave the state untouched.
                if (base.ClientRectangle.Contains(e.Location) && this.HoverFlag)
                {
                    this.ControlState = ControlState.Hover;
                    return;
                }
                this.ControlState = ControlState.Normal;
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // The background is painted explicitly after the base paint; with the transparent
            // BackColor this shows the parent through the areas the rounded path leaves uncovered,
            // such as the corners.
            base.OnPaint(e);
            base.OnPaintBackground(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Color color;
            Color borderColor;
            // When enabled the colour pair comes from ControlState: Hover uses HoverColor with
            // PressBorderColor, Pressed uses PressColor with PressBorderColor, and every other
            // state uses BaseColor with BorderColor.
            if (this.Enabled)
            {
                switch (this.ControlState)
                {
                    case ControlState.Hover:
                        color = this.HoverColor;
                        borderColor = this.PressBorderColor;
                        break;
                    case ControlState.Pressed:
                        color = this.PressColor;
                        borderColor = this.PressBorderColor;
                        break;
                    default:
                        color = this.BaseColor;
                        borderColor = this.BorderColor;
                        break;
                }
            }
            else
            {
                // When disabled the configured colours are ignored in favour of ControlDark; if a
                // border is drawn it is darkened with GetColor, keeping alpha and lowering red and
                // green by 10 and blue by 50, each clamped at 0.
                color = SystemColors.ControlDark;
                borderColor = SystemColors.ControlDark;
                if (this.IsDrawBorder)
                {
                    borderColor = this.GetColor(SystemColors.ControlDark, 0, -10, -10, -50);
                }
            }

            // Width-1 and Height-1 keep the right and bottom edges of the one-pixel outline inside
            // the client area; a 100x30 button yields a 99x29 rectangle.
            RectangleF rectangleF = new RectangleF(0f, 0f, (float)(this.Width - 1), (float)(this.Height - 1));
            if (this._inflate != 0)
            {
                rectangleF.Inflate((float)this._inflate, (float)this._inflate);
            }
            // With a border, the interior is filled from one path and outlined from a second path
            // built with the other flag value; without a border only the fill is drawn, from the
            // same path variant the outline would use.
            if (this.IsDrawBorder)
            {
                using (var path = GraphicsPathHelper.CreatePath(rectangleF, this.Radius, this.RoundStyle, true))
                {
                    using (var brush = new SolidBrush(color))
                    {
                        g.FillPath(brush, path);
                    }
                }

                using (var path = GraphicsPathHelper.CreatePath(rectangleF, this.Radius, this.RoundStyle, false))
                {
                    using (var pen = new Pen(borderColor))
                    {
                        g.DrawPath(pen, path);
                    }
                }
            }
            else
            {
                using (var path = GraphicsPathHelper.CreatePath(rectangleF, this.Radius, this.RoundStyle, false))
                {
                    using (var brush = new SolidBrush(color))
                    {
                        g.FillPath(brush, path);
                    }
                }
            }



            // Bicubic interpolation is set only when an image will be drawn, and it stays set on
            // the Graphics for the text pass that follows.
            if (this.ImagePart && this.Image != null)
            {
                e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                this.DrawIamge(g);
            }
            // Text is drawn last, so it sits on top of both the fill and the image.
            DrawText(g);
        }
        /// <summary>
        /// 写文字
        /// </summary>
        /// <param name="g"></param>
        private void DrawText(Graphics g)
        {
            // The text area is the client area minus Padding.
            RectangleF rect = this.ClientRectangle;
            // For a 100x30 button with Padding 5 on every side this gives the box (5,5,90,20).
            RectangleF rectText = new RectangleF(this.Padding.Left, this.Padding.Top,  rect.Width - this.Padding.Left - this.Padding.Right, rect.Height - this.Padding.Top - this.Padding.Bottom);
            // Starts centred both ways, which the switch keeps for MiddleCenter and for any value
            // it does not list.
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            // Alignment sets the horizontal position (Near is left, Far is right in left-to-right
            // text) and LineAlignment the vertical one (Near is top, Far is bottom); each
            // ContentAlignment value maps to one such pair.
            switch (this.TextAlign)
            {
                case ContentAlignment.TopLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Far;
                    break;
                default:
                    break;
            }
            // The brush lives only for this call, and the StringFormat is disposed right after
            // drawing, so neither is kept between paints.
            using (var brush = new SolidBrush(ForeColor))
            {
                g.DrawString(Text, Font, brush, rectText, format);
            }
            format.Dispose();
        }

        /// <summary>
        /// 绘制图片
        /// </summary>
        /// <param name="g"></param>
        private void DrawIamge(Graphics g)
        {
            // Repeats the null check OnPaint already makes, so a direct call with no image draws
            // nothing.
            if (Image == null)
            {
                return;
            }
            // The same padded box as DrawText, but built from Width and Height rather than from
            // ClientRectangle.
            RectangleF rectText = new RectangleF(Padding.Left, Padding.Top, Width - Padding.Left - Padding.Right, Height - Padding.Top - Padding.Bottom);
            // Middle-left is the starting placement and stays in effect for any ImageAlign value
            // the switch does not list; the image is drawn at its own Width and Height with no
            // scaling, e.g. Padding 4, Height 30 and a 16-pixel-high image give a 22-pixel box and
            // y = 4 + (22-16)/2 = 7.
            RectangleF rectImage = new RectangleF(rectText.Left, rectText.Top + (rectText.Height - Image.Height) / 2, Image.Width, Image.Height);
            switch (this.ImageAlign)
            {
                case ContentAlignment.TopLeft:
                    rectImage = new RectangleF(rectText.Left, rectText.Top, Image.Width, Image.Height);
                    break;
                case ContentAlignment.TopCenter:
                    // The top row uses Padding.Top directly, which equals rectText.Top.
                    rectImage = new RectangleF(rectText.Left + (rectText.Width - Image.Width) / 2, this.Padding.Top, Image.Width, Image.Height);
                    break;
                case ContentAlignment.TopRight:
                    // Right-aligned cases subtract the image width from the box's right edge, so
                    // the image ends flush with the right padding.
                    rectImage = new RectangleF(rectText.Right - Image.Width, this.Padding.Top, Image.Width, Image.Height);
                    break;
                case ContentAlignment.MiddleLeft:
                    rectImage = new RectangleF(rectText.Left, rectText.Top + (rectText.Height - Image.Height) / 2, Image.Width, Image.Height);
                    break;
                case ContentAlignment.MiddleCenter:
                    rectImage = new RectangleF(rectText.Left + (rectText.Width - Image.Width) / 2, rectText.Top + (rectText.Height - Image.Height) / 2, Image.Width, Image.Height);
                    break;
                case ContentAlignment.MiddleRight:
                    rectImage = new RectangleF(rectText.Right - Image.Width, rectText.Top + (rectText.Height - Image.Height) / 2, Image.Width, Image.Height);
                    break;
                case ContentAlignment.BottomLeft:
                    rectImage = new RectangleF(rectText.Left, rectText.Bottom - Image.Height, Image.Width, Image.Height);
                    break;
                case ContentAlignment.BottomCenter:
                    rectImage = new RectangleF(rectText.Left + (rectText.Width - Image.Width) / 2, rectText.Bottom - Image.Height, Image.Width, Image.Height);
                    break;
                case ContentAlignment.BottomRight:
                    rectImage = new RectangleF(rectText.Right - Image.Width, rectText.Bottom - Image.Height, Image.Width, Image.Height);
                    break;
                default:
                    break;
            }
            // An image larger than the padded box gets negative offsets or runs past the edge, and
            // the control bounds clip it.
            g.DrawImage(Image, rectImage);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose, then chains to
            // MellaFenBaseControl.Dispose, which disposes that class's own container.
            if (disposing)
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
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
