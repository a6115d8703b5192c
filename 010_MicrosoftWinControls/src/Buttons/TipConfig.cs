/*
 * Holds the settings for a badge drawn on a ButtonEx: the count, foreground and background
 * colours, font, corner radius and X/Y offsets. Count is the only property whose setter does more
 * than store a value. After storing the new count it asks the parent button to refresh, when a
 * parent exists. Setting any other property only updates the field, so the change shows up at the
 * button's next repaint. The NotifyParentProperty attribute on Count tells the WinForms designer
 * to refresh the parent property when Count changes.
 */
using System.ComponentModel;
using System.Drawing;
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.Default.Buttons
{
    /// <summary>
    /// 角标
    /// </summary>
    public class TipConfig : PropertyBase
    {
        /// <summary>
        /// Owning button that Count asks to repaint. It may be null, and then count changes are
        /// stored without any repaint.
        /// </summary>
        private ButtonEx m_parent;

        /// <summary>
        /// 徽标数值
        /// </summary>
        private int m_count = 0;

        /// <summary>
        /// 前景色
        /// </summary>
        private Color m_foreColor = Color.White;

        /// <summary>
        /// 背景颜色
        /// </summary>
        private Color m_backColor = Color.FromArgb(203, 72, 72);

        /// <summary>
        /// 字体
        /// </summary>
        private Font m_font = new Font("微软雅黑", 9f);

        /// <summary>
        /// 圆角弧度。
        /// </summary>
        private int m_radius = 8;

        /// <summary>
        /// 相对于单元格的坐标X偏移值，负数向左偏移，正数向右偏移
        /// </summary>
        private int m_offseX = 0;

        /// <summary>
        /// 相对于单元格的坐标Y偏移值
        /// </summary>
        private int m_offsetY = 0;

        /// <summary>
        /// A null parent is accepted, because Count checks the parent for null before calling
        /// Refresh.
        /// </summary>
        public TipConfig(ButtonEx _parent)
        {
            m_parent = _parent;
        }

        /// <summary>
        /// 获取或设置 徽标数值。
        /// </summary>
        [NotifyParentProperty(true)]
        public int Count
        {
            get { return m_count; }
            set {
                // The value is stored before Refresh so the repaint reads the new count. Zero and
                // negative values are accepted as they are.
                m_count = value;
                if (m_parent != null)
                {
                    m_parent.Refresh();
                }
                
            }
        }

        /// <summary>
        /// 前景色
        /// </summary>
        public Color ForeColor
        {
            get { return m_foreColor; }
            // Unlike Count, no refresh is requested, so a new colour shows up only when the button
            // is next painted.
            set { m_foreColor = value; }
        }

        /// <summary>
        /// 背景色
        /// </summary>
        public Color BackColor
        {
            get { return m_backColor; }
            set { m_backColor = value; }
        }

        /// <summary>
        /// 字体类型
        /// </summary>
        public Font Font
        {
            get { return m_font; }
            // Each TipConfig creates its own default Font. The setter only replaces the reference.
            set { m_font = value; }
        }

        /// <summary>
        ///  获取或设置圆角弧度。
        /// </summary>
        public int Radius
        {
            get { return m_radius; }
            set { m_radius = value; }
        }

        /// <summary>
        /// 相对于单元格的坐标X偏移值，负数向左偏移，正数向右偏移
        /// </summary>
        public int OffseX
        {
            // Sign rule as for the field: for example, -4 moves the badge 4 pixels left of its
            // default position.
            get { return m_offseX; }
            set { m_offseX = value; }
        }

        /// <summary>
        /// 相对于单元格的坐标Y偏移值
        /// </summary>
        public int OffsetY
        {
            get { return m_offsetY; }
            set { m_offsetY = value; }
        }
    }
}
