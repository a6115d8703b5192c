/*
 * Builds and paints rounded-rectangle outlines and fills, rounded outlines with a triangular
 * arrow, and fading shadow effects with GDI+. GetArcBorderPath turns a rectangle and an
 * ArcArgsData holding four corner sizes into a closed GraphicsPath. DrawArcBorder, FillArcArea,
 * ClipBorder and DrawArcShadowArea stroke or fill that path. GetArcArrowBorderPath builds a
 * similar path with an arrow described by ArrowArgsData. The shadow methods draw several one-pixel
 * layers whose alpha falls as 100 / 1.5^i. Methods that change SmoothingMode save it first and
 * assign it back after drawing, and none of them dispose a Graphics passed in by the caller.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 带有弧度的绘制边框
    /// </summary>
    public class BorderTool
    {
        #region [绘制组框带背景的线]
        /// <summary>
        /// 绘制组框带背景的线
        /// </summary>
        /// <param name="_width"></param>
        /// <param name="_height"></param>
        /// <param name="_color"></param>
        /// <returns></returns>
        public static Image DrawBackGroupLine(int _width, int _height, Color _color)
        {
            // The bitmap is returned to the caller, who owns it and must dispose it; only its
            // bottom row is drawn on.
            Bitmap image = new Bitmap(_width, _height);
            // This Graphics is local to the method and is disposed before returning, after the pen
            // and brush.
            Graphics g = Graphics.FromImage(image);
            using (SolidBrush brush = new SolidBrush(_color))
            {
                using (Pen pen = new Pen(brush, (float)1))
                {
                    // Draws across the full width at y = _height - 1, the last pixel row; for a
                    // 200×30 image the line runs from (0,29) to (200,29).
                    g.DrawLine(pen, 0, _height - 1, _width, _height - 1);
                }
            }
            g.Dispose();
            return image;
        }
        #endregion

        //做圆角矩形
        #region [绘制圆角边框线]
        /// <summary>
        /// 绘制圆角边框线(边线颜色使用同一个颜色,左上右上左下右下圆角度数使用_radius参数同尺寸)
        /// </summary>
        /// <param name="_g">画板</param>
        /// <param name="_rect">矩形</param>
        /// <param name="_color">边框颜色</param>
        /// <param name="_radius">圆角度数</param>
        public static void DrawArcBorder(Graphics _g, Rectangle _rect, Color _color, int _radius = 16, int _width = 1)
        {
            // The caller's smoothing mode is kept here so it can be put back after drawing in high
            // quality.
            SmoothingMode oldSmoothMode = _g.SmoothingMode;
            _g.SmoothingMode = SmoothingMode.HighQuality;
            // One size for all four corners; Shape stays null, so GetArcBorderPath draws the
            // four-cornered outline, not the triangle form.
            ArcArgsData data = new ArcArgsData(_radius);
            // Width and height are reduced by one because Rectangle.Right and Bottom lie one pixel
            // past the last column and row; without this, a one-pixel pen would put the right and
            // bottom edges outside the area. The ArcArgsData overload is called directly, so the
            // shrink happens only once.
            using (GraphicsPath framePath = GetArcBorderPath(new Rectangle(_rect.Left, _rect.Top, _rect.Width - 1, _rect.Height - 1), data))
            using (Pen pen = new Pen(_color, (float)_width))
            {
                _g.DrawPath(pen, framePath);
                // Restored inside the using block, after the path is stroked and before the pen
                // and path are disposed.
                _g.SmoothingMode = oldSmoothMode;
            }
        }

        /// <summary>
        /// 绘制圆角边框线(边线颜色使用同一个颜色)
        /// </summary>
        /// <param name="_g">画板</param>
        /// <param name="_rect">矩形</param>
        /// <param name="_color">边框颜色</param>
        /// <param name="_args">圆角度数参数</param>
        public static void DrawArcBorder(Graphics _g, Rectangle _rect, Color _color, ArcArgsData _args, bool _isHightQulity = true)
        {
            SmoothingMode oldSmoothMode = _g.SmoothingMode;
            // When _isHightQulity is false the Graphics keeps its current modes, and assigning
            // oldSmoothMode back below changes nothing.
            if (_isHightQulity)
            {
                _g.SmoothingMode = SmoothingMode.HighQuality;
                // Only SmoothingMode is assigned back below, so this text rendering hint stays on
                // the Graphics after the call.
                _g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            }
            using (GraphicsPath framePath = GetArcBorderPath(new Rectangle(_rect.Left, _rect.Top, _rect.Width - 1, _rect.Height - 1), _args))
            using (Pen pen = new Pen(_color))
            {
                _g.DrawPath(pen, framePath);
                _g.SmoothingMode = oldSmoothMode;
            }
        }
        #endregion

        #region [GetArcBorderPath 获取指定的弧度矩形]
        /// <summary>
        /// GetArcBorderPath 获取指定的弧度矩形(左上右上左下右下圆角度数使用_radius参数同尺寸)
        /// </summary>
        /// <param name="_rect"></param>
        /// <param name="_radius"></param>
        /// <returns></returns>
        public static GraphicsPath GetArcBorderPath(Rectangle _rect, int _radius = 16)
        {
            ArcArgsData args = new ArcArgsData(_radius);
            // This overload shrinks the rectangle by one itself, so the path it returns matches
            // the outline DrawArcBorder strokes for the same rectangle; the ArcArgsData overload
            // uses the rectangle exactly as given.
            return GetArcBorderPath(new Rectangle(_rect.Left, _rect.Top, _rect.Width - 1, _rect.Height - 1), args);
        }
        /// <summary>
        /// GetArcBorderPath 获取指定的弧度矩形
        /// </summary>
        /// <param name="_rect">矩形</param>
        /// <param name="_args">圆角度数参数</param>
        /// <returns></returns>
        public static GraphicsPath GetArcBorderPath(Rectangle _rect, ArcArgsData _args)
        {
            // Each corner value is used as the width and height of that arc's bounding square, so
            // a value of 16 gives a corner of radius 8. GraphicsPath joins each new segment to the
            // end of the previous one with a straight line, which bridges the gaps between the arc
            // ends and the straight edges.
            GraphicsPath path = new GraphicsPath();
            // An empty rectangle yields an empty path instead of a degenerate figure.
            if (_rect.Width == 0 || _rect.Height == 0) { return path; }
            if (_args.LeftTop > 0)
            {
                // Top-left corner: the sweep runs from 180° (left side) to 270° (top side).
                path.AddArc(_rect.Left, _rect.Top, _args.LeftTop, _args.LeftTop, 180, 90);
            }
            // Top edge; for rect (0,0,100,50) with all corners 16 it runs from (16,0) to (84,0).
            path.AddLine(new Point(_rect.Left + _args.LeftTop, _rect.Top), new Point(_rect.Right - _args.RightTop, _rect.Top));
            if (_args.RightTop > 0)
            {
                // Top-right corner in the box starting at (Right - RightTop, Top), sweeping from
                // -90° (top) to 0° (right); in the example that box starts at (84,0).
                path.AddArc(_rect.Right - _args.RightTop, _rect.Top, _args.RightTop, _args.RightTop, -90, 90);
            }
            // Only the exact string "triangle" selects the triangle form; null or any other value
            // gives the four-cornered outline.
            if (_args.Shape != "triangle")
            {
                if (_args.RightBottom > 0)
                {
                    // The bottom-right box is moved up and left by one and made one pixel larger,
                    // so it still ends at Right and Bottom; in the example it is (83,33,17,17).
                    path.AddArc(_rect.Right - _args.RightBottom - 1, _rect.Bottom - _args.RightBottom - 1, _args.RightBottom + 1, _args.RightBottom + 1, 0, 90);
                }
                // Bottom edge, drawn right to left from Right - RightBottom to Left + LeftBottom.
                path.AddLine(new Point(_rect.Right - _args.RightBottom, _rect.Bottom), new Point(_rect.Left + _args.LeftBottom, _rect.Bottom));
            }
            else
            {
                // Triangle form: one diagonal runs from RightBottom above the bottom-right corner
                // straight to the top-left point, so the bottom edge and bottom-left corner are
                // not drawn.
                path.AddLine(new Point(_rect.Right, _rect.Bottom - _args.RightBottom), new Point(_rect.Left, _rect.Top));
            }
            if (_args.Shape != "triangle" && _args.LeftBottom > 0)
            {
                // Bottom-left corner, sweeping from 90° to 180°; CloseFigure then joins its end
                // back to the start of the top-left arc, which forms the left edge.
                path.AddArc(_rect.Left, _rect.Bottom - _args.LeftBottom, _args.LeftBottom, _args.LeftBottom, 90, 90);
            }
            path.CloseFigure();
            return path;
        }
        #endregion

        #region [在给定的画板上的绘制填充弧度区域]
        /// <summary>
        /// 在给定的画板上的绘制填充弧度区域(左上右上左下右下圆角度数使用_radius参数同尺寸)
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_rect"></param>
        /// <param name="_color"></param>
        /// <param name="_parentColor"></param>
        /// <param name="_radius"></param>
        public static void FillArcArea(Graphics _g, Rectangle _rect, Color _color, Color _parentColor, int _radius)
        {
            SmoothingMode oldSmoothMode = _g.SmoothingMode;
            _g.SmoothingMode = SmoothingMode.HighQuality;
            // The fill is painted in two layers: first the whole rectangle in _parentColor, then
            // the rounded region in _color, so the corners cut off by the arcs show the parent
            // colour.
            using (SolidBrush brush = new SolidBrush(_parentColor))
            using (Region rectRegion = new Region(_rect))
            {
                _g.FillRegion(brush, rectRegion);
            }
            ArcArgsData data = new ArcArgsData(_radius);
            // The rectangle is passed without the one-pixel shrink used by DrawArcBorder, so the
            // fill reaches Right and Bottom.
            using (GraphicsPath framePath = GetArcBorderPath(_rect, data))
            using (Region region = new Region(framePath))
            using (SolidBrush brush = new SolidBrush(_color))
            {
                _g.FillRegion(brush, region);
            }
            _g.SmoothingMode = oldSmoothMode;
        }

        /// <summary>
        /// 在给定的画板上的绘制填充弧度区域(左上右上左下右下圆角度数_args参数不同尺寸)
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_rect"></param>
        /// <param name="_color"></param>
        /// <param name="_parentColor"></param>
        /// <param name="_args"></param>
        public static void FillArcArea(Graphics _g, Rectangle _rect, Color _color, Color _parentColor, ArcArgsData _args, bool _isHightQulity = true)
        {
            SmoothingMode oldSmoothMode = _g.SmoothingMode;
            // With _isHightQulity false the current SmoothingMode is kept, and the assignment at
            // the end changes nothing.
            if (_isHightQulity)
            {
                _g.SmoothingMode = SmoothingMode.HighQuality;
                _g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            }
            using (SolidBrush brush = new SolidBrush(_parentColor))
            using (Region rectRegion = new Region(_rect))
            {
                // The parent colour covers the whole rectangle before the rounded region is filled
                // on top of it.
                _g.FillRectangle(brush, _rect);
                _g.FillRegion(brush, rectRegion);
            }
            using (GraphicsPath framePath = GetArcBorderPath(_rect, _args))
            using (Region region = new Region(framePath))
            using (SolidBrush brush = new SolidBrush(_color))
            {
                _g.FillRegion(brush, region);
            }
            _g.SmoothingMode = oldSmoothMode;
        }
        #endregion

        #region [切割矩型边框]
        /// <summary>
        /// 切割矩型边框
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_rect"></param>
        /// <param name="_clipColor"></param>
        /// <param name="_radius"></param>
        public static void ClipBorder(Graphics _g, Rectangle _rect, Color _clipColor, int _radius)
        {
            // The border keeps the RGB of _clipColor but always uses alpha 200, whatever alpha the
            // input had.
            Color closedBorderColor = Color.FromArgb(200, _clipColor.R, _clipColor.G, _clipColor.B);
            // Two passes: i = 0 strokes the rectangle itself and i = 1 strokes one inset by a
            // pixel on every side, e.g. (10,10,100,50) and then (11,11,98,48), which gives a
            // two-pixel rounded edge.
            for (int i = 0; i < 2; i++)
            {
                Rectangle recDraw = new Rectangle(_rect.X + i, _rect.Y + i, _rect.Width - 2 * i, _rect.Height - 2 * i);
                DrawArcBorder(_g, recDraw, closedBorderColor, _radius);
            }
        }
        #endregion

        #region [制作背影处理]
        /// <summary>
        /// 柱做背影处理
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_rect"></param>
        /// <param name="_shadowColor"></param>
        /// <param name="_shadowPixel"></param>
        public static void DrawShadowRectangle(Graphics _g, Rectangle _rect, Color _shadowColor, int _shadowPixel)
        {
            //做阴影处理
            for (int i = 0; i < _shadowPixel; i++)
            {
                // Ring i grows outward by i pixels on each side; with _shadowPixel at 0 or below
                // nothing is drawn.
                int x = _rect.X - i;
                int y = _rect.Y - i;
                int width = _rect.Width + 2 * i;
                int height = _rect.Height + 2 * i;
                // Alpha falls as 100 / 1.5^i, truncated: 100, 66, 44, 29, 19 for i = 0 to 4, so
                // outer rings are fainter. The RGB comes from _shadowColor and its own alpha is
                // ignored.
                using (Pen pen = new Pen(Color.FromArgb((int)(100d / Math.Pow(1.5, i)), _shadowColor.R, _shadowColor.G, _shadowColor.B)))
                {
                    _g.DrawRectangle(pen, x, y, width, height);
                }
            }
        }
        #endregion

        #region [阴影的线]
        /// <summary>
        /// 阴影的线
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_p1"></param>
        /// <param name="_p2"></param>
        /// <param name="_bgColor"></param>
        /// <param name="_shadowColor"></param>
        /// <param name="_shadowType"></param>
        /// <param name="_shadowPiexl"></param>
        public static void DrawShadowLine(Graphics _g, Point _p1, Point _p2, Color _bgColor, Color _shadowColor, int _shadowPiexl, SplitShadowType _shadowType, int _increasePixel = 0)
        {
            // SplitShadowType.None draws nothing at all.
            if (_shadowType == SplitShadowType.None)
                return;
            // Only equal X values count as vertical; every other pair of points, including a
            // diagonal one, is treated as horizontal.
            string lineOf = _p1.X == _p2.X ? "Vertical" : "Horizontal"; //垂直线和水平线
            //做阴影处理
            for (int i = 0; i < _shadowPiexl; i++)
            {
                //左右阴影
                switch (lineOf)
                {
                    case "Horizontal":
                        // _p1 and _p2 are copies of the caller's points, so moving them only
                        // affects this loop. From the second layer on, the end point moves a
                        // further _increasePixel each time, lengthening each successive line.
                        if (i > 0)
                        {
                            _p2.X = _p2.X + _increasePixel;
                        }
                        // Shadow_Line moves each layer one pixel up, or left for a vertical line;
                        // every other type moves it down or right. The shift comes before drawing,
                        // so even the first layer is one pixel away from the given line; e.g. a
                        // horizontal line at y = 10 with three layers draws at y = 9, 8 and 7 with
                        // alphas 100, 66 and 44.
                        if (_shadowType == SplitShadowType.Shadow_Line)
                        {
                            _p1.Y = _p1.Y - 1;
                            _p2.Y = _p2.Y - 1;
                        }
                        else
                        {
                            _p1.Y = _p1.Y + 1;
                            _p2.Y = _p2.Y + 1;
                        }
                        break;
                    case "Vertical":
                        if (i > 0)
                        {
                            _p2.Y = _p2.Y + _increasePixel;
                        }
                        if (_shadowType == SplitShadowType.Shadow_Line)
                        {
                            _p1.X = _p1.X - 1;
                            _p2.X = _p2.X - 1;
                        }
                        else
                        {
                            _p1.X = _p1.X + 1;
                            _p2.X = _p2.X + 1;
                        }
                        break;
                    default:
                        break;
                }
                // When _bgColor is not Color.Empty, each layer is first painted in it, so the
                // translucent shadow colour blends over that background colour instead of over
                // what was already there.
                using (Pen pen = new Pen(_bgColor))
                {
                    if (_bgColor != Color.Empty)
                    {
                        _g.DrawLine(pen, _p1, _p2);
                    }
                }
                using (Pen pen = new Pen(Color.FromArgb((int)(100d / Math.Pow(1.5, i)), _shadowColor.R, _shadowColor.G, _shadowColor.B)))
                {
                    _g.DrawLine(pen, _p1, _p2);
                }
            }
        }
        #endregion

        #region [绘制三角形阴影]
        /// <summary>
        /// 绘制三角形阴影
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_arrowColor"></param>
        /// <param name="_shadowColor"></param>
        /// <param name="_shadowHeight"></param>
        /// <param name="_p1"></param>
        /// <param name="_p2"></param>
        /// <param name="_p3"></param>
        /// <param name="_dock"></param>
        /// <param name="_clearColor"></param>
        public static void DrawShadowTriangle(Graphics _g, Color _arrowColor, Color _shadowColor, int _shadowHeight, Point _p1, Point _p2, Point _p3, ArrowDockStyle _dock, Color _clearColor)
        {
            // The arrow is filled first, then its edges p1–p2 and p2–p3 are redrawn as fading
            // layers; the p3–p1 side gets no shadow.
            Point[] p = { _p1, _p2, _p3 };
            using (SolidBrush br = new SolidBrush(_arrowColor))
            {
                _g.FillPolygon(br, p);
            }
            // p1 and p3 move one pixel left before the loop; these are local copies, and the
            // caller's points are unchanged.
            _p1.X = _p1.X - 1;
            _p3.X = _p3.X - 1;
            for (int i = 0; i < _shadowHeight; i++)
            {
                // Only ArrowDockStyle.Left spreads the points outward each step (p1 up, p2 left,
                // p3 down); for other docks the points stay put and every layer is drawn over the
                // same two lines.
                if (_dock == ArrowDockStyle.Left)
                {
                    _p1.Y = _p1.Y - 1;
                    _p2.X = _p2.X - 1;
                    _p3.Y = _p3.Y + 1;
                }
                // A non-empty _clearColor is drawn under each layer, so that layer's shadow colour
                // blends over it.
                if (_clearColor != Color.Empty)
                {
                    using (Pen pen = new Pen(_clearColor))
                    {
                        _g.DrawLine(pen, _p1, _p2);
                        _g.DrawLine(pen, _p2, _p3);
                    }
                }
                using (Pen pen = new Pen(Color.FromArgb((int)(100d / Math.Pow(1.5, i)), _shadowColor.R, _shadowColor.G, _shadowColor.B)))
                {
                    _g.DrawLine(pen, _p1, _p2);
                    _g.DrawLine(pen, _p2, _p3);
                }
            }
        }
        #endregion

        #region [绘制带矩形弧度的四边形的阴影]
        /// <summary>
        /// 绘制带矩形弧度的四边形的阴影
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_shadowHeight"></param>
        /// <param name="_rect"></param>
        /// <param name="_shadowColor"></param>
        /// <param name="_args"></param>
        public static void DrawArcShadowArea(Graphics _g, int _shadowHeight, Rectangle _rect, Color _shadowColor, ArcArgsData _args)
        {
            // Layers go from the innermost, inset by _shadowHeight on every side, outward to an
            // inset of one pixel, with alpha falling as they grow. For _shadowHeight 3 and rect
            // (0,0,100,50), i = 0 gives (3,3,94,44) at alpha 100 and i = 2 gives (1,1,98,48) at
            // alpha 44. DrawArcBorder then strokes each layer one pixel smaller.
            for (int i = 0; i < _shadowHeight; i++)
            {
                int x = _rect.X + _shadowHeight - i;
                int y = _rect.Y + _shadowHeight - i;
                int width = _rect.Width - 2 * _shadowHeight + 2 * i;
                int height = _rect.Height - 2 * _shadowHeight + 2 * i;
                Rectangle pannelRect = new Rectangle(x, y, width, height);
                Color borderColor = Color.FromArgb((int)(100d / Math.Pow(1.5, i)), _shadowColor.R, _shadowColor.G, _shadowColor.B);
                DrawArcBorder(_g, pannelRect, borderColor, _args);
            }
        }
        #endregion

        #region [带箭头的弧度矩形的框]
        /// <summary>
        /// 带箭头的弧度矩形的框
        /// </summary>
        /// <param name="_rect"></param>
        /// <param name="_arcArgs"></param>
        /// <param name="_arrowArgs"></param>
        /// <returns></returns>
        public static GraphicsPath GetArcArrowBorderPath(Rectangle _rect, ArcArgsData _arcArgs, ArrowArgsData _arrowArgs)
        {
            // The outline is built clockwise from the top-left corner, with the arrow's
            // three-point detour inserted on the docked side.
            GraphicsPath path = new GraphicsPath();
            if (_rect.Width == 0 || _rect.Height == 0) { return path; }
            if (_arrowArgs != null)
            {
                // Top and Left also move the origin, while Bottom and Right keep it; either way
                // the arrow tip lands back on the original edge. Offset and all later coordinates
                // refer to the shrunk rectangle.
                switch (_arrowArgs.DockStyle)
                {
                    case ArrowDockStyle.Top:
                        // The rectangle is shrunk on the docked side to leave room for the arrow;
                        // every dock shrinks by the arrow Height.
                        _rect = new Rectangle(_rect.Left, _rect.Top + _arrowArgs.Height, _rect.Width, _rect.Height - _arrowArgs.Height);
                        break;
                    case ArrowDockStyle.Bottom:
                        _rect = new Rectangle(_rect.Left, _rect.Top, _rect.Width, _rect.Height - _arrowArgs.Height);
                        break;
                    case ArrowDockStyle.Left:
                        _rect = new Rectangle(_rect.Left + _arrowArgs.Height, _rect.Top, _rect.Width - _arrowArgs.Height, _rect.Height);
                        break;
                    case ArrowDockStyle.Right:
                        _rect = new Rectangle(_rect.Left, _rect.Top, _rect.Width - _arrowArgs.Height, _rect.Height);
                        break;
                    default:
                        break;
                }
            }
            if (_arcArgs.LeftTop > 0)
            {
                path.AddArc(_rect.Left, _rect.Top, _arcArgs.LeftTop, _arcArgs.LeftTop, 180, 90);
            }
            // With null _arrowArgs no straight top or bottom edge is added; those edges then come
            // only from GraphicsPath joining the arc ends.
            if (_arrowArgs != null)
            {
                if (_arrowArgs.DockStyle == ArrowDockStyle.Top)
                {
                    // Top arrow: the base runs from Left + Offset to Left + Offset + Width, and
                    // the tip sits Height above it. With Width 20, Height 13 and Offset 30 on rect
                    // (0,0,200,100), shrunk to (0,13,200,87), the base is (30,13)–(50,13) and the
                    // tip is (40,0).
                    Point p1 = new Point(_rect.Left + _arcArgs.LeftTop, _rect.Top);
                    Point p2 = new Point(_rect.Left + _arrowArgs.Offset, _rect.Top);
                    path.AddLine(p1, p2);
                    // Width / 2 is integer division, so an odd width puts the tip half a pixel
                    // left of centre.
                    Point p3 = new Point(p2.X + _arrowArgs.Width / 2, p2.Y - _arrowArgs.Height);
                    path.AddLine(p2, p3);
                    Point p4 = new Point(p2.X + _arrowArgs.Width, p2.Y);
                    path.AddLine(p3, p4);
                    Point p5 = new Point(_rect.Right - _arcArgs.RightTop, _rect.Top);
                    path.AddLine(p4, p5);
                }
                else
                {
                    path.AddLine(new Point(_rect.Left + _arcArgs.LeftTop, _rect.Top), new Point(_rect.Right - _arcArgs.RightTop, _rect.Top));
                }
            }
            if (_arcArgs.RightTop > 0)
            {
                path.AddArc(_rect.Right - _arcArgs.RightTop, _rect.Top, _arcArgs.RightTop, _arcArgs.RightTop, -90, 90);
            }

            if (_arrowArgs != null && _arrowArgs.DockStyle == ArrowDockStyle.Right)
            {
                // Right arrow: its base on the right edge runs down from Top + Offset for Width
                // pixels, and the tip points right by Height.
                Point p1 = new Point(_rect.Right, _rect.Top + _arcArgs.RightTop);
                Point p2 = new Point(_rect.Right, _rect.Top + _arrowArgs.Offset);
                path.AddLine(p1, p2);
                Point p3 = new Point(p2.X + _arrowArgs.Height, p2.Y + _arrowArgs.Width / 2);
                path.AddLine(p2, p3);
                Point p4 = new Point(p2.X, p2.Y + _arrowArgs.Width);
                path.AddLine(p3, p4);
                Point p5 = new Point(_rect.Right, _rect.Bottom - _arcArgs.RightBottom);
                path.AddLine(p4, p5);
            }
            if (_arcArgs.RightBottom > 0)
            {
                // Unlike GetArcBorderPath, this bottom-right arc uses the plain box at Right -
                // RightBottom, Bottom - RightBottom.
                path.AddArc(_rect.Right - _arcArgs.RightBottom, _rect.Bottom - _arcArgs.RightBottom, _arcArgs.RightBottom, _arcArgs.RightBottom, 0, 90);
            }

            if (_arrowArgs != null)
            {
                if (_arrowArgs.DockStyle == ArrowDockStyle.Bottom)
                {
                    // The bottom arrow is drawn right to left, starting at Left + Offset + Width,
                    // so its base covers the same span from Offset to Offset + Width as a top
                    // arrow.
                    Point p1 = new Point(_rect.Right - _arcArgs.RightBottom, _rect.Bottom);
                    Point p2 = new Point(_rect.Left + _arrowArgs.Offset + _arrowArgs.Width, _rect.Bottom);
                    path.AddLine(p1, p2);
                    // Here Width / 2 is subtracted, so with an odd width the tip leans right of
                    // centre instead of left.
                    Point p3 = new Point(p2.X - _arrowArgs.Width / 2, p2.Y + _arrowArgs.Height);
                    path.AddLine(p2, p3);
                    Point p4 = new Point(p2.X - _arrowArgs.Width, p2.Y);
                    path.AddLine(p3, p4);
                    Point p5 = new Point(_rect.Left + _arcArgs.LeftBottom, _rect.Bottom);
                    path.AddLine(p4, p5);
                }
                else
                {
                    path.AddLine(new Point(_rect.Right - _arcArgs.RightBottom, _rect.Bottom), new Point(_rect.Left + _arcArgs.LeftBottom, _rect.Bottom));
                }

            }
            if (_arcArgs.LeftBottom > 0)
            {
                path.AddArc(_rect.Left, _rect.Bottom - _arcArgs.LeftBottom, _arcArgs.LeftBottom, _arcArgs.LeftBottom, 90, 90);
            }

            // The left arrow is drawn upward as the path returns to its start: the base runs from
            // Top + Offset + Width up to Top + Offset, and the tip points left by Height.
            if (_arrowArgs != null && _arrowArgs.DockStyle == ArrowDockStyle.Left)
            {
                Point p1 = new Point(_rect.Left, _rect.Bottom - _arcArgs.LeftBottom);
                Point p2 = new Point(_rect.Left, _rect.Top + _arrowArgs.Offset + _arrowArgs.Width);
                path.AddLine(p1, p2);
                Point p3 = new Point(p2.X - _arrowArgs.Height, p2.Y - _arrowArgs.Width / 2);
                path.AddLine(p2, p3);
                Point p4 = new Point(p2.X, p2.Y - _arrowArgs.Width);
                path.AddLine(p3, p4);
                Point p5 = new Point(_rect.Left, _rect.Top + _arcArgs.LeftTop);
                path.AddLine(p4, p5);
            }
            // CloseFigure joins the last point back to the start of the top-left arc.
            path.CloseFigure();
            return path;
        }
        #endregion
    }

    /// <summary>
    /// 圆弧图形生成参数(矩形的左上右上左下右下的角的弧度)
    /// </summary>
    public class ArcArgsData : Microsoft.WinControls.Base.PropertyBase
    {
        /// <summary>
        /// 参数构造函数
        /// </summary>
        public ArcArgsData() { }
        /// <summary>
        /// 构造函数(左上右上左下右下的角的弧度都是相同的参数)
        /// </summary>
        /// <param name="_raduis"></param>
        public ArcArgsData(int _raduis)
        {
            // All four corners get the same value; Shape is left null, which GetArcBorderPath
            // treats as the four-cornered form.
            RightTop = RightBottom = LeftBottom = LeftTop = _raduis;
        }
        /// <summary>
        /// 设置或获取右下角的弧度的大小
        /// </summary>
        public int RightBottom { get; set; }
        /// <summary>
        /// 设置或获取右上角的弧度的大小
        /// </summary>
        public int RightTop { get; set; }
        /// <summary>
        /// 设置或获取左下角的弧度的大小
        /// </summary>
        public int LeftBottom { get; set; }
        /// <summary>
        /// 设置或获取左上角的弧度的大小
        /// </summary>
        public int LeftTop { get; set; }
        /// <summary>
        /// 设置或获取弧度的样式类型
        /// </summary>
        public string Shape { get; set; }
    }

    /// <summary>
    /// 箭头参数
    /// </summary>
    public class ArrowArgsData
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ArrowArgsData()
        {
            // Default arrow: docked on top, 20 wide and 13 high, at Offset 0, so its base starts
            // at the left edge of the shrunk rectangle.
            DockStyle = ArrowDockStyle.Top;
            Width = 20;
            Height = 13;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public ArrowArgsData(int _x, int _y, int _width, int _height)
        {
            DockStyle = ArrowDockStyle.Top;
            // _x becomes Offset along the docked side; DockStyle is always Top here and must be
            // changed afterwards for other sides.
            Offset = _x;
            Width = _width;
            Height = _height;
        }
        /// <summary>
        /// 设置或获取箭头的位置
        /// </summary>
        public ArrowDockStyle DockStyle { get; set; }
        /// <summary>
        /// 设置或获取箭头的偏移
        /// </summary>
        public int Offset { get; set; }
        /// <summary>
        /// 设置或获取箭头的宽度
        /// </summary>
        public int Width { get; set; }
        /// <summary>
        /// 设置或获取箭头的高度
        /// </summary>
        public int Height { get; set; }
    }
}
