/*
 * Appearance settings for a numeric spinner drawn inside a grid cell, attached to a column through
 * SetNumericSpinner. They cover border, foreground, background and hover colours, border width,
 * two radii, X/Y offsets, a glyph pen width, display text and font. Every setter stores its value
 * without validation and without requesting a repaint, so drawing code sees a change only when it
 * next reads these properties. Each instance creates its own default Font.
 */
using System.Drawing;

namespace Microsoft.WinControls
{
    public class NumericSpinnerData
    {
        /// <summary>
        /// 绘制父控件的背景颜色
        /// </summary>
        private Color m_parentColor;

        /// <summary>
        /// 边框颜色
        /// </summary>
        private Color m_borderColor = Color.FromArgb(200, 200, 200);

        /// <summary>
        /// 边框宽度
        /// </summary>
        private int m_borderWidth = 2;

        /// <summary>
        /// 前景颜色
        /// </summary>
        private Color m_foreColor = Color.FromArgb(70, 70, 70);

        /// <summary>
        /// 背景颜色
        /// </summary>
        private Color m_backColor = Color.FromArgb(235, 235, 235);

        /// <summary>
        ///  鼠标悬停时前景的颜色
        /// </summary>
        private Color m_mouseOverForeColor = Color.FromArgb(70, 70, 70);

        /// <summary>
        /// 鼠标悬停时背景颜色
        /// </summary>
        private Color m_mouseOverBackColor = SystemColors.Control;

        /// <summary>
        /// 圆角幅度。
        /// </summary>
        private int m_radius = 12;

        /// <summary>
        /// 点击区域圆之幅度。
        /// </summary>
        private int m_clickRadius = 16;

        /// <summary>
        /// 图标偏移距离，负数表示向左偏移，正数表示向右偏移
        /// </summary>
        private int m_offsetX = 8;

        /// <summary>
        /// 垂直偏移，默认不偏移
        /// </summary>
        private int m_offsetY = 0;

        /// <summary>
        ///  图标颜色
        /// </summary>
        private Color m_charColor = Color.Gray;

        /// <summary>
        ///  图标画笔宽度
        /// </summary>
        private int m_charWidth = 2;

        /// <summary>
        ///  字符文字
        /// </summary>
        private string m_text = "清";

        /// <summary>
        ///  字体类型
        /// </summary>
        private Font m_font = new Font("宋体", 10f);

        /// <summary>
        /// The field has no initializer, so this returns default(Color), which is Color.Empty,
        /// until it is assigned.
        /// </summary>
        public Color ParentColor
        {
            get { return m_parentColor; }
            set
            {
                m_parentColor = value;
            }
        }

        public Color BorderColor
        {
            get { return m_borderColor; }
            set
            {
                m_borderColor = value;
            }
        }

        /// <summary>
        /// Defaults to 2. Zero and negative widths are stored without a check.
        /// </summary>
        public int BorderWidth
        {
            get { return m_borderWidth; }
            set
            {
                m_borderWidth = value;
            }
        }

        public Color ForeColor
        {
            get { return m_foreColor; }
            set
            {
                m_foreColor = value;
            }
        }

        /// <summary>
        /// Defaults to the light grey (235, 235, 235). The hover background is set separately
        /// through MouseOverBackColor.
        /// </summary>
        public Color BackColor
        {
            get { return m_backColor; }
            set
            {
                m_backColor = value;
            }
        }

        public Color MouseOverForeColor
        {
            get { return m_mouseOverForeColor; }
            set
            {
                m_mouseOverForeColor = value;
            }
        }

        /// <summary>
        /// Defaults to SystemColors.Control, which follows the current Windows colour scheme rather
        /// than a fixed RGB value.
        /// </summary>
        public Color MouseOverBackColor
        {
            get { return m_mouseOverBackColor; }
            set
            {
                m_mouseOverBackColor = value;
            }
        }

        /// <summary>
        /// Defaults to 12. It is independent of ClickRadius, which defaults to 16, and neither
        /// setter enforces any relation between the two.
        /// </summary>
        public int Radius
        {
            get { return m_radius; }
            set
            {
                m_radius = value;
            }
        }

        public int ClickRadius
        {
            get { return m_clickRadius; }
            set
            {
                m_clickRadius = value;
            }
        }

        /// <summary>
        /// Defaults to 8, so the glyph starts 8 pixels to the right of its base position unless
        /// this is changed.
        /// </summary>
        public int OffsetX
        {
            get { return m_offsetX; }
            set
            {
                m_offsetX = value;
            }
        }

        /// <summary>
        /// Defaults to 0.
        /// </summary>
        public int OffsetY
        {
            get { return m_offsetY; }
            set { m_offsetY = value; }
        }


        /// <summary>
        /// Defaults to 2. It has no range check.
        /// </summary>
        public int CharWidth
        {
            get { return m_charWidth; }
            set
            {
                m_charWidth = value;
            }
        }

        /// <summary>
        /// A null or empty string is stored as given.
        /// </summary>
        public string Text
        {
            get { return m_text; }
            set
            {
                m_text = value;
            }
        }

        /// <summary>
        /// The setter replaces the per-instance default font reference.
        /// </summary>
        public Font Font
        {
            get { return m_font; }
            set
            {
                m_font = value;
            }
        }
    }
}
