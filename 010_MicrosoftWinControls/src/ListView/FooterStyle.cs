/*
 * Serializable set of footer appearance settings for the list view: page button style, border,
 * colours, font, height and two display switches, with defaults set in the field initializers.
 * Most setters save the old value, store the new one, then pass both to NotifyParent from
 * PropertyBase. The owner is therefore told of each change only after the field already holds the
 * new value. IsShowSelectAllButton and ButtonOY only store their value and raise nothing.
 */
using System;
using Microsoft.WinControls.Base;
using System.Drawing;

namespace Microsoft.WinControls.Default.ListView
{
    [Serializable]
    public class FooterStyle : PropertyBase
    {
        #region 定义字段属性

        private PageButtonStyle m_pageButtonStyle = PageButtonStyle.ArrowLarger;
        public PageButtonStyle PageButtonStyle
        {
            get { return m_pageButtonStyle; }
            set
            {
                // The old value is captured before the overwrite so NotifyParent receives both;
                // swapping these two lines would pass the new value twice.
                PageButtonStyle oldValue = m_pageButtonStyle;
                m_pageButtonStyle = value;
                NotifyParent(oldValue, value);
            }
        }

        private BorderStyle m_borderSytle = BorderStyle.Solid;
        public BorderStyle BorderSytle
        {
            get { return m_borderSytle; }
            set
            {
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
        /// The 9 is an em size in points, the unit this Font constructor uses when none is given;
        /// each FooterStyle instance creates its own Font object.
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
        /// Footer height defaults to 45; setting it notifies the parent with the old and new
        /// height.
        /// </summary>
        private int m_height = 45;        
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

        private Color m_buttonForeColor = SystemColors.ControlText;
        public Color ButtonForeColor
        {
            get { return m_buttonForeColor; }
            set
            {
                Color oldValue = m_buttonForeColor;
                m_buttonForeColor = value;
                NotifyParent(oldValue, value);
            }
        }

        private Color m_labelForeColor = SystemColors.ControlText;
        public Color LableForeColor
        {
            get { return m_labelForeColor; }
            set
            {
                Color oldValue = m_labelForeColor;
                m_labelForeColor = value;
                NotifyParent(oldValue, value);
            }
        }

        /// <summary>
        /// Off by default; toggling it notifies the parent with the old and new flag.
        /// </summary>
        private bool m_isShowPageSummary = false;
        public bool IsShowPageSummary 
        {
            get { return m_isShowPageSummary; }
            set
            {
                bool oldValue = m_isShowPageSummary;
                m_isShowPageSummary = value;
                NotifyParent(oldValue, value);
            }
        }

        private bool m_isShowSelectAllButton = false;
        /// <summary>
        /// Unlike the settings above, this setter and ButtonOY's only store the value; no
        /// NotifyParent call is made, so a change here produces no notification.
        /// </summary>
        public bool IsShowSelectAllButton 
        {
            get { return m_isShowSelectAllButton; }
            set { m_isShowSelectAllButton = value; }
        }

        private int m_buttonOY = 0;
        public int ButtonOY
        {
            get { return m_buttonOY; }
            set { m_buttonOY = value; }
        }

        #endregion
    }
}
