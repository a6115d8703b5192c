/*
 * Shows a horizontal row of order-status tabs above an order list and keeps their counts current.
 * ResetDataSource builds the tab set from the list's source code via CreateStatusOptions, then
 * selects the first tab and stores it as the current data. GetStateValues and GetPayState map that
 * current tab to state codes and a pay state. SelectCount_All fetches orders, RefreshDictionary
 * tallies them per tab name into m_dictStateCount, and SelectCount_Finished adds the offline
 * finished count; GetItemContent then paints those counts into the tab labels. Badge counts travel
 * separately in StatusData.TipCount, set by RefreshUnReceiveCount and RefreshCount(pairs), which
 * reload the order list when the current tab's count changes.
 */
using Microsoft.Common;
using Microsoft.WinControls;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.CheckBoxList;
using Microsoft.WinControls.Default.ListView;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Tipcount;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SysBase;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Linq;
using FromType = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.OrderFromType;


namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Main.StatusPanel
{
    public partial class StatusPanel : UserControl
    {
        FrmMain mainForm;
        ViewDefault.DefaultView view;
        OrderList orderList;                //订单列表控件
        string m_sourceCode;                //数据来源

        /// <summary>
        /// 当前数据
        /// </summary>
        private StatusData m_currentData = null;

        //订单列表操作代理
        SaleOrderProxy orderProxy = new SaleOrderProxy();

        bool m_isProcessing = false;        //是否正在处理
        int m_timerCount = 0;               //定时器计数

        /// <summary>
        /// Per-tab counts keyed by tab name, read by GetItemContent at paint time;
        /// RefreshDictionary replaces the whole dictionary and SelectCount_Finished then adds the
        /// "finished" key, so tabs with no key, such as "selfTake" or "allonline", show plain text.
        /// </summary>
        Dictionary<string, int> m_dictStateCount = new Dictionary<string, int>();
        public StatusPanel(FrmMain _mainForm, ViewDefault.DefaultView _view, OrderList _orderList)
        {
            InitializeComponent();

            mainForm = _mainForm;
            view = _view;
            orderList = _orderList;
        }

        /// <summary>
        /// 当前数据
        /// </summary>
        public StatusData CurrentData
        {
            get { return m_currentData; }
            set { m_currentData = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // InitFace reads orderList.SourceCode through ResetDataSource, so the order list given
            // to the constructor must be in place before load.
            InitFace();
        }

        private void timerRefreshData_tick(object sender, EventArgs e)
        {
            // On each tick the order list is reloaded only if the shared cache flag asks for it,
            // and the flag is cleared afterwards so one request causes one reload.
            if (LocalDALCacheData.Instance.IsReFreshSourceList)
            {
                orderList.SelectData();
                LocalDALCacheData.Instance.IsReFreshSourceList = false;
            }
        }

        /// <summary>
        /// 选中事件
        /// </summary>
        public EventHandler AfterChecked;

        /// <summary>
        /// 选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cksStatus_afterChecked(object sender, EventArgs e)
        {
            // Each tab's Data is the StatusData bound through DataSource, so the cast recovers the
            // tab the user picked; it becomes the current data read by GetStateValues and
            // GetPayState.
            var data = (sender as CheckBoxEx).Data as StatusData;
            m_currentData = data;
            // Cart cell items are disabled while the finished tab is selected and enabled again
            // for every other tab.
            if (data.Name == "finished")
            {
                //当打开已结束订单时
                view.detail.scanDetail.cartList.SetCellItemEnable(false);
            }
            else
            {
                view.detail.scanDetail.cartList.SetCellItemEnable(true);
            }
            // AfterChecked is raised after the current data is updated, so handlers already see
            // the new tab.
            if (AfterChecked != null)
                AfterChecked(this, e);

            //美团订单，只有点击未接受才清零订单
            if (orderList.SourceCode == nameof(FromType.CandaoMeituan) && LocalDALCacheData.Instance.Takeaway.CandaoChildTip.ContainsKey(data.Name))
            {
                // Only for the CandaoMeituan source and tabs with a Candao tip entry, the tab's
                // tip count is taken off AutoReceiveCount, floored at zero: 5 with a tab count of
                // 2 leaves 3, while a tab count of 5 or 7 sets it to 0.
                if ((LocalDALCacheData.Instance.Takeaway.CandaoChildTip[data.Name].Count) < SysEnvironment.CacheData.AutoReceiveCount)
                {
                    SysEnvironment.CacheData.AutoReceiveCount -= LocalDALCacheData.Instance.Takeaway.CandaoChildTip[data.Name].Count;

                }
                else
                {
                    SysEnvironment.CacheData.AutoReceiveCount = 0;
                }
                // The cached tip and the tab badge are both zeroed, CandaoAllTip is set, and the
                // tabs repaint so the badge disappears.
                LocalDALCacheData.Instance.Takeaway.CandaoChildTip[data.Name].Count = data.TipCount = 0;
                LocalDALCacheData.Instance.Takeaway.CandaoAllTip = true;
                this.tabsStatus.Refresh();
            }

            // Focus returns to the search panel after every tab change.
            orderList.searchPanel.SetFocus();
        }

        /// <summary>
        /// 重置界面
        /// </summary>
        public void ResetFace()
        {
            // The tab strip and its parent are both sized to the strip's preferred width, so the
            // control must already have a parent when this runs.
            this.tabsStatus.Width = this.Parent.Width = this.tabsStatus.PreferredSize.Width;

            this.tabsStatus.Refresh();
        }

        /// <summary>
        /// 获取当前状态数值
        /// </summary>
        /// <param name="_name">状态</param>
        /// <returns></returns>
        public string GetStateValues(string _name = "")
        {
            // With no tab selected there are no state codes, so callers get an empty string.
            if (m_currentData == null)
            {
                return "";
            }

            // An empty or omitted name means the current tab.
            if (String.IsNullOrEmpty(_name))
            {
                _name = m_currentData.Name;
            }

            string stateValues = "";
            // Tab names map to comma-separated state codes; "confirmed", "received" and "selfTake"
            // share one code, "dispatching" and "dispatched" take their code from OrderState, and
            // a name with no case here returns an empty string.
            switch (_name)
            {
                case "all":
                    stateValues = "0,3,5,6,8,9";
                    break;
                case "unReceive":
                    stateValues = "0";
                    break;
                case "confirmed":
                case "received":
                case "selfTake":
                    stateValues = "3";
                    break;
                case "unPay":
                    stateValues = "8,9";
                    break;
                case "refund":
                    stateValues = "15";
                    break;
                case "cancel":
                    stateValues = "5,6";
                    break;
                case "finished":
                    stateValues = "100";
                    break;
                case "dispatching":
                    stateValues = ((int)OrderState.Dispatching).ToString();
                    break;
                case "dispatched":
                    stateValues = ((int)OrderState.Dispatched).ToString();
                    break;
                case "allonline":
                    stateValues = "-1";
                    break;
            }

            return stateValues;
        }

        /// <summary>
        /// 获取当前的支付状态
        /// </summary>
        /// <returns></returns>
        public OrderPayState GetPayState()
        {
            if (m_currentData == null)
            {
                return OrderPayState.Null;
            }
            OrderPayState payState = OrderPayState.Null;
            // Only the cancel and refund tabs narrow the pay state; every other tab yields
            // OrderPayState.Null.
            switch (m_currentData.Name)
            {
                case "cancel":
                    payState = OrderPayState.NotPay;
                    break;
                case "refund":
                    payState = OrderPayState.Refunded;
                    break;
            }
            return payState;
        }

        /// <summary>
        /// 刷新数量
        /// </summary>
        public void RefreshCount()
        {
            // The count query is skipped for the ELM, MeiTuan, CandaoMeituan and WTA sources; for
            // every other source SelectCount_All rebuilds the counts and the tabs repaint.
            if (orderList.SourceCode == nameof(FromType.ELM) || orderList.SourceCode == nameof(FromType.MeiTuan) || orderList.SourceCode == nameof(FromType.CandaoMeituan) || orderList.SourceCode == nameof(FromType.WTA))
            {
                return;
            }
            SelectCount_All();
            tabsStatus.Refresh();

        }

        /// <summary>
        /// 刷新是否接单
        /// </summary>
        /// <param name="_value"></param>
        public void RefreshUnReceiveCount(int _value)
        {
            // The badge goes on the first matching tab: "unReceive", or "received" when the source
            // is "Wct", whose tab set has no unReceive tab.
            foreach (CheckBoxEx item in tabsStatus.Items)
            {
                StatusData data = item.Data as StatusData;
                if (data.Name == "unReceive" || ((data.Name == "received") && this.orderList.SourceCode == "Wct"))
                {
                    data.TipCount = _value;
                    break;
                }
            }
            tabsStatus.Refresh();

            // The check is on the current tab, not the one just updated: the list reloads when its
            // count differs from the last call or a desk order arrived, and LastTipCount is stored
            // afterwards so an unchanged count does not reload again. CurrentData must be set.
            if (CurrentData.LastTipCount != CurrentData.TipCount || LocalDALCacheData.Instance.IsReceivedDeskOrder)
            {
                LocalDALCacheData.Instance.IsReceivedDeskOrder = false;
                orderList.SelectData();

            }
            CurrentData.LastTipCount = CurrentData.TipCount;
        }

        /// <summary>
        /// 刷新数量
        /// </summary>
        /// <param name="pairs"></param>
        public void RefreshCount(Dictionary<string, Tipcount> pairs)
        {
            // Counts are copied for every tab whose name is a key in pairs; tabs without a key
            // keep their previous TipCount.
            foreach (CheckBoxEx item in tabsStatus.Items)
            {
                StatusData data = item.Data as StatusData;
                if (pairs.ContainsKey(data.Name))
                {
                    data.TipCount = pairs[data.Name].Count;
                }

            }
            tabsStatus.Refresh();

            // Same reload rule as in RefreshUnReceiveCount, applied to the current tab after the
            // new counts are in.
            if (CurrentData.LastTipCount != CurrentData.TipCount || LocalDALCacheData.Instance.IsReceivedDeskOrder)
            {
                LocalDALCacheData.Instance.IsReceivedDeskOrder = false;
                orderList.SelectData();
            }
            CurrentData.LastTipCount = CurrentData.TipCount;
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitFace()
        {
            // StatusData.Text becomes the tab label and StatusData.Name its value; IsFullBounds is
            // turned off here although the designer sets it on.
            this.tabsStatus.DisplayMember = "Text";
            this.tabsStatus.ValueMember = "Name";
            this.tabsStatus.IsFullBounds = false;

            //未选中
            this.tabsStatus.ItemBorderColor = Color.FromArgb(201, 201, 201);
            this.tabsStatus.ItemForeColor = Color.FromArgb(40, 40, 40);
            this.tabsStatus.ItemBackColor = Color.White;

            //选中
            this.tabsStatus.SelectedBorderColor = Color.FromArgb(255, 195, 0);
            this.tabsStatus.SelectedForeColor = Color.FromArgb(40, 40, 40);
            this.tabsStatus.SelectedBackColor = Color.FromArgb(255, 195, 0);

            //高亮
            this.tabsStatus.MouseOverForeColor = Color.FromArgb(40, 40, 40);
            this.tabsStatus.MouseOverBackColor = Color.FromArgb(238, 238, 238);

            // RichItems defines the label and badge regions and GetItemContent fills them at paint
            // time; both are set before ResetDataSource creates the tabs.
            this.tabsStatus.RichItems = SetItemContent();
            this.tabsStatus.AfterChecked = this.cksStatus_afterChecked;
            this.tabsStatus.GetItemContentHandler = this.GetItemContent;

            //绑定数据源
            ResetDataSource();

            //初始化界面
            UIAssistor.AsyncCall(this, "ResetFace", null, 50);

            //设置当前处理状态，默认第一项
            this.tabsStatus.SetStauts(0, false, false);
        }

        /// <summary>
        /// Two regions per tab: "Text", which fills the item with the label, and "OrderCount", a
        /// 25-pixel circle at the top-left with white text on semi-transparent red for the badge.
        /// </summary>
        private List<RichLabelItem> SetItemContent()
        {
            List<RichLabelItem> list = new List<RichLabelItem>();
            RichLabelItem item = new RichLabelItem();
            item.Name = "Text";
            item.LabelType = RichLabelType.None;
            item.Dock = ContentItemDockStyle.FillItem;
            item.Font = new Font(this.Font.FontFamily, 12);
            item.ForeColor = Color.FromArgb(75, 75, 75);
            item.SelectedForeColor = item.MouseOverForeColor = Color.FromArgb(40, 40, 40);
            item.BackColor = item.SelectedBackColor = item.MouseOverBackColor = Color.Empty;
            item.DisplayMember = "Text";
            item.Height = 25;
            item.OffsetX = 1;
            item.OffsetY = 0;
            item.TextOffsetX = 0;
            item.IsFillLine = false;
            item.IsDefaultContent = false;
            item.Format = "";
            list.Add(item);

            item = new RichLabelItem();
            item.Name = "OrderCount";
            item.Dock = ContentItemDockStyle.LeftTop;
            item.LabelType = RichLabelType.Circle;
            item.Font = new Font("微软雅黑", 10, FontStyle.Bold);
            item.BorderWidth = 3;
            item.BorderColor = Color.White;
            item.ForeColor = Color.White;
            item.BackColor = Color.FromArgb(200, 255, 50, 50);
            item.Width = 25;
            item.Height = 25;
            item.OffsetX = 0;
            item.OffsetY = 0;
            item.IsDefaultContent = false;
            list.Add(item);

            return list;
        }

        /// <summary>
        /// Called for each region while a tab paints; _item.Name picks the region and _defaultValue
        /// carries the bound text.
        /// </summary>
        private object GetItemContent(Graphics _g, object _caller, RichLabelItem _item, object _bindData, object _defaultValue, int _lineCount)
        {
            StatusData data = _bindData as StatusData;
            Dictionary<string, int> dictionary = m_dictStateCount;
            bool unReceive = data.Name == "unReceive";
            string text = _defaultValue.ToString();

            switch (_item.Name)
            {
                case "Text":
                    // Counts are appended only for tabs other than "all" and "unReceive" and only
                    // when positive: "confirmed" with 3 orders shows 待配送(3), while a count of 0
                    // leaves the text unchanged.
                    if (data.Name != "all" && !unReceive && dictionary.ContainsKey(data.Name))
                    {
                        int count = dictionary[data.Name];
                        if (count > 0)
                        {
                            text += "(" + count + ")";
                        }
                    }
                    break;
                case "OrderCount":
                    // The badge shows TipCount only on the unReceive tab and stays blank elsewhere
                    // or at zero.
                    if (data.Name == "unReceive" && data.TipCount > 0)
                    {
                        text = data.TipCount.ToString();
                    }
                    else
                    {
                        text = "";
                    }
                    break;
            }

            return text;
        }

        public void ResetDataSource()
        {
            // Tabs are rebuilt only when the list's source code differs from the one last built,
            // so repeated calls without a source change do nothing.
            if (orderList.SourceCode == m_sourceCode)
            {
                return;
            }

            string fromType = m_sourceCode = orderList.SourceCode;
            // Scan and the empty source get 125-pixel tabs, all other sources 100.
            this.tabsStatus.ItemWidth = (fromType == "Scan" || fromType == "") ? 125 : 100;

            List<StatusData> list = CreateStatusOptions();
            this.tabsStatus.DataSource = list;
            this.tabsStatus.Create();
            // Every branch of CreateStatusOptions adds at least two entries, so list[0] exists; it
            // becomes the checked tab and the current data before the badge refresh below reads
            // CurrentData.
            m_currentData = list[0];
            this.tabsStatus.SetStauts(0, true, false);

            // The badge is refreshed from the source list's unreceived count only when a source is
            // selected there.
            if (this.orderList.sourceList.CurrentData != null)

                RefreshUnReceiveCount(orderList.sourceList.CurrentData.UnReceiveOrderCount);
        }

        private void RefreshDictionary(List<SaleOrderData> _list)
        {
            // A fresh dictionary replaces the old one, so counts never accumulate across calls;
            // "finished" is left out here and added later by SelectCount_Finished.
            Dictionary<string, int> dictionary = m_dictStateCount = new Dictionary<string, int>();
            dictionary.Add("all", _list.Count);
            dictionary.Add("unReceive", 0);
            dictionary.Add("received", 0);
            dictionary.Add("confirmed", 0);
            dictionary.Add("unPay", 0);
            dictionary.Add("refund", 0);
            dictionary.Add("cancel", 0);
            dictionary.Add("rejected", 0);
            dictionary.Add("dispatching", 0);
            dictionary.Add("dispatched", 0);
            foreach (SaleOrderData item in _list)
            {
                // Cancel and Finished both count as "cancel", Refunded counts only with a Refunded
                // pay state, and any state without a case counts as "unPay".
                switch (item.State)
                {
                    case OrderState.UnReceive:
                        dictionary["unReceive"] = dictionary["unReceive"] + 1;
                        break;
                    case OrderState.Confirmed:
                        dictionary["confirmed"] = dictionary["confirmed"] + 1;
                        break;
                    case OrderState.Refunded:
                        if (item.PayState == OrderPayState.Refunded)
                        {
                            dictionary["refund"] = dictionary["refund"] + 1;
                        }
                        break;
                    case OrderState.Rejected:
                        dictionary["rejected"] = dictionary["rejected"] + 1;
                        break;
                    case OrderState.Dispatching:
                        dictionary["dispatching"] = dictionary["dispatching"] + 1;
                        break;
                    case OrderState.Dispatched:
                        dictionary["dispatched"] = dictionary["dispatched"] + 1;
                        break;
                    case OrderState.Cancel:
                    case OrderState.Finished:
                        dictionary["cancel"] = dictionary["cancel"] + 1;
                        break;
                    default:
                        dictionary["unPay"] = dictionary["unPay"] + 1;
                        break;
                }

                // Every non-UnReceive order also counts as "received", on top of its own tally:
                // UnReceive, Confirmed and Cancel orders give all 3, unReceive 1, confirmed 1,
                // cancel 1 and received 2.
                if (item.State != OrderState.UnReceive)
                {
                    dictionary["received"] = dictionary["received"] + 1;
                }
            }
        }

        private List<StatusData> CreateStatusOptions()
        {
            // The tab set follows the source: Scan or empty, MeiTuan or ELM, Wct, CandaoMeituan or
            // any source containing "Candao", WTA, and a fallback for all others; each list's
            // first entry becomes the default tab.
            string fromType = orderList.SourceCode;
            List<StatusData> list = new List<StatusData>();
            if (fromType == nameof(FromType.Scan) || fromType == "")
            {
                StatusData st = new StatusData();
                st.Name = "unReceive";
                st.Text = "未接单";
                list.Add(st);
                st = new StatusData();
                st.Name = "received";
                st.Text = "已接单";
                list.Add(st);
                st = new StatusData();
                st.Name = "finished";
                st.Text = "已结束";
                list.Add(st);

                st = new StatusData();
                st.Name = "allonline";
                st.Text = "线上订单";
                list.Add(st);
            }
            else if (fromType == nameof(FromType.MeiTuan) || fromType == nameof(FromType.ELM))
            {
                StatusData st = new StatusData();
                st.Name = "unReceive";
                st.Text = "未接单";
                list.Add(st);
                st = new StatusData();
                st.Name = "confirmed";
                st.Text = "待配送";

                list.Add(st);
                st = new StatusData();
                st.Name = "dispatching";
                st.Text = "配送中";
                list.Add(st);
                st = new StatusData();
                st.Name = "refund";
                st.Text = "退款";
                list.Add(st);
                st = new StatusData();
                st.Name = "finished";
                st.Text = "完成";
                list.Add(st);
            }
            else if (fromType == nameof(FromType.Wct))
            {
                StatusData st = new StatusData();
                st = new StatusData();
                st.Name = "received";
                st.Text = "未完成";
                list.Add(st);
                st = new StatusData();
                st.Name = "finished";
                st.Text = "完成";
                list.Add(st);
            }
            else if (fromType == nameof(FromType.CandaoMeituan) || fromType.Contains("Candao"))
            {
                StatusData st = new StatusData();
                st.Name = "unReceive";
                st.Text = "未接单";
                list.Add(st);
                st = new StatusData();
                st.Name = "selfTake";
                st.Text = "自取";

                list.Add(st);

                st = new StatusData();
                st.Name = "confirmed";
                st.Text = "已接单";
                list.Add(st);

                st = new StatusData();
                st.Name = "refund";
                st.Text = "退款";
                list.Add(st);

                st = new StatusData();
                st.Name = "finished";
                st.Text = "完成";
                list.Add(st);
            }
            else if (fromType == nameof(FromType.WTA))
            {
                StatusData st = new StatusData();
                st.Name = "unReceive";
                st.Text = "未接单";
                list.Add(st);

                st = new StatusData();
                st.Name = "confirmed";
                st.Text = "待配送";
                list.Add(st);
                st = new StatusData();
                st.Name = "selfTake";
                st.Text = "自取单";

                list.Add(st);

                st = new StatusData();
                st.Name = "finished";
                st.Text = "完成";
                list.Add(st);
            }
            else
            {
                //全部线上查询
                StatusData st = new StatusData();
                st.Name = "unReceive";
                st.Text = "未接单";
                list.Add(st);
                st = new StatusData();
                st.Name = "confirmed";
                st.Text = "待配送";
                list.Add(st);

                st = new StatusData();
                st.Name = "refund";
                st.Text = "退款";
                list.Add(st);
                st = new StatusData();
                st.Name = "finished";
                st.Text = "完成";
                list.Add(st);
            }

            return list;
        }

        #region ==============网络请求==============

        /// <summary>
        /// 查询所有的数量（在线订单）
        /// </summary>
        /// <returns></returns>
        public void SelectCount_All()
        {
            // This guard skips the call when one is already running. It is cleared whenever this
            // method returns.
            if (m_isProcessing)
            {
                return;
            }
            m_isProcessing = true;
            try
            {
                SaleOrderQuery query = new SaleOrderQuery();
                query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                // An empty source code leaves FromType unset; a code that is not an OrderFromType
                // name makes Enum.Parse throw, which the catch below reports.
                if (!String.IsNullOrEmpty(orderList.SourceCode))
                {
                    query.FromType = (OrderFromType)Enum.Parse(typeof(OrderFromType), orderList.SourceCode);
                }
                query.FromDate = orderList.searchPanel.FromDate;
                query.ToDate = orderList.searchPanel.ToDate;

                // Errors come back in ErrMessage rather than as exceptions; on error the flag is
                // cleared and the previous counts stay in place.
                SQLResult<List<SaleOrderData>> result = orderProxy.Select(query);
                if (!String.IsNullOrEmpty(result.ErrMessage))
                {
                    GLog.Instance.WriteLog("StatusPanel->1:[" + result.ErrMessage + "]", GLogEnum.Error);
                    MessageBox.Show("StatusPanel->1:" + result.ErrMessage,
                        "系统错误",
                     MessageBoxButtons.OK,
                      MessageBoxIcon.Error);
                    m_isProcessing = false;
                    return;
                }
                // RefreshDictionary must run before SelectCount_Finished: it replaces
                // m_dictStateCount, and the finished count is added with Add, which throws if the
                // key already exists.
                RefreshDictionary(result.Data);
                //刷新完成数量
                SelectCount_Finished();
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("StatusPanel->2:[" + ex.Message + "]", GLogEnum.Error);
                MessageBox.Show("StatusPanel->2:" + ex.Message,
                    "系统错误",
                     MessageBoxButtons.OK,
                      MessageBoxIcon.Error);
            }

            m_isProcessing = false;
        }

        /// <summary>
        /// 查询离线订单数量
        /// </summary>
        public void SelectCount_Finished()
        {
            try
            {
                OfflineOrderQuery query = new OfflineOrderQuery();
                query.Action = "count";
                query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                if (!String.IsNullOrEmpty(orderList.SourceCode))
                {
                    query.FromType = (OrderFromType)Enum.Parse(typeof(OrderFromType), orderList.SourceCode);
                }
                // The search panel dates are parsed and rewritten as yyyy-MM-dd; text that
                // DateTime.Parse cannot read throws and is reported by the catch below.
                query.FromDate = DateTime.Parse(view.orderList.searchPanel.FromDate).ToString("yyyy-MM-dd");
                query.ToDate = DateTime.Parse(view.orderList.searchPanel.ToDate).ToString("yyyy-MM-dd");

                query.Frequency = -1;
                query.Status = -1;
                SQLResult<int> result = orderProxy.SelectOfflineCount(query);
                if (!String.IsNullOrEmpty(result.ErrMessage))
                {
                    GLog.Instance.WriteLog("StatusPanel->3:[" + result.ErrMessage + "]", GLogEnum.Error);
                    MessageBox.Show("StatusPanel->3:" + result.ErrMessage,
                        "系统错误",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }
                // On success the offline count is stored under "finished"; after an error the key
                // is absent, so the finished tab shows its plain text.
                m_dictStateCount.Add("finished", result.Data);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("StatusPanel->4:[" + ex.Message + "]", GLogEnum.Error);
                MessageBox.Show("StatusPanel->4:" + ex.Message,
                    "系统错误",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
