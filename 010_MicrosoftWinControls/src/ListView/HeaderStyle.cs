/*
 * Serializable set of header appearance settings for the list view, built on PropertyBase like
 * FooterStyle. BorderSytle, BorderColor, BackColor, Font and Height store the new value and then
 * pass the old and new values to NotifyParent. BorderOffsetY, ForeColor and Align only store their
 * value, so changing them sends no notification.
 */
using System;
using System.Drawing;
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.Default.ListView
{
    /// <summary>
    /// 标题栏的设置
    /// </summary>
    [Serializable]
    public class HeaderStyle : PropertyBase    
    {
        private BorderStyle m_borderSytle = BorderStyle.Solid;
        public BorderStyle BorderSytle
        {
            get { return m_borderSytle; }
            set
            {
                // Captured before the overwrite so NotifyParent gets the previous value; the same
                // pattern repeats in each notifying setter below.
                BorderStyle oldValue = m_borderSytle;
                m_borderSytle = value;
                NotifyParent(oldValue, value);
            }
        }

        private Color m_borderColor = Color.FromArgb(200, 200, 200);
        public Color BorderColor
        {
            get { return m_borderColor; }
            set
            {
                Color oldValue = m_borderColor;
                m_borderColor = value;
                NotifyParent(oldValue, value);
            }
        }

        private int m_borderOffsetY = 0;
        public int BorderOffsetY
        {
            get { return m_borderOffsetY; }
            set { m_borderOffsetY = value; }
        }

        private Color m_foreColor = Color.White;
        public Color ForeColor
        {
            get { return m_foreColor; }
            set { m_foreColor = value; }
        }

        private Color m_backColor = Color.White;
        public Color BackColor
        {
            get { return m_backColor; }
            set
            {
                Color oldValue = m_backColor;
                m_backColor = value;
                NotifyParent(oldValue, value);
            }
        }

        /// <summary>
        /// Each instance allocates its own 9-point Font when it is constructed.
        /// </summary>
        private Font m_font = new Font("宋体", 9);
        public Font Font
        {
            get { return m_font; }
            set
            {
                Font oldValue = m_font;
                m_font = value;
                NotifyParent(oldValue, value);
            }
        }

        /// <summary>
        /// Near by default, the leading edge of the text direction in StringAlignment terms.
        /// </summary>
        private StringAlignment m_align = StringAlignment.Near;
        public StringAlignment Align
        {
            get { return m_align; }
            set { m_align = value; }
        }

        /// <summary>
        /// Header height defaults to 40; setting it notifies the parent with the old and new
        /// height.
        /// </summary>
        private int m_height = 40;
        public int Height
        {
            get { return m_height; }
            set 
            {
                int old = m_height;
                m_height = value;
                NotifyParent(old, value);
            }
        }
    }
}
