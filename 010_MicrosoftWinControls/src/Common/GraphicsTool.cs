/*
 * Static image helpers for WinForms: PNG encoding and comparison, icon creation, and building
 * paths from a bitmap's non-background pixels. They also recolor bitmaps to a transparent
 * background or a grayed disabled look, dim them with a rounded mask, load an image named by a
 * data property, read a screen pixel, and help with text and badge drawing. Most bitmap helpers
 * treat the top-left pixel as the background color and visit every pixel with GetPixel and
 * SetPixel. Several of them change the bitmap passed in and return that same instance instead of a
 * new one.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using Microsoft.Common;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Default.ListView;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 图像处理工具
    /// </summary>
    public class GraphicsTool
    {
        #region 位图处理

        /// <summary>
        /// 获取图片的字节流
        /// </summary>
        public static byte[] GetBytes(Image _img)
        {
            //处理图片
            MemoryStream ms = new MemoryStream();
            // Encodes as PNG whatever the source format, so the bytes are a lossless encoding of
            // the pixels.
            _img.Save(ms, ImageFormat.Png);
            // ToArray returns only the PNG data written, without unused buffer space.
            byte[] bytImage = ms.ToArray();
            ms.Dispose();
            return bytImage;
        }

      

        /// <summary>
        /// 将图片转换成图标
        /// </summary>
        public static Icon GetIcon(Form _form, Image _image)
        {
            // Works on a Bitmap copy so that any Image type can produce an icon handle.
            Bitmap bmp = new Bitmap(_image);

            IntPtr ip = bmp.GetHicon();

            Icon icon = Icon.FromHandle(ip);
            // Draws the icon once onto the form's client area as a side effect.
            Graphics g = _form.CreateGraphics();
            g.DrawIconUnstretched(icon, _form.ClientRectangle);
            // A clone is kept because the wrapped icon and its native handle ip are released
            // below.
            Icon result = (Icon)icon.Clone();
            g.Dispose();
            icon.Dispose();
            WinApi.DestroyIcon(ip);
            bmp.Dispose();
            return result;
        }







        /// <summary>
        /// 根据图片的透明度获取路径。
        /// </summary>
        /// <param name="_bitmap">原始图片</param>
        public static GraphicsPath GetPath(Bitmap _bitmap)
        {
            // Builds the shape from horizontal runs: each run of pixels differing from the outside
            // color becomes a rectangle one pixel high, so the path covers every non-background
            // pixel.
            GraphicsPath p = new GraphicsPath();
            // The top-left pixel defines the color treated as outside the shape.
            Color c1 = _bitmap.GetPixel(0, 0);
            int beginX = 0;
            int endX;

            for (int i = 0; i < _bitmap.Height; i++)
            {
                beginX = 0;
                for (int k = 0; k < _bitmap.Width; k++)
                {
                    if (_bitmap.GetPixel(k, i) != c1)
                    {
                        beginX = k;
                        endX = k;
                        for (endX = beginX; endX < _bitmap.Width; endX++)
                        {
                            if (_bitmap.GetPixel(endX, i) == c1)
                            {
                                break;
                            }
                        }
                        p.AddRectangle(new Rectangle(beginX, i, endX - beginX, 1));
                        // Jumps to the run's end, which is a background pixel or past the row, and
                        // the loop's k++ moves beyond it. Example: a 5-pixel row [bg, X, X, bg, X]
                        // yields rectangles at x 1 width 2 and x 4 width 1.
                        k = endX;
                    }
                }
            }

            return p;
        }

        /// <summary>
        /// 根据位图与透明色，获取透明图形范围
        /// </summary>
        /// <param name="_bitmap">原始位图</param>
        /// <param name="_colorTransparent">透明色</param>
        public static GraphicsPath GetPath(Bitmap _bitmap, Color _colorTransparent)
        {
            // Same run scan as the overload above, but the outside color is passed in instead of
            // being read from the top-left pixel.
            GraphicsPath path = new GraphicsPath();
            
            int beginX = 0;
            int endX;

            for (int i = 0; i < _bitmap.Height; i++)
            {
                beginX = 0;
                for (int k = 0; k < _bitmap.Width; k++)
                {
                    // Color == compares the name state as well as ARGB, so a named color such as
                    // Color.White does not match a pixel read by GetPixel even with equal ARGB
                    // values; pass colors made with Color.FromArgb.
                    if (_bitmap.GetPixel(k, i) != _colorTransparent)
                    {
                        beginX = k;
                        endX = k;
                        for (endX = beginX; endX < _bitmap.Width; endX++)
                        {
                            if (_bitmap.GetPixel(endX, i) == _colorTransparent)
                            {
                                break;
                            }
                        }
                        path.AddRectangle(new Rectangle(beginX, i, endX - beginX, 1));
                        k = endX;
                    }
                }
            }

            return path;
        }


        /// <summary>
        /// 将位图的背景色设置成透明(复制图片)
        /// </summary>
        public static Bitmap GetTransparentBackgroundImage(Bitmap _srcImg)
        {
            //复制图片，避免修改到原始图片。
            Bitmap bmp = Serial.Copy(_srcImg) as Bitmap;
            // The top-left color marks the background: every pixel equal to it becomes fully
            // transparent white (alpha 0), and the other pixels keep their color.
            int iWidth = bmp.Width;
            int iHigh = bmp.Height;
            Color oldColor = bmp.GetPixel(0, 0);
            Color rectTop = Color.FromArgb(0, 255, 255, 255);
            for (int i = 0; i < iWidth; i++)
            {
                for (int j = 0; j < iHigh; j++)
                {
                    Color pixel = bmp.GetPixel(i, j);
                    if (pixel == oldColor)
                    {
                        bmp.SetPixel(i, j, rectTop);
                    }
                }
            }
            return bmp;
        }

        /// <summary>
        /// 将位图的背景色设置为透明（改变图片）
        /// </summary>
        public static Bitmap SetTransparentBackgroundImage(Bitmap _img)
        {
            // Same recoloring as GetTransparentBackgroundImage, but applied to _img itself, which
            // is also returned.
            int iWidth = _img.Width;
            int iHigh = _img.Height;
            Color oldColor = _img.GetPixel(0, 0);
            for (int i = 0; i < iWidth; i++)
            {
                for (int j = 0; j < iHigh; j++)
                {
                    Color pixel = _img.GetPixel(i, j);
                    if (pixel == oldColor)
                    {
                        _img.SetPixel(i, j, Color.FromArgb(0, 255, 255, 255));
                    }
                }
            }

            return _img;
        }


        /// <summary>
        /// 将图片设置为禁用状态
        /// </summary>
        public static Bitmap SetImageDisable(Bitmap _img)
        {
            // Passes false, so no background is preserved and every pixel is grayed.
            SetImageDisable(_img, false, Color.Empty);
            return _img;
        }

        /// <summary>
        /// 将图片设置为禁用状态
        /// </summary>
        public static Bitmap SetImageDisable(Bitmap _img, bool _isTransparentBackground)
        {
            // The top-left pixel is taken as the background to preserve.
            Color colorTransparent = _img.GetPixel(0, 0);
            SetImageDisable(_img, _isTransparentBackground, colorTransparent);

            return _img;
        }

        /// <summary>
        /// 将图片设置为禁用状态
        /// </summary>
        public static Bitmap SetImageDisable(Bitmap _img, bool _isTransparentBackground,  Color _tansparentColor)
        {

            int w = _img.Width;
            int h = _img.Height;
            for (int i = 0; i < w; i++)
            {
                for (int j = 0; j < h; j++)
                {
                    Color srcColor = _img.GetPixel(i, j);

                    // Background pixels are written back unchanged and skip the graying.
                    if (_isTransparentBackground && srcColor == _tansparentColor)
                    {
                        _img.SetPixel(i, j, _tansparentColor);
                        continue;
                    }

                    // Weighted sum of R, G and B, brightened by 1.2 and capped at 255; the result
                    // is opaque because FromArgb(r,g,b) sets alpha 255. Example: R=G=B=200 gives
                    // 200 × 0.8309 = 166.18, then × 1.2 = 199.4, truncated to 199.
                    int gray = (int)((srcColor.R * 0.1299 + srcColor.G * 0.587 + srcColor.B * 0.114) * 1.2);
                    if (gray > 255)  gray = 255;
                    _img.SetPixel(i, j, Color.FromArgb(gray, gray, gray));
                }
            }

            return _img;
        }


        /// <summary>
        /// 获取禁用的图片
        /// </summary>
        public static Bitmap GetDisableImage(Bitmap _srcImg)
        {
            // Defaults: no background preservation and alpha 60.
            return GetDisableImage(_srcImg, false, 60);
        }


        /// <summary>
        /// 获取禁用的图片
        /// </summary>
        /// <param name="_isTransparentBackground">是否使用透明背景</param>
        /// <param name="_transparentValue">透明值（0-255）</param>
        public static Bitmap GetDisableImage(Bitmap _srcImg, bool _isTransparentBackground, int _transparentValue = 60)
        {
            // Works on _srcImg directly, and the bitmap returned is that same instance.
            Bitmap bmp = _srcImg;
            int w = bmp.Width;
            int h = bmp.Height;
            Color colorTransparent = bmp.GetPixel(0, 0);
            for (int i = 0; i < w; i++)
            {
                for (int j = 0; j < h; j++)
                {
                    Color srcColor = bmp.GetPixel(i, j);

                    if (_isTransparentBackground && srcColor == colorTransparent)
                    {
                        // Background pixels become fully transparent rather than gray.
                        bmp.SetPixel(i, j, Color.Transparent);
                        continue;
                    }

                    // Uses the same weights as SetImageDisable without the 1.2 factor, and the
                    // pixel's alpha becomes _transparentValue, so at the default 60 the image is
                    // mostly see-through. Example: R=G=B=200 gives gray 166.
                    int gray = (int)(srcColor.R * 0.1299 + srcColor.G * 0.587 + srcColor.B * 0.114);
                    if (gray > 255)  gray = 255;
                    bmp.SetPixel(i, j, Color.FromArgb(_transparentValue, gray, gray, gray));
                }
            }

            return bmp;
        }


        /// <summary>
        /// 获取禁用的图片 
        /// </summary>
        public static Bitmap GetDisableImage(Bitmap _srcImg, bool _isTransparentBackground, Color _disableColor)
        {
            Bitmap bmp = _srcImg;
            int w = bmp.Width;
            int h = bmp.Height;
            Color colorTransparent = bmp.GetPixel(0, 0);
            for (int i = 0; i < w; i++)
            {
                for (int j = 0; j < h; j++)
                {
                    Color srcColor = bmp.GetPixel(i, j);

                    if (_isTransparentBackground && srcColor == colorTransparent)
                    {
                        bmp.SetPixel(i, j, Color.Transparent);
                        continue;
                    }
                    // Every non-background pixel is replaced by _disableColor, leaving a flat
                    // silhouette of the image's shape.
                    bmp.SetPixel(i, j, _disableColor);                 
                }
            }

            return bmp;
        }

        /// <summary>
        /// 获取图片的遮罩图片
        /// </summary>
        /// <param name="_srcImg">原始图片</param>
        /// <param name="_padding">四至尺寸</param>
        /// <param name="_deepValue">遮罩的深浅</param>
        /// <param name="_radius">弧度</param>
        public static Bitmap GetMaskImage(Bitmap _srcImg, Padding _padding, int _deepValue = 150, int _radius = 16)
        {
            // Draws directly on _srcImg, which is also the return value.
            Graphics g = Graphics.FromImage(_srcImg);

            // Inner rectangle inset by the padding. Example: a 100×80 image with padding 10 on
            // every side gives (10, 10, 80, 60).
            Rectangle rect = new Rectangle(_padding.Left, _padding.Top, _srcImg.Width - _padding.Left - _padding.Right, _srcImg.Height - _padding.Top - _padding.Bottom);
            // Black with alpha _deepValue: higher values give a darker mask, and 255 is opaque.
            Color colorDeep = Color.FromArgb(_deepValue, Color.Black.R, Color.Black.G, Color.Black.B);
            Color colorTransparent = _srcImg.GetPixel(0, 0);
            //调用
            BorderTool.FillArcArea(g, rect, colorDeep, colorTransparent, _radius);

            //处理图片
            MemoryStream ms = new MemoryStream();
            _srcImg.Save(ms, ImageFormat.Png);
            ms.Dispose();
            g.Dispose();

            return _srcImg;
        }



        /// <summary>
        /// 缩放图片
        /// </summary>
        public static Image Zoom(Image _img, int _width, int _height)
        {
            Image img;
            // If either size is -1 the same Image instance is returned unscaled; otherwise a new
            // Bitmap is stretched to exactly the given size, without keeping the aspect ratio.
            if (_width != -1 && _height != -1)
            {
                img = new Bitmap(_img, _width, _height);
            }
            else
            {
                img = _img;
            }
            return img;
        }



        /// <summary>
        /// 比较图片是否相同  
        /// </summary>
        public static bool CompareImage(Image _src, Image _target)
        {
            // Both images are re-encoded as PNG and compared as Base64 strings, so they match only
            // when their PNG encodings are byte-for-byte equal.
            byte[] srcBuffer =  GetBytes(_src);

            string str1 = Convert.ToBase64String(srcBuffer);
            byte[] targetBuffer = GetBytes(_target);
            string str2 = Convert.ToBase64String(targetBuffer);

            if (str1.Equals(str2))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        #region 图像动态赋值

        /// <summary>
        /// 根据图片名称获取图片
        /// </summary>
        public static Image GetImageByData(object _data, string _propertyName, string _path)
        {
            // The property value picks the mode. A string is a file name, and an empty string
            // returns null at once; with any other value or null and an empty _path, the property
            // is read as an Image instead.
            object imageName = Entity.GetValue<object>(_data, _propertyName);
            bool isSource = false;
            if (imageName != null && imageName.GetType().Name == "String")
            {
                isSource = true;
                if (string.IsNullOrEmpty(imageName.ToString()))
                {
                    return null;
                }
            }


            Image iImage = null;

            if (!String.IsNullOrEmpty(_path) || isSource)
            {
                if (!string.IsNullOrEmpty(_path) && _path.Length > 2)
                {
                    // A path longer than two characters is treated as relative and joined to the
                    // run path if its second character is not ':' and it does not start with '\'.
                    // Example: "images" is joined to the run path, while "C:\img" is kept as is.
                    if (_path.Substring(1, 1) != ":" && _path.Substring(0, 1) != "\\")
                    {
                        string rootPath = AppTool.GetRunPath();
                        _path = Path.Combine(rootPath, _path);
                    }
                }

                string file1 = imageName!=null ? imageName.ToString():"";
                // The name is joined to _path only when that directory exists; otherwise the name
                // alone is tried, relative to the current directory.
                if (!string.IsNullOrEmpty(_path) && Directory.Exists(_path))
                {
                    file1 = Path.Combine(_path, file1);
                }
                if (!string.IsNullOrEmpty(file1) && File.Exists(file1))
                {
                    // Image.FromFile keeps the file open until the image is disposed.
                    iImage = Image.FromFile(file1);
                }
            }
            else
            {
                // With no path and no string name, the property value itself is read as an Image.
                iImage = Entity.GetValue<Image>(_data, _propertyName);
            }
            return iImage;
        }


        #endregion

        #region 拾取颜色

        /// <summary>
        /// 获取指定坐标的颜色
        /// </summary>
        public static Color GetPixelColor(int x, int y) //拾色器
        {
            // Gets the screen DC (window handle zero), reads one pixel and releases the DC
            // straight away.
            IntPtr dc = WinApi.GetDC(IntPtr.Zero);            
            uint c = WinApi.GetPixel(dc, x, y);
            WinApi.ReleaseDC(IntPtr.Zero, dc);
            // GetPixel returns a COLORREF with red in the low byte, then green, then blue.
            // Example: 0x00336699 gives R 153, G 102, B 51.
            Color color = Color.FromArgb((int)c & 0xff, ((int)c & 0xff00) >> 8, ((int)c & 0xff0000) >> 16);

            return color;

        }
        #endregion

        #region 其他方法

        /// <summary>
        /// 获取指定区域的外观转为椭圆弧度数据
        /// </summary>
        public static ArcArgsData ConvertToArcArguments(AnchorStyles _anchors, int _radius)
        {
            // Negative radii are clamped to 0.
            if (_radius < 0) _radius = 0;

            ArcArgsData args = new ArcArgsData();



            // Tests the enum's text, e.g. Top|Left prints as "Top, Left". Each anchor name sets
            // one corner: Left sets LeftTop, Top sets RightTop, Right sets RightBottom and Bottom
            // sets LeftBottom, while None sets none. Example: Top|Left with radius 16 sets LeftTop
            // and RightTop to 16 and leaves the other two unset.
            string str = _anchors.ToString();
            if (str.IndexOf("Left") >= 0)
            {
                args.LeftTop = _radius;
            }
            if (str.IndexOf("Top") >= 0)
            {
                args.RightTop = _radius;
            }
            if (str.IndexOf("Right") >= 0)
            {
                args.RightBottom = _radius;
            }
            if (str.IndexOf("Bottom") >= 0)
            {
                args.LeftBottom = _radius;
            }

            return args;
        }


        /// <summary>
        /// 根据字体大小，获取字符串绘图后的宽度
        /// </summary>
        public static int GetStringWidth(System.Drawing.Graphics _g, string _text, Font _font)
        {
            // MeasureString's float width is truncated and 5 pixels of slack are added, e.g. 42.7
            // becomes 47.
            int width = (int)_g.MeasureString(_text, _font).Width+5;
            return width;
        }

        /// <summary>
        /// 根据字体大小，获取字符串绘图后的高度
        /// </summary>
        public static int GetStringHeight(System.Drawing.Graphics _g, string _text, Font _font, int _width)
        {
            // Same as the width, but measured with wrapping at _width, so multi-line text gives
            // its full height plus 5.
            int height = (int)_g.MeasureString(_text, _font, _width).Height+5;
            return height;
        }



        /// <summary>
        /// 将文本水平对齐方式转为绘制文本对象
        /// </summary>
        public static StringFormat ConvertToFormat(TextHorizontalAlign _align)
        {
            // Right maps to Far, Center to Center and any other value to Near; a new StringFormat
            // is created on every call.
            StringFormat sf = new StringFormat();
            if (_align == TextHorizontalAlign.Right)
            {
                sf.Alignment = StringAlignment.Far;
            }
            else if (_align == TextHorizontalAlign.Center)
            {
                sf.Alignment = StringAlignment.Center;
            }
            else
            {
                sf.Alignment = StringAlignment.Near;
            }
            return sf;
        }




        #endregion


        /// <summary>
        /// 绘制提示的数字
        /// </summary>
        public static void DrawTipNumber(System.Drawing.Graphics _g, Rectangle _rect, Font _font, Color _foreColor, Color _backColor, int _val)
        {
            _g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            _g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            
            SolidBrush backBrush = new SolidBrush(_backColor);
            _g.FillEllipse(backBrush, _rect);
            backBrush.Dispose();

            #region 绘制夹层边框

            // Ring alpha: 150 for a fully transparent back color, otherwise 70% of its alpha, e.g.
            // 255 gives 178.
            int alpha = _backColor.A==0? 150:(int)(_backColor.A * 0.7);

            Color borderColor = Color.FromArgb(alpha, _backColor.R, _backColor.G, _backColor.B);
            // A 2-pixel pen on the same rectangle as the fill draws a slightly see-through ring
            // around the disc.
            Pen pen = new Pen(borderColor,2);
            _g.DrawEllipse(pen, _rect);
            pen.Dispose();

            #endregion

            #region 绘制数字

            string val = _val.ToString();
            SizeF size = _g.MeasureString(val, _font);
            // Centers the number in _rect by its measured size, nudged 1 pixel to the right.
            float x2 = _rect.X + (_rect.Width - size.Width) / 2+1;
            float y2 = _rect.Y + (_rect.Height - size.Height) / 2;
            backBrush = new SolidBrush(_foreColor);
            _g.DrawString(val, _font, backBrush, x2, y2);
            backBrush.Dispose();
            
            #endregion

        }

    }
}
