using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 绘制控件用的小图标：圆形角标、数字加减按钮、删除叉、展开/折叠图标、树节点标记
    /// </summary>
    public static class IconProvider
    {
        private static StringFormat CenterFormat()
        {
            return new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
        }

        /// <summary>
        /// 在矩形内绘制圆形（宽大于高时为圆角矩形）角标及文字
        /// </summary>
        public static void DrawCircleTip(Graphics _g, Rectangle _rect, int _borderWidth, Color _borderColor, Color _foreColor, Color _backColor, Font _font, string _text, int _offsetX, int _offsetY)
        {
            SmoothingMode mode = _g.SmoothingMode;
            _g.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath path = RoundPath(_rect, Math.Min(_rect.Width, _rect.Height) / 2))
            {
                using (SolidBrush back = new SolidBrush(_backColor))
                {
                    _g.FillPath(back, path);
                }
                if (_borderWidth > 0 && _borderColor != Color.Empty)
                {
                    using (Pen pen = new Pen(_borderColor, _borderWidth))
                    {
                        _g.DrawPath(pen, path);
                    }
                }
            }
            if (!string.IsNullOrEmpty(_text) && _font != null)
            {
                Rectangle textRect = new Rectangle(_rect.X + _offsetX, _rect.Y + _offsetY, _rect.Width, _rect.Height);
                using (SolidBrush fore = new SolidBrush(_foreColor))
                {
                    _g.DrawString(_text, _font, fore, textRect, CenterFormat());
                }
            }
            _g.SmoothingMode = mode;
        }

        /// <summary>
        /// 生成圆形角标图片，直径为2倍半径
        /// </summary>
        public static Image GetCircleTip(int _radius, int _borderWidth, Color _borderColor, Color _backColor, Color _foreColor, Font _font, string _text, bool _isBold = false, int _offsetX = 0, int _offsetY = 0)
        {
            int size = 2 * _radius;
            Bitmap bmp = new Bitmap(size + 1, size + 1);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.TextRenderingHint = TextRenderingHint.AntiAlias;
                Font font = _isBold && _font != null ? new Font(_font, FontStyle.Bold) : _font;
                DrawCircleTip(g, new Rectangle(0, 0, size, size), _borderWidth, _borderColor, _foreColor, _backColor, font, _text, _offsetX, _offsetY);
            }
            return bmp;
        }

        /// <summary>
        /// 按富文本项（大小、圆角、颜色、字体、文字）生成角标图片
        /// </summary>
        public static Image GetRichTip(RichLabelItem _item, bool _isBold)
        {
            int width = Math.Max(_item.Width, 1);
            int height = Math.Max(_item.Height, 1);
            Bitmap bmp = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.TextRenderingHint = _item.Quality;
                Rectangle rect = new Rectangle(0, 0, width - 1, height - 1);
                using (GraphicsPath path = RoundPath(rect, _item.Radius))
                {
                    using (SolidBrush back = new SolidBrush(_item.BackColor))
                    {
                        g.FillPath(back, path);
                    }
                    if (_item.BorderWidth > 0)
                    {
                        using (Pen pen = new Pen(_item.BorderColor, _item.BorderWidth))
                        {
                            g.DrawPath(pen, path);
                        }
                    }
                }
                if (!string.IsNullOrEmpty(_item.Text) && _item.Font != null)
                {
                    Font font = _isBold ? new Font(_item.Font, FontStyle.Bold) : _item.Font;
                    Rectangle textRect = new Rectangle(rect.X + _item.TextOffsetX, rect.Y + _item.TextOffsetY, rect.Width, rect.Height);
                    using (SolidBrush fore = new SolidBrush(_item.ForeColor))
                    {
                        g.DrawString(_item.Text, font, fore, textRect, CenterFormat());
                    }
                }
            }
            return bmp;
        }

        /// <summary>
        /// 绘制数字加减按钮上的字符（圆形按钮）
        /// </summary>
        public static void DrawSpinnerChar(Graphics _g, Rectangle _rect, NumericSpinnerData _data, string _text, Color _foreColor)
        {
            Color fore = _foreColor == Color.Empty ? _data.ForeColor : _foreColor;
            DrawCircleTip(_g, _rect, _data.BorderWidth, _data.BorderColor, fore, _data.BackColor, _data.Font, _text, 0, 0);
        }

        public static void DrawSpinnerChar(Graphics _g, Rectangle _rect, NumericSpinnerData _data, string _text)
        {
            DrawSpinnerChar(_g, _rect, _data, _text, Color.Empty);
        }

        /// <summary>
        /// 绘制加（"+"）或减（"-"）箭头按钮：方框内画横线，加号再画竖线
        /// </summary>
        public static void DrawSpinnerArrow(Graphics _g, Rectangle _rect, NumericSpinnerData _data, string _operater)
        {
            SmoothingMode mode = _g.SmoothingMode;
            _g.SmoothingMode = SmoothingMode.AntiAlias;
            using (SolidBrush back = new SolidBrush(_data.BackColor))
            {
                _g.FillRectangle(back, _rect);
            }
            if (_data.BorderWidth > 0)
            {
                using (Pen border = new Pen(_data.BorderColor, _data.BorderWidth))
                {
                    _g.DrawRectangle(border, _rect);
                }
            }
            int len = Math.Min(_rect.Width, _rect.Height) / 2;
            int cx = _rect.X + _rect.Width / 2;
            int cy = _rect.Y + _rect.Height / 2;
            using (Pen pen = new Pen(_data.ForeColor, 2))
            {
                _g.DrawLine(pen, cx - len / 2, cy, cx + len / 2, cy);
                if (_operater == "+")
                {
                    _g.DrawLine(pen, cx, cy - len / 2, cx, cy + len / 2);
                }
            }
            _g.SmoothingMode = mode;
        }

        /// <summary>
        /// 绘制带边框的矩形文本（数字输入框中间的数值）
        /// </summary>
        public static void DrawRectText(Graphics _g, Rectangle _rect, NumericSpinnerData _data)
        {
            using (SolidBrush back = new SolidBrush(_data.BackColor))
            {
                _g.FillRectangle(back, _rect);
            }
            if (_data.BorderWidth > 0)
            {
                using (Pen border = new Pen(_data.BorderColor, _data.BorderWidth))
                {
                    _g.DrawRectangle(border, _rect);
                }
            }
            if (!string.IsNullOrEmpty(_data.Text) && _data.Font != null)
            {
                using (SolidBrush fore = new SolidBrush(_data.ForeColor))
                {
                    _g.DrawString(_data.Text, _data.Font, fore, _rect, CenterFormat());
                }
            }
        }

        /// <summary>
        /// 在矩形中心画一个删除叉（大小_size，线宽_width）
        /// </summary>
        public static void DrawDeleteChar(Graphics _g, Rectangle _rect, int _size, Color _color, int _width, int _offsetX, int _offsetY)
        {
            int x = _rect.X + (_rect.Width - _size) / 2 + _offsetX;
            int y = _rect.Y + (_rect.Height - _size) / 2 + _offsetY;
            SmoothingMode mode = _g.SmoothingMode;
            _g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Pen pen = new Pen(_color, _width))
            {
                _g.DrawLine(pen, x, y, x + _size, y + _size);
                _g.DrawLine(pen, x + _size, y, x, y + _size);
            }
            _g.SmoothingMode = mode;
        }

        /// <summary>
        /// 树表的展开/折叠图标：折叠为"+"，展开为"-"
        /// </summary>
        public static Bitmap GetEcIcon(bool _collapsed)
        {
            Bitmap bmp = new Bitmap(11, 11);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Rectangle rect = new Rectangle(0, 0, 10, 10);
                g.FillRectangle(Brushes.White, rect);
                g.DrawRectangle(Pens.Gray, rect);
                g.DrawLine(Pens.Black, 2, 5, 8, 5);
                if (_collapsed)
                {
                    g.DrawLine(Pens.Black, 5, 2, 5, 8);
                }
            }
            return bmp;
        }

        /// <summary>
        /// 树节点后的标记图标（dot为实心圆点）
        /// </summary>
        public static Image GetMarkIcon(MarkSign _sign)
        {
            int w = Math.Max(_sign.Size.Width, 1), h = Math.Max(_sign.Size.Height, 1);
            Bitmap bmp = new Bitmap(w + 1, h + 1);
            using (Graphics g = Graphics.FromImage(bmp))
            using (SolidBrush brush = new SolidBrush(_sign.FillColor))
            using (Pen pen = new Pen(_sign.FillColor))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                switch (_sign.Type)
                {
                    case MarkSignType.dot:
                        g.FillEllipse(brush, 0, 0, w, h);
                        break;
                    case MarkSignType.Triangle:
                        g.FillPolygon(brush, new[] { new Point(0, 0), new Point(w, h / 2), new Point(0, h) });
                        break;
                    case MarkSignType.TriangleDown:
                        g.FillPolygon(brush, new[] { new Point(0, 0), new Point(w, 0), new Point(w / 2, h) });
                        break;
                    case MarkSignType.Plus:
                    case MarkSignType.MinusPlus:
                        g.DrawLine(pen, 0, h / 2, w, h / 2);
                        g.DrawLine(pen, w / 2, 0, w / 2, h);
                        break;
                    case MarkSignType.CrissCross:
                        g.DrawLine(pen, 0, 0, w, h);
                        g.DrawLine(pen, 0, h, w, 0);
                        break;
                }
            }
            return bmp;
        }

        private static GraphicsPath RoundPath(Rectangle _rect, int _radius)
        {
            GraphicsPath path = new GraphicsPath();
            int d = Math.Min(2 * Math.Max(_radius, 0), Math.Min(_rect.Width, _rect.Height));
            if (d <= 0)
            {
                path.AddRectangle(_rect);
                return path;
            }
            path.AddArc(_rect.X, _rect.Y, d, d, 180, 90);
            path.AddArc(_rect.Right - d, _rect.Y, d, d, 270, 90);
            path.AddArc(_rect.Right - d, _rect.Bottom - d, d, d, 0, 90);
            path.AddArc(_rect.X, _rect.Bottom - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}
