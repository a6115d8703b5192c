using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EVMETOR.Win.Controls
{
    /// <summary>
    /// 收银与点餐界面的按钮(菜品、桌台、功能键):自绘底色、圆角、边框、图片,
    /// 中间为MyText,上方为MyUpText,四角与上下中间可显示附加内容,选中时加深底色并画边框
    /// </summary>
    public class ButtonForPos : PictureBox
    {
        private bool _selected;
        private string _myText = string.Empty;

        public ButtonForPos()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            MyFont = new Font("宋体", 12F);
            UpFont = new Font("宋体", 9F);
            DownFont = new Font("宋体", 9F);
            MyForeColor = Color.Black;
            MyUpForeColor = Color.Black;
            BaseColor = Color.Empty;
            BeginColor = Color.White;
            BorderColor = Color.Empty;
            SplitColor = Color.Empty;
            Radius = 8;
            RoundStyle = RoundStyle.All;
            DisplayStyle = DisplayStyle.Func;
            ImageRelation = TextImageRelation.ImageAboveText;
        }

        #region 外观
        public Font MyFont { get; set; }
        public Font UpFont { get; set; }
        public Font DownFont { get; set; }
        public Color MyForeColor { get; set; }
        public Color MyUpForeColor { get; set; }
        public Color BaseColor { get; set; }
        public Color BeginColor { get; set; }
        public Color BorderColor { get; set; }
        public Color SplitColor { get; set; }
        public int Radius { get; set; }
        public RoundStyle RoundStyle { get; set; }
        public DisplayStyle DisplayStyle { get; set; }
        public TextImageRelation ImageRelation { get; set; }
        public int ImageTextSpacing { get; set; }
        public int ImagePaddingTop { get; set; }
        public int ImageWidth { get; set; }
        public bool ImagePart { get; set; }
        public int SpecialFontSize { get; set; }
        public bool IsDrawBorder { get; set; }
        public bool IsBorderShow { get; set; }
        public bool IsBorderSplit { get; set; }
        public bool IsGrass { get; set; }
        public bool IsDirection { get; set; }
        public bool IsFillEllipse { get; set; }
        public bool IsHoverChangeBackColor { get; set; }
        public bool IsHand { get; set; }
        /// <summary>Text drawn at the left (menu lists) instead of centred.</summary>
        public bool IsTextLeftFlag { get; set; }
        public bool IsMiddleButton { get; set; }
        public bool IsDrawUpLineForUpContent { get; set; }
        #endregion

        #region 内容
        /// <summary>
        /// 按钮中间的文字
        /// </summary>
        public string MyText
        {
            get { return _myText; }
            set { _myText = value ?? string.Empty; Invalidate(); }
        }

        /// <summary>
        /// 按钮上方的文字
        /// </summary>
        public string MyUpText { get; set; }
        public bool MyUpTextMenu { get; set; }
        public bool MyUpTextPos { get; set; }
        /// <summary>
        /// 上方文字的对齐:"0"居左,"1"居中(默认),"2"居右
        /// </summary>
        public string MyUpTextPosAlignment { get; set; }
        /// <summary>
        /// 上方文字是否用UpFont加粗显示
        /// </summary>
        public bool IsOpenUpFont { get; set; }
        public Image ImageRenbenor { get; set; }
        public Image ImageOpen { get; set; }
        public Image DishPicImageRenbenor { get; set; }
        public bool IsDishPic { get; set; }
        public string LeftUpCornerContent { get; set; }
        public string RightUpCornerContent { get; set; }
        public string LeftDownCornerContent { get; set; }
        public string RightDownCornerContent { get; set; }
        public string MiddleUpContent { get; set; }
        public string MiddleDownContent { get; set; }
        public bool IsShowLeftUpCorner { get; set; }
        public bool IsShowRightUpCorner { get; set; }
        public bool IsShowLeftDownCorner { get; set; }
        public bool IsShowRightDownCorner { get; set; }
        public bool IsShowMiddleUp { get; set; }
        public bool IsShowMiddleDown { get; set; }
        public bool IsShowSpecial { get; set; }
        /// <summary>
        /// 沽清提醒的剩余数量
        /// </summary>
        public decimal SaleWarnNumber { get; set; }
        #endregion

        #region 桌台
        public bool IsTableBtn { get; set; }
        public bool IsTableMark { get; set; }
        public string TableText { get; set; }
        public string TableMoney { get; set; }
        public bool IsSumTable { get; set; }
        public bool IsPDTable { get; set; }
        public string PDTableText { get; set; }
        public string PDTableDetail { get; set; }
        public bool CoExist { get; set; }
        public bool IsLocked { get; set; }
        public bool IsShowPrint { get; set; }
        public bool IsShowNum { get; set; }
        public string NumValue { get; set; }
        public bool IsShowStr { get; set; }
        public string StrValue { get; set; }
        public bool IsUseOnlineTicketShowStr { get; set; }
        public bool IsUseOnlineTicketFillEllipse { get; set; }
        public string UseOnlineTicketStrValue { get; set; }
        #endregion

        /// <summary>
        /// 附加标记(如"TurnPage"表示翻页键)
        /// </summary>
        public object Tag1 { get; set; }

        /// <summary>
        /// 获得焦点时是否改变外观
        /// </summary>
        public bool FocusChanged { get; set; }

        /// <summary>
        /// 是否选中(选中时加深底色并画边框)
        /// </summary>
        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; Invalidate(); }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (IsHand) Cursor = Cursors.Hand;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            Graphics g = pe.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
            if (rect.Width <= 0 || rect.Height <= 0) return;
            Color back = BaseColor != Color.Empty ? BaseColor : (BeginColor != Color.Empty ? BeginColor : BackColor);
            if (_selected) back = ControlPaint.Dark(back, 0.1f);
            using (GraphicsPath path = CreatePath(rect))
            {
                if (BackgroundImage == null && DisplayStyle == DisplayStyle.GradientColor && BeginColor != Color.Empty)
                {
                    using (var brush = new LinearGradientBrush(rect, BeginColor, back, LinearGradientMode.Vertical)) g.FillPath(brush, path);
                }
                else if (BackgroundImage == null)
                {
                    using (var brush = new SolidBrush(back)) g.FillPath(brush, path);
                }
                else
                {
                    base.OnPaint(pe);
                }
                Image image = IsDishPic && DishPicImageRenbenor != null ? DishPicImageRenbenor : (ImageRenbenor ?? Image);
                Rectangle textRect = rect;
                bool textOnly = DisplayStyle == DisplayStyle.None || DisplayStyle == DisplayStyle.Text || DisplayStyle == DisplayStyle.TextOnly
                    || DisplayStyle == DisplayStyle.MiddleText || DisplayStyle == DisplayStyle.Font;
                if (image != null && !textOnly)
                {
                    int w = ImageWidth > 0 ? ImageWidth : Math.Min(image.Width, rect.Width);
                    int h = image.Width > 0 ? image.Height * w / image.Width : image.Height;
                    if (ImageRelation == TextImageRelation.ImageBeforeText || DisplayStyle == DisplayStyle.Item)
                    {
                        g.DrawImage(image, new Rectangle(ImageTextSpacing, (Height - h) / 2, w, h));
                        textRect = new Rectangle(w + 2 * ImageTextSpacing, 0, Math.Max(1, Width - w - 2 * ImageTextSpacing), Height);
                    }
                    else
                    {
                        g.DrawImage(image, new Rectangle((Width - w) / 2, ImagePaddingTop, w, h));
                        textRect = new Rectangle(0, ImagePaddingTop + h + ImageTextSpacing, Width, Math.Max(1, Height - ImagePaddingTop - h - ImageTextSpacing));
                    }
                }
                if (!string.IsNullOrEmpty(MyUpText))
                {
                    Font upFont = IsOpenUpFont ? new Font(UpFont, FontStyle.Bold) : UpFont;
                    TextFormatFlags upAlign = MyUpTextPosAlignment == "0" ? TextFormatFlags.Left : (MyUpTextPosAlignment == "2" ? TextFormatFlags.Right : TextFormatFlags.HorizontalCenter);
                    TextRenderer.DrawText(g, MyUpText, upFont, new Rectangle(0, 2, Width, upFont.Height + 2), MyUpForeColor, upAlign);
                    if (upFont != UpFont) upFont.Dispose();
                }
                if (DisplayStyle != DisplayStyle.Image) TextRenderer.DrawText(g, _myText, MyFont, textRect, TextColor, (IsTextLeftFlag ? TextFormatFlags.Left : TextFormatFlags.HorizontalCenter) | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
                DrawCorner(g, IsShowLeftUpCorner, LeftUpCornerContent, TextFormatFlags.Left | TextFormatFlags.Top);
                DrawCorner(g, IsShowRightUpCorner, RightUpCornerContent, TextFormatFlags.Right | TextFormatFlags.Top);
                DrawCorner(g, IsShowLeftDownCorner, LeftDownCornerContent, TextFormatFlags.Left | TextFormatFlags.Bottom);
                DrawCorner(g, IsShowRightDownCorner, RightDownCornerContent, TextFormatFlags.Right | TextFormatFlags.Bottom);
                DrawCorner(g, IsShowMiddleUp, MiddleUpContent, TextFormatFlags.HorizontalCenter | TextFormatFlags.Top);
                DrawCorner(g, IsShowMiddleDown, MiddleDownContent, TextFormatFlags.HorizontalCenter | TextFormatFlags.Bottom);
                if (IsDrawBorder || IsBorderShow || _selected)
                {
                    Color border = BorderColor != Color.Empty ? BorderColor : ControlPaint.Dark(back);
                    using (var pen = new Pen(border, _selected ? 2 : 1)) g.DrawPath(pen, path);
                }
            }
        }

        /// <summary>The text colour: MyForeColor, or the control's ForeColor where MyForeColor is left empty.</summary>
        private Color TextColor
        {
            get { return MyForeColor.IsEmpty ? ForeColor : MyForeColor; }
        }

        private void DrawCorner(Graphics g, bool show, string content, TextFormatFlags flags)
        {
            if (!show || string.IsNullOrEmpty(content)) return;
            TextRenderer.DrawText(g, content, DownFont, new Rectangle(3, 3, Width - 6, Height - 6), TextColor, flags | TextFormatFlags.SingleLine);
        }

        private GraphicsPath CreatePath(Rectangle rect)
        {
            var path = new GraphicsPath();
            int d = Math.Min(Radius * 2, Math.Min(rect.Width, rect.Height));
            if (RoundStyle == RoundStyle.None || d <= 0)
            {
                path.AddRectangle(rect);
                return path;
            }
            path.AddArc(rect.X, rect.Y, d, d, 180, 90);
            path.AddArc(rect.Right - d, rect.Y, d, d, 270, 90);
            path.AddArc(rect.Right - d, rect.Bottom - d, d, d, 0, 90);
            path.AddArc(rect.X, rect.Bottom - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}
