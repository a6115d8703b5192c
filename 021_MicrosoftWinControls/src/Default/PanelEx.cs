/*
 * Draws a panel with an optional layered shadow, an outline with rounded corners and an arrow, and
 * a header strip, as long as CustomBoderStyle is not Default. Otherwise the base panel paints
 * itself. For a custom style, DrawBorder paints the whole frame into an off-screen bitmap and
 * copies it to the screen in one call. It first clears the bitmap to the parent's back colour,
 * then draws the shadow, the interior fill, the outline and the header. GetAreas works out the
 * geometry once per frame, and PanelAreasData carries it to every step. Layout, move and resize
 * events call ResetParameters, which raises Padding to at least ShadowWidth and sets the arrow
 * size to zero when no arrow is docked.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.Default
{
    /// <summary>
    /// 面板控件类
    /// </summary>
    public class PanelEx : SysPanel
    {
        /// <summary>
        /// Sets which corners are rounded, and is used together with Radius by
        /// GraphicsTool.ConvertToArcArguments. The field starts as AnchorStyles.None.
        /// </summary>
        private AnchorStyles m_borderAnchor;
        /// <summary>
        /// Default keeps the standard panel painting. Any other value sends OnPaint through the
        /// custom DrawBorder path and stops OnPaintBackground from running.
        /// </summary>
        private CustomBorderStyle m_customBoderStyle = CustomBorderStyle.Default;
        /// <summary>
        /// GetAreas uses the three indents to shrink the work area. The left indent moves X right
        /// and reduces the width, the right indent reduces the width, and the bottom indent reduces
        /// the height. There is no top indent.
        /// </summary>
        private int m_bottomBorderIndent = 0;
        private int m_leftBorderIndent = 0;
        private int m_rightBorderIndent = 0;
        /// <summary>
        /// Colour of the outline pen. If it is Color.Empty, DrawBorder strokes with BackColor
        /// instead.
        /// </summary>
        private Color m_borderColor = Color.Silver;
        private ArrowDockStyle m_arrowDock;
        /// <summary>
        /// Passed as it is into ArrowArgsData.Offset for every path. Nothing here clamps it to a
        /// range.
        /// </summary>
        private int m_arrowOffset = 50;
        /// <summary>
        /// Arrow width and height go into ArrowArgsData. DrawHeader also uses ArrowHeight as the
        /// horizontal shift that keeps the header clear of an arrow. ResetParameters overwrites
        /// both with 0 when no arrow is docked.
        /// </summary>
        private int m_arrowWidth = 20;
        private int m_arrowHeight = 13;
        private Color m_arrowColor = Color.White;
        /// <summary>
        /// Designer container that Dispose releases. InitializeComponent never assigns it, so it
        /// stays null.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// ResizeRedraw makes the whole surface repaint on every size change, because the shadow,
        /// outline and header geometry all come from Width and Height.
        /// </summary>
        public PanelEx()
        {
            this.InitializeComponent();

            //初始化各种显示标志
            this.SetStyle(ControlStyles.ResizeRedraw
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer
                , true);
        }
        #region public members
        /// <summary>
        /// The setter does not invalidate the control, so a new style shows up only on the next
        /// paint.
        /// </summary>
        public CustomBorderStyle CustomBoderStyle
        {
            get { return this.m_customBoderStyle; }
            set { this.m_customBoderStyle = value; }
        }
        /// <summary>
        /// 圆角Ｎone：表示无圆角效果，四个方向角均为直角
        /// Top：表示顶部两个角为圆角，底部两角均为直角 
        /// Left：表示左边两个角为圆角，右边两角均为直角 
        /// Right：表示右边两个角为圆角，左边两角均为直角 
        /// Bottom：表示底部两个角为圆角，顶部两角均为直角
        /// </summary>
        public AnchorStyles ArcAnchor
        {
            get { return this.m_borderAnchor; }
            set 
            { 
                // A runtime change is not repainted here. Only the designer refreshes at once;
                // elsewhere the new corners show on the next paint.
                this.m_borderAnchor = value;
                if (this.DesignMode)
                {
                    this.Refresh();
                }
            }
        }
        /// <summary>
        /// 是否忽略边框线
        /// </summary>
        public Boolean IsIgnoreBorder { get; set; }
        /// <summary>
        /// 边框线色
        /// </summary>
        public Color BorderColor
        {
            get { return this.m_borderColor; }
            set { this.m_borderColor = value; }
        }
        /// <summary>
        /// 圆角半径大小，单位像素
        /// </summary>
        public Int32 Radius { get; set; }
        /// <summary>
        /// 底部边框偏移量
        /// </summary>
        public int BottomBorderIndent
        {
            get
            {
                return this.m_bottomBorderIndent;
            }
            set
            {
                this.m_bottomBorderIndent = value;
            }
        }
        /// <summary>
        /// 左部边框偏移量
        /// </summary>
        public int LeftBorderIndent
        {
            get
            {
                return this.m_leftBorderIndent;
            }
            set
            {
                this.m_leftBorderIndent = value;
            }
        }
        /// <summary>
        /// 右部边框偏移量
        /// </summary>
        public int RightBorderIndent
        {
            get
            {
                return this.m_rightBorderIndent;
            }
            set
            {
                this.m_rightBorderIndent = value;
            }
        }
        /// <summary>
        /// 是否隐藏左部边框
        /// </summary>
        public Boolean IsHideLeftBorder { get; set; }
        /// <summary>
        /// 是否隐藏上部边框
        /// </summary>
        public Boolean IsHideTopBorder { get; set; }
        /// <summary>
        /// 是否隐藏右部边框
        /// </summary>
        public Boolean IsHideRightBorder { get; set; }
        /// <summary>
        /// 是否隐藏底部边框
        /// </summary>
        public Boolean IsHideBottomBorder { get; set; }
        /// <summary>
        /// 标题栏宽度
        /// </summary>
        public int HeaderWidth { get; set; }
        /// <summary>
        /// 标题栏高度
        /// </summary>
        public int HeaderHeight { get; set; }
        /// <summary>
        /// 标题栏背景色
        /// </summary>
        public Color HeaderBackColor { get; set; }
        /// <summary>
        /// 是否不需要标题栏填充色
        /// </summary>
        public Boolean IsIgnoreFillHeaderBackColor { get; set; }
        /// <summary>
        /// 是否显示标题栏底部边框线
        /// </summary>
        public Boolean HeaderBottomLineVisible { get; set; }
        /// <summary>
        /// 标题栏底部边框线颜色
        /// </summary>
        public Color HeaderBottomLineColor { get; set; }
        /// <summary>
        /// 底部边框线水平偏移量
        /// </summary>
        public int HeaderBottomLineOffsetX { get; set; }
        /// <summary>
        /// 底部边框线垂直偏移量
        /// </summary>
        public int HeaderBottomLineOffsetY { get; set; }
        /// <summary>
        /// 底部边框线宽度偏移量
        /// </summary>
        public int HeaderBottomLineOffsetWidth { get; set; }
        /// <summary>
        /// 阴影方向
        /// </summary>
        public ShadowDirection ShadowDirection { get; set; }
        /// <summary>
        /// 阴影宽度，单位像素
        /// </summary>
        public Int32 ShadowWidth { get; set; }
        /// <summary>
        /// 阴影颜色
        /// </summary>
        public Color ShadowColor { get; set; }
        /// <summary>
        /// 箭头方向
        /// </summary>
        public ArrowDockStyle ArrowDockStyle
        {
            get
            {
                return this.m_arrowDock;
            }
            set
            {
                this.m_arrowDock = value;
            }
        }
        /// <summary>
        /// 箭头偏移量（0~100）
        /// </summary>
        public int ArrowOffset
        {
            get
            {
                return this.m_arrowOffset;
            }
            set
            {
                this.m_arrowOffset = value;
            }
        }
        /// <summary>
        /// 箭头宽度，单位像素
        /// </summary>
        public int ArrowWidth
        {
            get
            {
                return this.m_arrowWidth;
            }
            set
            {
                this.m_arrowWidth = value;
            }
        }
        /// <summary>
        /// 箭头高度，单位像素
        /// </summary>
        public int ArrowHeight
        {
            get
            {
                return this.m_arrowHeight;
            }
            set
            {
                this.m_arrowHeight = value;
            }
        }

        #endregion
        #region internal members
        /// <summary>
        /// 是否挂起绘制
        /// </summary>
        internal Boolean IsSupspendDrawing { get; set; }
        /// <summary>
        /// 是否修补圆角
        /// </summary>
        internal Boolean IsRepairArc { get; set; }
        #endregion
        #region public method
        /// <summary>
        /// 刷新箭头位置
        /// </summary>
        /// <param name="_arrowOffsetValue"></param>
        public void RefreshFace(int _arrowOffsetValue)
        {
            this.ArrowOffset = _arrowOffsetValue;
            // Paints straight through a Graphics from CreateGraphics, outside the normal WM_PAINT
            // cycle, so the new arrow position shows at once.
            Graphics g = this.CreateGraphics();
            // The clip rectangle covers the whole control, because DrawBorder redraws the full
            // surface anyway.
            Rectangle r = new Rectangle(0, 0, this.Width, this.Height);
            PaintEventArgs pe = new PaintEventArgs(g, r);
            // Calls OnPaint directly, so the control goes through the same custom drawing, header
            // and corner-repair steps as a normal paint.
            this.OnPaint(pe);
            g.Dispose();
        }
        #endregion

        #region protected members
        /// <summary>
        /// OnLayout, OnLocationChanged and OnSizeChanged all call ResetParameters outside the
        /// designer, so Padding and the arrow size are re-checked after every geometry change. The
        /// calls are idempotent: a second call produces the same Padding as the first.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (!this.DesignMode)
            {
                this.ResetParameters();
            }
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            if (!this.DesignMode)
            {
                this.ResetParameters();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (!this.DesignMode)
            {
                this.ResetParameters();
            }
        }
        
        /// <summary>
        /// The base erase runs only for the Default style. For custom styles, ClearBack inside
        /// DrawBorder paints the whole background into the bitmap instead. When IsSupspendDrawing
        /// is set, no background is painted at all.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (this.m_customBoderStyle == CustomBorderStyle.Default && !this.IsSupspendDrawing)
            {
                base.OnPaintBackground(e);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // When drawing is suspended, the frame is skipped but the corner repair and
            // base.OnPaint still run.
            if (this.m_customBoderStyle != CustomBorderStyle.Default && !this.IsSupspendDrawing)
            {
                this.DrawBorder(e);
            }

            // IsRepairArc draws short two-pixel gray strokes at the top-left and top-right
            // corners. They are drawn after the custom frame so they sit on top of it.
            if (this.IsRepairArc)
            {
                using (Pen p = new Pen(Color.FromArgb(189, 189, 189)))
                {
                    e.Graphics.DrawLine(p, new Point(0, 0), new Point(0, 1));
                    e.Graphics.DrawLine(p, new Point(0, 0), new Point(1, 0));
                }
                using (Pen p = new Pen(Color.FromArgb(170, 170, 170)))
                {
                    e.Graphics.DrawLine(p, new Point(this.Width - 2, 0), new Point(this.Width - 2, 1));
                    e.Graphics.DrawLine(p, new Point(this.Width - 1, 0), new Point(this.Width - 1, 1));
                }
            }
            // base.OnPaint comes last, so Paint event handlers draw over the finished frame.
            base.OnPaint(e);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x2000000; //WS_EX_COMPOSITED，减少画面闪烁
                return cp;
            }
        }

        /// <summary>
        /// Every message except 0x14 is passed on to the base handler.
        /// </summary>
        protected override void OnNotifyMessage(Message m)
        {
            //避免 mono 下出现图像擦除现象
            //由于 mono 下不可用 WS_EX_COMPOSITED 模式，通过过滤WM_ERASEBKGND消息保证刷新时图像不会被擦除
            if (m.Msg != 0x14)
            {
                base.OnNotifyMessage(m);
            }
        }
        #endregion
        #region private method
        /// <summary>
        /// The steps are layered on purpose. The shadow comes first, the interior fill then covers
        /// the shadow inside the border area, the outline is stroked on the fill, and the header is
        /// painted over the top. Width and Height must be positive, because Bitmap rejects a zero
        /// size with ArgumentException.
        /// </summary>
        private void DrawBorder(PaintEventArgs _esrc)
        {
            Bitmap m_TempMap = new Bitmap(Width, Height);
            Graphics g = Graphics.FromImage(m_TempMap);
            g.SmoothingMode = SmoothingMode.HighSpeed;  //普通模式
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;  //系统默认
            // The background is cleared with HighSpeed smoothing so the rectangle fill has hard
            // edges. HighQuality is switched on only afterwards, for the curved paths.
            this.ClearBack(g);
            g.SmoothingMode = SmoothingMode.HighQuality; //开启平滑显示效果
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit; //抗锯齿模式（像素线凸显效果）
            // The geometry is computed once per frame and shared by FillInner and DrawBorder. This
            // method owns BorderPath and disposes it after the image is copied.
            PanelAreasData areas = this.GetAreas();
            //绘制阴影
            this.DrawShadow(g, areas);
            //填充内部
            this.FillInner(g, areas);
            //绘制边框
            this.DrawBorder(g, areas);
            //绘制标题栏
            this.DrawHeader(g, areas);

            // Copies the finished frame to the control's surface at the origin in a single call.
            _esrc.Graphics.DrawImage(m_TempMap, 0, 0);
            areas.BorderPath.Dispose();
            g.Dispose();
            m_TempMap.Dispose();
        }

        /// <summary>
        /// Filling with Parent.BackColor makes the pixels outside the rounded corners, the arrow
        /// and the shadow blend with the parent. Parent must not be null here, or reading its
        /// BackColor throws. The rectangle starts at -1 and extends to Width and Height, so it
        /// covers every edge pixel.
        /// </summary>
        private void ClearBack(Graphics _g)
        {
            Rectangle rect = new Rectangle(-1, -1, this.Width + 1, this.Height + 1);
            using (SolidBrush backBrush = new SolidBrush(this.Parent.BackColor))
            {
                _g.FillRectangle(backBrush, rect);
            }
        }

        /// <summary>
        /// Each layer is the work area inset by i on every side, with a border path that includes
        /// the arrow. The arrow is widened by 2*(ShadowWidth-i), so the innermost layer has
        /// ArrowWidth and the outermost has ArrowWidth+2*ShadowWidth. A ShadowWidth of 0 or less
        /// draws nothing.
        /// </summary>
        private void DrawShadow(Graphics _g, PanelAreasData _areas)
        {
            if (this.ShadowWidth <= 0)
            {
                return;
            }
            Rectangle workRect = _areas.WorkArea;
            //从外而内绘制阴影
            if (this.ShadowDirection == ShadowDirection.Middle)
            {
                // Middle draws ShadowWidth+1 translucent layers, from the innermost outward, with
                // alpha 100/1.5^(ShadowWidth-i). For ShadowWidth 2, the insets are 2, 1 and 0 with
                // alpha 100, 66 and 44. The layers overlap, so the centre is darkest and the edge
                // is faintest.
                for (int i = this.ShadowWidth; i >= 0; i--)
                {
                    Rectangle r = new Rectangle(workRect.X + i, workRect.Y + i, workRect.Width - 2 * i, workRect.Height - 2 * i);
                    ArcArgsData arcArgs = GraphicsTool.ConvertToArcArguments(this.ArcAnchor, this.Radius);
                    //计算箭头坐标值（箭头与箭身应居中）
                    ArrowArgsData arrowArgs = new ArrowArgsData();
                    arrowArgs.DockStyle = this.ArrowDockStyle;
                    arrowArgs.Offset = this.ArrowOffset;
                    //箭头加宽2个阴影宽度，减少绘制时箭头与箭身缝隙
                    arrowArgs.Width = this.ArrowWidth + 2 * this.ShadowWidth - 2 * i;
                    arrowArgs.Height = this.ArrowHeight;
                    //计算阴影颜色深度
                    Color color = this.ShadowColor;
                    Color shadowColor = Color.FromArgb((int)((double)100 / Math.Pow(1.5, (double)(this.ShadowWidth - i))),
                        (int)color.R, (int)color.G, (int)color.B);

                    GraphicsPath borderPath = Microsoft.WinControls.Common.BorderTool.GetArcArrowBorderPath(r, arcArgs, arrowArgs);
                    using (SolidBrush brush = new SolidBrush(shadowColor))
                    {
                        _g.FillPath(brush, borderPath);
                    }
                    borderPath.Dispose();
                }
            }
            else
            {
                // Every other ShadowDirection takes this branch. It draws ShadowWidth layers from
                // the outermost inward, each with alpha 150, so the overlapping inner region
                // builds up density. For ShadowWidth 3, the insets are 0, 1 and 2, and the arrow
                // widths are ArrowWidth+6, +4 and +2.
                for (int i = 0; i < this.ShadowWidth; i++)
                {
                    Rectangle r = new Rectangle(workRect.X + i, workRect.Y + i, workRect.Width - 2 * i, workRect.Height - 2 * i);
                    ArcArgsData arcArgs = GraphicsTool.ConvertToArcArguments(this.ArcAnchor, this.Radius);
                    //计算箭头坐标值（箭头与箭身应居中）
                    ArrowArgsData arrowArgs = new ArrowArgsData();
                    arrowArgs.DockStyle = this.ArrowDockStyle;
                    arrowArgs.Offset = this.ArrowOffset;
                    //箭头加宽2个阴影宽度，减少绘制时箭头与箭身缝隙
                    arrowArgs.Width = this.ArrowWidth + 2 * this.ShadowWidth - 2 * i;
                    arrowArgs.Height = this.ArrowHeight;
                    //阴影颜色
                    Color color = this.ShadowColor;
                    Color shadowColor = Color.FromArgb(150,
                        (int)color.R, (int)color.G, (int)color.B);

                    GraphicsPath borderPath = Microsoft.WinControls.Common.BorderTool.GetArcArrowBorderPath(r, arcArgs, arrowArgs);
                    using (SolidBrush brush = new SolidBrush(shadowColor))
                    {
                        _g.FillPath(brush, borderPath);
                    }
                    borderPath.Dispose();
                }
            }
        }
        /// <summary>
        /// The header starts as a HeaderHeight-tall strip along the top of BorderArea. Only a
        /// Top-docked arrow keeps the arrow in the header's path, so the header's outline follows
        /// it. Otherwise, a positive HeaderWidth fixes the width and shifts the strip right by
        /// ArrowHeight. Failing that, a Left-docked arrow shifts the strip right by ArrowHeight and
        /// narrows it by the same amount.
        /// </summary>
        private void DrawHeader(Graphics _g, PanelAreasData _areas)
        {
            Rectangle rect = new Rectangle(_areas.BorderArea.X, _areas.BorderArea.Y, _areas.BorderArea.Width, this.HeaderHeight);
            bool isIgnoreArraowPath = true;

            if (this.ArrowDockStyle == ArrowDockStyle.Top)
            {
                isIgnoreArraowPath = false;
            }
            else if (this.HeaderWidth > 0)
            {
                rect.X = rect.X + this.ArrowHeight;
                rect.Width = this.HeaderWidth;
            }
            else if (this.ArrowDockStyle == ArrowDockStyle.Left)
            {
                rect.X = rect.X + this.ArrowHeight;
                rect.Width = rect.Width - this.ArrowHeight;
            }
            //根据圆角枚举和箭头方向，调整标题栏圆角
            string arcAnchor = this.ArcAnchor.ToString();
            AnchorStyles anchor = AnchorStyles.None;
            if (arcAnchor.IndexOf("Left") >= 0)
            {
                anchor |= AnchorStyles.Left;
            }
            if (arcAnchor.IndexOf("Top") >= 0)
            {
                anchor |= AnchorStyles.Top;
            }

            GraphicsPath borderPath = this.GetPath(rect, anchor, isIgnoreArraowPath);
            if (!this.IsIgnoreFillHeaderBackColor)
            {
                using (SolidBrush brush = new SolidBrush(this.HeaderBackColor))
                {
                    _g.FillPath(brush, borderPath);
                }
            }
            
            // The line starts at the header's left edge and sits
            // HeaderHeight+HeaderBottomLineOffsetY below its top. Its length is the control width,
            // minus ArrowHeight when the arrow is docked left or right, minus
            // HeaderBottomLineOffsetWidth. Example: Width 300, Left dock, ArrowHeight 13 and
            // offset width 20 give a length of 267.
            if (this.HeaderBottomLineVisible && this.HeaderBottomLineColor != Color.Empty)
            {
                int x = rect.Left;
                int y = rect.Top + this.HeaderHeight + this.HeaderBottomLineOffsetY;
                int width = this.ArrowDockStyle == ArrowDockStyle.Left || this.ArrowDockStyle == ArrowDockStyle.Right ? (this.Width - this.ArrowHeight) : this.Width;
                width -= this.HeaderBottomLineOffsetWidth;
                using (Pen pen = new Pen(this.HeaderBottomLineColor, 1f))
                {
                    _g.DrawLine(pen, x, y,
                        x + width, y);
                }
            }
            borderPath.Dispose();
        }
        /// <summary>
        /// Filling BorderPath with BackColor covers the shadow layers inside the border area. This
        /// leaves the shadow visible only in the ring between WorkArea and BorderArea. The path is
        /// not disposed here, because the caller owns it.
        /// </summary>
        private void FillInner(Graphics _g, PanelAreasData _areas)
        {
            using (SolidBrush sb = new SolidBrush(this.BackColor))
            {
                GraphicsPath borderPath = _areas.BorderPath;
                _g.FillPath(sb, borderPath);
            }
        }
        /// <summary>
        /// IsIgnoreBorder skips only the stroke; the interior fill is still drawn by FillInner.
        /// </summary>
        private void DrawBorder(Graphics _g, PanelAreasData _areas)
        {
            if (this.IsIgnoreBorder)
            {
                return;
            }
            using (Pen p = new Pen(this.m_borderColor != Color.Empty ? this.m_borderColor : this.BackColor))
            {
                GraphicsPath borderPath = _areas.BorderPath;
                _g.DrawPath(p, borderPath);
            }
        }
        /// <summary>
        /// Both work-area dimensions are reduced by one so that a one-pixel stroke on the right and
        /// bottom edges lands on the bitmap's last column and row. Example: Height 100,
        /// BottomBorderIndent 0 and ShadowWidth 4 give a work height of 99, a border Y of 4 and a
        /// border height of 91.
        /// </summary>
        private PanelAreasData GetAreas()
        {
            PanelAreasData areas = new PanelAreasData();

            int reduceWidth = this.LeftBorderIndent + this.RightBorderIndent;
            Rectangle workRect = new Rectangle(this.LeftBorderIndent, 0, this.Width - reduceWidth - 1, this.Height - this.BottomBorderIndent - 1);
            areas.WorkArea = workRect;
            // The border rectangle is the work area shrunk by ShadowWidth on every side. Example:
            // Width 200, indents 0, ShadowWidth 4: work width 199, border X 4, width 191.
            Rectangle borderRect = new Rectangle(this.ShadowWidth + this.LeftBorderIndent, this.ShadowWidth, workRect.Width - 2 * this.ShadowWidth, workRect.Height - 2 * this.ShadowWidth);
            areas.BorderArea = borderRect;
            // The path always includes the arrow settings. Disposing it is the caller's job.
            areas.BorderPath = this.GetPath(borderRect, this.ArcAnchor);

            return areas;
        }
        /// <summary>
        /// Converts the corner flags and Radius into arc arguments. It builds an outline with the
        /// arrow unless _isIgnoreArrowPath is true, in which case the outline has rounded corners
        /// only. The returned GraphicsPath belongs to the caller, who must dispose it.
        /// </summary>
        private GraphicsPath GetPath(Rectangle _rect, AnchorStyles _rectArcAnchor, bool _isIgnoreArrowPath = false)
        {
            ArcArgsData arcArgs = Microsoft.WinControls.Common.GraphicsTool.ConvertToArcArguments(_rectArcAnchor, this.Radius);

            GraphicsPath borderPath;
            //计算箭头坐标值（箭头与箭身应居中）
            if (!_isIgnoreArrowPath)
            {
                ArrowArgsData arrowArgs = new ArrowArgsData();
                arrowArgs.DockStyle = this.ArrowDockStyle;
                arrowArgs.Width = this.ArrowWidth;
                arrowArgs.Height = this.ArrowHeight;
                arrowArgs.Offset = this.ArrowOffset;

                borderPath = Microsoft.WinControls.Common.BorderTool.GetArcArrowBorderPath(_rect, arcArgs, arrowArgs);
            }
            else
            {
                borderPath = Microsoft.WinControls.Common.BorderTool.GetArcBorderPath(_rect, arcArgs);
            }
            
            return borderPath;
        }
        /// <summary>
        /// 重设画板参数
        /// </summary>
        private void ResetParameters()
        {
            // Raises each Padding side to at least ShadowWidth, so laid-out child controls stay
            // out of the shadow ring. Example: Padding (2,10,2,2) with ShadowWidth 5 becomes
            // (5,10,5,5).
            if (this.ShadowWidth > 0)
            {
                int top = this.Padding.Top < this.ShadowWidth ? this.ShadowWidth : this.Padding.Top;
                int right = this.Padding.Right < this.ShadowWidth ? this.ShadowWidth : this.Padding.Right;
                int bottom = this.Padding.Bottom < this.ShadowWidth ? this.ShadowWidth : this.Padding.Bottom;
                int left = this.Padding.Left < this.ShadowWidth ? this.ShadowWidth : this.Padding.Left;
                this.Padding = new Padding(left, top, right, bottom);
            }
            // With no arrow, both arrow dimensions become 0, so every path is built with a
            // zero-size arrow and the header shift is 0. The earlier values are lost, so giving
            // the panel an arrow again also needs ArrowWidth and ArrowHeight set again.
            if (this.ArrowDockStyle == ArrowDockStyle.None)
            {
                this.ArrowWidth = 0;
                this.ArrowHeight = 0;
            }
        }

        #endregion

        /// <summary>
        /// Disposes the designer container when there is one, then lets the base class release the
        /// window and its other resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer stub that only suspends and resumes layout. It creates no child components.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PanelEx
            // 
            this.ResumeLayout(false);

        }
    }


    /// <summary>
    /// Holds the geometry for one frame. WorkArea is the outer area, including the shadow ring.
    /// BorderArea is WorkArea inset by ShadowWidth. BorderPath is a disposable outline that
    /// GetAreas creates and the painting DrawBorder disposes.
    /// </summary>
    public class PanelAreasData
    {
        public Rectangle WorkArea { get; set; }
        public Rectangle BorderArea { get; set; }
        public GraphicsPath BorderPath { get; set; }


    }
}
