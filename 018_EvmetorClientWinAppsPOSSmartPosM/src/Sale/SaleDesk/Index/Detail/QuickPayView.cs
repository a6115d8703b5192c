using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WinControls.Default.CheckBoxList;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.Detail
{
    /// <summary>
    /// 桌台明细下方的快捷结账条：本店可见的收银方式（含现金）各一块，点选一块以该 CheckBoxEx 为 sender 触发 OnItemClick
    /// </summary>
    public class QuickPayView : UserControl
    {
        private IWin32Window m_mainForm;
        public CheckBoxListEx ckList = new CheckBoxListEx();

        public event EventHandler OnItemClick;

        public QuickPayView(IWin32Window _mainForm)
        {
            m_mainForm = _mainForm;
            ckList.Dock = DockStyle.Fill;
            ckList.BackColor = System.Drawing.Color.White;
            ckList.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            ckList.DisplayMember = "PayModeName";
            ckList.ValueMember = "PayModeCode";
            ckList.StatusMember = "";
            ckList.StatusTrueValue = "";
            ckList.StatusFalseValue = "";
            ckList.ItemMargin = new Padding(5);
            ckList.ItemWidth = 105;
            ckList.ItemHeight = 60;
            ckList.ItemCursor = Cursors.Hand;
            ckList.IsOnlySelectOne = true;
            ckList.IsIgnoreChecked = true;
            ckList.ItemClick = (sender, e) => OnItemClick?.Invoke(sender, e);
            this.Controls.Add(ckList);
        }

        /// <summary>
        /// 当前订单
        /// </summary>
        public SaleOrderData SaleOrder { get; set; }

        /// <summary>
        /// 快捷结账的收银方式
        /// </summary>
        public List<PayModeData> PayModeList { get; private set; }

        /// <summary>
        /// 载入本店可见的收银方式；同收银界面的收银方式（PayListView），现金也列出
        /// </summary>
        public void LoadData()
        {
            string[] _arr = new string[] { "SXP_ALI", "SXP_WX", "MEITUAN", "SXP_UNIONPAY", "ELEMEORDER", "ODD", "SYT", "SSWR", "MIANDAN", "BT" };
            PayModeList = SystemParmProxy.payModeDataList.Where(x => !_arr.Contains(x.PayModeCode) && x.IsVisible.ToLower() == "true" && x.TenantId == 0).ToList();
            ckList.DataSource = PayModeList;
            ckList.Create();
        }
    }
}
