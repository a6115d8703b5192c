/*
 * Shows a horizontal row of order-source tabs, each with a badge for how many orders still need
 * handling, plus a drop-down arrow whose settings popup depends on the selected source. LoadData
 * queries the sources, binds them to tabsSource, then SelectCount runs three order queries, merges
 * the results and hands them to ShowCount. ShowCount tallies orders per source into
 * m_dictSourceUnReiveCount, writes each tab's badge count and tells orderList when the selected
 * source's count changed. InitFace sets the member names, item styles and handlers that binding
 * and drawing rely on, so it has to run before LoadData. While enabled, the timer re-counts when a
 * shared cache flag asks for it and pushes a cached tip count onto the "CandaoMeituan" tab.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Data;
using Microsoft.Common;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Default.ListView;
using Microsoft.WinControls.Default.CheckBoxList;
using Microsoft.WinControls.Default.DropDownIcon;
using Newtonsoft.Json;

using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.ViewDefault;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.OrderSource;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Main
{
    public class SourceList : UserControl
    {
        FrmMain mainForm;
        DefaultView view;
        /// <summary>
        /// orderList supplies the search date range and the auto-refresh toggle, and receives the
        /// refreshed counts; view supplies the status panel that maps "unReceive" and "received" to
        /// state filters.
        /// </summary>
        OrderList orderList;
        Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.OrderSource.OrderSourceProxy orderSourceProxy = new SmartPosPro.Proxy.BaseInfo.OrderSource.OrderSourceProxy();
        Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder.SaleOrderProxy orderProxy = new SmartPosPro.Proxy.Sale.SaleOrder.SaleOrderProxy();

        /// <summary>
        /// Keyed by an order's FromType.ToString() and looked up by a tab's OrderSourceCode, so the
        /// two must use the same text for a tab to find its count. ShowCount replaces the whole
        /// dictionary on each tally.
        /// </summary>
        public Dictionary<string, int> m_dictSourceUnReiveCount = new Dictionary<string, int>();

        private System.ComponentModel.IContainer components = null;
        private CheckBoxListEx tabsSource;
        private DropDownIconEx dropArrow;
        public System.Windows.Forms.Timer timerRefreshData;

        /// <summary>
        /// Gives the selected tab's count from the last tally, or 0 when that source had no orders.
        /// ShowCount and ShowCountBySource read it before they change anything, so it holds the
        /// previous value used to detect a change.
        /// </summary>
        private int CurrentCount
        {
            get
            {
                string orderSourceCode = this.CurrentCode;
                if (m_dictSourceUnReiveCount.ContainsKey(orderSourceCode))
                {
                    return m_dictSourceUnReiveCount[orderSourceCode];
                }
                else
                {
                    return 0;
                }
            }
        }

        public SourceList(FrmMain _mainForm, DefaultView _view, OrderList _orderList)
        {
            InitializeComponent();
            this.mainForm = _mainForm;
            this.view = _view;
            this.orderList = _orderList;
        }

        /// <summary>
        /// Null until a tab has been chosen and CurrentData set.
        /// </summary>
        public string CurrentCode
        {
            get
            {
                if (CurrentData != null)
                    return CurrentData.OrderSourceCode;
                else
                    return null;
            }
        }

        public OrderSourceData CurrentData { get; set; }

        #region ITabsSource 成员
        /// <summary>
        /// True while SelectCount is querying; both the timer and SelectCount itself check it so
        /// count queries never overlap.
        /// </summary>
        bool m_isProcessing = false;
        int m_timerCount = 0;
        int m_tipCount = 0;
        Dictionary<string, Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Tipcount.Tipcount> m_tipCountPair;
        /// <summary>
        /// The two checks are independent. When a count is already running, the refresh flag is
        /// left set, so the next tick retries instead of losing the request.
        /// </summary>
        private void timerRefreshData_tick(object sender, EventArgs e)
        {
            if (LocalDALCacheData.Instance.IsReFreshSourceList && !m_isProcessing)
            {
                this.SelectCount();
                LocalDALCacheData.Instance.IsReFreshSourceList = false;
            }
            if (LocalDALCacheData.Instance.Takeaway.CandaoAllTip)
            {
                // The tip count and the per-child dictionary are stored in fields because
                // ShowCountBySource reads them from there, so they must be copied first.
                m_tipCount = LocalDALCacheData.Instance.Takeaway.CandaoAllTipcount;
                m_tipCountPair = LocalDALCacheData.Instance.Takeaway.CandaoChildTip;

                ShowCountBySource("CandaoMeituan");
                // Cleared only after the counts are applied, so the same tip values are not pushed
                // again on every tick.
                LocalDALCacheData.Instance.Takeaway.CandaoAllTip = false;
            }
        }

        /// <summary>
        /// Raised after the selected tab changes, once CurrentData and the popup form are updated.
        /// </summary>
        public EventHandler AfterChecked;
        void chks_afterChecked(object sender, EventArgs e)
        {
            string orderSourceCode = tabsSource.GetValue();
            // Clicking the tab that is already selected does nothing, so the popup form is not
            // rebuilt needlessly.
            if (orderSourceCode == this.CurrentCode)
                return;
            this.CurrentData = (sender as CheckBoxEx).Data as OrderSourceData;
            // Copies the last tallied count onto the newly selected data so its badge and
            // CurrentCount agree; a source with no orders gets 0.
            this.CurrentData.UnReceiveOrderCount = m_dictSourceUnReiveCount.ContainsKey(orderSourceCode) ? m_dictSourceUnReiveCount[orderSourceCode] : 0;
            // Must run before AfterChecked so listeners see the arrow and popup form that match
            // the new source.
            this.ResetFace();
            if (this.AfterChecked != null)
            {
                this.AfterChecked(this, e);
            }
        }

        /// <summary>
        ///  点击更多按钮，弹出菜单面板前触发
        /// </summary>
        /// <param name="_dialog"></param>
        /// <param name="_data"></param>
        /// <returns></returns>
        private bool dropDown_beforeShowDialog(Form _dialog, object _data)
        {
            // Returns true when the popup form's LoadData reports failure; the result goes back to
            // the drop-down through BeforeShowDialog.
            bool flag = false;
            switch (this.CurrentCode)
            {
                // The casts rely on ResetFace having built the matching form: FrmSetting for
                // "Wct", FldSetting for every other code.
                case "Wct":
                    if (!(_dialog as FrmSetting).LoadData())
                        flag = true;
                    break;

                default:
                    (_dialog as FldSetting).FromType = this.CurrentCode;
                    if (!(_dialog as FldSetting).LoadData())
                        flag = true;
                    break;
            }
            return flag;
        }

        public void InitFace()
        {
            tabsSource.DisplayMember = "OrderSourceName";
            tabsSource.ValueMember = "OrderSourceCode";

            tabsSource.ItemBorderColor = Color.White;
            tabsSource.ItemForeColor = Color.FromArgb(40, 40, 40);
            tabsSource.ItemBackColor = Color.White;

            tabsSource.SelectedBorderColor = Color.FromArgb(255, 195, 0);
            tabsSource.SelectedForeColor = Color.FromArgb(40, 40, 40);
            tabsSource.SelectedBackColor = Color.FromArgb(255, 195, 0);

            // Handlers and rich items are attached before any data is bound, so the first Create
            // already uses them.
            tabsSource.AfterChecked = chks_afterChecked;
            tabsSource.GetItemContentHandler = GetRichItemContentHandler;
            SetItemContent();

            // A starting popup exists before any tab is chosen; ResetFace closes and replaces it
            // on each selection change.
            dropArrow.PopupForm = new FrmSetting("Wct");
            dropArrow.PopupExtensionData.BackColor = Color.White;
            dropArrow.BeforeShowDialog = dropDown_beforeShowDialog;

            // Processes pending window messages so the styled control can paint before the data
            // queries run.
            System.Windows.Forms.Application.DoEvents();
        }

        public void LoadData()
        {
            this.SelectSource();
        }

        public void RefreshCount(int _value)
        {
            // Runs a full recount from the order queries; the m_isProcessing guard makes it a
            // no-op while another count is in progress.
            this.SelectCount();
        }

        /// <summary>
        /// 设置启用状态
        /// </summary>
        public void SetEnabled()
        {
        }
        #endregion
        /// <summary>
        /// 根据渠道不同换点击弹出设置框类型
        /// </summary>
        private void ResetFace()
        {
            // The arrow is shown for "MeiTuan", "ELM", "WTA" and "Wct" and hidden for
            // "CandaoMeituan" and any other code, including null.
            switch (this.CurrentCode)
            {
                case "MeiTuan":
                    dropArrow.Visible = true;
                    break;
                case "ELM":
                    dropArrow.Visible = true;
                    break;
                case "CandaoMeituan":
                    dropArrow.Visible = false;
                    break;
                case "WTA":
                    dropArrow.Visible = true;
                    break;
                case "Wct":
                    dropArrow.Visible = true;
                    break;
                default:
                    dropArrow.Visible = false;
                    break;
            }

            // The old popup is closed and disposed before a new one is assigned, so each selection
            // change does not leave a form and its window handle behind.
            if (dropArrow.PopupForm != null)
            {
                dropArrow.PopupForm.Close();
                dropArrow.PopupForm.Dispose();
            }

            // The form type chosen here must match the casts in dropDown_beforeShowDialog.
            switch (this.CurrentCode)
            {
                case "Wct":
                    dropArrow.PopupForm = new FrmSetting("Wct");
                    break;
                default:
                    dropArrow.PopupForm = new FldSetting();
                    break;
            }
        }
        /// <summary>
        /// 初始化 项目内容展示样式
        /// </summary>
        private void SetItemContent()
        {
            //[订单渠道] 展示模式
            RichLabelItem item = new RichLabelItem();
            // The first rich item fills the tab with the source name and is the default content.
            item.Name = "OrderSourceName";
            item.Dock = ContentItemDockStyle.Fill;
            item.LabelType = RichLabelType.String;
            item.Font = new Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            item.ForeColor = Color.FromArgb(40, 40, 40);
            item.SelectedForeColor = Color.FromArgb(40, 40, 40);
            item.SelectedBackColor = Color.FromArgb(255, 195, 0);
            item.SelectedBorderColor = Color.FromArgb(255, 195, 0);
            item.BorderColor = Color.Transparent;
            item.BackColor = Color.Transparent;
            item.MouseOverBackColor = Color.FromArgb(255, 195, 0);
            item.MouseOverForeColor = Color.FromArgb(40, 40, 40);
            item.Radius = 4;
            item.Height = 30;
            item.OffsetX = 0;
            item.OffsetY = -5;
            item.IsFillLine = true;
            item.IsDefaultContent = true;
            item.DisplayMember = "OrderSourceName";
            tabsSource.RichItems.Add(item);

            //[未操作消息数] 样式
            item = new RichLabelItem();
            // The second item is a 26 by 26 badge docked at the top that draws the
            // UnReceiveOrderCount member; its back colour is red with alpha 150.
            item.Name = "UnReceiveOrderCount";
            item.Dock = ContentItemDockStyle.Top;
            item.LabelType = RichLabelType.Flag;
            item.Font = new Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
            item.BorderWidth = 3;
            item.BorderColor = Color.White;
            item.ForeColor = Color.White;
            item.BackColor = Color.FromArgb(150, 255, 50, 50);
            item.Width = 26;
            item.Height = 26;
            item.OffsetX = 5;
            item.OffsetY = -4;
            item.IsDefaultContent = false;
            item.DisplayMember = "UnReceiveOrderCount";
            tabsSource.RichItems.Add(item);

        }
        /// <summary>
        /// Blanks the badge text when the count is zero: a count of 0 becomes "", while 3 stays 3.
        /// Any other item's value passes through unchanged.
        /// </summary>
        public object GetRichItemContentHandler(Graphics _g, object _caller, RichLabelItem _item, object _data, object _defaultValue, int _lineCount)
        {
            object rt = _defaultValue;
            switch (_item.Name)
            {
                case "UnReceiveOrderCount":
                    if (rt.ToString() == "0")
                        rt = "";
                    break;
                default:
                    break;
            }

            return rt;
        }
        #region 初始化
        private void ShowSource(List<OrderSourceData> _list)
        {
            tabsSource.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.HorizontalBackdrop;
            tabsSource.SelectedBottomLineWidth = 4;
            tabsSource.SelectedBottomLineOffsetY = 0;
            tabsSource.DataSource = _list;
            tabsSource.Create();
            // The first tab's status is set straight after Create, so the list starts with a
            // selected item.
            tabsSource.SetStauts(0, true, true);

            this.SetEnabled();
        }

        private void ShowCount(List<SaleOrderData> _list)
        {
            // Captured before the dictionary is replaced, so the later comparison uses the count
            // from the previous tally.
            int currentCount = this.CurrentCount;


            // A fresh dictionary each time makes sources with no orders drop out instead of
            // keeping stale counts; the field and the local refer to the same instance.
            Dictionary<string, int> dict = m_dictSourceUnReiveCount = new Dictionary<string, int>();
            int allCount = 0;
            // A null list counts as empty. For orders with FromType 1, 1 and 2, the dictionary
            // becomes {"1":2, "2":1} and allCount is 3.
            foreach (var item in _list ?? new List<SaleOrderData>())
            {
                string from = item.FromType.ToString();
                if (dict.ContainsKey(from) == false)
                {
                    dict[from] = 0;
                }
                dict[from] = dict[from] + 1;
                allCount++;
            }
            // The cached tip count is added to the published total; for example, 3 orders plus 2
            // tips makes AutoReceiveCount 5.
            allCount += LocalDALCacheData.Instance.Takeaway.CandaoAllTipcount;
            SysEnvironment.CacheData.AutoReceiveCount = allCount;

            // Each tab takes its tally when present; otherwise "CandaoMeituan" takes the cached
            // tip count and every other tab is set to 0.
            foreach (CheckBoxEx item in tabsSource.Items)
            {
                OrderSourceData data = item.Data as OrderSourceData;
                if (dict.ContainsKey(data.OrderSourceCode))
                {
                    //在list中有则从 字典数据中找
                    data.UnReceiveOrderCount = dict[data.OrderSourceCode];
                }
                else if (data.OrderSourceCode == "CandaoMeituan")
                {
                    data.UnReceiveOrderCount = LocalDALCacheData.Instance.Takeaway.CandaoAllTipcount;
                }
                else
                {
                    data.UnReceiveOrderCount = 0;
                }
            }

            // Repaints the tabs so the new badge values appear.
            tabsSource.RefreshFace();

            int newCount = this.CurrentData.UnReceiveOrderCount;
            // orderList is notified only when the selected source's count changed and auto-refresh
            // is on, or whenever the received-desk-order flag is set.
            if ((newCount != currentCount && orderList.rbtAutoRefresh.Value == true) || Evmetor.Client.WinApps.POS.Common.LocalDALCacheData.Instance.IsReceivedDeskOrder)
            {
                this.orderList.RefreshUnReceiveCount(newCount);
            }
        }

        private void ShowCountBySource(string orderSourceCode)
        {
            int currentCount = this.CurrentCount;

            // Only the first tab whose code matches is updated; all other badges keep their values
            // from the last full tally.
            foreach (CheckBoxEx item in tabsSource.Items)
            {
                OrderSourceData data = item.Data as OrderSourceData;
                if (data.OrderSourceCode == orderSourceCode)
                {
                    data.UnReceiveOrderCount = m_tipCount;
                    break;
                }
            }
            tabsSource.RefreshFace();

            if ((m_tipCount != currentCount && orderList.rbtAutoRefresh.Value == true) || Evmetor.Client.WinApps.POS.Common.LocalDALCacheData.Instance.IsReceivedDeskOrder)
            {
                // Passes the per-child tip dictionary rather than a single count.
                this.orderList.RefreshCount(m_tipCountPair);
            }
        }
        #endregion
        #region 获取数据
        // 渠道

        /// <summary>
        /// 查找订单渠道数据
        /// </summary>
        public void SelectSource()
        {
            // On a query error or exception the message is logged and shown, and the count query
            // is skipped because the tabs were not built.
            SQLResult<List<OrderSourceData>> q = null;
            try
            {
                OrderSourceQuery query = new OrderSourceQuery();
                q = orderSourceProxy.Select(query);
                if (!string.IsNullOrEmpty(q.ErrMessage))
                {
                    Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(String.Format("SourceList->1:[{0}]",
                         q.ErrMessage),
                       GLogEnum.NORMAL);
                    MessageBox.Show("SourceList->1:" + q.ErrMessage, "系统错误",
                               MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                this.ShowSource(q.Data);

                // Counting happens after ShowSource because ShowCount walks the tabs that
                // ShowSource created.
                this.SelectCount();
            }
            catch (Exception ex)
            {
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(String.Format("SourceList->2:[{0}]",
                         ex.Message),
                       GLogEnum.NORMAL);
                MessageBox.Show("SourceList->2:" + ex.Message, "系统错误",
                               MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 查模式未操作订单数
        /// </summary>
        public void SelectCount()
        {
            // Returns at once when a count is already running; each early return below resets the
            // flag itself.
            if (m_isProcessing)
            {
                return;
            }
            m_isProcessing = true;
            try
            {
                // 查询未操作订单
                SaleOrderQuery query = new SaleOrderQuery();
                query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                // First query: from types 1 to 4 in the states the status panel maps to
                // "unReceive", within the search panel's date range.
                query.FromTypeValues = "1,2,3,4";
                query.StateValues = view.orderList.statusPanel.GetStateValues("unReceive");
                query.FromDate = orderList.searchPanel.FromDate;
                query.ToDate = orderList.searchPanel.ToDate;
                var q = orderProxy.Select(query);
                if (!string.IsNullOrEmpty(q.ErrMessage))
                {
                    Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(String.Format("SourceList->3:[{0}]",
                         q.ErrMessage),
                       GLogEnum.NORMAL);
                    MessageBox.Show("SourceList->3:" + q.ErrMessage, "系统错误",
                               MessageBoxButtons.OK, MessageBoxIcon.Error);
                    m_isProcessing = false;
                    return;
                }
                query = new SaleOrderQuery();
                query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                // Second query: from type 7 in the "received" states, same tenant and date range.
                query.FromTypeValues = "7";
                query.StateValues = view.orderList.statusPanel.GetStateValues("received");
                query.FromDate = orderList.searchPanel.FromDate;
                query.ToDate = orderList.searchPanel.ToDate;
                var q2 = orderProxy.Select(query);
                //  查询未处理不接堂食订单
                if (!string.IsNullOrEmpty(q2.ErrMessage))
                {
                    Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(String.Format("SourceList->4:[{0}]",
                         q2.ErrMessage),
                       GLogEnum.NORMAL);
                    MessageBox.Show("SourceList->4:" + q2.ErrMessage, "系统错误",
                               MessageBoxButtons.OK, MessageBoxIcon.Error);
                    m_isProcessing = false;
                    return;
                }
                // Merge rule: when both lists exist the second is appended to the first, when only
                // the second exists it is adopted, and when both are null the result stays null,
                // which ShowCount treats as empty.
                if (q.Data != null)
                {
                    if (q2.Data != null)
                    {
                        q.Data.AddRange(q2.Data);
                    }
                }
                else
                {
                    if (q2.Data != null)
                    {
                        q.Data = q2.Data;
                    }
                }

                query = new SaleOrderQuery();
                query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                query.FromTypeValues = "14";
                query.StateValues = view.orderList.statusPanel.GetStateValues("unReceive");
                query.FromDate = orderList.searchPanel.FromDate;
                query.ToDate = orderList.searchPanel.ToDate;
                // Third query: from type 14 in the "unReceive" states, limited to orders whose
                // PayState is Complete, then merged the same way.
                query.PayState = OrderPayState.Complete;
                var q3 = orderProxy.Select(query);
                if (!string.IsNullOrEmpty(q3.ErrMessage))
                {
                    MessageBox.Show(q3.ErrMessage, "系统错误",
                               MessageBoxButtons.OK, MessageBoxIcon.Error);
                    m_isProcessing = false;
                    return;
                }
                if (q.Data != null)
                {
                    if (q3.Data != null)
                    {
                        q.Data.AddRange(q3.Data);
                    }
                }
                else
                {
                    if (q3.Data != null)
                    {
                        q.Data = q3.Data;
                    }
                }

                this.ShowCount(q.Data);
            }
            catch (Exception ex)
            {
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(String.Format("SourceList->5:[{0}]",
                         ex.Message),
                       GLogEnum.NORMAL);
                MessageBox.Show("SourceList->5:" + ex.Message, "系统错误",
                               MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Also reached after the catch, so an exception still releases the guard and the next
            // tick or call can count again.
            m_isProcessing = false;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The timer ticks every 5000 ms, that is every 5 seconds, and is created in components, so
        /// Dispose releases it along with the container.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SourceList));
            this.tabsSource = new CheckBoxListEx();
            this.dropArrow = new DropDownIconEx();
            this.timerRefreshData = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // tabsSource
            // 
            this.tabsSource.Align = System.Windows.Forms.HorizontalAlignment.Left;
            this.tabsSource.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabsSource.ArrangeMode = Microsoft.WinControls.Default.CheckBoxList.ArrangeMode.Horizontal;
            this.tabsSource.BackColor = System.Drawing.Color.White;
            this.tabsSource.DataSource = null;
            this.tabsSource.DisabledMember = null;
            this.tabsSource.DisabledValue = null;
            this.tabsSource.DisplayMember = null;
            this.tabsSource.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabsSource.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.tabsSource.GetItemContentHandler = null;
            this.tabsSource.GridParameter = null;
            this.tabsSource.IsAllowEmpty = false;
            this.tabsSource.IsCanMoveParent = false;
            this.tabsSource.IsFullBounds = true;
            this.tabsSource.IsIgnoreChecked = false;
            this.tabsSource.IsOnlySelectOne = true;
            this.tabsSource.IsProcessing = false;
            this.tabsSource.ItemArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabsSource.ItemBackColor = System.Drawing.Color.White;
            this.tabsSource.ItemBorderColor = System.Drawing.Color.White;
            this.tabsSource.ItemCheckBoxBackColorMember = null;
            this.tabsSource.ItemCursor = System.Windows.Forms.Cursors.Default;
            this.tabsSource.ItemForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.tabsSource.ItemHeight = 38;
            this.tabsSource.ItemMargin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.tabsSource.ItemOffsetWidth = 20;
            this.tabsSource.ItemPadding = new System.Windows.Forms.Padding(5, 4, 5, 0);
            this.tabsSource.ItemRadius = 8;
            this.tabsSource.ItemStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Default;
            this.tabsSource.ItemWidth = 100;
            this.tabsSource.Location = new System.Drawing.Point(0, 0);
            this.tabsSource.MouseOverBackColor = System.Drawing.Color.White;
            this.tabsSource.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.tabsSource.Name = "tabsSource";
            this.tabsSource.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.tabsSource.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.tabsSource.SelectedBottomLineOffsetY = 0;
            this.tabsSource.SelectedBottomLineWidth = 4;
            this.tabsSource.SelectedFont = null;
            this.tabsSource.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.tabsSource.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.HorizontalBackdrop;
            this.tabsSource.Size = new System.Drawing.Size(477, 48);
            this.tabsSource.StatusFalseValue = null;
            this.tabsSource.StatusMember = null;
            this.tabsSource.StatusTrueValue = null;
            this.tabsSource.TabIndex = 20;
            this.tabsSource.TextOffsetY = 0;
            this.tabsSource.TextQuality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.tabsSource.ValueMember = null;
            // 
            // dropArrow
            // 
            this.dropArrow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dropArrow.BackColor = System.Drawing.Color.White;
            this.dropArrow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dropArrow.BackgroundImage")));
            this.dropArrow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.dropArrow.ButtonStyle = Microsoft.WinControls.Default.DropDownIcon.SelectButtonStyle.BackgroundImage;
            this.dropArrow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dropArrow.Location = new System.Drawing.Point(474, 0);
            this.dropArrow.Margin = new System.Windows.Forms.Padding(0);
            this.dropArrow.MouseOverBackColor = System.Drawing.Color.White;
            this.dropArrow.Name = "dropArrow";
            this.dropArrow.PopupExtensionData.ArcArgsData.LeftBottom = 16;
            this.dropArrow.PopupExtensionData.ArcArgsData.LeftTop = 16;
            this.dropArrow.PopupExtensionData.ArcArgsData.RightBottom = 16;
            this.dropArrow.PopupExtensionData.ArcArgsData.RightTop = 16;
            this.dropArrow.PopupExtensionData.ArcArgsData.Shape = null;
            this.dropArrow.PopupExtensionData.ArrowBottomOffset = 0;
            this.dropArrow.PopupExtensionData.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.Top;
            this.dropArrow.PopupExtensionData.ArrowHeight = 13;
            this.dropArrow.PopupExtensionData.ArrowLefOffset = 20;
            this.dropArrow.PopupExtensionData.ArrowRigthOffset = -35;
            this.dropArrow.PopupExtensionData.ArrowTopOffset = 0;
            this.dropArrow.PopupExtensionData.ArrowWidth = 25;
            this.dropArrow.PopupExtensionData.BackColor = System.Drawing.SystemColors.Control;
            this.dropArrow.PopupExtensionData.BorderColor = System.Drawing.Color.Silver;
            this.dropArrow.PopupExtensionData.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dropArrow.PopupExtensionData.FormHorizontalAlign = Microsoft.WinControls.Common.FormHorizontalAlign.Center;
            this.dropArrow.PopupExtensionData.FormVerticalAlign = Microsoft.WinControls.Common.FormVerticalAlign.Bottom;
            this.dropArrow.PopupExtensionData.Height = 49;
            this.dropArrow.PopupExtensionData.ItemForeColor = System.Drawing.Color.White;
            this.dropArrow.PopupExtensionData.ItemPadding = new System.Windows.Forms.Padding(5);
            this.dropArrow.PopupExtensionData.LinkControl = null;
            this.dropArrow.PopupExtensionData.OffsetBottom = 0;
            this.dropArrow.PopupExtensionData.OffsetLeft = -30;
            this.dropArrow.PopupExtensionData.OffsetRight = 20;
            this.dropArrow.PopupExtensionData.OffsetTop = 0;
            this.dropArrow.PopupExtensionData.Opacity = 0.75D;
            this.dropArrow.PopupExtensionData.ShadowColor = System.Drawing.Color.LightGray;
            this.dropArrow.PopupExtensionData.ShadowWidth = 3;
            this.dropArrow.PopupExtensionData.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dropArrow.PopupExtensionData.Width = 700;
            this.dropArrow.PopupForm = null;
            this.dropArrow.PopupSizeOnForm = true;
            this.dropArrow.Size = new System.Drawing.Size(42, 48);
            this.dropArrow.TabIndex = 140;
            // 
            // timerRefreshData
            // 
            this.timerRefreshData.Interval = 5000;
            this.timerRefreshData.Tick += new System.EventHandler(this.timerRefreshData_tick);
            // 
            // SourceList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.dropArrow);
            this.Controls.Add(this.tabsSource);
            this.Name = "SourceList";
            this.Size = new System.Drawing.Size(522, 48);
            this.ResumeLayout(false);
        }
    }
}
