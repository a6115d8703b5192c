/*
 * Draws a clickable section-title label with an optional marker icon before its text, an optional
 * bottom divider line and an arrow that shows an expanded or collapsed state. Each click flips
 * IsCollapsed. When an arrow icon type is set, the click also calls AfterStatusChanged with
 * ParentObject as the sender, so the owner can show or hide the section. Painting composes
 * everything on an offscreen bitmap in a fixed order (background, divider, marker, text, arrow)
 * and copies it onto the control in one call. GetLocation places the marker-plus-text block from
 * TextAlign and the OffsetX/OffsetY nudges, and both icons are centred vertically on the measured
 * text line.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
using System.Drawing.Text;
using Microsoft.WinControls.Properties;

namespace Microsoft.WinControls.Base
{
    /// <summary>
    /// 可展开的块标签
    /// </summary>
    public class CollapseLabel : SysLabel
    {

        #region 成员变量

        //标记图标类型
        private BlockTitleIconType m_titleIcon = BlockTitleIconType.ItemDefault;

        //displayrect中文字偏移相对于横坐标
        private int m_offsetX = 0;
        //displayrect中文字偏移相对于纵坐标
        private int m_offsetY = 0;
        //折叠/展开时显示的图标类型
        private CollapseIconType m_collapseIcon = CollapseIconType.None;
        //折叠/展开图标的位置，包括左、右两个位置
        private CollapseIconPosition m_collapseIconPosition = CollapseIconPosition.Left;
        //折叠/展开图标相对于横坐标位置的位移量
        private int m_collapseIconOffseX = -5;
        //折叠/展开图标相对于纵坐标位置的位移量
        private int m_collapseIconOffseY = 0;
        //收缩/展开状态
        private bool m_isCollapsed = false;
        //是否显示分割线
        private bool m_isShowSplitLine = false;
        //分割线的颜色
        private Color m_splitLineColor = Color.FromArgb(230, 230, 230);
        //标签绑定的父类对象
        private object m_parentObject = null;

        #endregion

        #region 公共事件


        /// <summary>
        /// 状态变更后触发该事件
        /// </summary>
        public EventHandler AfterStatusChanged;

        #endregion

        #region 公共属性


        /// <summary>
        /// 标记图标类型
        /// </summary>
        public BlockTitleIconType TitleIcon
        {
            get
            {
                return this.m_titleIcon;
            }
            set
            {
                // ItemDefault, the initial value, draws a resource icon before the text. None
                // leaves no gap, because GetLocation then counts the icon width as 0.
                this.m_titleIcon = value;
            }
        }

        /// <summary>
        /// 标记文字偏移相对于横坐标
        /// </summary>
        public int OffsetX
        {
            get
            {
                return this.m_offsetX;
            }
            set
            {
                // Added after horizontal alignment in GetLocation; a result outside 0..Width is
                // reset to 0.
                this.m_offsetX = value;
            }
        }
        /// <summary>
        /// 标记文字偏移相对于纵坐标
        /// </summary>
        public int OffsetY
        {
            get
            {
                return this.m_offsetY;
            }
            set
            {
                // Added after vertical alignment in GetLocation; only a negative result is
                // clamped, to 0.
                this.m_offsetY = value;
            }
        }

        /// <summary>
        /// 是否显示分割线
        /// </summary>
        public bool IsShowSplitLine
        {
            get
            {
                return this.m_isShowSplitLine;
            }
            set
            {
                // Read on every paint; when true, a one-pixel line in SplitLineColor is drawn
                // along the bottom row.
                this.m_isShowSplitLine = value;
            }
        }

        /// <summary>
        /// 分割线颜色
        /// </summary>
        public Color SplitLineColor
        {
            get
            {
                return this.m_splitLineColor;
            }
            set
            {
                this.m_splitLineColor = value;
            }
        }

        /// <summary>
        /// 折叠/展开显示的图标类型
        /// </summary>
        public CollapseIconType CollapseIcon
        {
            get
            {
                return this.m_collapseIcon;
            }
            set
            {
                this.m_collapseIcon = value;
            }
        }

        /// <summary>
        /// 折叠/展开图标位置
        /// </summary>
        public CollapseIconPosition CollapseIconPosition
        {
            get
            {
                return this.m_collapseIconPosition;
            }
            set
            {
                this.m_collapseIconPosition = value;
            }
        }

        /// <summary>
        /// 折叠/展开图标相对于横坐标位置的位移量
        /// </summary>
        public int CollapseIconOffsetX
        {
            get
            {
                return this.m_collapseIconOffseX;
            }
            set
            {
                // The default is -5, and Draw adds it to the arrow's X for both the left and the
                // right position.
                this.m_collapseIconOffseX = value;
            }
        }
        /// <summary>
        /// 折叠/展开图标相对于纵坐标位置的位移量
        /// </summary>
        public int CollapseIconOffsetY
        {
            get
            {
                return this.m_collapseIconOffseY;
            }
            set
            {
                this.m_collapseIconOffseY = value;
            }
        }


        /// <summary>
        /// 收缩状态，true两种状态切换
        /// </summary>
        public bool IsCollapsed
        {
            get
            {
                return this.m_isCollapsed;
            }
            set
            {
                // Only stores the flag: the arrow picture follows it at the next paint, and
                // AfterStatusChanged is raised by OnClick, not by this setter.
                this.m_isCollapsed = value;
            }
        }

        /// 标签绑定的父类控件对象
        public object ParentObject
        {
            get
            {
                return this.m_parentObject;
            }
            set
            {
                // Handed to AfterStatusChanged as the sender in place of the label itself, so
                // handlers receive whatever the owner stored here, or null if nothing was set.
                this.m_parentObject = value;
            }
        }

        #endregion

        public CollapseLabel()
        {

            // ResizeRedraw repaints the whole label on resize, which matters because alignment and
            // the right-side arrow depend on Width. AllPaintingInWmPaint and OptimizedDoubleBuffer
            // keep erase and paint in one buffered pass.
            this.SetStyle(ControlStyles.ResizeRedraw
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer, true);

        }


        #region 重载属性

        /// <summary>
        ///  触发鼠标点击事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            // The state flips on every click, even when CollapseIcon is None; only the
            // notification below depends on the icon type.
            this.IsCollapsed = !this.IsCollapsed;

            if (this.CollapseIcon != CollapseIconType.None
                && this.AfterStatusChanged != null)
            {
                // AfterStatusChanged is a public delegate field rather than an event, so outside
                // code can invoke it directly, and assigning it with = drops earlier handlers.
                this.AfterStatusChanged(this.ParentObject, e);
            }

        }

        /// <summary>
        /// 绘制控件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Draw runs after the base paint and copies a full-size bitmap at (0,0) on top of
            // whatever the base paint produced.
            this.Draw(e);
        }

        #endregion

        #region 功能方法

        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="_esrc"></param>
        private void Draw(PaintEventArgs _esrc)
        {
            // All drawing goes to a bitmap the size of the control. A zero Width or Height makes
            // the Bitmap constructor throw.
            Bitmap tmpBitmap = new Bitmap(this.Width, this.Height);
            Graphics tmpGraph = Graphics.FromImage(tmpBitmap);
            tmpGraph.SmoothingMode = SmoothingMode.HighQuality;
            tmpGraph.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

            PaintEventArgs tmpEvent = new PaintEventArgs(tmpGraph, new Rectangle(0, 0, this.Width, this.Height));

            // The background is painted into the offscreen graphics first, so every later layer
            // lands on top of it.
            this.OnPaintBackground(tmpEvent);

            //绘制底部分割线

            if (this.IsShowSplitLine)
            {
                Pen penSplit = new Pen(this.SplitLineColor);
                // Drawn at Height - 1, the last pixel row, so the line stays inside the bitmap.
                tmpGraph.DrawLine(penSplit, 0, this.Height - 1, this.Width, this.Height - 1);
                penSplit.Dispose();
            }


            //根据标记类型图片
            Bitmap imgTitle = GetTitleIcon();

            // The icon is passed in so GetLocation can reserve its width when it centres or
            // right-aligns the combined icon and text.
            Point p1 = GetLocation(tmpGraph, imgTitle);

            SizeF textSize = tmpGraph.MeasureString(this.Text, this.Font);


            //绘制标记图片
            if (imgTitle != null)
            {

                int defX = p1.X;
                // Centres the icon on the text line. With text height 18 and icon height 16, the
                // icon sits (18 - 16) / 2 = 1 pixel below p1.Y.
                int defY = p1.Y + (int)(textSize.Height - imgTitle.Height) / 2;

                tmpGraph.DrawImage(imgTitle, defX, defY);
            }

            //绘制文字
            int defTextX = imgTitle != null ? (p1.X + imgTitle.Width) : p1.X;
            int defTextY = p1.Y;
            SolidBrush b = new SolidBrush(this.ForeColor);
            // Text starts right after the icon, at p1.X plus the icon width, or at p1.X when there
            // is no title icon.
            tmpGraph.DrawString(this.Text, this.Font, b, defTextX, defTextY);
            b.Dispose();

            //根据折叠/收缩状态绘制图标
            Bitmap imgCollapse = GetCollapseIcon();
            if (imgCollapse != null)
            {
                // Right places the arrow 2 pixels from the right edge and Left places it 2 pixels
                // from the left edge; CollapseIconOffsetX then shifts it. For example, Width 200
                // with a 12-pixel arrow on the right gives 186, which becomes 181 with the default
                // offset of -5.
                int defCollapseX = this.CollapseIconPosition == CollapseIconPosition.Right
                    ? this.Width - imgCollapse.Width - 2 : 2;
                // Uses the same vertical centring on the text line as the title icon, then shifts
                // by CollapseIconOffsetY.
                int defCollapseY = p1.Y + (int)(textSize.Height - imgCollapse.Height) / 2;
                tmpGraph.DrawImage(imgCollapse, defCollapseX + this.CollapseIconOffsetX, defCollapseY + this.CollapseIconOffsetY);
                imgCollapse.Dispose();
            }

            // The finished bitmap is copied in one call; the offscreen graphics and bitmap are
            // released afterwards.
            _esrc.Graphics.DrawImage(tmpBitmap, 0, 0);
            tmpGraph.Dispose();
            tmpBitmap.Dispose();
        }

        /// <summary>
        /// 得到绘制文字的坐标
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_img">标题图标,（当算横坐标时）</param>
        /// <returns></returns>
        private Point GetLocation(Graphics _g, Image _img)
        {


            //文字靠库左对
            //      文字内容、起始横坐标（文字宽度）
            //文字靠中对
            //      文字内容、起始横坐标（（标签宽度-文字宽度标题黄度-标题宽度）/2）
            //      文字内容、起始横坐标（（标签宽度-文字宽度标题宽度）/2）
            //文字靠右对
            //      文字内容、起始横坐标（标签宽度-文字宽度标题黄度-标题宽度）
            //      文字内容、起始横坐标（标签宽度-文字宽度标题黄度）
            //      文字内容、起始横坐标（标签宽度-文字宽度标题宽度）
            //      文字内容、起始横坐标（标签宽度-文字宽度）

            string strAlign = this.TextAlign.ToString().ToLower();
            SizeF TextSize = _g.MeasureString(this.Text, this.Font);

            int defX = 0;
            int titleWidth = _img == null ? 0 : _img.Width;
            // The ContentAlignment name is lowercased, so MiddleCenter becomes middlecenter. Each
            // axis is chosen by substring: left, then center, otherwise right.
            if (strAlign.IndexOf("left") >= 0)
            {
                defX = this.OffsetX;
            }
            else if (strAlign.IndexOf("center") >= 0)
            {
                // Centres the icon-plus-text block. Width 200, text width 80 and icon width 16
                // give (200 - 80 - 16) / 2 = 52, plus OffsetX.
                defX = (int)((this.Width - TextSize.Width - titleWidth) / 2) + this.OffsetX;
            }
            else
            {
                // Puts the block flush with the right edge: 200 - 80 - 16 = 104 in the same
                // example.
                defX = (int)(this.Width - TextSize.Width - titleWidth) + this.OffsetX;
            }

            // An X before 0 or past Width, for instance when the text is wider than the label,
            // falls back to 0.
            defX = defX < 0 || defX > this.Width ? 0 : defX;

            //文字靠上对
            //      文字内容、起始纵坐标（0）
            //文字靠中对
            //      文字内容、起始横坐标（（标签高度-文字高度）/2）
            //文字靠下对
            //      文字内容、起始横坐标（标签高度-文字高度）
            //      文字内容、起始横坐标（0）

            int defY = 0;
            if (strAlign.IndexOf("top") >= 0)
            {
                defY = this.OffsetY;
            }
            else if (strAlign.IndexOf("middle") >= 0)
            {
                // The difference is truncated to int before halving: Height 30 and text height
                // 18.4 give (int)11.6 = 11, and 11 / 2 = 5.
                defY = (int)(this.Height - TextSize.Height) / 2 + this.OffsetY;
            }
            else
            {
                defY = (int)(this.Height - TextSize.Height) + this.OffsetY;
            }

            // Only negative values are clamped, so tall text in a short label starts at 0 and runs
            // past the bottom.
            defY = defY < 0 ? 0 : defY;
            return new Point(defX, defY);
        }


        /// <summary>
        /// 得到标题图标
        /// </summary>
        /// <returns></returns>
        private Bitmap GetTitleIcon()
        {
            Bitmap bmpRs = null;

            BlockTitleIconType tmpIconType = this.TitleIcon;
            // Only ItemDefault maps to an image; None and any other value return null.
            switch (tmpIconType)
            {
                case BlockTitleIconType.ItemDefault:
                    bmpRs = Resources.itemIcon01;
                    break;
            }

            return bmpRs;
        }

        /// <summary>
        /// 得到图标
        /// </summary>
        /// <returns></returns>
        private Bitmap GetCollapseIcon()
        {
            Bitmap bmpRs = null;
            // CharArrow and DefaultArrow produce the same pictures: the left arrow while collapsed
            // and the down arrow while expanded.
            switch (this.CollapseIcon)
            {
                case CollapseIconType.CharArrow:
                    bmpRs = this.IsCollapsed
                        ? Resources.arrow_s1_left : Resources.arrow_s1_down;
                    break;
                case CollapseIconType.DefaultArrow:
                    bmpRs = this.IsCollapsed
                        ? Resources.arrow_s1_left : Resources.arrow_s1_down;
                    break;
            }

            // Returns null for None. Otherwise it returns the result of
            // GraphicsTool.GetTransparentBackgroundImage, which Draw disposes after drawing.
            return bmpRs == null ? null : GraphicsTool.GetTransparentBackgroundImage(bmpRs);
        }

        #endregion


    }

}
