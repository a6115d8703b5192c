/*
 * Renders one tab header as a docked label whose Paint handler repaints the whole face:
 * background, rounded outer corners on the first and last tab, border or underline, an optional
 * corner mark, an icon and the text. The owning TabHeaderControl pushes colors and flags in, and
 * SetStatus switches between the normal and selected colors and repaints. The paint code reads the
 * owner's TipStyle, MarkData and ItemPainting delegate, so TabHeaderControl must be set before the
 * first paint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.TabHeader
{
    /// <summary>
    ///  选项卡封装项
    /// </summary>    
    [Browsable(false)]
	public partial class TabHeaderBar : UserControl
	{
        /// <summary>
        ///  初始化一个选项卡封装项
        /// </summary>
        public TabHeaderBar()
        {
            InitializeComponent();
        }

        #region 属性

        /// <summary>
        /// 所属控件
        /// </summary>
        public TabHeaderControl TabHeaderControl { get; set; }

        /// <summary>
        /// 选项卡封装项显示文本
        /// </summary>
        public string Text
        {
            // Reads and writes the label's text, so the text shown is the same value that
            // TabHeaderControl.SetCurrentItem(string) compares against.
            get { return lblText.Text; }
            set { lblText.Text = value; }
        }

        /// <summary>
        /// Selected flag read during painting; set it through SetStatus so that the colors and the
        /// repaint follow.
        /// </summary>
        bool m_status = false;
        /// <summary>
        /// 状态
        /// </summary>
        public bool Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        TabHeaderData m_data;
        /// <summary>
        /// 关联数据
        /// </summary>
        public TabHeaderData Data
        {
            get { return m_data; }
            set { m_data = value; }
        }

        /// <summary>
        /// Set by TabHeaderControl on the first bar created. The first bar gets a rounded left
        /// edge, its lines start 4 pixels in, and it draws no left separator line.
        /// </summary>
        bool m_isFirst = false;
        /// <summary>
        /// 是否首项
        /// </summary>
        public bool IsFirst
        {
            get { return m_isFirst; }
            set { m_isFirst = value; }
        }

        /// <summary>
        /// Set by TabHeaderControl on the last bar. The last bar gets a rounded right edge, and its
        /// lines stop 8 pixels short of the right side.
        /// </summary>
        bool m_isEnd = false;

        /// <summary>
        /// 是否尾项
        /// </summary>
        public bool IsEnd
        {
            get { return m_isEnd; }
            set { m_isEnd = value; }
        }

        Color m_itemForeColor = Color.White;
        /// <summary>
        /// 未选中状态下文本颜色
        /// </summary>
        public Color ItemForeColor
        {
            get { return m_itemForeColor; }
            // Applied to the label at once, unlike the selected colors, which only take effect
            // through SetStatus.
            set
            {
                this.m_itemForeColor = value;
                this.lblText.ForeColor = value;
            }
        }

        Color m_itemBackColor = Color.FromArgb(108, 139, 211);
        /// <summary>
        /// 未选中状态下背景色
        /// </summary>
        public Color ItemBackColor
        {
            get { return m_itemBackColor; }
            // Sets the control's BackColor, which the paint handler uses as the fill of an
            // unselected tab.
            set
            {
                this.m_itemBackColor = value;
                this.BackColor = value;
            }
        }

        Color m_selectedForeColor = Color.White;
        /// <summary>
        /// 选中状态下前景色
        /// </summary>
        public Color SelectedForeColor
        {
            get { return m_selectedForeColor; }
            set { m_selectedForeColor = value; }
        }

        Color m_selectedBackColor = Color.FromArgb(108, 139, 211);
        /// <summary>
        /// 选中状态下背景色
        /// </summary>
        public Color SelectedBackColor
        {
            get { return m_selectedBackColor; }
            set { m_selectedBackColor = value; }
        }
        
        Color m_BodrerColor = Color.FromArgb(255, 195, 0);
        /// <summary>
        /// 选项卡边框颜色
        /// </summary>
        public Color BarBodrerColor
        {
            get { return this.m_BodrerColor; }
            set { this.m_BodrerColor = value; }
        }

        /// <summary>
        /// When non-empty, the paint handler draws this as a corner mark; an empty string draws
        /// nothing.
        /// </summary>
        string m_markTip = "";
        /// <summary>
        /// 右上角标记提示信息
        /// </summary>
        public string MarkTip
        {
            get { return this.m_markTip; }
            set
            {
                this.m_markTip = value;
            }
        }

        Color m_SelectedLineColor = Color.FromArgb(255, 195, 0);
        /// <summary>
        /// 下方线的高亮色
        /// </summary>
        public Color SelectedLineColor
        {
            get { return this.m_SelectedLineColor; }
            set { this.m_SelectedLineColor = value; }
        }

        #endregion

        #region 未用代码

        private void lblText_MouseEnter(object sender, EventArgs e)
        {
        }

        private void lblText_MouseLeave(object sender, EventArgs e)
        {
        }

        #endregion

        #region 方法

        private void lblText_click(object sender, EventArgs e)
        {
            // Delegated to UIAssistor, with this bar as sender and the name "EventClick".
            UIAssistor.CallEvent(this, e, "EventClick");
        }

        private void lblText_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            int w = this.Bounds.Width;
            int h = this.Bounds.Height;

            // SetStatus also writes BackColor, so for an unselected bar this is the ItemBackColor.
            Color curColor = Status ? SelectedBackColor : this.BackColor;

            using (SolidBrush backB = new SolidBrush(curColor))
            {
                g.FillRectangle(backB, e.ClipRectangle);
            }

            // For an edge tab the whole area is first filled with the parent's color, so the
            // corners outside the rounded shape match what lies behind. The rounded shape with
            // radius 8 is then drawn, and filled as well when the tab is selected.
            if (IsEnd || IsFirst)
            {
                using (SolidBrush backB = new SolidBrush(this.Parent.BackColor))
                {
                    g.FillRectangle(backB, e.ClipRectangle);
                }

                if (Status)
                {
                    using (GraphicsPath path = BorderTool.GetArcBorderPath(this.lblText.ClientRectangle, 8))
                    using (SolidBrush backB = new SolidBrush(SelectedBackColor))
                    {
                        g.FillPath(backB, path);
                    }
                    BorderTool.DrawArcBorder(e.Graphics, this.lblText.ClientRectangle, BarBodrerColor, 8, 1);
                }
                else
                {
                    BorderTool.DrawArcBorder(g, this.lblText.ClientRectangle, BarBodrerColor, 8, 1);
                }

                // Repaints the square part over the rounded shape so that only the outer side
                // stays rounded. The first tab keeps its left 4 pixels and the last keeps its
                // right 8 pixels; for w = 130 a last tab is filled over x 0..121.
                using (SolidBrush backB = new SolidBrush(curColor))
                {
                    if (IsFirst)
                        g.FillRectangle(backB, 4, 0, w - 4, h);
                    else
                        g.FillRectangle(backB, 0, 0, w - 8, h);
                }
            }

            int x1 = 0;
            int y = 0;
            int x2 = w - 1;
            int y2 = h - 1;

            // Line endpoints follow the same insets: x1 = 4 on the first tab and x2 = w - 9 on the
            // last, so for w = 130 a last tab's lines end at x 121.
            if (IsFirst)
            {
                x1 = 4;
            }
            if (IsEnd)
            {
                x2 -= 8;
            }
            // In underline style only the selected tab draws a 2-pixel line, inset 15 pixels at
            // each end. An unselected tab in this style falls to the else branch and gets the
            // normal border lines.
            if (this.IsDownLineStyle && Status)
            {
                using (Pen pen = new Pen(this.SelectedLineColor, 2))
                {
                    g.DrawLine(pen, x1 + 15, y2, x2 - 15, y2);
                }
            }
            else
            {
                using (Pen backpen = new Pen(BarBodrerColor))
                {
                    g.DrawLine(backpen, x1, y, x2, y);
                    g.DrawLine(backpen, x1, y2, x2, y2);
                    // The left vertical line on every tab but the first acts as the separator
                    // between neighboring tabs.
                    if (!IsFirst)
                        g.DrawLine(backpen, x1, y, x1, y2);
                }
            }
            // 绘制角标提示
            if (this.TabHeaderControl.ItemPainting != null)
                this.TabHeaderControl.ItemPainting(this, this.TabHeaderControl.MarkData);
            // The owner's ItemPainting delegate has just run with this bar and the shared
            // MarkData, so a MarkTip set there is drawn in this same pass.
            if (String.IsNullOrEmpty(MarkTip) == false)
            {
                if (this.TabHeaderControl.TipStyle == TipStyle.Triangle)
                    DrawMark(g, e, curColor);
                else
                {
                    TabHeaderMarkData markData = this.TabHeaderControl.MarkData;
                    {
                        Rectangle rect = this.lblText.ClientRectangle;
                        // Places a circle of diameter 2 * Raduis against the label's right edge,
                        // shifted by OffsetX and OffsetY. With Right 130, Raduis 10 and zero
                        // offsets, the circle's box is at x 109, y 0 and measures 20 by 20.
                        int x = rect.Right - 2 * markData.Raduis + markData.OffsetX - 1;
                        int y1 = rect.Y + markData.OffsetY;
                        Rectangle rectInfo = new Rectangle(x, y1, 2 * markData.Raduis, 2 * markData.Raduis);
                        IconProvider.DrawCircleTip(g, rectInfo,
                            markData.BorderWidth,
                            markData.BorderColor,
                            markData.ForeColor,
                            markData.BackColor,
                            markData.Font,
                            MarkTip,
                            1,
                            0);
                    }
                }
            }
            // 绘制文本
            SizeF size = g.MeasureString(Text, Font);
            // Without an icon no space is reserved, even when IconWidth is non-zero.
            int iconWidth = Icon == null ? 0 : IconWidth;
            // Centers the icon and the text as one block; for example Width 130, text 40 wide and
            // icon 16 give x1 = 37, so the icon is at 37 and the text at 54. The cast truncates
            // before the integer division.
            x1 = (int)(Width - size.Width - iconWidth) / 2;
            // The extra 1 moves the text one pixel below true vertical center.
            y = (int)(Height - size.Height) / 2 + 1;
            if (Icon != null)
            {
                // The icon is drawn as a square of side IconWidth, centered vertically.
                int iconY = (Height - iconWidth) / 2;
                g.DrawImage(Icon, x1, iconY, iconWidth, iconWidth);
            }
            using (SolidBrush textB = new SolidBrush(Status ? SelectedForeColor : ItemForeColor))
            {
                g.DrawString(this.lblText.Text, this.Font, textB, x1 + iconWidth + 1, y);
            }
        }

        // 画角标
        // _bgColor 背景色
        private void DrawMark(Graphics _g,
            PaintEventArgs e,
            Color _bgColor)
        {
            // Triangle corner mark: a box of IndentX by IndentY at the label's top-right, filled
            // and bordered by BorderTool in the mark's BackColor, with _bgColor passed as the
            // surrounding color. With a label width of 130 and the default IndentX of 30, the box
            // starts at x 100 and the text at (112, 3).
            TabHeaderMarkData theMarkData = this.TabHeaderControl.MarkData;
            int x = this.lblText.ClientRectangle.Width - theMarkData.IndentX;
            int y = this.lblText.ClientRectangle.Top;

            Rectangle markRect = new Rectangle(x, y, theMarkData.IndentX, theMarkData.IndentY);

            ArcArgsData arcArgs = new ArcArgsData();
            arcArgs.Shape = "triangle";
            // On the last tab the mark's top-right corner uses radius 8, the same radius as the
            // tab's rounded border.
            if (this.IsEnd)
                arcArgs.RightTop = 8;
            BorderTool.FillArcArea(_g, markRect, theMarkData.BackColor, _bgColor, arcArgs, true);
            BorderTool.DrawArcBorder(_g, markRect, theMarkData.BackColor, arcArgs, true);


            // 绘制文字
            using (SolidBrush b = new SolidBrush(theMarkData.ForeColor))
            {
                _g.DrawString(this.MarkTip,
                    theMarkData.Font,
                    b,
                    new Point(x + theMarkData.TextOffsetX, y + theMarkData.TextOffsetY));
            }


        }

        /// <summary>
        /// Drawn to the left of the text when set; its drawn size comes from IconWidth, not from
        /// the image.
        /// </summary>
        private Image m_icon = null;
        public Image Icon
        {
            get
            {
                return m_icon;
            }
            set
            {
                this.m_icon = value;
            }
        }

        private int m_iconWidth = 0;
        public int IconWidth
        {
            get
            {
                return m_iconWidth;
            }
            set
            {
                this.m_iconWidth = value;
            }
        }

        /// <summary>
        /// Both color sets are applied to the label and the control before Status changes, and
        /// Refresh repaints at once so the paint handler sees the new Status.
        /// </summary>
        public void SetStatus(bool _isClick)
        {
            if (_isClick == false)
            {
                this.lblText.ForeColor = this.ItemForeColor;
                this.BackColor = this.ItemBackColor;
            }
            else
            {
                this.lblText.ForeColor = this.SelectedForeColor;
                this.BackColor = this.SelectedBackColor;
            }
            m_status = _isClick;
            this.Refresh();
        }

        #endregion

        /// <summary>
        /// Copied from the owner by RefreshItem; selects the underline style in the paint handler.
        /// </summary>
        private bool m_isDownLineStyle = false;
        /// <summary>
        /// 是否为下方线显示样式
        /// </summary>
        public bool IsDownLineStyle
        {
            get
            {
                return this.m_isDownLineStyle;
            }
            set
            {
                this.m_isDownLineStyle = value;
            }
        }

    }
}
