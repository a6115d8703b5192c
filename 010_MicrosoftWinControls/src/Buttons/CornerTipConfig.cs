/*
 * Holds the look and number of a small corner tip on a ButtonEx: colours, a bold 9-point font,
 * size, offsets, a MinValue and a Value. Every property is a plain field store except Value, whose
 * setter asks the owning button to redraw. Changing only the style properties therefore leaves the
 * button showing the old look until it next repaints for another reason.
 */
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.Default.Buttons
{
    public class CornerTipConfig : PropertyBase
    {
        /// <summary>
        /// The parent may be null. In that case Value is still stored but triggers no refresh.
        /// </summary>
        public CornerTipConfig(ButtonEx _parent)
        {
            m_parent = _parent;
        }

        ButtonEx m_parent;
        Color m_foreColor = Color.White ;
        Color m_backColor = Color.FromArgb(203, 72, 72);
        Font m_font = new Font("微软雅黑", 9, FontStyle.Bold);
        int m_width = 25, m_height = 20;

        int m_offseX = 0, m_offsetY = 0;

        /// <summary>
        /// MinValue starts at 99 and Value at 0. Neither setter checks a range or the order between
        /// the two.
        /// </summary>
        int m_minValue = 99;
        int m_value = 0;

        public Color ForeColor
        {
            set { m_foreColor = value; }
            get { return m_foreColor; }
        }
        public Color BackColor
        {
            set { m_backColor = value; }
            get { return m_backColor; }
        }
        public Font Font
        {
            set { m_font = value; }
            get { return m_font; }
        }

        public int OffseX
        {
            set { m_offseX = value; }
            get { return m_offseX; }
        }

        public int OffsetY
        {
            set { m_offsetY = value; }
            get { return m_offsetY; }
        }

        public int Width
        {
            set { m_width = value; }
            get { return m_width; }
        }
        public int Height
        {
            set { m_height = value; }
            get { return m_height; }
        }

        public int MinValue
        {
            set { m_minValue = value; }
            get { return m_minValue; }
        }
        public int Value
        {
            set
            {
                m_value = value;
                if (m_parent != null)
                {
                    m_parent.Refresh();
                }
            }
            get { return m_value; }
        }
    }
}
