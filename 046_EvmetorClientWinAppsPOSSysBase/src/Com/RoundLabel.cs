using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SysBase.Com
{
    /// <summary>
    /// 圆角标签按钮的图文排布
    /// </summary>
    public class ImageView
    {
        /// <summary>图片的水平位置</summary>
        public enum LocationView
        {
            Left,
            Center
        }

        /// <summary>图片与文字的排布方式</summary>
        public enum WayView
        {
            /// <summary>上半部图片，下半部文字</summary>
            Half,
            /// <summary>只画图片</summary>
            Image,
            /// <summary>图片与文字并排</summary>
            ImageText,
            /// <summary>圆角外框上方图片、下方文字（不填充底色）</summary>
            Outer,
            /// <summary>图片在上，文字紧随其下</summary>
            Top
        }
    }

    /// <summary>
    /// 圆角标签按钮：以 ForColor 填充圆角（半径 Radian），可画边框，文字以 FontColor 画出，
    /// PaintImage 按 ViewWay、LocationView 排在文字旁
    /// </summary>
    public class RoundLabel : Label
    {
        private int m_radian = 8;
        private Color m_forColor = Color.White;
        private Color m_fontColor = Color.Black;
        private Color m_borderLableColor = Color.Silver;
        private bool m_borderLable;
        private Image m_paintImage;
        private ImageView.LocationView m_locationView = ImageView.LocationView.Center;
        private ImageView.WayView m_viewWay = ImageView.WayView.Half;

        public RoundLabel()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            this.TextAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>圆角半径</summary>
        public int Radian { get { return m_radian; } set { m_radian = value; Invalidate(); } }

        /// <summary>圆角底色</summary>
        public Color ForColor { get { return m_forColor; } set { m_forColor = value; Invalidate(); } }

        /// <summary>文字颜色</summary>
        public Color FontColor { get { return m_fontColor; } set { m_fontColor = value; Invalidate(); } }

        /// <summary>是否画边框</summary>
        public bool BorderLable { get { return m_borderLable; } set { m_borderLable = value; Invalidate(); } }

        /// <summary>边框颜色</summary>
        public Color BorderLableColor { get { return m_borderLableColor; } set { m_borderLableColor = value; Invalidate(); } }

        /// <summary>画在按钮上的图片</summary>
        public Image PaintImage { get { return m_paintImage; } set { m_paintImage = value; Invalidate(); } }

        /// <summary>图片的水平位置</summary>
        public ImageView.LocationView LocationView { get { return m_locationView; } set { m_locationView = value; Invalidate(); } }

        /// <summary>图片与文字的排布</summary>
        public ImageView.WayView ViewWay { get { return m_viewWay; } set { m_viewWay = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if (this.Parent != null)
                g.Clear(this.Parent.BackColor);
            Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            using (GraphicsPath path = GetRoundPath(rect, m_radian))
            {
                if (m_viewWay != ImageView.WayView.Outer)
                {
                    using (SolidBrush brush = new SolidBrush(m_forColor))
                        g.FillPath(brush, path);
                }
                if (m_borderLable || m_viewWay == ImageView.WayView.Outer)
                {
                    using (Pen pen = new Pen(m_borderLableColor))
                        g.DrawPath(pen, path);
                }
            }

            Image image = m_paintImage ?? this.Image;
            Rectangle textRect = rect;
            if (image != null)
            {
                Rectangle imageRect;
                switch (m_viewWay)
                {
                    case ImageView.WayView.Image:
                        imageRect = new Rectangle((this.Width - image.Width) / 2, (this.Height - image.Height) / 2, image.Width, image.Height);
                        textRect = Rectangle.Empty;
                        break;
                    case ImageView.WayView.ImageText:
                        int x = m_locationView == ImageView.LocationView.Left ? 8 : (this.Width - image.Width) / 2;
                        imageRect = new Rectangle(x, (this.Height - image.Height) / 2, image.Width, image.Height);
                        textRect = new Rectangle(imageRect.Right, 0, this.Width - imageRect.Right, this.Height);
                        break;
                    default:
                        // Half, Outer, Top: the image over the text.
                        int top = m_viewWay == ImageView.WayView.Top ? 6 : (this.Height / 2 - image.Height) / 2;
                        int left = m_locationView == ImageView.LocationView.Left ? 8 : (this.Width - image.Width) / 2;
                        imageRect = new Rectangle(left, top < 0 ? 0 : top, image.Width, image.Height);
                        textRect = new Rectangle(0, imageRect.Bottom, this.Width, this.Height - imageRect.Bottom);
                        break;
                }
                g.DrawImage(image, imageRect);
            }
            if (!textRect.IsEmpty && !string.IsNullOrEmpty(this.Text))
            {
                TextRenderer.DrawText(g, this.Text, this.Font, textRect, this.Enabled ? m_fontColor : SystemColors.GrayText, GetTextFlags(image != null));
            }
        }

        private TextFormatFlags GetTextFlags(bool _hasImage)
        {
            // With an image over the text the text is centred in what is left below it.
            if (_hasImage)
                return TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;
            TextFormatFlags flags = TextFormatFlags.WordBreak;
            switch (this.TextAlign)
            {
                case ContentAlignment.TopLeft: flags |= TextFormatFlags.Top | TextFormatFlags.Left; break;
                case ContentAlignment.TopCenter: flags |= TextFormatFlags.Top | TextFormatFlags.HorizontalCenter; break;
                case ContentAlignment.TopRight: flags |= TextFormatFlags.Top | TextFormatFlags.Right; break;
                case ContentAlignment.MiddleLeft: flags |= TextFormatFlags.VerticalCenter | TextFormatFlags.Left; break;
                case ContentAlignment.MiddleRight: flags |= TextFormatFlags.VerticalCenter | TextFormatFlags.Right; break;
                case ContentAlignment.BottomLeft: flags |= TextFormatFlags.Bottom | TextFormatFlags.Left; break;
                case ContentAlignment.BottomCenter: flags |= TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter; break;
                case ContentAlignment.BottomRight: flags |= TextFormatFlags.Bottom | TextFormatFlags.Right; break;
                default: flags |= TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter; break;
            }
            return flags;
        }

        private static GraphicsPath GetRoundPath(Rectangle _rect, int _radius)
        {
            GraphicsPath path = new GraphicsPath();
            int d = _radius * 2;
            if (d <= 0)
            {
                path.AddRectangle(_rect);
                return path;
            }
            d = System.Math.Min(d, System.Math.Min(_rect.Width, _rect.Height));
            path.AddArc(_rect.X, _rect.Y, d, d, 180, 90);
            path.AddArc(_rect.Right - d, _rect.Y, d, d, 270, 90);
            path.AddArc(_rect.Right - d, _rect.Bottom - d, d, d, 0, 90);
            path.AddArc(_rect.X, _rect.Bottom - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}
