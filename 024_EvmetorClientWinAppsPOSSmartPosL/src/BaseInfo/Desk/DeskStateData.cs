/*
 * Pairs a desk state with a display font. Only Code and Font are stored; Text and Color are
 * computed from Code through DeskTool on every read, so they always match the current state.
 */
using System.Drawing;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Desk
{
    /// <summary>
    /// 桌号状态
    /// </summary>
    [System.Serializable]
    public class DeskStateData
    {
        private DeskState m_code;
        private Font m_font;
        private Color m_color = Color.Black;

        public DeskStateData()
        { 
        }

        /// <summary>
        /// 状态
        /// </summary>
        public DeskState Code
        {
            get { return m_code; }
            set { m_code = value; }
        }

        /// <summary>
        /// 状态文本
        /// </summary>
        public string Text
        {
            // Returns "" for states DeskTool has no label for, such as None.
            get { return DeskTool.GetStateText(Code); }
        }

        /// <summary>
        /// 字型
        /// </summary>
        public Font Font
        {
            get { return m_font; }
            set { m_font = value; }
        }

        /// <summary>
        /// 颜色
        /// </summary>
        public Color Color
        {
            // Computed from Code, not read from m_color. For example, Free gives RGB(75, 75, 75)
            // and Using gives White.
            get { return DeskTool.GetStateForeColor(Code); }
        }
    }
}
