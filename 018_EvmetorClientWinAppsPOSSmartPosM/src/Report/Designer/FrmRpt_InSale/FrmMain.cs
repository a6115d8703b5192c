/*
 * Hosts the in-sale report screen. On load it fills the top panel with a HeaderUC and the main
 * panel with a Main control, and each is given this form. Data comes in through ReloadData, which
 * hands off to FrmMainProcessor. The processor fetches the shift figures and calls back into
 * ShowData, which passes them to Main.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Common;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Report;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.Common;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShift;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Designer.FrmRpt_InSale
{
    /// <summary>
    /// 点菜
    /// </summary>
    public partial class FrmMain : FrmSetBase
    {
        #region --全局变量--
        private HeaderUC headerUC;
        private Main main;       

        private PaginationResult<List<SaleOrderData>> m_pageResult = new PaginationResult<List<SaleOrderData>>();
        /// <summary>
        /// 点菜结果（前端js调用）
        /// </summary>
        public PaginationResult<List<SaleOrderData>> PageResult { get => m_pageResult; set => m_pageResult = value; }

        private FrmMainProcessor processor;
        #endregion

        public FrmMain()
        {
            InitializeComponent();
            // The flag is static, so turning off the cross-thread check applies to every control
            // in the process, not just this form.
            Control.CheckForIllegalCrossThreadCalls = false;
            // The processor keeps this form as its Face so it can call ShowData back.
            processor = new FrmMainProcessor(this);

        }

        #region --1 加载页面--
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
        }

        public override void ReloadData()
        {
            processor.SelectInit();
        }
        #endregion

        /// <summary>
        /// 初始化界面设置
        /// </summary>
        private void InitFace()
        {
            // The header and main controls are built here, not in the constructor, so main stays
            // null until the form has loaded; ShowData therefore needs OnLoad to have run first.
            var uc = headerUC = new HeaderUC(this);
            uc.Dock = DockStyle.Fill;
            this.bannerTop.Controls.Add(uc);
            uc.InitFace();

            var uc2 = main = new Main(this);
            uc2.Dock = DockStyle.Fill;
            this.bannerMain.Controls.Add(uc2);
            uc2.InitFace();
        }

        public void SetEnabled()
        {
        }

        public void ShowData(TransferShiftData _data)
        {
            main.ShowData(_data);
        }

        /// <summary>
        /// 判断当前界面是否存在退款的项目
        /// </summary>
        /// <returns></returns>
        private bool IsExistReturnItem(SaleOrderData _saleOrderData)
        {
            // Returns true when the order is of Return type or its SaleStatus is "1". A null order
            // or a null item list returns false before either is checked.
            if (_saleOrderData == null || _saleOrderData.ItemList == null)
            {
                return false;
            }
            if (_saleOrderData.SaleType == OrderType.Return)
            {
                return true;
            }
            if (_saleOrderData.SaleStatus == "1")
            {
                return true;
            }
            return false;
        }   
    }
}
