/*
 * Static GDI+ helpers that build and paint rounded-rectangle outlines, rounded fills, callout
 * outlines with an arrow, and fading shadow rings on a caller's Graphics. The shapes come from the
 * GetArcBorderPath overloads and GetArcArrowBorderPath. The draw and fill methods build a path
 * there, paint it and dispose it. Corner sizes come from an ArcArgsData, either passed in or built
 * from one radius used for all four corners. The shadow methods share one fade rule, in which ring
 * i gets alpha (int)(100 / 1.5^i), giving 100, 66, 44, 29 and so on. Methods that change
 * SmoothingMode save it first and restore it at the end.
 */
namespace Microsoft.WinControls.Common {
    using System;
    using System.Drawing.Drawing2D;
    using System.Drawing;

    /// <summary>
    /// Class BorderTool。
    /// </summary>
    public class BorderTool {
        /// <summary>
        /// Draws the back group line.
        /// </summary>
        /// <param name="_width">The _width.</param>
        /// <param name="_height">The _height.</param>
        /// <param name="_color">The _color.</param>
        /// <returns></returns>
        public static Image DrawBackGroupLine(int _width, int _height, Color _color) {
            // The bitmap is returned without being disposed, so the caller owns it. Only its
            // bottom row is painted: a 100x20 request gives a line at y = 19 from x = 0 to x =
            // 100, and every other pixel keeps the new bitmap's initial content.
            Bitmap _b = new Bitmap(_width, _height);
            using (Graphics _gb = Graphics.FromImage(_b))
            using (SolidBrush _sb = new SolidBrush(_color))
            using (Pen _pb = new Pen(_sb, 1.0f)) {
                _gb.DrawLine(_pb, 0, _height - 1, _width, _height - 1);
            }
            return _b;
        }

        /// <summary>
        /// Draws the arc border. 
        /// </summary>
        /// <param name="_g">The _g.</param>
        /// <param name="_rect">The _rect.</param>
        /// <param name="_color">The _color.</param>
        /// <param name="_radius">The _radius.</param>
        /// <param name="_width">Width of the pen.</param>
        public static void DrawArcBorder(Graphics _g, Rectangle _rect, Color _color, int _radius = 16, int _width = 1) {
            // The caller's SmoothingMode is saved here and put back on the last line, so the
            // caller's Graphics keeps its own mode.
            SmoothingMode _mode = _g.SmoothingMode;
            _g.SmoothingMode = SmoothingMode.HighQuality;
            ArcArgsData _agrs = new ArcArgsData(_radius);
            // Width and height are cut by one so that a 1-pixel pen on the right and bottom edges
            // stays inside _rect. For example, 0,0,100,50 is drawn from x 0..99 and y 0..49.
            Rectangle _r = new Rectangle(_rect.Left, _rect.Top, _rect.Width - 1, _rect.Height - 1);
            GraphicsPath _path = GetArcBorderPath(_r, _agrs);
            Pen _pen = new Pen(_color, _width);
            _g.DrawPath(_pen, _path);
            _pen.Dispose();
            _path.Dispose();
            _g.SmoothingMode = _mode;
        }

        /// <summary>
        /// Draws the arc border.
        /// </summary>
        /// <param name="_g">The _g.</param>
        /// <param name="_rect">The _rect.</param>
        /// <param name="_color">The _color.</param>
        /// <param name="_args">The _args.</param>
        public static void DrawArcBorder(Graphics _g, Rectangle _rect, Color _color, ArcArgsData _args, bool _isHightQulity = true) {
            // Unlike the radius overload, this one only switches to high quality when asked. It
            // also sets TextRenderingHint to AntiAliasGridFit, and only SmoothingMode is restored
            // afterwards.
            SmoothingMode _mode = _g.SmoothingMode;
            if (_isHightQulity) {
                _g.SmoothingMode = SmoothingMode.HighQuality;
                _g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            }
            Rectangle _r = new Rectangle(_rect.Left, _rect.Top, _rect.Width - 1, _rect.Height - 1);
            GraphicsPath _path = GetArcBorderPath(_r, _args);
            Pen _pen = new Pen(_color);
            _g.DrawPath(_pen, _path);
            _pen.Dispose();
            _path.Dispose();
            _g.SmoothingMode = _mode;
        }

        /// <summary>
        /// Gets the arc border path.
        /// </summary>
        /// <param name="_rect">The _rect.</param>
        /// <param name="_radius">The _radius.</param>
        /// <returns></returns>
        public static GraphicsPath GetArcBorderPath(Rectangle _rect, int _radius = 16) {
            // Builds uniform corners from one radius and trims one pixel off width and height
            // before delegating. A 1-pixel-wide rectangle therefore becomes zero-wide and yields
            // an empty path.
            ArcArgsData _arcArgs = new ArcArgsData(_radius);
            Rectangle _r = new Rectangle(_rect.Left, _rect.Top, _rect.Width - 1, _rect.Height - 1);
            GraphicsPath _path = GetArcBorderPath(_r, _arcArgs);
            return _path;
        }

        /// <summary>
        /// Gets the arc border path.
        /// </summary>
        /// <param name="_rect">The _rect.</param>
        /// <param name="_args">The _args.</param>
        /// <returns></returns>
        public static GraphicsPath GetArcBorderPath(Rectangle _rect, ArcArgsData _args) {
            // The figure is traced clockwise from the top-left corner. Each corner value is used
            // as both the width and the height of the arc's bounding box. Within one open figure,
            // GraphicsPath joins each new arc or line to the previous end point, so any gap
            // between a corner arc and an edge line becomes a straight connector. _args must not
            // be null, because its properties are read directly.
            GraphicsPath _path = new GraphicsPath();
            // An empty rectangle returns an empty, unclosed path instead of a degenerate figure,
            // so callers can still wrap it in a Region or draw it harmlessly.
            if (_rect.Width == 0 || _rect.Height == 0) {
                return _path;
            }

            if (_args.LeftTop > 0) {
                _path.AddArc(_rect.Left, _rect.Top, _args.LeftTop, _args.LeftTop, 180, 90);
            }
            _path.AddLine(new Point(_rect.Left + _args.LeftTop, _rect.Top), new Point(_rect.Right - _args.RightTop, _rect.Top));

            if (_args.RightTop > 0) {
                _path.AddArc(_rect.Right - _args.RightTop, _rect.Top, _args.RightTop, _args.RightTop, -90, 90);
            }

            // The string "triangle" replaces the bottom-right corner and the bottom and left edges
            // with one diagonal from (Right, Bottom - RightBottom) to (Left, Top). CloseFigure
            // then joins that point back to the start.
            if (_args.Shape != "triangle") {
                if (_args.RightBottom > 0) {
                    // This corner's box is one pixel larger and shifted one pixel up and left,
                    // compared with the other three corners.
                    _path.AddArc((int)(_rect.Right - _args.RightBottom - 1), (int)(_rect.Bottom - _args.RightBottom - 1), (int)(_args.RightBottom + 1), (int)(_args.RightBottom + 1), 0, 90);
                }
                _path.AddLine(new Point(_rect.Right - _args.RightBottom, _rect.Bottom), new Point(_rect.Left + _args.LeftBottom, _rect.Bottom));
            } else {
                _path.AddLine(new Point(_rect.Right, _rect.Bottom - _args.RightBottom), new Point(_rect.Left, _rect.Top));
            }

            if (_args.Shape != "triangle") {
                if (_args.LeftBottom > 0) {
                    _path.AddArc(_rect.Left, _rect.Bottom - _args.LeftBottom, _args.LeftBottom, _args.LeftBottom, 90, 90);
                }
            }
            // CloseFigure draws the final left edge from the bottom-left arc, or from the last
            // line, back to the first point of the figure.
            _path.CloseFigure();
            return _path;
        }

        /// <summary>
        /// Fills the arc area.
        /// </summary>
        /// <param name="_g">The _g.</param>
        /// <param name="_rect">The _rect.</param>
        /// <param name="_color">The _color.</param>
        /// <param name="_parentColor">Color of the _parent.</param>
        /// <param name="_radius">The _radius.</param>
        public static void FillArcArea(Graphics _g, Rectangle _rect, Color _color, Color _parentColor, int _radius) {
            SmoothingMode _mode = _g.SmoothingMode;
            _g.SmoothingMode = SmoothingMode.HighQuality;
            // The whole rectangle is first painted with _parentColor. The rounded path is then
            // filled over it, so only the four corner areas outside the arcs keep the parent
            // color.
            using (SolidBrush _parentBrush = new SolidBrush(_parentColor))
            using (Region _rectRegion = new Region(_rect)) {
                _g.FillRegion(_parentBrush, _rectRegion);
            }
            // Unlike GetArcBorderPath(rect, radius), this passes _rect untrimmed, so the fill
            // covers the full width and height.
            ArcArgsData _arcArgs = new ArcArgsData(_radius);
            using (GraphicsPath _path = GetArcBorderPath(_rect, _arcArgs))
            using (Region _region = new Region(_path))
            using (SolidBrush _fillBrush = new SolidBrush(_color)) {
                _g.FillRegion(_fillBrush, _region);
            }
            _g.SmoothingMode = _mode;
        }

        /// <summary>
        /// Fills the arc area.
        /// </summary>
        /// <param name="_g">The _g.</param>
        /// <param name="_rect">The _rect. 背景图片的位置</param>
        /// <param name="_color">The _color.背景图的颜色</param>
        /// <param name="_parentColor">Color of the _parent.遮罩色</param>
        /// <param name="_args">The _args.</param>
        public static void FillArcArea(Graphics _g, Rectangle _rect, Color _color, Color _parentColor, ArcArgsData _args, bool _isHightQulity = true) {
            SmoothingMode _mode = _g.SmoothingMode;
            if (_isHightQulity) {
                _g.SmoothingMode = SmoothingMode.HighQuality;
                _g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            }
            // The parent color is painted over the whole rectangle before the rounded fill. That
            // leaves the corners outside the curve in _parentColor.
            SolidBrush _brush = new SolidBrush(_parentColor);
            _g.FillRectangle(_brush, _rect);
            using (Region _rectRegion = new Region(_rect )) {
                _g.FillRegion(_brush, _rectRegion);
            }
            _brush.Dispose();
            using (GraphicsPath _path = GetArcBorderPath(_rect, _args))
            using (Region _region = new Region(_path))
            using (SolidBrush _fillBrush = new SolidBrush(_color)) {
                _g.FillRegion(_fillBrush, _region);
            }
            _g.SmoothingMode = _mode;
        }

        /// <summary>
        /// Clips the border.
        /// </summary>
        /// <param name="_g">The _g.</param>
        /// <param name="_rect">The _rect.</param>
        /// <param name="_clipColor">Color of the _clip.</param>
        /// <param name="_radius">The _radius.</param>
        public static void ClipBorder(Graphics _g, Rectangle _rect, Color _clipColor, int _radius) {
            // Alpha is fixed at 200 and the clip color's own alpha is dropped.
            Color _color = Color.FromArgb(200, _clipColor.R, _clipColor.G, _clipColor.B);
            for (int i = 0; i < 2; i++) {
                // Two nested borders are drawn, the second inset one pixel on each side. For
                // example, 10,10,100,50 and then 11,11,98,48 cover a 2-pixel band over the rounded
                // edge.
                Rectangle _r = new Rectangle(_rect.X + i, _rect.Y + i, _rect.Width - 2 * i, _rect.Height - 2 * i);
                DrawArcBorder(_g, _r, _color, _radius, 1);
            }
        }

        /// <summary>
        /// Draws the shadow rectangle.
        /// </summary>
        /// <param name="_g">The _g.</param>
        /// <param name="_rect">The _rect.</param>
        /// <param name="_shadowColor">Color of the _shadow.</param>
        /// <param name="_shadowPixel">The _shadow pixel.</param>
        public static void DrawShadowRectangle(Graphics _g, Rectangle _rect, Color _shadowColor, int _shadowPixel) {
            // Rings grow outward one pixel per step and fade with each step. With _shadowPixel = 3
            // and rect 10,10,80,40, the rings are 10,10,80,40 at alpha 100, then 9,9,82,42 at 66,
            // then 8,8,84,44 at 44. A value of zero or less draws nothing.
            for (int i = 0; i < _shadowPixel; i++) {
                int _x = _rect.X - i;
                int _y = _rect.Y - i;
                int _w = _rect.Width + 2 * i;
                int _h = _rect.Height + 2 * i;
                Color _sc = Color.FromArgb((int)(100 / Math.Pow(1.5, i)), _shadowColor.R, _shadowColor.G, _shadowColor.B);
                Pen _pen = new Pen(_sc);
                _g.DrawRectangle(_pen, _x, _y, _w, _h);
            }
        }

        /// <summary>
        /// Draws the shadow line.
        /// </summary>
        /// <param name="_g">The Graphics.</param>
        /// <param name="_p1">The p1.</param>
        /// <param name="_p2">The p2.</param>
        /// <param name="_bgColor">The background color.</param>
        /// <param name="_shadowColor">The shadow color.</param>
        /// <param name="_shadowPiexl">The shadow pixel.</param>
        /// <param name="_shadowType">The shadow type.</param>
        /// <param name="_increasePixel">The increase pixel.</param>
        public static void DrawShadowLine(Graphics _g, Point _p1, Point _p2, Color _bgColor, Color _shadowColor, int _shadowPiexl, SplitShadowType _shadowType, int _increasePixel = 0) {
            if (_shadowType == SplitShadowType.None) return;
            // The direction is chosen only by equal X values, so any line whose X coordinates
            // differ, including a diagonal one, is treated as horizontal.
            string _driection = (_p1.X == _p2.X ? "Vertical" : "Horizontal");
            // _p1 and _p2 are struct copies, so moving them here does not change the caller's
            // points. The first step moves them, so even the darkest line is one pixel away from
            // the original line.
            for (int i = 0; i < _shadowPiexl; i++) {
                switch (_driection) {
                    case "Horizontal":
                        // From the second step on, _p2 is pushed further along the line by
                        // _increasePixel. Each farther shadow line then grows by that many pixels,
                        // and a negative value shortens it.
                        if (i > 0) _p2.X = ( int) (_p2.X + _increasePixel);
                        // Shadow_Line moves the shadow up, or left for a vertical line. Any other
                        // type except None moves it down, or right.
                        if (_shadowType == SplitShadowType.Shadow_Line) {
                            _p1.Y = _p1.Y - 1;
                            _p2.Y = _p2.Y - 1;
                        } else {
                            _p1.Y = _p1.Y + 1;
                            _p2.Y = _p2.Y + 1;
                        }
                        break;
                    case "Vertical":
                        if (i > 0) _p2.Y = (int)(_p2.Y + _increasePixel);
                        if (_shadowType == SplitShadowType.Shadow_Line) {
                            _p1.X = _p1.X - 1;
                            _p2.X = _p2.X - 1;
                        } else {
                            _p1.X = _p1.X + 1;
                            _p2.X = _p2.X + 1;
                        }
                        break;
                }

                Color _bgcolor = _bgColor;
                Pen _bgPen = new Pen(_bgcolor);
                // When a background color is given, it is painted first under the shadow line. The
                // semi-transparent shadow then blends with that color instead of with whatever was
                // already there.
                if (_bgColor != Color.Empty) {
                    _g.DrawLine(_bgPen, _p1, _p2);
                }
                Color _scolor = Color.FromArgb((int)(100 / (Math.Pow(1.5, i))), _shadowColor.R, _shadowColor.G, _shadowColor.B);
                Pen _spen = new Pen(_scolor);
                _g.DrawLine(_spen, _p1, _p2);
                _bgPen.Dispose();
                _spen.Dispose();
            }
        }

        /// <summary>
        /// Draws the shadow triangle.
        /// </summary>
        /// <param name="_g">The _g.</param>
        /// <param name="_arrowColor">Color of the _arrow.</param>
        /// <param name="_shadowColor">Color of the _shadow.</param>
        /// <param name="_shadowHeight">Height of the _shadow.</param>
        /// <param name="_p1">The _p1.</param>
        /// <param name="_p2">The _p2.</param>
        /// <param name="_p3">The _p3.</param>
        /// <param name="_dock">The _dock.</param>
        public static void DrawShadowTriangle(Graphics _g, Color _arrowColor, Color _shadowColor, int _shadowHeight, Point _p1, Point _p2, Point _p3, ArrowDockStyle _dock, Color _clearColor) {
            // The arrow is filled solid first, and the shadow lines are stroked along its two
            // sides p1-p2 and p2-p3. The side p3-p1 is never stroked.
            Point[] _points = { _p1, _p2, _p3 };
            SolidBrush _brush = new SolidBrush(_arrowColor);
            _g.FillPolygon(_brush, _points);
            _brush.Dispose();
            // Only p1 and p3 are shifted one pixel left before the loop, and p2 is not.
            _p1.X = _p1.X - 1;
            _p3.X = _p3.X - 1;
            for (int i = 0; i < _shadowHeight; i++) {
                switch (_dock) {
                    // Only Left moves the points on each step: p1 up, p2 left and p3 down, so each
                    // line sits one pixel further out. For any other dock the points stay put, and
                    // every step redraws the same two lines more faintly on top of each other.
                    case ArrowDockStyle.Left:
                        _p1.Y = _p1.Y - 1;
                        _p2.X = _p2.X - 1;
                        _p3.Y = _p3.Y + 1;
                        break;

                    default:
                        break;
                }
                // An optional clear color repaints the line before each shadow stroke, so the
                // translucent shadow is not stacked on the earlier ones.
                if (_clearColor != Color.Empty) {
                    Pen _cPen = new Pen(_clearColor);
                    _g.DrawLine(_cPen, _p1, _p2);
                    _g.DrawLine(_cPen, _p2, _p3);
                    _cPen.Dispose();
                }
                Color _scolor = Color.FromArgb((int)(100 / (Math.Pow(1.5, i))), _shadowColor.R, _shadowColor.G, _shadowColor.B);
                Pen _spen = new Pen(_scolor);
                _g.DrawLine(_spen, _p1, _p2);
                _g.DrawLine(_spen, _p2, _p3);
                _spen.Dispose();
            }
        }

        /// <summary>
        /// Draws the arc shadow area.
        /// </summary>
        /// <param name="_g">The g.</param>
        /// <param name="_shadowHeight">Height of the shadow.</param>
        /// <param name="_rect">矩形区域。</param>
        /// <param name="_shadowColor">阴影颜色。</param>
        /// <param name="_args">The _args.</param>
        public static void DrawArcShadowArea(Graphics _g, int _shadowHeight, Rectangle _rect, Color _shadowColor, ArcArgsData _args) {
            // Rings are drawn from the inside out, with the innermost ring darkest. With
            // _shadowHeight 6 and rect 0,0,100,60, step 0 gives 6,6,88,48 at alpha 100, and step 5
            // gives 1,1,98,58 at alpha 13. Each ring then loses one more pixel of width and height
            // inside DrawArcBorder. The same corner arguments are reused for every ring.
            for (int i = 0; i < _shadowHeight; i++) {
                int _x = _rect.X + _shadowHeight - i;
                int _y = _rect.Y + _shadowHeight - i;
                int _w = _rect.Width - 2 * _shadowHeight + 2 * i;
                int _h = _rect.Height - 2 * _shadowHeight + 2 * i;
                Rectangle _r = new Rectangle(_x, _y, _w, _h);
                Color _sc = Color.FromArgb((int)(100 / Math.Pow(1.5, i)), _shadowColor.R, _shadowColor.G, _shadowColor.B);
                DrawArcBorder(_g, _r, _sc, _args, true);
            }
        }

        /// <summary>
        /// Gets the arc arrow border path.
        /// </summary>
        /// <param name="_rect">The _rect.</param>
        /// <param name="_arcArgs">The _arc args.</param>
        /// <param name="_arrowArgs">The _arrow args.</param>
        /// <returns></returns>
        public static GraphicsPath GetArcArrowBorderPath(Rectangle _rect, ArcArgsData _arcArgs, ArrowArgsData _arrowArgs) {
            // The figure is traced clockwise: top-left arc, top edge, top-right arc, right edge,
            // bottom-right arc, bottom edge, bottom-left arc, then the left edge. Only the side
            // named by DockStyle gets a three-segment arrow. The arrow base starts Offset pixels
            // from the body's left or top edge, after the body has been shrunk, and Width and
            // Height give the base length and the tip depth.
            GraphicsPath _path = new GraphicsPath();
            if (_rect.Width == 0 || _rect.Height == 0) {
                return _path;
            }
            if (_arrowArgs != null) {
                // The body is shrunk on the arrow side so the arrow tip stays inside the given
                // rectangle. Every side shrinks by the arrow height.
                switch (_arrowArgs.DockStyle) {
                    // Only the arrow side moves. For example, rect 0,0,200,100 with Height 13
                    // becomes 0,13,200,87, so a Top arrow's tip at y = 0 lands on the original top
                    // edge.
                    case ArrowDockStyle.Top:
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
            if (_arcArgs.LeftTop > 0) {
                _path.AddArc(_rect.Left, _rect.Top, _arcArgs.LeftTop, _arcArgs.LeftTop, 180, 90);
            }

            // When _arrowArgs is null, no edge lines are added here or further down. The outline
            // then consists only of the corner arcs, joined by the connectors that GraphicsPath
            // adds automatically between them.
            if (_arrowArgs != null) {
                if (_arrowArgs.DockStyle == ArrowDockStyle.Top) {
                    Point _p1 = new Point(_rect.Left + _arcArgs.LeftTop, _rect.Top);
                    Point _p2 = new Point(_rect.Left + _arrowArgs.Offset, _rect.Top);
                    _path.AddLine(_p1, _p2);
                    // Integer division places the tip at the base's midpoint, rounded down. With
                    // the body top at 13, Offset 40, Width 20 and Height 13, the base runs from
                    // (40,13) to (60,13) and the tip is at (50,0).
                    Point _p3 = new Point(_p2.X + _arrowArgs.Width / 2, _p2.Y - _arrowArgs.Height);
                    _path.AddLine(_p2, _p3);
                    Point _p4 = new Point(_p2.X + _arrowArgs.Width, _p2.Y);
                    _path.AddLine(_p3, _p4);
                    Point _p5 = new Point(_rect.Right - _arcArgs.RightTop, _rect.Top);
                    _path.AddLine(_p4, _p5);
                } else {
                    _path.AddLine(new Point(_rect.Left + _arcArgs.LeftTop, _rect.Top), new Point(_rect.Right - _arcArgs.RightTop, _rect.Top));
                }
            }

            if (_arcArgs.RightTop > 0) {
                _path.AddArc(_rect.Right - _arcArgs.RightTop, _rect.Top, _arcArgs.RightTop, _arcArgs.RightTop, -90, 90);
            }

            // For the right side, no line is added when there is no arrow. The automatic connector
            // into the bottom-right arc forms that edge instead.
            if (_arrowArgs != null) {
                if (_arrowArgs.DockStyle == ArrowDockStyle.Right) {
                    Point _p1 = new Point(_rect.Right, _rect.Top + _arcArgs.RightTop);
                    Point _p2 = new Point(_rect.Right, _rect.Top + _arrowArgs.Offset);
                    _path.AddLine(_p1, _p2);
                    // The tip points outward along +X by Height and sits Width/2 below the base
                    // start, at Top + Offset.
                    Point _p3 = new Point(_p2.X + _arrowArgs.Height, _p2.Y + _arrowArgs.Width / 2);
                    _path.AddLine(_p2, _p3);
                    Point _p4 = new Point(_p2.X, _p2.Y + _arrowArgs.Width);
                    _path.AddLine(_p3, _p4);
                    Point _p5 = new Point(_rect.Right, _rect.Bottom - _arcArgs.RightBottom);
                    _path.AddLine(_p4, _p5);
                } else {
                }
            }

            if (_arcArgs.RightBottom > 0) {
                _path.AddArc(_rect.Right - _arcArgs.RightBottom, _rect.Bottom - _arcArgs.RightBottom, _arcArgs.RightBottom, _arcArgs.RightBottom, 0, 90);
            }

            if (_arrowArgs != null) {
                if (_arrowArgs.DockStyle == ArrowDockStyle.Bottom) {
                    Point _p1 = new Point(_rect.Right - _arcArgs.RightBottom, _rect.Bottom);
                    // The bottom edge is traced right to left. The base is therefore entered at
                    // Offset + Width and left at Offset, covering the same span as a Top arrow
                    // with the same Offset, with the tip Height below the body.
                    Point _p2 = new Point(_rect.Left + _arrowArgs.Offset + _arrowArgs.Width, _rect.Bottom);
                    _path.AddLine(_p1, _p2);
                    Point _p3 = new Point(_p2.X - _arrowArgs.Width / 2, _p2.Y + _arrowArgs.Height);
                    _path.AddLine(_p2, _p3);
                    Point _p4 = new Point(_p2.X - _arrowArgs.Width, _p2.Y);
                    _path.AddLine(_p3, _p4);
                    Point _p5 = new Point(_rect.Left + _arcArgs.LeftBottom, _rect.Bottom);
                    _path.AddLine(_p4, _p5);
                } else {
                    _path.AddLine(new Point(_rect.Right - _arcArgs.RightBottom, _rect.Bottom), new Point(_rect.Left + _arcArgs.LeftBottom, _rect.Bottom));
                }
            }

            if (_arcArgs.LeftBottom > 0) {
                _path.AddArc(_rect.Left, _rect.Bottom - _arcArgs.LeftBottom, _arcArgs.LeftBottom, _arcArgs.LeftBottom, 90, 90);
            }
            if (_arrowArgs != null) {
                if (_arrowArgs.DockStyle == ArrowDockStyle.Left) {
                    Point _p1 = new Point(_rect.Left, _rect.Bottom - _arcArgs.LeftBottom);
                    // The left edge is traced bottom to top, so the base goes from Top + Offset +
                    // Width up to Top + Offset, with the tip Height pixels to the left.
                    Point _p2 = new Point(_rect.Left, _rect.Top + _arrowArgs.Offset + _arrowArgs.Width);
                    _path.AddLine(_p1, _p2);
                    Point _p3 = new Point(_p2.X - _arrowArgs.Height, _p2.Y - _arrowArgs.Width / 2);
                    _path.AddLine(_p2, _p3);
                    Point _p4 = new Point(_p2.X, _p2.Y - _arrowArgs.Width);
                    _path.AddLine(_p3, _p4);
                    Point _p5 = new Point(_rect.Left, _rect.Top + _arcArgs.LeftTop);
                    _path.AddLine(_p4, _p5);
                } else {
                }
            }
            // CloseFigure adds the final connector back to the starting point. That supplies the
            // left edge whenever the arrow is not docked Left.
            _path.CloseFigure();
            return _path;
        }
    }
}
