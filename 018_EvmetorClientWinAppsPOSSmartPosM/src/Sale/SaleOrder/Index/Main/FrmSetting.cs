/*
 * Shows a settings popup whose body depends on the source type passed to the constructor. LoadData
 * picks the panel by that type, builds it on the first call, docks it into pContent and asks it to
 * load its values. The close button only hides the form, so the same instance and its panel can be
 * shown and reloaded again.
 */
using System;
using System.Windows.Forms;
using Microsoft.WinControls.Base;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SysBase.Com;


namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Main
{
    public partial class FrmSetting : FlatPopupBase
    {
        private string m_fromType = "MeiTuan";
        public FrmSetting(string fromType)
        {
            InitializeComponent();     
            m_fromType = fromType;

        }
        private UserControl m_detail;
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
        #region Private Events
        private void buttons_click(object sender, EventArgs e)
        {
            switch ((sender as Control).Name)
            {
                case "btnClose":
                    // Hiding instead of closing keeps the form and its loaded panel alive for
                    // later reuse.
                    this.Hide();
                    break;
            }
        }


        #endregion

        #region Public Methods
        /// <summary>
        /// Only "Wct" is handled; any other value, null included, gets false and the content area
        /// stays empty.
        /// </summary>
        public bool LoadData()
        {
            switch (m_fromType)
            {
                case "Wct":
                    return WctLoadData();
            }
            return false;
        }

        private bool WctLoadData()
        {
            // The panel is created once and kept, so repeated LoadData calls refresh the same
            // WctSetting rather than adding new controls to pContent.
            if (m_detail == null)
            {
                m_detail = new WctSetting();
                m_detail.Dock = DockStyle.Fill;
                pContent.Controls.Add(m_detail);
            }
            WctSetting d = m_detail as WctSetting;
             if (d == null)
                return false;

            return d.LoadData();
        }
        #endregion
        
    }
}
