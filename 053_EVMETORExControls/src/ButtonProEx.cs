/*
 * A WinForms button that draws itself completely: a rounded, gradient-filled background, an
 * optional image and the caption, with colours that follow the mouse state. The mouse overrides
 * move ControlState between Normal, Hover and Pressed. Each state change, like each appearance
 * setter, invalidates the control so OnPaint runs again. OnPaint lays out the image and text
 * rectangles in CalculateRect and picks three colours from BaseColor, BeginColor and the state.
 * RenderBackgroundInternal then fills and outlines shapes built by GraphicsPathHelper, and last
 * the image and the text are drawn, the text using flags from TextFormatHelper.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Microsoft.WinControls.Common;

namespace EVMETOR.ExControls
{
    /// <summary>
    /// 按钮（透明色）
    /// </summary>
    public class ButtonProEx : Button
    {
        /// <summary>
        /// 基础颜色
        /// </summary>
        private Color _baseColor = Color.White;
        /// <summary>
        /// 图片宽度
        /// </summary>
        private int _imageWidth = 30;
        /// <summary>
        /// 图片x轴偏移量（正数靠左，负数靠右）
        /// </summary>
        private int _imageX = 0;
        /// <summary>
        /// 圆角类型
        /// </summary>
        private RoundStyle _roundStyle = RoundStyle.All;
        /// <summary>
        /// 圆角半径
        /// </summary>
        private int _radius = 8;
        /// <summary>
        /// 是否显示边框
        /// </summary>
        private bool _isDrawBorder = true;
        /// <summary>
        /// 边框颜色
        /// </summary>
        private Color _borderColor = Color.Gray;
        /// <summary>
        /// 显示样式
        /// </summary>
        private DisplayStyle _displayStyle = DisplayStyle.Func;
        /// <summary>
        /// 过渡色
        /// </summary>
        private Color _beginColor = Color.White;
        /// <summary>
        /// 状态
        /// </summary>
        private ControlState _controlState;

        /// <summary>
        /// Created by InitializeComponent, which only the container constructor calls; Dispose
        /// releases it when it is present.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 构建 ButtonPro 类型的新实例
        /// </summary>
        public ButtonProEx()
        {
            // UserPaint hands all drawing to OnPaint, and OptimizedDoubleBuffer with
            // AllPaintingInWmPaint avoids a separate erase pass. ResizeRedraw repaints on every
            // size change so the rounded shape follows the bounds, and
            // SupportsTransparentBackColor lets BackColor have alpha below 255.
            this.SetStyle(
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw |
                ControlStyles.UserPaint |
                ControlStyles.SupportsTransparentBackColor,
                true);
        }

        /// <summary>
        /// 使用指定的组件容器构建 ButtonPro 类型的新实例
        /// </summary>
        /// <param name="container">组件容器</param>
        public ButtonProEx(IContainer container)
            : this()
        {
            // Registers the button with the given container so it is disposed together with the
            // container's other components; a null container fails here with a
            // NullReferenceException.
            container.Add(this);

            InitializeComponent();
        }

        /// <summary>
        /// 获取或设置基础颜色
        /// </summary>
        [DefaultValue(typeof(Color), "255, 255, 255")]
        [Description("基础颜色")]
        public Color BaseColor
        {
            get { return _baseColor; }
            set
            {
                // The setter has no equality check, so assigning the same colour still triggers a
                // repaint.
                _baseColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Side length of the square image area used by CalculateRect. With an Image set, the
        /// getter ignores the stored value and recomputes it as Image.Width plus the absolute
        /// ImageX. For example, a 24 px image with ImageX -4 yields 28, so an assigned value takes
        /// effect only while Image is null.
        /// </summary>
        [DefaultValue(30)]
        [Description("图片大小")]
        public int ImageWidth
        {
            get 
            {
                if (Image != null)
                {
                    _imageWidth = Image.Width + Math.Abs(ImageX);
                }
                return _imageWidth; 
            }
            set
            {
                if (value != _imageWidth)
                {
                    // Applies a floor of 12. If the value plus the absolute offset is below 12 the
                    // field becomes 12; otherwise the value is stored as given. For example, 5
                    // with ImageX 0 becomes 12, while 10 with ImageX 3 stays 10.
                    _imageWidth = value + Math.Abs(ImageX) < 12 ? 12 : value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// OnPaint subtracts this from the image rectangle's X, so positive values move the image
        /// left, and also uses it as the source X inside the bitmap. Its absolute value widens
        /// ImageWidth when an Image is set.
        /// </summary>
        [DefaultValue(0)]
        [Description("图片X轴偏移量")]
        public int ImageX
        {
            get { return _imageX; }
            set
            {
                if (value != _imageX)
                {
                    _imageX = value;
                    this.Invalidate();
                }
            }
        }

        [DefaultValue(typeof(RoundStyle), "1")]
        [Description("圆角样式，默认全部都是圆角")]
        public RoundStyle RoundStyle
        {
            get { return _roundStyle; }
            set
            {
                if (_roundStyle != value)
                {
                    _roundStyle = value;
                    this.Invalidate();
                }
            }
        }

        [DefaultValue(8)]
        [Description("设置圆角半径，默认值为8，最小值为4px")]
        public int Radius
        {
            get { return _radius; }
            set
            {
                if (_radius != value)
                {
                    // Values below 4 are raised to 4, so 2 becomes 4. The change test compares the
                    // raw value, so setting 2 while 4 is stored still reassigns and repaints. The
                    // result is passed to GraphicsPathHelper as the corner arc size.
                    _radius = value < 4 ? 4 : value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// When false, the Func and Rnd styles skip the border, but the other display styles in
        /// RenderBackgroundInternal still draw it while the control is in the Hover state.
        /// </summary>
        [DefaultValue(true)]
        [Description("是否画边框")]
        public bool IsDrawBorder
        {
            get { return _isDrawBorder; }
            set
            {
                _isDrawBorder = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Used as the outer border pen only in the Func and Rnd display styles; the other styles
        /// outline with the colour OnPaint passes in as its middle colour.
        /// </summary>
        [DefaultValue(typeof(Color), "Gray")]
        [Description("边框颜色")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set 
            {
                _borderColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 显示样式
        /// </summary>
        [DefaultValue(typeof(DisplayStyle), "0")]
        [Description("显示样式")]
        public DisplayStyle DisplayStyle
        {
            // Func and Rnd select a plain two-colour gradient in RenderBackgroundInternal; any
            // other value selects the four-stop blend with a white highlight band.
            get { return _displayStyle; }
            set 
            { 
                _displayStyle = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 过渡颜色
        /// </summary>
        [DefaultValue(typeof(Color), "255,255,255")]
        [Description("过度颜色")]
        public Color BeginColor
        {
            // In the Normal state this is the colour at the top of the vertical gradient, with
            // BaseColor at the bottom; the hover, pressed and disabled colours do not use it.
            get { return _beginColor; }
            set 
            { 
                _beginColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Current mouse state that selects the colours in OnPaint. The mouse overrides below set
        /// it, and assigning an unchanged state does not repaint.
        /// </summary>
        internal ControlState ControlState
        {
            get { return _controlState; }
            set
            {
                if (_controlState != value)
                {
                    _controlState = value;
                    this.Invalidate();
                }
            }
        }

        #region 重写事件
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Entering the control switches to Hover, so OnPaint darkens both ends of the
            // gradient.
            this.ControlState = ControlState.Hover;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.ControlState = ControlState.Normal;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only a single left click enters Pressed; other buttons and the second press of a
            // double click leave the state as it is.
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                this.ControlState = ControlState.Pressed;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Releasing returns to Normal, not Hover, even while the pointer is still over the
            // button, so the hover colours do not come back until the pointer leaves and
            // re-enters.
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                this.ControlState = ControlState.Normal;
            }
        }

        /// <summary>
        /// 重载OnPaint事件
        /// 绘制按钮外观
        /// </summary>
        /// <param name="e">绘制参数</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The standard button painting runs first, and OnPaintBackground then paints over it.
            // This leaves BackColor outside the rounded shape before the custom drawing below
            // covers the rest.
            base.OnPaint(e);
            base.OnPaintBackground(e);
            Graphics g = e.Graphics;

            Rectangle imageRect;
            Rectangle textRect;
            // Layout is computed first because the image and text positions depend on Image,
            // ImageWidth, TextImageRelation and RightToLeft.
            this.CalculateRect(out imageRect, out textRect);

            g.SmoothingMode = SmoothingMode.AntiAlias;

            Color colorBegin, colorMiddle, colorEnd;
            // Semi-transparent white (alpha 200) for the second outline, which is drawn one pixel
            // inside the border.
            Color innerBorderColor = Color.FromArgb(200, 255, 255, 255);

            if (this.Enabled)
            {
                switch (this.ControlState)
                {
                    // Hover darkens both gradient ends by 26 per channel, so a white base of
                    // 255,255,255 becomes 229,229,229. Pressed uses 36 and gives 219,219,219.
                    case ControlState.Hover:
                        colorBegin = GetColor(this._baseColor, 0, -26, -26, -26);
                        colorEnd = GetColor(this._baseColor, 0, -26, -26, -26);
                        colorMiddle = this._baseColor;
                        break;
                    case ControlState.Pressed:
                        colorBegin = GetColor(this._baseColor, 0, -36, -36, -36);
                        colorEnd = GetColor(this._baseColor, 0, -36, -36, -36);
                        colorMiddle = this._baseColor;
                        break;
                    default:
                        // Normal state uses a gradient between BaseColor and BeginColor; with both
                        // at their white defaults the fill is flat.
                        colorBegin = this._baseColor;
                        colorEnd = _beginColor;
                        colorMiddle = this._baseColor;
                        break;
                }
            }
            else
            {
                // A disabled button uses one system colour for all three, which gives a flat fill
                // whatever the mouse state.
                colorBegin = SystemColors.ControlDark;
                colorMiddle = SystemColors.ControlDark;
                colorEnd = SystemColors.ControlDark;
            }

            // Arguments are positional: colorBegin goes in as baseColor, colorEnd as beginColor
            // and colorMiddle as borderColor. The blend splits at 0.35, glass is off and the
            // gradient runs vertically.
            RenderBackgroundInternal(g, this.ClientRectangle, colorBegin, colorEnd, colorMiddle,
                innerBorderColor, this.RoundStyle, this.Radius, 0.35f, _isDrawBorder, false, LinearGradientMode.Vertical);

            if (this.Image != null)
            {
                // Moves the destination left by ImageX. The same ImageX is then used as the source
                // X, so the drawn slice starts ImageX pixels into the picture.
                imageRect.X -= ImageX;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
                System.Drawing.Bitmap bitmap = GraphicsTool.GetTransparentBackgroundImage(this.Image as Bitmap);
                // A source region of Image.Width by Image.Height pixels is scaled into the square
                // imageRect, so ImageWidth controls the drawn size.
                g.DrawImage(bitmap,
                    imageRect, ImageX,0,this.Image.Width,this.Image.Height, GraphicsUnit.Pixel);
            }

            // The caption is drawn with TextRenderer inside textRect, aligned by TextAlign and
            // mirrored when RightToLeft is Yes.
            TextRenderer.DrawText(
                g,
                this.Text,
                this.Font,
                textRect,
                this.ForeColor,
                TextFormatHelper.GetTextFormatFlags(this.TextAlign, this.RightToLeft == RightToLeft.Yes));
        }
        #endregion

        /// <summary>
        /// 获取颜色对象
        /// </summary>
        /// <param name="colorBase">基础色</param>
        /// <param name="a">透明度增加｜减少量</param>
        /// <param name="r">红階层增加｜减少量</param>
        /// <param name="g">绿階层增加｜减少量</param>
        /// <param name="b">蓝階层增加｜减少量</param>
        /// <returns>返回颜色对象</returns>
        private Color GetColor(Color colorBase, int a, int r, int g, int b)
        {
            // Adds each delta to its matching channel and clamps the sum to 0..255. For example,
            // base 255,100,20,200 with deltas 0,-36,-36,-36 gives 255,64,0,164, because green
            // would otherwise be -16.
            int alpha = colorBase.A;
            int red = colorBase.R;
            int green = colorBase.G;
            int blue = colorBase.B;

            if ((a + alpha) > 255) { a = 255; }
            else { a = Math.Max((a + alpha), 0); }

            if ((r + red) > 255) { r = 255; }
            else { r = Math.Max((r + red), 0); }

            if ((g + green) > 255) { g = 255; }
            else { g = Math.Max((g + green), 0); }

            if ((b + blue) > 255) { b = 255; }
            else { b = Math.Max((b + blue), 0); }

            return Color.FromArgb(a, r, g, b);
        }

        private void CalculateRect(out Rectangle imageRect, out Rectangle textRect)
        {
            // Both rectangles start empty so every out parameter is assigned; imageRect stays
            // empty when there is no Image.
            imageRect = Rectangle.Empty;
            textRect = Rectangle.Empty;

            if (this.Image == null)
            {
                // Without an image, the text gets the full height and the width less a 3 px margin
                // on each side.
                textRect = new Rectangle(3, 0, this.Width - 6, this.Height);
                return;
            }

            switch (this.TextImageRelation)
            {
                case TextImageRelation.Overlay:
                    // Overlay centres the square image vertically at the left margin, and the text
                    // spans the whole area on top of it.
                    imageRect = new Rectangle(3, (this.Height - ImageWidth) / 2, ImageWidth, ImageWidth);
                    textRect = new Rectangle(3, 0, this.Width - 6, this.Height);
                    break;
                case TextImageRelation.ImageAboveText:
                    imageRect = new Rectangle((this.Width - ImageWidth) / 2, 3, ImageWidth, ImageWidth);
                    // The text starts at the image's bottom edge and stops 2 px above the
                    // control's bottom.
                    textRect = new Rectangle(3, imageRect.Bottom, this.Width - 6, this.Height - imageRect.Bottom - 2);
                    break;
                case TextImageRelation.ImageBeforeText:
                    // With Width 100, Height 40 and ImageWidth 30, the image is (3,5,30,30) and
                    // the text starts at X 36 with width 100-33-6=61.
                    imageRect = new Rectangle(3, (this.Height - ImageWidth) / 2, ImageWidth, ImageWidth);
                    textRect = new Rectangle(imageRect.Right + 3, 0, this.Width - imageRect.Right - 6, this.Height);
                    break;
                case TextImageRelation.TextAboveImage:
                    // The image sits 3 px above the bottom edge, and the text fills the space
                    // above it less a 3 px gap.
                    imageRect = new Rectangle((this.Width - ImageWidth) / 2, this.Height - ImageWidth - 3, ImageWidth, ImageWidth);
                    textRect = new Rectangle(0, 3, this.Width, imageRect.Y - 3);
                    break;
                case TextImageRelation.TextBeforeImage:
                    // The image ends 6 px before the right edge, and the text runs from 3 px to 3
                    // px short of the image.
                    imageRect = new Rectangle(this.Width - ImageWidth - 6, (this.Height - ImageWidth) / 2, ImageWidth, ImageWidth);
                    textRect = new Rectangle(3, 0, imageRect.X - 3, this.Height);
                    break;
            }

            if (this.RightToLeft == RightToLeft.Yes)
            {
                // Mirrors both rectangles across the control's width. For example, an image
                // spanning 3..33 in a 100 px button moves to X 67.
                imageRect.X = this.Width - imageRect.Right;
                textRect.X = this.Width - textRect.Right;
            }
        }

        /// <summary>
        /// 绘制渐变
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect"></param>
        /// <param name="baseColor"></param>
        /// <param name="beginColor"></param>
        /// <param name="borderColor"></param>
        /// <param name="style"></param>
        /// <param name="drawBorder"></param>
        /// <param name="drawGlass"></param>
        /// <param name="mode"></param>
        internal void RenderBackgroundInternal(Graphics g, Rectangle rect, Color baseColor, Color beginColor,Color borderColor,Color innerBorderColor,
            RoundStyle style, int roundWidth, float basePosition, bool drawBorder, bool drawGlass, LinearGradientMode mode)
        {
            // Shrinking by one pixel keeps a one-pixel pen on the right and bottom edges inside
            // the client area, whose last column and row are Width-1 and Height-1.
            if (drawBorder)
            {
                rect.Width--;
                rect.Height--;
            }
            // Func and Rnd fill the shape given by style and roundWidth with a two-colour linear
            // gradient from beginColor to baseColor along mode.
            if (_displayStyle == DisplayStyle.Func || _displayStyle == DisplayStyle.Rnd)
            {
                using (LinearGradientBrush baseBrush = new LinearGradientBrush(rect, beginColor, baseColor, mode))
                {
                    using (GraphicsPath basePath = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                    {
                        g.FillPath(baseBrush, basePath);
                    }

                    if (drawBorder)
                    {
                        using (GraphicsPath borderPath = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                        {
                            // The outer border here uses the BorderColor property, not the
                            // borderColor argument.
                            using (Pen borderPen = new Pen(this._borderColor))
                            {
                                g.DrawPath(borderPen, borderPath);
                            }
                        }

                        // The inner highlight is traced one pixel inside the outer border on every
                        // side.
                        rect.Inflate(-1, -1);
                        using (GraphicsPath innerBorderPath = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                        {
                            using (Pen innerBorderPen = new Pen(innerBorderColor))
                            {
                                g.DrawPath(innerBorderPen, innerBorderPath);
                            }
                        }
                    }
                }
            }
            else
            {
                // The two transparent end colours are overridden by the InterpolationColors
                // assigned below.
                using (LinearGradientBrush baseBrush = new LinearGradientBrush(rect, Color.Transparent, Color.Transparent, mode))
                {
                    // Four stops: a tint lightened by 35,24,9, a lighter step of 13,8,3 at
                    // basePosition, the base colour just after it, and the lightest tint
                    // (68,69,54) at the end. With 0.35 the positions are 0, 0.35, 0.40 and 1, so
                    // the shade changes sharply in that 5% band.
                    Color[] baseColorArr = new Color[] { GetColor(baseColor, 0, 35, 24, 9),GetColor(baseColor, 0, 13, 8, 3), 
                                                    baseColor,GetColor(baseColor, 0, 68, 69, 54) };
                    ColorBlend baseColorBlend = new ColorBlend();
                    baseColorBlend.Positions = new float[] { 0F, basePosition, basePosition + 0.05F, 1F };
                    baseColorBlend.Colors = baseColorArr;
                    baseBrush.InterpolationColors = baseColorBlend;

                    if (style != RoundStyle.None)
                    {
                        using (GraphicsPath basePath = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                        {
                            g.FillPath(baseBrush, basePath);
                        }

                        // A white overlay at alpha 80, rounded only at the top, covers the first
                        // basePosition fraction of the shape. It is skipped when the base alpha is
                        // 80 or less; a height of 39 gives a 13 px band.
                        if (baseColor.A > 80)
                        {
                            Rectangle rect2 = rect;
                            if (mode == LinearGradientMode.Vertical)
                            {
                                rect2.Height = (int)(rect2.Height * basePosition);
                            }
                            else
                            {
                                rect2.Width = (int)(rect.Width * basePosition);
                            }
                            using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect2, roundWidth, RoundStyle.Top, false))
                            {
                                using (SolidBrush brush = new SolidBrush(Color.FromArgb(80, 255, 255, 255)))
                                {
                                    g.FillPath(brush, path);
                                }
                            }
                        }

                        if (drawGlass)
                        {
                            RectangleF rect2 = rect;
                            if (mode == LinearGradientMode.Vertical)
                            {
                                rect2.Y = rect.Y + rect.Height * basePosition;
                                rect2.Height = (rect.Height - rect.Height * basePosition) * 2;
                            }
                            else
                            {
                                rect2.X = rect.X + rect.Width * basePosition;
                                rect2.Width = (rect.Width - rect.Width * basePosition) * 2;
                            }
                        }
                        // The border is also drawn while hovering, even when drawBorder is false.
                        if (drawBorder || ControlState == ControlState.Hover)
                        {
                            using (GraphicsPath borderPath = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                            {
                                using (Pen borderPen = new Pen(borderColor))
                                {
                                    g.DrawPath(borderPen, borderPath);
                                }
                            }

                            rect.Inflate(-1, -1);
                            using (GraphicsPath innerBorderPath = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                            {
                                using (Pen innerBorderPen = new Pen(innerBorderColor))
                                {
                                    g.DrawPath(innerBorderPen, innerBorderPath);
                                }
                            }
                        }
                    }
                    else
                    {
                        // With RoundStyle.None, the same fill, highlight band and borders use
                        // plain rectangles instead of paths.
                        g.FillRectangle(baseBrush, rect);
                        if (baseColor.A > 80)
                        {
                            Rectangle rect2 = rect;
                            if (mode == LinearGradientMode.Vertical)
                            {
                                rect2.Height = (int)(rect2.Height * basePosition);
                            }
                            else
                            {
                                rect2.Width = (int)(rect.Width * basePosition);
                            }
                            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(80, 255, 255, 255)))
                            {
                                g.FillRectangle(brush, rect2);
                            }
                        }

                        if (drawGlass)
                        {
                            RectangleF rect2 = rect;
                            if (mode == LinearGradientMode.Vertical)
                            {
                                rect2.Y = rect.Y + rect.Height * basePosition;
                                rect2.Height = (rect.Height - rect.Height * basePosition) * 2;
                            }
                            else
                            {
                                rect2.X = rect.X + rect.Width * basePosition;
                                rect2.Width = (rect.Width - rect.Width * basePosition) * 2;
                            }
                        }
                        if (drawBorder || ControlState == ControlState.Hover)
                        {
                            using (Pen borderPen = new Pen(borderColor))
                            {
                                g.DrawRectangle(borderPen, rect);
                            }

                            rect.Inflate(-1, -1);
                            using (Pen innerBorderPen = new Pen(innerBorderColor))
                            {
                                g.DrawRectangle(innerBorderPen, rect);
                            }
                        }
                    }
                }
            }
        }

        #region 排版
        protected override void Dispose(bool disposing)
        {
            // components exists only after the container constructor, so a button made with the
            // parameterless constructor releases nothing extra here.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
