/*
 * Panel that, when CustomBoderStyle is not Default, draws its own frame: an outline shaped by
 * ArcAnchor and Radius, an optional arrow on the side named by ArrowDockStyle, a fading shadow, a
 * filled interior and a header band. OnPaint calls DrawBorder, which renders into an offscreen
 * bitmap in a fixed order (clear to the parent's colour, shadow, fill, outline, header) and then
 * copies the bitmap onto the control. GetAreas turns the indents and ShadowWidth into a work
 * rectangle, a border rectangle and the outline path that the fill and outline steps share.
 * Outside design mode, every layout, move or resize runs ResetParameters, which widens Padding to
 * cover the shadow and zeroes the arrow size when no arrow is docked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls
{
    public class PanelEx : SysPanel
    {
        #region 自定义GUI元素

        #region 内置生成代码

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();            
            this.ResumeLayout(false);
        }

        #endregion
       

        #endregion

        #region 自定义属性

        private CustomBorderStyle m_customBoderStyle = CustomBorderStyle.Default;
        /// <summary>
        /// Outline colour; when it is Color.Empty the outline is stroked in BackColor instead and
        /// blends into the fill.
        /// </summary>
        private Color m_borderColor = Color.Silver;

        /// <summary>
        /// When true, only the outline stroke is skipped; the shadow, fill and header are still
        /// drawn.
        /// </summary>
        private Boolean m_isIgnoreBorder = false;
        public Boolean IsIgnoreBorder
        {
            get { return m_isIgnoreBorder; }
            set { m_isIgnoreBorder = value; }
        }
                

        /// <summary>
        /// Backs ArcAnchor; together with Radius it goes to GraphicsTool.ConvertToArcArguments to
        /// build the corner arguments for every path made here.
        /// </summary>
        private AnchorStyles m_borderAnchor = AnchorStyles.None;

        #region 边线设置

        private Color m_headerBottomLineColor;
        public Color HeaderBottomLineColor
        {
            get { return m_headerBottomLineColor; }
            set { m_headerBottomLineColor = value; }
        }

        private int m_headerBottomLineOffsetY;
        public int HeaderBottomLineOffsetY
        {
            get { return m_headerBottomLineOffsetY; }
            set { m_headerBottomLineOffsetY = value; }
        }

        /// <summary>
        /// 头部区域的宽高
        /// </summary>
        private int m_headerWidth;

        public int HeaderWidth
        {
            get { return m_headerWidth; }
            set { m_headerWidth = value; }
        }
        /// <summary>
        /// Height of the header band, measured down from the top of the border area in DrawHeader.
        /// </summary>
        private int m_headerHeight;
        public int HeaderHeight
        {
            get { return m_headerHeight; }
            set { m_headerHeight = value; }
        }

        private Color m_headerBackColor;
        public Color HeaderBackColor
        {
            get { return m_headerBackColor; }
            set { m_headerBackColor = value; }
        }
        /// <summary>
        /// Subtracted from the work area height only, so it trims space at the bottom; the top edge
        /// of the work area is always 0.
        /// </summary>
        private int m_bottomBorderIndent = 0;       
        public int BottomBorderIndent
        {
            get { return m_bottomBorderIndent; }
            set { m_bottomBorderIndent = value; }
        }

        /// <summary>
        /// Moves the work area right and, together with RightBorderIndent, makes it narrower; see
        /// GetAreas.
        /// </summary>
        private int m_leftBorderIndent = 0;
        public int LeftBorderIndent
        {
            get { return m_leftBorderIndent; }
            set { m_leftBorderIndent = value; }
        }

        private int m_rightBorderIndent = 0;
        public int RightBorderIndent
        {
            get { return m_rightBorderIndent; }
            set { m_rightBorderIndent = value; }
        }


        private bool m_isHideLeftBorder;
        public bool IsHideLeftBorder
        {
            get { return m_isHideLeftBorder; }
            set { m_isHideLeftBorder = value; }
        }

        private bool m_isHideTopBorder;
        public bool IsHideTopBorder
        {
            get { return m_isHideTopBorder; }
            set { m_isHideTopBorder = value; }
        }

        private bool m_isHideRightBorder;
        public bool IsHideRightBorder
        {
            get { return m_isHideRightBorder; }
            set { m_isHideRightBorder = value; }
        }

        private bool m_isHideBottomBorder;
        public bool IsHideBottomBorder
        {
            get { return m_isHideBottomBorder; }
            set { m_isHideBottomBorder = value; }
        }

        #endregion

        #region 背景设置

        /// <summary>
        /// Zero or less turns DrawShadow off. A positive value shrinks the border area by this
        /// amount on every side and, through ResetParameters, raises each Padding side to at least
        /// this value.
        /// </summary>
        private int m_shadowWidth = 0;
        public int ShadowWidth
        {
            get { return m_shadowWidth; }
            set { m_shadowWidth = value; }
        }

        /// <summary>
        /// Only the RGB channels are used; DrawShadow replaces the alpha with its own fading value.
        /// </summary>
        private Color m_shadowColor;
        public Color ShadowColor
        {
            get { return m_shadowColor; }
            set { m_shadowColor = value; }
        }

        /// <summary>
        /// 箭头位置
        /// </summary>
        private ArrowDockStyle m_arrowDock = ArrowDockStyle.None;
        
        /// <summary>
        /// When this is None, ResetParameters sets ArrowWidth and ArrowHeight to 0 at the next
        /// layout, so choosing another dock later needs both sizes set again.
        /// </summary>
        public ArrowDockStyle ArrowDockStyle
        {
            get { return m_arrowDock; }
            set { m_arrowDock = value; }
        }

        private int m_arrowOffset = 50;
        public int ArrowOffset
        {
            get { return m_arrowOffset; }
            set { m_arrowOffset = value; }
        }
        /// <summary>
        /// 箭头的宽度
        /// </summary>
        private int m_arrowWidth = 20;

        public int ArrowWidth
        {
            get { return m_arrowWidth; }
            set { m_arrowWidth = value; }
        }
        /// <summary>
        /// 箭头的高度
        /// </summary>
        private int m_arrowHeight = 13;

        public int ArrowHeight
        {
            get { return m_arrowHeight; }
            set { m_arrowHeight = value; }
        }

        /// <summary>
        /// 箭头颜色 
        /// </summary>
        private Color m_arrowColor = Color.White;


        private int m_radius;

        public int Radius
        {
            get { return m_radius; }
            set { m_radius = value; }
        }
        

        #endregion

        public CustomBorderStyle CustomBoderStyle
        {
            get { return m_customBoderStyle; }
            set { m_customBoderStyle = value; }
        }

        public AnchorStyles ArcAnchor
        {
            get { return m_borderAnchor; }
            set 
            {
                m_borderAnchor = value;
                // The panel repaints here only in the designer; at run time the caller must
                // invalidate it to see the new corners.
                if (this.DesignMode)
                {//只有在设计时才强制刷新
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// 设置对应的边线
        /// </summary>
        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }
        
        /// <summary>
        /// While true, neither the default background nor the custom frame is painted; base.OnPaint
        /// still runs and raises Paint.
        /// </summary>
        internal bool isSupspendDrawing { get; set; }
        

        #endregion

        #region 自定义方法

        /// <summary>
        /// Sets ArrowOffset and repaints at once by calling OnPaint with a Graphics from
        /// CreateGraphics, rather than waiting for an invalidated paint cycle. That Graphics is
        /// disposed afterwards, so Paint handlers must not keep it.
        /// </summary>
        public void RefreshFace(int _arrowOffsetValue)
        {
            this.ArrowOffset = _arrowOffsetValue;

            Graphics g = this.CreateGraphics();            
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            PaintEventArgs pe = new PaintEventArgs(g, rect);
            this.OnPaint(pe);
            g.Dispose();
        }

        public PanelEx()
        {            
            InitializeComponent();
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }


        /// <summary>
        /// At run time each layout pass reapplies ResetParameters. Assigning Padding there can
        /// start another layout, but that second pass computes the same Padding, so the values
        /// settle.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);

            if (!this.DesignMode)
            {
                ResetParameters();
            }
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);

            if (!this.DesignMode)
            {
                ResetParameters();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            if (!this.DesignMode)
            {
                ResetParameters();
            }

        }

        /// <summary>
        /// In custom style the base background is skipped because ClearBack paints the whole area
        /// itself; this also means SysPanel's PaintBackground delegate fires only in Default style.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {            
            if (m_customBoderStyle == CustomBorderStyle.Default && !isSupspendDrawing)
            {
                base.OnPaintBackground(e);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {            
            // The frame is drawn before base.OnPaint, so Paint handlers draw on top of it.
            if (m_customBoderStyle != CustomBorderStyle.Default && !isSupspendDrawing)
            {
                DrawBorder(e);
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// 绘制边框的核心方法
        /// </summary>
        /// <param name="_esrc"></param>
        private void DrawBorder(PaintEventArgs _esrc)
        {
            //定义本地缓存
            Bitmap buffer = new Bitmap(this.Width, this.Height);

            Graphics g = Graphics.FromImage(buffer);
            // Clearing is an axis-aligned fill and needs no antialiasing; the quality settings are
            // raised only for the curved shapes that follow.
            g.SmoothingMode = SmoothingMode.HighSpeed;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // ClearBack must come first: the parent's colour under the antialiased curves makes
            // the area outside the outline look transparent.
            ClearBack(g);

            g.SmoothingMode = SmoothingMode.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

            //获取各个区域
            PanelAreasData areaData = GetAreas();

            //先画下阴影
            DrawShadow(g, areaData);

            //填充背景
            int indentWidth = this.LeftBorderIndent + this.RightBorderIndent;
            
            // The fill path matches the innermost shadow layer exactly, so drawing it after the
            // shadow hides that layer and leaves only the fading rim visible.
            FillInner(g, areaData);

            //再画边框
            this.DrawBorder(g, areaData);

            
            //画标题栏
            DrawHeader(g,areaData);

           

            // By this point the header has been painted last, over the top of the fill and
            // outline; the finished bitmap is then copied onto the real surface in one call.
            _esrc.Graphics.DrawImage(
                buffer,
                new Point(0,0)
                );
            // The outline path belongs to areaData and was used by both FillInner and DrawBorder,
            // so it is disposed only here, after both.
            areaData.BorderPath.Dispose();
            g.Dispose();
            buffer.Dispose();
        }

        /// <summary>
        /// 清理背景，使其有透明的效果
        /// </summary>
        private void ClearBack(Graphics _g)
        {
            // Starting at -1 and spanning Width+1 by Height+1 covers every pixel of the bitmap.
            // The panel needs a Parent when it paints in custom style, since the parent's
            // BackColor is read here.
            Rectangle rect = new Rectangle(-1, -1, this.Width + 1, this.Height + 1);
            using (SolidBrush brush = new SolidBrush(this.Parent.BackColor))
                _g.FillRectangle(brush, rect);
        }

        /// <summary>
        /// 绘制阴影
        /// </summary>
        private void DrawShadow(Graphics _g, PanelAreasData _areas)
        {
            //阴影必须得有才行啦
            if (this.ShadowWidth <= 0) return;

            Rectangle rect = _areas.WorkArea;

            // Draws ShadowWidth + 1 filled layers, from the smallest (inset by ShadowWidth, the
            // size of the border area) out to the full work area. Each larger layer paints over
            // the earlier ones, so alpha builds up toward the centre.
            for (int i = ShadowWidth; i >= 0; i -= 1)
            {
                Rectangle offsetRect = new Rectangle(
                    rect.X + i,
                    rect.Y + i,
                    rect.Width - 2 * i,
                    rect.Height - 2 * i
                    );

                ArcArgsData arcArgs = GraphicsTool.ConvertToArcArguments(this.ArcAnchor, this.Radius);


                ArrowArgsData arrowData = new ArrowArgsData();
                arrowData.DockStyle =ArrowDockStyle;
                arrowData.Offset = ArrowOffset;
                // The arrow widens with its layer: ArrowWidth on the innermost layer and
                // ArrowWidth + 2*ShadowWidth on the outermost.
                arrowData.Width = this.ArrowWidth + 2 * ShadowWidth - 2 * i;
                arrowData.Height = this.ArrowHeight;

                //透明度计算
                Color color = this.ShadowColor;
                // Alpha drops by a factor of 1.5 for each layer outward. Example: ShadowWidth 2
                // gives 100, 66 and 44 for i = 2, 1 and 0.
                Color color1 = Color.FromArgb(
                    (int)(100 / Math.Pow(1.5, this.ShadowWidth - i)),
                    (int)color.R,
                    (int)color.G,
                    (int)color.B
                    );
                SolidBrush brush = new SolidBrush(color1);

                GraphicsPath path = BorderTool.GetArcArrowBorderPath(offsetRect, arcArgs, arrowData);
                _g.FillPath(brush, path);
                brush.Dispose();
                path.Dispose();
            }
        }

        /// <summary>
        /// 绘制头部区域
        /// </summary>
        private void DrawHeader(Graphics _g, PanelAreasData _areas)
        {
            //两个距离差只在头部有效，所以需要单独计算头部区域啦

            //头部区域有它的默认的宽高啦
            Rectangle rect = new Rectangle(_areas.BorderArea.X, _areas.BorderArea.Y, _areas.BorderArea.Width, HeaderHeight);
            
            //允不允许箭头出现
            bool allowArrow = true;
            // GetPath's third argument means "ignore the arrow". With a Top dock this false value
            // makes the header path include the arrow; every other dock gets a header without it.
            if (ArrowDockStyle == ArrowDockStyle.Top)
            {
                allowArrow = false;
            }else if (ArrowDockStyle == ArrowDockStyle.Left)
            {
                // With a Left dock the header moves right and narrows by ArrowHeight; for example,
                // X 4 and width 181 with ArrowHeight 13 become X 17 and width 168.
                rect.X = rect.X + ArrowHeight; 
                rect.Width = rect.Width - ArrowHeight;
            }

            // Keeps only the Left and Top flags of ArcAnchor by searching its flag-name string, so
            // the header never gets Bottom or Right. Top|Right, which prints as "Top, Right",
            // becomes Top.
            string txt = ArcAnchor.ToString();
            AnchorStyles anchor = AnchorStyles.None;

            if (txt.IndexOf("Left") >= 0)
            {
                anchor |= AnchorStyles.Left;
            }
            if (txt.IndexOf("Top") >= 0)
            {
                anchor |= AnchorStyles.Top;
            }

            GraphicsPath path = GetPath(rect, anchor, allowArrow);
            
            SolidBrush brush = new SolidBrush(HeaderBackColor);
            _g.FillPath(brush, path);
            brush.Dispose();
            path.Dispose();
            
        }

        /// <summary>
        /// 填充内部区域
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_areas"></param>
        private void FillInner(Graphics _g, PanelAreasData _areas)
        {
            SolidBrush brush = new SolidBrush(this.BackColor);

            // The path belongs to the caller's area data and is not disposed here.
            GraphicsPath path = _areas.BorderPath;

            _g.FillPath(brush, path);
            brush.Dispose();
        }

        /// <summary>
        /// 绘制边框
        /// </summary>
        private void DrawBorder(Graphics _g, PanelAreasData _areas)
        {
            if (this.IsIgnoreBorder)
                return;
                        
            // One-pixel pen that falls back to BackColor when no border colour is set.
            Pen pen = new Pen(
                m_borderColor != Color.Empty ? m_borderColor : this.BackColor
                );

            GraphicsPath path = _areas.BorderPath;
            _g.DrawPath(pen, path);
            pen.Dispose();
        }
        

        /// <summary>
        /// 取得计算好的各个区域
        /// </summary>
        /// <returns></returns>
        private PanelAreasData GetAreas()
        {
            PanelAreasData data = new PanelAreasData();
            int indentWidth = this.LeftBorderIndent + this.RightBorderIndent;
            // Width and height each lose one more pixel so a one-pixel outline at the right and
            // bottom edges stays inside the bitmap. Example: Height 100 and BottomBorderIndent 10
            // give height 89.
            Rectangle workAreaRect = new Rectangle(
                this.LeftBorderIndent,
                0,
                this.Width - indentWidth - 1,
                this.Height - this.BottomBorderIndent - 1
                );

            data.WorkArea = workAreaRect;

            // BorderArea is WorkArea less the shadow on every side. Example: width 200, indents 5
            // and 5, shadow 4 gives WorkArea width 189 and BorderArea width 189 - 8 = 181.
            Rectangle borderAreaRect = new Rectangle(
                this.ShadowWidth + this.LeftBorderIndent,
                this.ShadowWidth,
                workAreaRect.Width - 2 * this.ShadowWidth,
                workAreaRect.Height - 2 * this.ShadowWidth
                );

            data.BorderArea = borderAreaRect;
            // False keeps the arrow, so the fill and the outline share the arrow shape.
            data.BorderPath = GetPath(borderAreaRect, this.ArcAnchor, false);

            return data;
        }

        /// <summary>
        /// True for the third argument builds a path without an arrow through GetArcBorderPath;
        /// false adds an arrow from the current dock, size and offset.
        /// </summary>
        private GraphicsPath GetPath(Rectangle _rect, AnchorStyles _rectArcAnchor, bool _isIgnoreArrowPath = false)
        {
            ArcArgsData arcArgs = GraphicsTool.ConvertToArcArguments(_rectArcAnchor, Radius);

            GraphicsPath path;
            if (!_isIgnoreArrowPath)
            {
                //需要处理上方的箭头

                ArrowArgsData arrowData = new ArrowArgsData();
                arrowData.DockStyle = ArrowDockStyle;
                arrowData.Width = ArrowWidth;
                arrowData.Height = ArrowHeight;
                arrowData.Offset = ArrowOffset;

                path = BorderTool.GetArcArrowBorderPath(_rect, arcArgs, arrowData);
            }
            else
            {                
                path = BorderTool.GetArcBorderPath(_rect, arcArgs);
            }

            return path;
        }

        /// <summary>
        /// Raises each Padding side to at least ShadowWidth and keeps sides that are already
        /// larger. Example: ShadowWidth 4 and Padding (2, 10, 2, 2) become (4, 10, 4, 4). Running
        /// it again on that result changes nothing.
        /// </summary>
        private void ResetParameters()
        {
            //自动将阴影区域给排除在外
            if (this.ShadowWidth > 0)
            {

                int topPadding = this.Padding.Top < ShadowWidth ? ShadowWidth : this.Padding.Top;
                int rightPadding = this.Padding.Right < ShadowWidth ? ShadowWidth : this.Padding.Right;
                int bottomPadding = this.Padding.Bottom < ShadowWidth ? ShadowWidth : this.Padding.Bottom;
                int leftPadding = this.Padding.Left < ShadowWidth ? ShadowWidth : this.Padding.Left;

                this.Padding = new  Padding(
                    leftPadding,
                    topPadding,
                    rightPadding,
                    bottomPadding
                    );
            }

            if (ArrowDockStyle == ArrowDockStyle.None)
            {
                this.ArrowWidth = 0;
                this.ArrowHeight = 0;
            }
        }

        #endregion
    }
}
