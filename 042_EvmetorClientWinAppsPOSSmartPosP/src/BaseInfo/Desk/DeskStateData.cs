/*
 * Pairs a desk state code with its display text and colour, both looked up through DeskTool from
 * Code on each read, plus a settable font.
 */
using System;
using Microsoft.Common.Extensoin;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using System.Drawing;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk
{
    /// 
    /// 餐台状态
    /// 
    [Serializable()]
    public class DeskStateData
    {
        public DeskStateData()
        {

        }
        private DeskState m_code;
        public DeskState Code
        {
            set { m_code = value; }
            get { return m_code; }
        }
        public String Text
        {
            get { return DeskTool.GetStateText(this.Code); }
        }
        private Font m_font;
        public Font Font
        {
            set { m_font = value; }
            get { return m_font; }
        }
        private Color m_color = Color.Black;
        public Color Color
        {
            // Read-only: the colour comes from DeskTool.GetStateForeColor for the current Code, so
            // it changes whenever Code does.
            get { return DeskTool.GetStateForeColor(this.Code); }
        }
    }
}
