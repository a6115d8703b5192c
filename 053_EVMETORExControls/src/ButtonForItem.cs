/*
 * Draws a PictureBox-based tile that shows an item's picture, name, code and price over a rounded
 * gradient background. Mouse and focus handlers update ControlState or IsDrawBorder, and most
 * property setters call Invalidate, so a change ends in a repaint. OnPaint first asks
 * CalculateRect for an image rectangle and a text rectangle. It then fills the background through
 * RenderBackgroundInternal, using a color that GetColor tints for the current state. Next it draws
 * either the loaded item image or the inherited Image, and finally lays out the ItemText fields in
 * bands of the text rectangle according to ProductType and the Display flags. The item image is
 * loaded from an Uploads folder on a background task and swapped in through Invoke when a window
 * handle exists.
 */
using Microsoft.WinControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace EVMETOR.ExControls
{
    /// <summary>
    /// Derives from PictureBox so the inherited Image can be drawn when ImagePart is false; all
    /// drawing, including the text, happens in OnPaint.
    /// </summary>
    public class ButtonForItem : PictureBox
    {
        /// <summary>
        /// Sets a transparent background, a bold 15-point font in MyFont and a dark gray ForeColor,
        /// then turns on user painting with double buffering and repaint on resize, so OnPaint
        /// redraws the whole tile whenever its size changes.
        /// </summary>
        public ButtonForItem()
        {
            this.BackColor = Color.Transparent;
            MyFont = new Font("宋体", 15F, FontStyle.Bold);
            ForeColor = Color.FromArgb(32, 32, 32);
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        private bool _isGrass;

        private bool _isDrawBorderWhenHover;

        /// <summary>
        /// When true, OnPaint draws the asynchronously loaded _image and CalculateRect splits the
        /// control into image and text areas; when false, the inherited Image fills the control
        /// instead.
        /// </summary>
        private bool _imagePart;

        /// <summary>
        /// Gates the focus handlers: focus changes toggle IsDrawBorder only while this is true.
        /// </summary>
        private bool _haveFocus;

        private ItemText _itemText;

        /// <summary>
        /// Selects the text layout in OnPaint: 0 and 1 each have their own layout, and any other
        /// value draws no item text at all.
        /// </summary>
        public int ProductType;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 按钮底部条的颜色
        /// </summary>
        [DefaultValue(typeof(Color), "210, 210, 215")]
        public Color BottomColor
        {
            get
            {
                return _bottomColor;
            }
            set
            {
                _bottomColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Color of the 8-pixel bar that OnPaint draws along the bottom of the text area, only for
        /// ProductType 1 when DisplayBottomColor is set.
        /// </summary>
        private Color _bottomColor = Color.FromArgb(210, 210, 215);


        /// <summary>
        /// 按钮底部颜色
        /// </summary>
        [DefaultValue(typeof(Color), "210, 210, 215")]
        public Color BaseColor
        {
            get
            {
                return _baseColor;
            }
            set
            {
                _baseColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// End color of the vertical background gradient; the Hover and Pressed states darken it
        /// through GetColor before painting, while Normal uses it unchanged.
        /// </summary>
        private Color _baseColor = Color.FromArgb(210, 210, 215);

        /// <summary>
        /// 按钮边框颜色
        /// </summary>
        [DefaultValue(typeof(Color), "255, 255, 255")]
        public Color BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                _borderColor = value;
                this.Invalidate();
            }
        }

        [DefaultValue(typeof(Color), "255, 255, 255")]
        public Color HoverColor
        {
            get
            {
                return _hoverColor;
            }
            set
            {
                _hoverColor = value;
                this.Invalidate();
            }
        }

        [DefaultValue(false)]
        public bool IsDrawBorderWhenHover
        {
            get
            {
                return _isDrawBorderWhenHover;
            }
            set
            {
                _isDrawBorderWhenHover = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Side of the square image in the Overlay, ImageBeforeText, TextAboveImage and
        /// TextBeforeImage layouts of CalculateRect; the setter raises values below 12 to 12, so
        /// setting 5 stores 12.
        /// </summary>
        private int _imageWidth = 18;
        [DefaultValue(18)]
        public int ImageWidth
        {
            get
            {
                return _imageWidth;
            }
            set
            {
                if (value != _imageWidth)
                {
                    _imageWidth = value < 12 ? 12 : value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Passed with Radius to GraphicsPathHelper.CreatePath for every background and outline
        /// path.
        /// </summary>
        private RoundStyle _roundStyle = RoundStyle.All;
        [DefaultValue(RoundStyle.All)]
        public RoundStyle RoundStyle
        {
            get
            {
                return _roundStyle;
            }
            set
            {
                if (_roundStyle != value)
                {
                    _roundStyle = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 图文混排时使用
        /// </summary>
        [DefaultValue(false)]
        public bool ImagePart
        {
            get
            {
                return _imagePart;
            }
            set
            {
                _imagePart = value;
                Invalidate();
            }
        }

        [DefaultValue(false)]
        public bool HaveFocus
        {
            get
            {
                return _haveFocus;
            }
            set
            {
                _haveFocus = value;
                Invalidate();
            }
        }

        [DefaultValue(true)]
        public bool HoverFlag
        {
            get
            {
                return _hover;
            }
            set
            {
                _hover = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Corner size passed to CreatePath as roundWidth; the setter raises values below 4 to 4.
        /// </summary>
        private int _radius = 8;
        [DefaultValue(8)]
        public int Radius
        {
            get
            {
                return _radius;
            }
            set
            {
                if (_radius != value)
                {
                    _radius = value < 4 ? 4 : value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Start color of the background gradient, which runs from this color at the top to the
        /// state-tinted base color at the bottom.
        /// </summary>
        private Color _beginColor = Color.White;
        /// <summary>
        /// When true, CalculateRect insets the plain image by 2 pixels on each side and
        /// RenderBackgroundInternal draws the extra outer and inner outlines.
        /// </summary>
        private bool _isDrawBorder = true;
        /// <summary>
        /// Pen color of the outer outline, which RenderBackgroundInternal draws only when the
        /// border is on.
        /// </summary>
        private Color _borderColor = Color.White;
        private Color _hoverColor = Color.White;
        /// <summary>
        /// Backs HoverFlag; when false, OnPaint ignores ControlState and always uses the untinted
        /// base color.
        /// </summary>
        private bool _hover = true;
        /// <summary>
        /// Item image drawn when ImagePart is true; it starts as the NoImage resource, is replaced
        /// by the ImagePath setter and is disposed together with the control.
        /// </summary>
        private Image _image = Properties.Resources.NoImage;
        private Font _upFont = new Font("宋体", 10, FontStyle.Regular);
        private Font _downFont = new Font("宋体", 12, FontStyle.Regular);

        /// <summary>
        /// Once a load task finishes without an exception, this holds the trimmed file name rather
        /// than the assigned value, so reading ImagePath back after assigning img/a.png returns
        /// a.png.
        /// </summary>
        private string _imagePath = string.Empty;
        /// <summary>
        /// Counter bumped by every ImagePath assignment; each load captures the value it started
        /// with, and its result is kept only if no newer assignment has happened since.
        /// </summary>
        private int _imageLoadVersion;
        public virtual string ImagePath
        {
            get
            {
                return _imagePath;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    // Bumping the counter here also makes any load still running discard its
                    // result, so an empty assignment made later wins over an earlier path.
                    _imageLoadVersion++;
                    _image = Properties.Resources.NoImage;
                    Invalidate();
                    return;
                }

                // The file is loaded on a thread-pool task so a slow disk does not block the UI
                // thread. Only the part after the last '/' is used, and it is looked up under the
                // Uploads folder beside the executable. A missing file yields the NoImage
                // resource. Any exception is swallowed and the task returns the NoImage resource.
                int version = ++_imageLoadVersion;
                // The path is passed as the task's state argument, so the lambda works on the
                // value assigned in this call.
                Task<Image> tk = new Task<Image>((path) =>
                {
                    Bitmap img = null;
                    try
                    {
                        string filePath = path.ToString();
                        // LastIndexOf returns -1 when there is no slash, so the whole string is
                        // kept; img/items/a.png becomes a.png. Backslashes are not treated as
                        // separators.
                        string name = filePath.Substring(filePath.LastIndexOf('/') + 1);
                        if (File.Exists(Application.StartupPath + "\\Uploads\\" + name))
                        {
                            img = new Bitmap(Application.StartupPath + "\\Uploads\\" + name);
                        }
                        else
                        {
                            img = Properties.Resources.NoImage;
                        }
                        _imagePath = name;
                    }
                    catch { img = Properties.Resources.NoImage; }
                    return img;

                }, value);

                // Result is read without a fault check because the load body catches every
                // exception and returns an image.
                tk.ContinueWith((tsk) =>
                {
                    Action swap = () =>
                    {
                        // A result from an older request is dropped so the newest image is kept.
                        if (version != _imageLoadVersion)
                        {
                            if (tsk.Result != null)
                            {
                                tsk.Result.Dispose();
                            }
                            return;
                        }
                        // The image being replaced is disposed here, so nothing else may keep
                        // using an earlier _image after a swap.
                        if (_image != null)
                        {
                            _image.Dispose();
                        }
                        _image = tsk.Result;
                        this.Invalidate();
                    };
                    // The swap is marshalled with Invoke because this continuation runs off the
                    // UI thread. Without a window handle, Invoke cannot run, so the swap runs here
                    // and repainting is skipped.
                    if (IsHandleCreated)
                    {
                        // Invoke waits until the UI thread has run the swap, so the dispose and
                        // replacement cannot overlap an OnPaint call that is drawing _image.
                        this.Invoke(swap);
                    }
                    else
                    {
                        swap();
                    }
                });

                // The task is created cold and started only after the continuation is attached.
                tk.Start();
            }
        }

        public ItemText ItemText
        {
            get
            {
                return _itemText;
            }
            // A change is detected when one side is null, a different instance is assigned, or
            // the Code differs.
            set
            {
                if (_itemText == null && value == null)
                {
                    return;
                }
                bool hasChanged = false;
                if (_itemText == null || value == null)
                {
                    hasChanged = true;
                }

                // The same instance always has the same Code, so reassigning an object after
                // changing its fields does not repaint; assign a different instance or call
                // Invalidate.
                if (!hasChanged && (!ReferenceEquals(_itemText, value) || _itemText.Code != value.Code))
                {
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    _itemText = value;
                    Invalidate();
                }
            }
        }

        [DefaultValue(true)]
        public bool IsDrawBorder
        {
            get
            {
                return _isDrawBorder;
            }
            set
            {
                _isDrawBorder = value;
                Invalidate();
            }
        }

        [DefaultValue(false)]
        public bool IsGrass
        {
            get
            {
                return _isGrass;
            }
            set
            {
                _isGrass = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 按钮高亮颜色 渐变时的起始颜色
        /// </summary>
        [DefaultValue(typeof(Color), "255,255,255")]
        public Color BeginColor
        {
            get
            {
                return _beginColor;
            }
            set
            {
                _beginColor = value;
                Invalidate();
            }
        }

        [DefaultValue(typeof(Font), "")]
        public Font MyFont { get; set; }

        [DefaultValue(typeof(Color), "20,20,20")]
        public Color MyForeColor { get; set; }

        [DefaultValue(typeof(Color), "20,20,20")]
        public Color MyPriceColor { get; set; }

        /// <summary>
        /// Set by the mouse handlers to Normal, Hover or Pressed and read by OnPaint to pick the
        /// background tint.
        /// </summary>
        private ControlState _controlState;

        internal ControlState ControlState
        {
            get
            {
                return _controlState;
            }
            set
            {
                if (_controlState != value)
                {
                    _controlState = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// With HaveFocus on, gaining focus turns the border on and losing it turns the border off;
        /// with HaveFocus off, IsDrawBorder is left as last set.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (HaveFocus)
            {
                IsDrawBorder = true;
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            if (HaveFocus)
            {
                IsDrawBorder = false;
            }
        }

        /// <summary>
        /// Entering and leaving set Hover and Normal; the ControlState setter repaints only when
        /// the value actually changes.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.ControlState = ControlState.Hover;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.ControlState = ControlState.Normal;
        }

        /// <summary>
        /// Only a single left click enters Pressed; the second press of a double click (Clicks ==
        /// 2) leaves the state as it is.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                this.ControlState = ControlState.Pressed;
            }
        }

        /// <summary>
        /// On release the state follows the pointer position: inside the client area gives Hover,
        /// outside gives Normal, since the mouse may have been dragged off while the button was
        /// held.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                if (this.ClientRectangle.Contains(e.Location))
                {
                    this.ControlState = ControlState.Hover;
                }
                else
                {
                    this.ControlState = ControlState.Normal;
                }
            }
        }

        /// <summary>
        /// Layers are painted in a fixed order, each over the previous one: base painting,
        /// background, item or inherited image, then text. The StringFormat and brush created below
        /// are disposed only at the end of the method.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (!this.Visible)
            {
                return;
            }
            base.OnPaint(e);
            base.OnPaintBackground(e);
            Graphics g = e.Graphics;
            Rectangle rectImage, rectText;
            // CalculateRect leaves rectText empty when an inherited Image fills the tile, in which
            // case the text rectangles below are derived from a zero-size area.
            CalculateRect(out rectImage, out rectText);
            /////////////////////////////渲染按钮背景
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Semi-transparent white, passed as the inner border color to
            // RenderBackgroundInternal.
            Color glowColor = Color.FromArgb(200, 255, 255, 255);
            Color baseColor;
            // With the default BaseColor 210,210,215 at full alpha, Hover gives 255,200,207,122
            // and Pressed gives 255,195,207,15 after GetColor clamps each channel.
            switch (this.ControlState)
            {
                case ControlState.Hover:
                    baseColor = GetColor(_baseColor, 0, -10, -3, -93);
                    break;
                case ControlState.Pressed:
                    baseColor = GetColor(_baseColor, 0, -15, -3, -200);
                    break;
                default:
                    baseColor = _baseColor;
                    break;
            }


            if (!HoverFlag)
            {
                baseColor = _baseColor;
            }

            Color borderColor = _baseColor;
            // The outline drawn in every state uses a fixed gray of 139,139,139.
            borderColor = Color.FromArgb(139, 139, 139);
            // The background covers the full client rectangle, not the image or text areas.
            RenderBackgroundInternal(g, this.ClientRectangle, baseColor, borderColor, glowColor, this.RoundStyle, Radius, 0.35f, _isDrawBorder, _isGrass, LinearGradientMode.Vertical);
            ////////////////////////////////渲染按钮图片
            if (ImagePart)
            {
                // If drawing _image throws, the image is reloaded synchronously from disk with
                // GetItemImg, drawn once and disposed; _image itself is not replaced.
                try
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                    g.DrawImage(_image, rectImage, 0, 0, _image.Width, _image.Height, GraphicsUnit.Pixel);
                }
                catch (Exception)
                {
                    using (Image img = GetItemImg())
                    {
                        g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                        g.DrawImage(img, rectImage, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel);
                    }
                }
            }
            else
            {
                // Without ImagePart, the inherited Image is stretched into rectImage, which
                // CalculateRect sets to the client area inset by the border width.
                if (this.Image != null)
                {

                    g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                    g.DrawImage(this.Image, rectImage, 0, 0, this.Image.Width, this.Image.Height, GraphicsUnit.Pixel);
                }

            }
            //////////////////////////////////渲染按钮文字
            StringFormat sf = new StringFormat();
            // Top-left alignment is used for the name; later branches switch to vertical centering
            // before drawing the code or a centered name.
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Near;
            SolidBrush brush = new SolidBrush(MyForeColor);

            // With no ItemText assigned, only the background and the image are painted.
            if (this.Visible && _itemText != null)
            {
                // The text area is split into horizontal thirds: name on top, code in the middle
                // and price at the bottom, with the exact layout depending on DisplayCode and
                // DisplayPrice.
                if (ProductType == 0)//纯产品按钮
                {
                    #region 纯产品按钮
                    if (_itemText.DisplayCode && _itemText.DisplayPrice)
                    {
                        // The height subtracts rectText.Y, so the band ends at one third of the
                        // text height measured from the control's top; with Y = 0 and a height of
                        // 90 it is 30 pixels tall.
                        Rectangle rectItem = new Rectangle(rectText.X + 2, rectText.Y, rectText.Width, rectText.Height / 3 - rectText.Y);
                        #region 控制name长度
                        // The budget is the band width divided by the font size in points,
                        // compared with the name's byte count in Encoding.Default, so characters
                        // that take two bytes there use two units. A 120-pixel band and a 10-point
                        // font give 12, so a longer name loses one character at a time until it
                        // fits and then gets an ellipsis.
                        double length = rectItem.Width * 1.0 / _itemText.NameFont.Size;
                        string name = _itemText.Name ?? "";
                        while (length < Encoding.Default.GetByteCount(name))
                        {
                            name = name.Remove(name.Length - 1);
                        }
                        if (name != _itemText.Name)
                        {
                            name += "...";
                        }
                        #endregion

                        g.DrawString(name, _itemText.NameFont, brush, rectItem, sf);


                        // The code takes the left three fifths of the middle third.
                        Rectangle rect = new Rectangle(rectText.X + 2, rectText.Y + rectText.Height / 3, rectText.Width * 3 / 5, rectText.Height / 3);

                        sf.Alignment = StringAlignment.Near;
                        sf.LineAlignment = StringAlignment.Center;
                        g.DrawString(_itemText.Code, _itemText.CodeFont, brush, rect, sf);

                        if (!string.IsNullOrEmpty(_itemText.CurrencyType))
                        {
                            string price = _itemText.Price;
                            // Prices longer than six characters are split: the currency goes in
                            // the right part of the middle third, aligned to its bottom, and the
                            // number alone goes below it. Shorter prices are drawn as currency
                            // plus number in the bottom row. For example 1234.567, with 8
                            // characters, is split, while 12.50 is not.
                            if (!string.IsNullOrEmpty(_itemText.Price) && _itemText.Price.Length > 6)
                            {
                                Rectangle sumRect = new Rectangle(rectText.X + rectText.Width * 3 / 5, rectText.Y + rectText.Height / 3, rectText.Width * 3 / 5, rectText.Height / 3);
                                TextRenderer.DrawText(g, _itemText.CurrencyType, _itemText.PriceFont, sumRect, MyPriceColor, TextFormatHelper.GetTextFormatFlags(ContentAlignment.BottomLeft, RightToLeft == RightToLeft.Yes));
                            }
                            else
                            {
                                price = _itemText.CurrencyType + price;
                            }
                            // The price row starts at three fifths of the width and one pixel
                            // below the two-thirds line.
                            Rectangle priceRect = new Rectangle(rectText.X + rectText.Width * 3 / 5, rectText.Y + rectText.Height * 2 / 3 + 1, rectText.Width * 3 / 5, rectText.Height / 3);

                            TextRenderer.DrawText(g, price, _itemText.PriceFont, priceRect, MyPriceColor, TextFormatHelper.GetTextFormatFlags(ContentAlignment.TopLeft, RightToLeft == RightToLeft.Yes));
                        }
                    }
                    else if (_itemText.DisplayPrice)
                    {
                        Rectangle textRect = new Rectangle(rectText.X + 2, rectText.Y, rectText.Width, rectText.Height * 2 / 3 - rectText.Y);


                        #region 控制name长度
                        // The budget is doubled compared with the one-third band: a 120-pixel
                        // width and a 10-point font allow 24 bytes.
                        double length = textRect.Width * 1.0 / _itemText.NameFont.Size * 2;
                        string name = _itemText.Name ?? "";
                        while (length < Encoding.Default.GetByteCount(name))
                        {
                            name = name.Remove(name.Length - 1);
                        }
                        if (name != _itemText.Name)
                        {
                            name += "...";
                        }
                        #endregion
                        sf.Alignment = StringAlignment.Near;
                        sf.LineAlignment = StringAlignment.Center;
                        g.DrawString(name, _itemText.NameFont, brush, textRect, sf);

                        if (!string.IsNullOrEmpty(_itemText.CurrencyType))
                        {
                            Rectangle bottomTextRect = new Rectangle(rectText.X + 2, rectText.Y + rectText.Height * 2 / 3 + 1, rectText.Width, rectText.Height / 3);
                            // Currency and price are joined with a space and centered in the
                            // bottom third.
                            TextRenderer.DrawText(g, _itemText.CurrencyType + " " + _itemText.Price, _itemText.PriceFont, bottomTextRect, MyPriceColor, TextFormatHelper.GetTextFormatFlags(ContentAlignment.TopCenter, RightToLeft == RightToLeft.Yes));
                        }
                    }
                    else if (_itemText.DisplayCode)
                    {
                        Rectangle rectItem = new Rectangle(rectText.X + 2, rectText.Y, rectText.Width, rectText.Height / 3 - rectText.Y);
                        #region 控制name长度
                        double length = rectItem.Width * 1.0 / _itemText.NameFont.Size;
                        string name = _itemText.Name ?? "";
                        while (length < Encoding.Default.GetByteCount(name))
                        {
                            name = name.Remove(name.Length - 1);
                        }
                        if (name != _itemText.Name)
                        {
                            name += "...";
                        }
                        #endregion
                        g.DrawString(name, _itemText.NameFont, brush, rectItem, sf);
                        // The code sits one ninth of the height below the one-third line, in the
                        // left two fifths. It is aligned top right and drawn with PriceFont and
                        // MyForeColor rather than CodeFont.
                        Rectangle rect = new Rectangle(rectText.X + 2, rectText.Y + rectText.Height / 3 + rectText.Height / 9, rectText.Width * 2 / 5, rectText.Height / 3 - rectText.Y);
                        TextRenderer.DrawText(g, _itemText.Code, _itemText.PriceFont, rect, MyForeColor, TextFormatHelper.GetTextFormatFlags(ContentAlignment.TopRight, RightToLeft == RightToLeft.Yes));
                    }
                    else
                    {
                        Rectangle rect = new Rectangle(rectText.X + 2, rectText.Y, rectText.Width, rectText.Height - rectText.Y);
                        int nameLength = (_itemText.Name ?? "").Length;
                        float fontSize = _itemText.NameFont.Size;

                        // The name is cut when its character count reaches the area width in
                        // pixels, keeping Width - 2 characters plus an ellipsis; in a 100-pixel
                        // area, a 120-character name keeps 98 characters. Math.Max keeps the
                        // length from going negative in very narrow areas.
                        string name = (!string.IsNullOrEmpty(_itemText.Name) && _itemText.Name.Length >= rect.Width) ? _itemText.Name.Substring(0, Math.Max(rect.Width - 2, 0)) + "..." : _itemText.Name;
                        TextRenderer.DrawText(g, name, _itemText.PriceFont, rect, MyForeColor, TextFormatHelper.GetTextFormatFlags(ContentAlignment.MiddleCenter, RightToLeft == RightToLeft.Yes));
                    }
                    #endregion
                }
                else if (ProductType == 1)//构成
                {
                    #region 构成
                    if (_itemText.DisplayCode && _itemText.DisplayPrice)
                    {
                        string name = _itemText.Name ?? "";
                        // This band is 12 pixels taller than one third, and the code and price
                        // rows below are pushed down by 10 and 8 pixels to match.
                        Rectangle rectItem = new Rectangle(rectText.X + 2, rectText.Y, rectText.Width, rectText.Height / 3 - rectText.Y + 12);
                        #region 控制name长度

                        // Trimming uses the measured pixel width and loops while half of it
                        // exceeds the band width. Each pass drops one character and, while more
                        // than nine remain, also replaces the last four with an ellipsis, so
                        // ABCDEFGHIJKLMN becomes ABCDEFGHI... and then ABCDEFG... . Names of two
                        // characters or fewer end the loop.
                        while (Math.Ceiling((double)e.Graphics.MeasureString(name ?? "", _itemText.NameFont).Width) / 2 > rectItem.Width)
                        {
                            if (name.Length > 2)
                            {
                                name = name.Substring(0, name.Length - 1);
                                if (name.Length > 9)
                                    name = name.Substring(0, name.Length - 4) + "...";
                            }
                            else
                                break;
                        }

                        #endregion


                        g.DrawString(name, _itemText.NameFont, brush, rectItem, sf);


                        Rectangle rect = new Rectangle(rectText.X + 2, rectText.Y + rectText.Height / 3 + 10, rectText.Width, rectText.Height / 3);

                        sf.Alignment = StringAlignment.Near;
                        sf.LineAlignment = StringAlignment.Center;
                        g.DrawString(_itemText.Code, _itemText.CodeFont, brush, rect, sf);

                        if (!string.IsNullOrEmpty(_itemText.CurrencyType))
                        {
                            string price = _itemText.Price;
                            // The currency is always prefixed here, with no split for long prices,
                            // and the result is drawn in the right half of the bottom row.
                            price = _itemText.CurrencyType + price;

                            Rectangle priceRect = new Rectangle(rectText.X + rectText.Width / 2, rectText.Y + rectText.Height * 2 / 3 + 8, rectText.Width / 2, rectText.Height / 3);

                            TextRenderer.DrawText(g, price, _itemText.PriceFont, priceRect, MyPriceColor, TextFormatHelper.GetTextFormatFlags(ContentAlignment.TopLeft, RightToLeft == RightToLeft.Yes));
                        }

                    }
                    else if (_itemText.DisplayPrice)
                    {
                        Rectangle rectItem = new Rectangle(rectText.X + 2, rectText.Y, rectText.Width, rectText.Height * 2 / 3 - rectText.Y);
                        #region 控制name长度
                        // This is the same byte-count budget as the ProductType 0 price-only case,
                        // doubled for the two-thirds name area.
                        double length = rectItem.Width * 1.0 / _itemText.NameFont.Size * 2;
                        string name = _itemText.Name ?? "";
                        while (length < Encoding.Default.GetByteCount(name))
                        {
                            name = name.Remove(name.Length - 1);
                        }
                        if (name != _itemText.Name)
                        {
                            name += "...";
                        }
                        #endregion
                        sf.Alignment = StringAlignment.Near;
                        sf.LineAlignment = StringAlignment.Center;
                        g.DrawString(name, _itemText.NameFont, brush, rectItem, sf);

                        if (!string.IsNullOrEmpty(_itemText.CurrencyType))
                        {
                            Rectangle bottomTextRect = new Rectangle(rectText.X + 2, rectText.Y + rectText.Height * 2 / 3 + 1, rectText.Width, rectText.Height / 3);
                            TextRenderer.DrawText(g, _itemText.CurrencyType + " " + _itemText.Price, _itemText.PriceFont, bottomTextRect, MyPriceColor, TextFormatHelper.GetTextFormatFlags(ContentAlignment.TopCenter, RightToLeft == RightToLeft.Yes));
                        }
                    }
                    else if (_itemText.DisplayCode)
                    {
                        Rectangle rectItem = new Rectangle(rectText.X + 2, rectText.Y, rectText.Width, rectText.Height / 3 - rectText.Y);
                        #region 控制name长度
                        double length = rectItem.Width * 1.0 / _itemText.NameFont.Size;
                        string name = _itemText.Name ?? "";
                        while (length < Encoding.Default.GetByteCount(name))
                        {
                            name = name.Remove(name.Length - 1);
                        }
                        if (name != _itemText.Name)
                        {
                            name += "...";
                        }
                        #endregion
                        g.DrawString(name, _itemText.NameFont, brush, rectItem, sf);
                        // Unlike in ProductType 0, the code row here spans the full text width.
                        Rectangle rect = new Rectangle(rectText.X + 2, rectText.Y + rectText.Height / 3 + rectText.Height / 9, rectText.Width, rectText.Height / 3 - rectText.Y);
                        TextRenderer.DrawText(g, _itemText.Code, _itemText.PriceFont, rect, MyForeColor, TextFormatHelper.GetTextFormatFlags(ContentAlignment.TopRight, RightToLeft == RightToLeft.Yes));
                    }
                    else
                    {
                        Rectangle rect = new Rectangle(rectText.X + 2, rectText.Y, rectText.Width, rectText.Height - rectText.Y);
                        // This branch needs a non-null Name, and cutting the name needs an area at
                        // least 2 pixels wide, because neither is guarded here the way the
                        // ProductType 0 branch guards them.
                        int nameLength = _itemText.Name.Length;
                        float fontSize = _itemText.NameFont.Size;
                        string name = (!string.IsNullOrEmpty(_itemText.Name) && _itemText.Name.Length >= rect.Width) ? _itemText.Name.Substring(0, rect.Width - 2) + "..." : _itemText.Name;
                        TextRenderer.DrawText(g, name, _itemText.PriceFont, rect, MyForeColor, TextFormatHelper.GetTextFormatFlags(ContentAlignment.MiddleCenter, RightToLeft == RightToLeft.Yes));
                    }
                    #endregion

                    #region 底部颜色
                    //底部颜色
                    if (_itemText.DisplayBottomColor)
                    {
                        // With ImagePart, the bar extends 9 pixels further on each side, past the
                        // text area.
                        int moveDistance = 0;
                        if (ImagePart)
                        {
                            moveDistance = 9;
                        }
                        using (Pen bottomPen = new Pen(_bottomColor, 8))
                        {
                            // The 8-pixel pen is centered 4 pixels above the bottom of the text
                            // area, so the bar covers its last 8 pixels and starts 1 pixel outside
                            // each side.
                            g.DrawLine(bottomPen, rectText.X - 1 - moveDistance, rectText.Y + rectText.Height - 4, rectText.X + rectText.Width + 1 + moveDistance, rectText.Height - 4);
                        }
                    }
                    #endregion
                }
            }
            // These are disposed explicitly rather than through using, so a return added inside
            // the text branches would skip their disposal.
            sf.Dispose();
            brush.Dispose();
        }

        /// <summary>
        /// Returns image and text rectangles in client coordinates; a rectangle stays
        /// Rectangle.Empty when that part is not shown. With no image at all, the text area is
        /// inset 2 pixels on the left and right. An inherited Image without ImagePart fills the
        /// client area, inset by 2 when the border is drawn, and leaves no text area.
        /// </summary>
        private void CalculateRect(out Rectangle imageRect, out Rectangle textRect)
        {
            imageRect = Rectangle.Empty;
            textRect = Rectangle.Empty;
            if (this.Image == null && !ImagePart)
            {
                textRect = new Rectangle(2, 0, this.Width - 4, this.Height);
                return;
            }
            else if (!ImagePart)
            {
                int border = 0;
                if (_isDrawBorder)
                {
                    border = 2;
                }
                imageRect = new Rectangle(border, border, this.Width - 2 * border, this.Height - 2 * border);
                return;
            }
            else if (ImagePart)
            {
                // The switch value is the constant ImageAboveText, so that case is the one taken.
                // The image is a square as tall as the control at (2,2), text starts 12 pixels
                // past it, and ImageWidth is not used. For a 200x50 control the image is 50x50 at
                // x 2, and the text area is 138 wide starting at x 62.
                switch (TextImageRelation.ImageAboveText)
                {
                    case TextImageRelation.Overlay:
                        imageRect = new Rectangle(2, (this.Height - ImageWidth) / 2, ImageWidth, ImageWidth);
                        textRect = new Rectangle(2, 0, this.Width - 4, this.Height);
                        break;
                    case TextImageRelation.ImageAboveText:
                        imageRect = new Rectangle(2, 2, this.Height, this.Height);
                        textRect = new Rectangle(this.Height + 12, 0, this.Width - this.Height - 12, this.Height);
                        break;
                    case TextImageRelation.ImageBeforeText:
                        imageRect = new Rectangle(2, (this.Height - ImageWidth) / 2, ImageWidth, ImageWidth);
                        textRect = new Rectangle(imageRect.Right + 2, 0, this.Width - imageRect.Right - 4, this.Height);

                        break;
                    case TextImageRelation.TextAboveImage:
                        imageRect = new Rectangle((this.Width - ImageWidth) / 2, this.Height - ImageWidth - 2, ImageWidth, ImageWidth);
                        textRect = new Rectangle(0, 2, this.Width, this.Height - imageRect.Y - 2);
                        break;
                    case TextImageRelation.TextBeforeImage:
                        imageRect = new Rectangle(this.Width - ImageWidth - 2, (this.Height - ImageWidth) / 2, ImageWidth, ImageWidth);
                        textRect = new Rectangle(2, 0, imageRect.X - 2, this.Height);
                        break;
                    default:
                        break;
                }
            }
            // Only the ImagePart case reaches this, since the other two cases return early.
            // Right-to-left mirrors each rectangle about the control width, with X becoming Width
            // - Right: in the 200x50 layout, the image (2 to 52) moves to x 148 and the text (62
            // to 200) moves to x 0.
            if (RightToLeft == RightToLeft.Yes)
            {
                imageRect.X = this.Width - imageRect.Right;
                textRect.X = this.Width - textRect.Right;
            }
        }

        /// <summary>
        /// Fills and outlines the rounded shape given by style and roundWidth. The fill is a
        /// gradient from _beginColor to baseColor, and borderColor then outlines it. When
        /// drawBorder is set, _borderColor draws over that same outline and innerBorderColor draws
        /// a second outline one pixel inside it.
        /// </summary>
        internal void RenderBackgroundInternal(Graphics g, Rectangle rect, Color baseColor, Color borderColor, Color innerBorderColor, RoundStyle style, int roundWidth, float basePosition, bool drawBorder, bool drawGlass, LinearGradientMode mode)
        {
            if (drawBorder)
            {
                // Shrinking by one pixel keeps the right and bottom strokes of the 1-pixel outline
                // inside the control; otherwise they would land at x = Width and y = Height.
                rect.Width -= 1;
                rect.Height -= 1;
            }

            using (LinearGradientBrush bgBrush = new LinearGradientBrush(rect, _beginColor, baseColor, mode))
            {
                using (GraphicsPath bgPath = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                {
                    g.FillPath(bgBrush, bgPath);
                }

                using (GraphicsPath path0 = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                {
                    using (Pen pen = new Pen(borderColor))
                    {
                        g.DrawPath(pen, path0);
                    }
                }

                if (drawBorder)
                {
                    using (GraphicsPath path1 = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                    {
                        using (Pen pen1 = new Pen(_borderColor))
                        {
                            g.DrawPath(pen1, path1);
                        }
                    }

                    // Negative inflation moves every edge inward by one pixel, so the inner
                    // outline sits just inside the outer one.
                    rect.Inflate(-1, -1);

                    using (GraphicsPath path2 = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                    {
                        using (Pen pen2 = new Pen(innerBorderColor))
                        {
                            g.DrawPath(pen2, path2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Convenience overload that uses white as the glass color.
        /// </summary>
        private void DrawGlass(Graphics g, RectangleF glassRect, int alphaCenter, int alphaSurround)
        {
            DrawGlass(g, glassRect, Color.White, alphaCenter, alphaSurround);
        }

        /// <summary>
        /// Fills an ellipse with a radial gradient in glassColor, whose alpha goes from alphaCenter
        /// at the center to alphaSurround at the edge.
        /// </summary>
        private void DrawGlass(Graphics g, RectangleF glassRect, Color glassColor, int alphaCenter, int alphaSurround)
        {
            using (GraphicsPath graphPath = new GraphicsPath())
            {
                graphPath.AddEllipse(glassRect);
                using (PathGradientBrush pBrush = new PathGradientBrush(graphPath))
                {
                    pBrush.CenterColor = Color.FromArgb(alphaCenter, glassColor);
                    Color[] colors = { Color.FromArgb(alphaSurround, glassColor) };
                    pBrush.SurroundColors = colors;
                    pBrush.CenterPoint = new PointF(glassRect.X + glassRect.Width / 2, glassRect.Y + glassRect.Height / 2);
                    g.FillPath(pBrush, graphPath);
                }
            }
        }

        /// <summary>
        /// Adds each offset to the matching channel and clamps the sum to 0..255: 215 + (-93) gives
        /// 122, 210 + 60 gives 255 and 15 + (-200) gives 0. The parameters a, r, g and b are reused
        /// to hold the results.
        /// </summary>
        private Color GetColor(Color colorBase, int a, int r, int g, int b)
        {
            int a0 = colorBase.A;
            int r0 = colorBase.R;
            int g0 = colorBase.G;
            int b0 = colorBase.B;

            if (a + a0 > 255)
            {
                a = 255;
            }
            else
            {
                a = Math.Max((a + a0), 0);
            }
            if (r + r0 > 255)
            {
                r = 255;
            }
            else
            {
                r = Math.Max((r + r0), 0);
            }
            if (g + g0 > 255)
            {
                g = 255;
            }
            else
            {
                g = Math.Max((g + g0), 0);
            }
            if (b + b0 > 255)
            {
                b = 255;
            }
            else
            {
                b = Math.Max((b + b0), 0);
            }
            return Color.FromArgb(a, r, g, b);
        }

        /// <summary>
        /// Synchronous form of the loader's file lookup, used by OnPaint when drawing _image fails.
        /// It reads ImagePath, which after a finished load holds only the file name, and the caller
        /// disposes the returned bitmap.
        /// </summary>
        private Bitmap GetItemImg()
        {
            Bitmap img = null;
            string filePath = ImagePath;
            string name = filePath.Substring(filePath.LastIndexOf('/') + 1);
            if (File.Exists(Application.StartupPath + "\\Uploads\\" + name))
            {
                img = new Bitmap(Application.StartupPath + "\\Uploads\\" + name);
            }
            else
            {
                img = Properties.Resources.NoImage;
            }
            return img;
        }

        /// <summary>
        /// When disposing is true, this disposes the designer container and the current item image;
        /// when it is false, only the base class cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && _image != null)
            {
                _image.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
