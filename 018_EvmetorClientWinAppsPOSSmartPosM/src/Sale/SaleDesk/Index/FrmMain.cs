/*
 * Hosts the sale desk screen: on load it builds a DefaultView that fills the form, then sends
 * navigation keys and function shortcuts to that view's desk list, left panel and footer. A
 * FrmMainProcessor made in the constructor holds the Bean data and does the SelectInit work.
 * Showing the form starts the desk list's periodic refresh, hiding it stops that refresh, and
 * resizing redraws the desk list. It also maintains the shared item list in SystemParmProxy:
 * initdish loads it when it is empty, and InitSellOffData overwrites item limits from stored
 * sell-off records. defaultView stays null until OnLoad, so members that use it without a check
 * need the form loaded first.
 */
#region using

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SellOff;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.ViewDefault;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

#endregion

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index
{
    public partial class FrmMain : FrmBaseChild
    {
        public bool IsInited { get; set; } // 是否isload

        /// <summary>
        /// OnKeyDown compares this to "2": then up, down and page keys go to the default view and
        /// left/right are ignored; any other value sends all of them to the desk list.
        /// </summary>
        public String CurDg { get; set; } //  当前DG

        public DefaultView defaultView;

        private FrmMainProcessor processor;

        public FrmMain()
        {
            InitializeComponent();
            processor = new FrmMainProcessor(this);
        }

        public CheckBox ckAutoRefresh
        {
            get
            {
                // Chooses by primary screen working-area width, so a 1920-pixel-wide area uses the
                // desk list's checkbox, while exactly 1680 or less uses the left panel's.
                return Screen.PrimaryScreen.WorkingArea.Width > 1680
                    ? defaultView.deskList.ckAutoRefresh
                    : defaultView.detail.leftPanel.ckAutoRefresh;
            }
        }

        public bool IsAutoRefresh
        {
            get { return false; }
            // Setting the value ticks or unticks the active checkbox and starts or stops the desk
            // list refresh to match.
            set
            {
                ckAutoRefresh.Checked = value;
                if (value)
                {
                    defaultView.deskList.StartRefresh();
                }
                else
                {
                    defaultView.deskList.StopRefresh();
                }
            }
        }

        public FrmMainBean Bean
        {
            get { return processor.Bean; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
        }
        public void Mainrefresh()
        {
            // SelectInit runs first; initdish then reloads items only if the shared list is null
            // or empty.
            processor.SelectInit();
            this.initdish();//初始化菜品数据
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Resizing can happen before OnLoad creates the view, so the null check keeps this
            // from failing.
            if (defaultView != null)
            {
                defaultView.deskList.RefreshDeskList(false);
            }
            this.Refresh();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (defaultView == null) return;
            if (Visible)
            {
                defaultView.deskList.StartRefresh();
                defaultView.detail.footer.InitData();
            }
            else
            {
                defaultView.deskList.StopRefresh();
                // Clearing the search box means the desk list opens unfiltered the next time the
                // form is shown.
                defaultView.deskList.wsSearch.Text = "";
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The key is logged before the base handler runs.
            GLog.Instance.WriteLog(string.Format("点击[{0}]键盘[{1}]", "SaleDesk.Index.FrmMain", e.KeyCode.ToString()), GLogEnum.debug);

            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Up:
                case Keys.Down:
                    if (CurDg == "2")
                    {
                        this.defaultView.ProcessKey(e);
                    }
                    else
                    {
                        defaultView.deskList.ProcessKey(e);
                    }
                    break;
                case Keys.Left:
                case Keys.Right:
                    if (CurDg != "2")
                        defaultView.deskList.ProcessKey(e);
                    break;
            }
        }
        /// <summary>
        /// 初始化菜品数据（如果为空初始化，不为空则不在重新初始化
        /// 如果需要初始化，请将SystemParm.itemDataList赋值为空）
        /// </summary>
        public void initdish()
        {
            if (SystemParmProxy.itemDataList==null||SystemParmProxy.itemDataList.Count < 1)
            {
                SystemParmProxy.SetItemDataList();
            }
        }
        /// <summary>
        /// 初始化估清数据
        /// </summary>
        public void InitSellOffData()
        {
            SellOffDao dao = new SellOffDao();
            SellOffQuery query = new SellOffQuery();
            // Asks for this tenant's sell-off records, with qty set to 0 in the query.
            query.qty = 0;
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            SQLResult<List<SellOffData>> result = dao.Select(query);
            // Needs itemDataList already loaded, for example by initdish. Every item with
            // LimitQuantity of 0 or more is reset to -999 first, so an item whose record has gone
            // does not keep an old limit.
            var listitemdata = SystemParmProxy.itemDataList.Where(x => x.LimitQuantity >=0).ToList<ItemData>();
            //将原有的估清数据改为估清数据设置为完毕
            if (listitemdata != null && listitemdata.Count()>0)
            {
                foreach (var item in listitemdata)
                {
                    item.LimitQuantity =(decimal)- 999;
                }
            }
            foreach (SellOffData _item in result.Data)
            {
                // Only the first item with a matching ItemId gets the record's value. For example,
                // an item at limit 5 with no record ends at -999, and an item whose record has
                // RemainQuantity 3 ends at 3.
                var listitemdata2 = SystemParmProxy.itemDataList.Where(x => x.ItemId == _item.ItemId).ToList<ItemData>();
                if (listitemdata2 != null && listitemdata2.Count>0)
                {
                    listitemdata2[0].LimitQuantity = _item.RemainQuantity;
                }
            }
        }
        private void InitFace()
        {
            // The field and the local variable point to the same new view; other members reach it
            // through the field.
            var defaultView = this.defaultView = new DefaultView(this);
            defaultView.Dock = DockStyle.Fill;
            Controls.Add(defaultView);
            defaultView.BringToFront();
            defaultView.InitFace();
            // Handles pending window messages so the new view can lay out and paint before OnLoad
            // returns.
            Application.DoEvents();
        }

        #region 处理快捷键

        /// <summary>
        /// Most shortcuts send a button name to the left panel's DispatchAction. Bill goes to the
        /// footer's btnAccount, and WX, ZFB and SXP call footer.Pay with that code. Any other key
        /// does nothing here.
        /// </summary>
        protected override void CustomProcessShortCut(FunctionKeys func)
        {
            GLog.Instance.WriteLog(string.Format("处理本页面特殊快捷键[{0}]:{1}", func, "SaleDesk.Index.FrmMain"), GLogEnum.debug);
            switch (func)
            {
                case FunctionKeys.AddOrder:
                    defaultView.detail.leftPanel.DispatchAction("btnDiscount");
                    break;
                case FunctionKeys.ProBill: // 打印
                    defaultView.detail.leftPanel.DispatchAction("btnPrint");
                    break;
                case FunctionKeys.OpenDesk: // 开台
                    defaultView.detail.leftPanel.DispatchAction("btnAdd");
                    break;
                case FunctionKeys.CopyDesk: // 加菜
                    defaultView.detail.leftPanel.DispatchAction("btnAddOrder");
                    break;
                case FunctionKeys.TurnDesk: // 转桌
                    defaultView.detail.leftPanel.DispatchAction("btnTransferDesk");
                    break;
                case FunctionKeys.Del: // 清台
                    defaultView.detail.leftPanel.DispatchAction("btnClear");
                    break;
                case FunctionKeys.Bill: // 结账
                    defaultView.detail.footer.DispatchAction("btnAccount");
                    break;
                case FunctionKeys.WX:
                    defaultView.detail.footer.Pay("WX");
                    break;
                case FunctionKeys.ZFB:
                    defaultView.detail.footer.Pay("ZFB");
                    break;
                case FunctionKeys.SXP:
                    defaultView.detail.footer.Pay("SXP");
                    break;
            }
        }

        #endregion
    }
}
