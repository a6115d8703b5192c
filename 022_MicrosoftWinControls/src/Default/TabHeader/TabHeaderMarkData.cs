/*
 * Settings for the mark drawn at a tab's top-right corner, shared by every bar through
 * TabHeaderControl.MarkData. TipStyle decides which fields matter. The triangle style uses
 * IndentX, IndentY and the text offsets. The circle style uses Raduis, OffsetX, OffsetY and the
 * border settings. The colors and Font apply to both styles.
 */
using System.Drawing;

namespace Microsoft.WinControls.Default.TabHeader
{
    /// <summary>
    /// 选项卡右上角标记数据
    /// </summary>
    public class TabHeaderMarkData
    {
        /// <summary>
        /// Width of the triangle mark's box; its left edge sits at the label width minus this
        /// value, e.g. 130 - 30 = 100.
        /// </summary>
        int m_indentX = 30;
        /// <summary>
        /// 所占矩形宽度
        /// </summary>
        public int IndentX
        {
            get
            {
                return this.m_indentX;
            }
            set
            {
                this.m_indentX = value;
            }
        }

        int m_indentY = 30;
        /// <summary>
        /// 所占矩形高度
        /// </summary>
        public int IndentY
        {
            get
            {
                return this.m_indentY;
            }
            set
            {
                this.m_indentY = value;
            }
        }

        /// <summary>
        /// Offset of the mark text from the box's top-left corner; with the defaults the text
        /// starts 12 pixels right of it and 3 below.
        /// </summary>
        int m_textOffsetX = 12;
        /// <summary>
        /// 标记文本的水平偏移量
        /// </summary>
        public int TextOffsetX
        {
            get
            {
                return this.m_textOffsetX;
            }
            set
            {
                this.m_textOffsetX = value;
            }
        }

        int m_textOffsetY = 3;
        /// <summary>
        /// 标记文本的垂直偏移量
        /// </summary>
        public int TextOffsetY
        {
            get
            {
                return this.m_textOffsetY;
            }
            set
            {
                this.m_textOffsetY = value;
            }
        }

        Color m_foreColor = Color.White;
        /// <summary>
        /// 标记文本的颜色
        /// </summary>
        public Color ForeColor
        {
            get
            {
                return m_foreColor;
            }
            set
            {
                m_foreColor = value;
            }
        }

        /// <summary>
        /// Fill color of the mark; the triangle style also uses it for the mark's border.
        /// </summary>
        Color m_backColor = Color.Green;
        /// <summary>
        /// 标记的背景色
        /// </summary>
        public Color BackColor
        {
            get
            {
                return m_backColor;
            }
            set
            {
                m_backColor = value;
            }
        }

        /// <summary>
        /// Each instance creates its own Font object.
        /// </summary>
        Font m_font = new Font("Arial", 9);
        /// <summary>
        /// 标记文本的字体
        /// </summary>
        public Font Font
        {
            get
            {
                return this.m_font;
            }
            set
            {
                this.m_font = value;
            }
        }

        /// <summary>
        /// Passed with BorderColor to IconProvider.DrawCircleTip, so it applies to the circle style
        /// only.
        /// </summary>
        int m_borderWidth = 0;
        /// <summary>
        /// 标记边框宽度
        /// </summary>
        public int BorderWidth
        {
            get
            {
                return this.m_borderWidth;
            }
            set
            {
                this.m_borderWidth = value;
            }
        }

        Color m_borderColor = Color.Empty;
        /// <summary>
        /// 标记边框颜色
        /// </summary>
        public Color BorderColor
        {
            get
            {
                return this.m_borderColor;
            }
            set
            {
                this.m_borderColor = value;
            }
        }

        /// <summary>
        /// Circle radius; the circle's box is a square of side 2 * Raduis, 20 by 20 with the
        /// default.
        /// </summary>
        int m_raduis = 10;
        /// <summary>
        /// 指定圆形的半径
        /// </summary>
        public int Raduis
        {
            get
            {
                return this.m_raduis;
            }
            set
            {
                this.m_raduis = value;
            }
        }

        /// <summary>
        /// Added to the circle's x; the box's right edge lands at the label's Right + OffsetX - 1,
        /// so values above 1 push it past the label's edge.
        /// </summary>
        int m_offsetX = 0;
        /// <summary>
        /// 相对于区域右上角X偏移量
        /// </summary>
        public int OffsetX
        {
            get { return this.m_offsetX; }
            set { this.m_offsetX = value; }
        }
        /// <summary>
        /// Added to the circle's y, measured from the label's top; positive values move the circle
        /// down.
        /// </summary>
        int m_offsetY = 0;
        /// <summary>
        /// 相对于区域右上角Y偏移量
        /// </summary>
        public int OffsetY
        {
            get { return this.m_offsetY; }
            set { this.m_offsetY = value; }
        }

        /// <summary>
        /// 关联的控件
        /// </summary>
        public TabHeaderBar LinkCtrl { get; set; }

    }
}
