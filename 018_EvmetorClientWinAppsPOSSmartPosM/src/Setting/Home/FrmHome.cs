using System;
using System.Drawing;
using System.Windows.Forms;
using ButtonItem = Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Common.ButtonItem;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Home
{
    /// <summary>
    /// 系统设置主面板：按页排列设置项按钮，点击按钮交给 AfterItemClick
    /// </summary>
    public class FrmHome : Form
    {
        private readonly FrmMainProcessor m_processor;

        /// <summary>
        /// 点击设置项后（sender 为被点击的 ButtonItem）
        /// </summary>
        public EventHandler AfterItemClick { get; set; }

        public FrmHome()
        {
            FormBorderStyle = FormBorderStyle.None;
            BackColor = Color.White;
            m_processor = new FrmMainProcessor(this);
            foreach (ButtonItem buttonItem in m_processor.Bean.ButtonItemList)
            {
                buttonItem.EventHandler = ButtonItem_Click;
                Controls.Add(buttonItem);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            m_processor.ShowData(1);
        }

        private void ButtonItem_Click(object sender, EventArgs e)
        {
            if (AfterItemClick != null)
                AfterItemClick(sender, e);
        }
    }
}
