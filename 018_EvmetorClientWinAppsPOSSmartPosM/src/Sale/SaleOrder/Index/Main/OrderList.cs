/*
 * Shows a paged grid of sale orders and hosts three child panels: a source list for choosing the
 * order source code, a search panel and a status panel. Choosing a source or a status resets the
 * list to the first page and schedules SelectData. SelectData builds a query from the search dates
 * and text, the status panel's state values and the source code, then fetches one page sized to
 * the rows the grid can show. ShowData rebuilds the grid columns for the current source and
 * status, binds the page, updates the page labels and recomputes the buttons. InitFace must run
 * before InitData or any load, because nearly every method reads the child panels that InitFace
 * creates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.Common.Extensoin;
using Microsoft.WinControls;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.Buttons;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.ListView;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Tipcount;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Main.StatusPanel;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.ViewDefault;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SysBase.Com;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Main
{
    /// <summary>
    /// Holds the paging state in m_pageResult and the active source code in m_sourceCode, and
    /// passes the selected order to the parent view's detail panel. Cell handlers format values per
    /// source and status, copy a cell on double-click and, in one mode, toggle per-order check
    /// marks.
    /// </summary>
    public class OrderList : UserControl
    {
        #region 主属性和构造函数
        /// <summary>
        /// Host form. ShowData clears its Bean.OrderData before each rebind, so no order from the
        /// previous page stays set there.
        /// </summary>
        private FrmMain mainForm = null;
        /// <summary>
        /// A single proxy instance serves every query: SelectPage for the default and scan lookups,
        /// and SelectPageOffline for finished orders.
        /// </summary>
        private SaleOrderProxy orderProxy = new SaleOrderProxy();

        /// <summary>
        /// Created by InitFace, not by the constructor. Every handler that reads sourceList,
        /// searchPanel or statusPanel assumes InitFace has already run.
        /// </summary>
        public SourceList sourceList;
        public SearchPanel searchPanel;
        public StatusPanel.StatusPanel statusPanel;
        /// <summary>
        /// Set once the CellFormatting handler is attached. ShowData calls SetGridStyle before
        /// every bind, so without this flag the handler would be added again on each load and every
        /// cell would be formatted several times.
        /// </summary>
        private bool m_isBinded;

        /// <summary>
        /// 页容量对象
        /// </summary>
        private PaginationResult<List<SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData>> m_pageResult =
            new PaginationResult<List<SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData>>() { PageIndex = 0 };

        /// <summary>
        /// Written after each successful load with the source code that produced the current page.
        /// </summary>
        private string m_lastSourceCode = "";

        /// <summary>
        /// Parent view. The grid pushes the current order to it and uses its detail panel to switch
        /// layouts, clear the detail or hand off a scanned order.
        /// </summary>
        private Index.ViewDefault.DefaultView view;
        /// <summary>
        /// Drives the column layout, the cell formatting and the query's FromType. InitFace seeds
        /// it with "Wct" and each source selection replaces it. When it is non-empty it is parsed
        /// into OrderFromType, so it must match a member name of that enum.
        /// </summary>
        private string m_sourceCode = "";
        /// <summary>
        /// Passed as the BillNo filter of the finished-order query only.
        /// </summary>
        private string m_orderNo = "";//闪电购订单号

        /// <summary>
        /// Builds only the designer controls and stores the host form and view. The child panels
        /// and grid columns are created later by InitFace.
        /// </summary>
        public OrderList(FrmMain _mainForm, Index.ViewDefault.DefaultView _view)
        {
            InitializeComponent();
            mainForm = _mainForm;
            view = _view;
        }

        #region 属性

        /// <summary>
        /// Comes from the row template, which SetGridStyle fixes at 70, and is the divisor RowCount
        /// uses.
        /// </summary>
        private int ItemHeight
        {
            get { return dg.RowTemplate.Height; }
        }
        /// <summary>
        /// Number of whole rows that fit below the header, used as the page size for queries.
        /// Integer division drops a partial row: a grid 257 high with a 25 header and 70-high rows
        /// gives (257 - 25) / 70 = 232 / 70 = 3. A grid shorter than the header plus one row gives
        /// 0, which Select_Default treats as a reason not to load.
        /// </summary>
        private int RowCount
        {
            get { return (int)((dg.Height - dg.ColumnHeadersHeight) / ItemHeight); }
        }
        /// <summary>
        /// ScrollPage uses this to decide whether a next page exists. It reflects the grid's
        /// current height, not the PageSize stored in the page result.
        /// </summary>
        private int GetPageSize()
        {
            return RowCount;
        }

        /// <summary>
        /// 子类继承使用
        /// </summary>
        public string SourceCode
        {
            // The getter and setter share the m_sourceCode field, so SelectData's parse of
            // SourceCode and every read of m_sourceCode see the same value.
            get { return m_sourceCode; }
            set { m_sourceCode = value; }
        }

        #endregion

        /// <summary>
        /// Acts only when the current source is WTA and the status panel is on unReceive. It lowers
        /// three unread counters by one each: the status panel's tip count, the source's
        /// UnReceiveOrderCount and the global AutoReceiveCount. Each counter is clamped, so a count
        /// of 0 goes to -1 and is reset to 0. Any other source or status leaves all counters
        /// unchanged.
        /// </summary>
        public void RefreshTip()
        {
            if (sourceList.CurrentData.OrderSourceCode == "WTA" && statusPanel.CurrentData.Name == "unReceive")// 未接单减1
            {
                statusPanel.CurrentData.TipCount = statusPanel.CurrentData.TipCount - 1;
                if (statusPanel.CurrentData.TipCount < 0)
                {
                    statusPanel.CurrentData.TipCount = 0;
                }
                sourceList.CurrentData.UnReceiveOrderCount = sourceList.CurrentData.UnReceiveOrderCount - 1;
                if (sourceList.CurrentData.UnReceiveOrderCount < 0)
                {
                    sourceList.CurrentData.UnReceiveOrderCount = 0;
                }
                // Copies the clamped count into the source list's dictionary under the source
                // code, so the dictionary matches the displayed count.
                sourceList.m_dictSourceUnReiveCount[sourceList.CurrentData.OrderSourceCode] = sourceList.CurrentData.UnReceiveOrderCount;
                SysEnvironment.CacheData.AutoReceiveCount -=1;

                if (SysEnvironment.CacheData.AutoReceiveCount < 0)
                {
                    SysEnvironment.CacheData.AutoReceiveCount = 0;
                }

                // Both panels are redrawn only after all three counters are settled, so their
                // badges show the clamped values.
                statusPanel.Refresh();
                sourceList.Refresh();
            }            
        }

        #region to click

        /// <summary>
        /// Runs whenever the selection moves, including when a rebind resets it. The bound
        /// SaleOrderData goes to the view so the detail follows the selected row; the cast gives
        /// null for any other item type. The paging and auto-refresh controls are then recomputed.
        /// </summary>
        private void dg_currentCellChanged(object sender, System.EventArgs e)
        {
            // The current cell is null when the grid is emptied, for example when ShowData sets
            // DataSource to null. No detail update is made in that case.
            if (dg.CurrentCell == null) return;
            var data = dg.CurrentCell != null ? dg.CurrentRow.DataBoundItem : null;
            
            view.RefreshOrder(data as SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData);

            SetEnabled();
        }

        /// <summary>
        /// Replaces the displayed text of a few named columns without changing the bound data,
        /// except for RowIndex. The switch uses the column Name, so the Name values set in the
        /// SetGridStyle_* builders must match these case labels.
        /// </summary>
        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells arrive with index -1 and have no bound row, so they are skipped.
            if (e.ColumnIndex == -1 || e.RowIndex == -1) return;
            var d = dg;
            var col = d.Columns[e.ColumnIndex];
            var row = d.Rows[e.RowIndex];
            var aCell = row.Cells[e.ColumnIndex];
            // The cases below dereference this value, so every formatted row must be bound to a
            // SaleOrderData.
            var rowData = row.DataBoundItem as SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData;

            switch (col.Name)
            {
                case "DeskName":
                    // Rows without desk data show the front-desk label instead of an empty desk
                    // name.
                    if (rowData.DeskData == null)
                    {
                        e.Value = "前台";
                    }
                    break;
                case "RowIndex":
                    // Computes the row's ordinal across pages and stores it on the order object,
                    // which the RowIndex column binds to. Example: with PageIndex 2 and PageSize
                    // 3, the third visible row (RowIndex 2) gets 2 * 3 + 2 + 1 = 9.
                    rowData.RowIndex = m_pageResult.PageIndex * m_pageResult.PageSize + aCell.RowIndex + 1;
                    break;
                case "StateName":
                    // The overrides run in sequence and later ones win. First comes the generic
                    // ended text for finished status on any source other than the two excluded
                    // here; source-specific wording follows.
                    if (statusPanel.CurrentData.Name == "finished" && m_sourceCode != "ELM" && m_sourceCode != "CandaoMeituan") 
                    {
                        e.Value = "已结束";
                    }
                    // For this source, some states map to preparation, delivery, cancel or confirm
                    // wording. The return and partial-cancel states keep whatever value e.Value
                    // already holds. The payment state name is then appended in parentheses for
                    // every state, so the Charged state with PayStateName X shows as 正在配送(X).
                    if (m_sourceCode == "CandaoMeituan")
                    {
                        switch (rowData.State)
                        {
                            case SmartPosPro.LocalMode.BizCom.OrderState.McWaitPrintOrPrepareMuc:
                                e.Value = "正在备餐";
                                break;
                            case SmartPosPro.LocalMode.BizCom.OrderState.ReceiveOrderPreFinish:
                                e.Value = "备餐完成";
                                break;
                            case SmartPosPro.LocalMode.BizCom.OrderState.Charged:
                                e.Value = "正在配送";
                                break;
                            case SmartPosPro.LocalMode.BizCom.OrderState.ReceiveOrderFinishPart:
                                e.Value = "备餐完成";
                                break;
                            case SmartPosPro.LocalMode.BizCom.OrderState.ReceiveOrderCancel:
                                e.Value = "已取消";
                                break;
                            case SmartPosPro.LocalMode.BizCom.OrderState.ReceiveOrderConfirm:
                                e.Value = "已确认";
                                break;
                            case SmartPosPro.LocalMode.BizCom.OrderState.ReceiveOrderReturn:
                                break;
                            case SmartPosPro.LocalMode.BizCom.OrderState.ReceiveOrderReturnPart:
                                break;
                            case SmartPosPro.LocalMode.BizCom.OrderState.ReceiveOrderCancelPart:
                                break;
                        }
                        e.Value = e.Value + string.Format("({0})", rowData.PayStateName);
                    }
                    // For WTA self-pickup rows, the text is awaiting-delivery or awaiting-pickup
                    // depending on the delivery type. Any other delivery type keeps the bound
                    // state name.
                    if (m_sourceCode == "WTA" && statusPanel.CurrentData.Name == "selfTake")
                    {
                        switch (rowData.OrderDeliverType)
                        {
                            case SmartPosPro.LocalMode.BizCom.OrderDeliverType.DELIVERY_TAKE_OUT:
                                e.Value = "待配送";
                                break;
                            case SmartPosPro.LocalMode.BizCom.OrderDeliverType.HAVE_ME_TAKE_OUT:
                                e.Value = "待自取";
                                break;
                        }
                    }
                    // For finished WTA orders, only the cancelled, finished and returned states
                    // get fixed text. Every other state keeps its bound name.
                    if (m_sourceCode == "WTA" && statusPanel.CurrentData.Name == "finished")
                    {
                        switch (rowData.State)
                        {
                            case SmartPosPro.LocalMode.BizCom.OrderState.ReceiveOrderCancel:
                                e.Value = "已取消";
                                break;
                            case SmartPosPro.LocalMode.BizCom.OrderState.ReceiveOrderFinish:
                                e.Value = "已结束";
                                break;
                            case SmartPosPro.LocalMode.BizCom.OrderState.ReceiveOrderReturn:
                                e.Value = "已退单";
                                break;
                            case SmartPosPro.LocalMode.BizCom.OrderState.ReceiveOrderFinishPart:
                            case SmartPosPro.LocalMode.BizCom.OrderState.ReceiveOrderConfirm:
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case "CardNo":
                    // For WTA, the CardNo value is blanked for every delivery type except
                    // HAVE_ME_TAKE_OUT.
                    if (m_sourceCode == "WTA" && rowData.OrderDeliverType != SmartPosPro.LocalMode.BizCom.OrderDeliverType.HAVE_ME_TAKE_OUT)
                    {
                        e.Value = "";
                    }
                    break;
                case "Check":
                    // Shows the boolean Check as a tick or as nothing. GetCellItemContent uses the
                    // same mapping for the rich-label Check item.
                    if (rowData.Check)
                    {
                        e.Value = "√";
                    }
                    else 
                    {
                        e.Value = "";
                    }
                    break;
            }
        }

        /// <summary>
        /// 双击可复制
        /// </summary>
        private void dg_cellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            //表头处理、或空数据导致行列索引超出范围时
            if ((e == null) && (e.ColumnIndex >= dg.ColumnCount) && (e.RowIndex >= dg.RowCount)) return;

            // Double-clicks on a header or row header report index -1. Returning here keeps the
            // row lookup below in range.
            if (e.RowIndex == -1 || e.ColumnIndex == -1) return;
            
            // In WTA self-pickup mode, column 0 is the check column that single clicks toggle.
            // Returning here means a double-click on it toggles without also copying.
            if (e.ColumnIndex == 0 && statusPanel.CurrentData.Name == "selfTake" && sourceList.CurrentData.OrderSourceCode == "WTA")
                return;

            DataGridViewCell cell = dg.Rows[e.RowIndex].Cells[e.ColumnIndex];
            
            // Only a non-null value with non-empty text is copied, and the user gets a prompt
            // naming the copied text.
            if (cell != null && cell.Value != null)
            {
                string text = cell.Value.ToString();
                try
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        // Setting the clipboard can throw, for example when another process holds
                        // it open. The failure is logged and no prompt is shown.
                        Clipboard.SetDataObject(text);
                        SysUIAssistor.ShowPrompt(string.Format("成功复制{0}", text), "", 0, 0, 0, null);
                    }
                }
                catch(Exception ex) 
                {
                    GLog.Instance.WriteLog("error from OrderList.dg_cellDoubleClick(),原因:" + ex.Message, GLogEnum.Error);
                }
            }
        }

        /// <summary>
        /// Toggles the Check flag of the clicked order; GetCheckList later returns the ticked
        /// orders. It acts only in WTA self-pickup mode and only on column 0, which
        /// SetGridStyle_WTA makes the check column in that mode.
        /// </summary>
        private void dg_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (statusPanel.CurrentData.Name != "selfTake" || sourceList.CurrentData.OrderSourceCode != "WTA")
                return;

            //表头处理、或空数据导致行列索引超出范围时
            if ((e == null) && (e.ColumnIndex >= dg.ColumnCount) && (e.RowIndex >= dg.RowCount)) return;

            if (e.RowIndex == -1 || e.ColumnIndex == -1) return;

            if (e.ColumnIndex != 0)
                return;

            // The flag is stored on the bound order object, not in the cell.
            SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData selectedData = dg.Rows[e.RowIndex].DataBoundItem as SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData;
            if (selectedData != null)
            {
                if (selectedData.Check)
                {
                    selectedData.Check = false;
                }
                else
                {
                    selectedData.Check = true;
                }
                // The repaint lets the formatting and content handlers redraw the tick.
                dg.Refresh();
            }
        }

        /// <summary>
        /// Handles a source selection, and the order of steps matters. The code is stored first
        /// because the search prompt, the detail view layout and the status panel reset all depend
        /// on the new source. An empty code skips loading but still updates the buttons.
        /// </summary>
        private void sourceList_afterChecked(object sender, System.EventArgs e)
        {
            // Assigns the field and the property, which share one backing field.
            m_sourceCode = SourceCode = sourceList.CurrentCode;
            GLog.Instance.WriteLog(string.Format("选择[{0}]:{1}",m_sourceCode,"OrderList"), GLogEnum.Trace);
            searchPanel.ChangePrompt(m_sourceCode);

            view.detail.SwitchView(m_sourceCode);
            statusPanel.ResetDataSource();
            if (!string.IsNullOrEmpty(m_sourceCode))
            {
                // The page index is reset before the load is scheduled, so the delayed SelectData
                // queries the new source's first page. The load is scheduled by method name, as a
                // string, with a delay of 250, so renaming SelectData means changing that string
                // too.
                m_pageResult.PageIndex = 0;

                //做延时加载
                UIAssistor.AsyncCall(this, "SelectData", null, 250);
            }

            SetEnabled();
        }

        /// <summary>
        /// A status change also restarts at page 0 and schedules a delayed SelectData, which
        /// rebuilds the columns for the new status. Nothing loads while no source is chosen.
        /// </summary>
        private void statusPanel_afterChecked(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(m_sourceCode))
            {
                m_pageResult.PageIndex = 0;

                //做延时加载
                UIAssistor.AsyncCall(this, "SelectData", null, 250);
            }
        }

        /// <summary>
        /// 刷新状态栏的订单统计数量
        /// </summary>
        private void statusPanel_afterOrderCountChanged(object sender, EventArgs e)
        {
            //检查自动刷新功能是否开启.是则读取未接单列表
            if (rbtAutoRefresh.Value)
            {
                // Reloads the current page directly, without the delay or the page reset the
                // selection handlers use, and only while the auto-refresh toggle is on.
                SelectData();
            }
        }

        /// <summary>
        /// One Click handler serves the previous and next buttons and the auto-refresh toggle,
        /// choosing the action by control Name. The button states are recomputed afterwards in
        /// every case.
        /// </summary>
        private void buttons_click(object sender, System.EventArgs e)
        {
            GLog.Instance.WriteLog(string.Format("点击[{0}]按钮[{1}]:{2}",(sender as Control).Name,(sender as Control).Text, "OrderList"), GLogEnum.Trace);

            switch ((sender as Control).Name)
            {
                case "btnPrevious":
                    ScrollPage("previous");
                    break;

                case "btnNext":
                    ScrollPage("next");
                    break;

                case "rbtAutoRefresh":
                    rbtAutoRefreshClick();
                    break;
            }

            SetEnabled();
        }

        #endregion

        #region To Init

        /// <summary>
        /// 初始化界面
        /// </summary>
        public void InitFace()
        {
            //初始化左侧列表  
            sourceList = new SourceList(mainForm, view, this);
            // Each child panel gets the host form, the view and this list so it can call back into
            // OrderList. The source list's AfterChecked handler is attached before its own
            // InitFace and before InitData loads it.
            sourceList.Name = "sourceList";
            sourceList.BackColor = Color.Transparent;
            sourceList.Dock = DockStyle.Left;
            sourceList.AfterChecked += new EventHandler(sourceList_afterChecked);
            this.bannerSourceListInner.Controls.Add(sourceList);
            // Initialised only after it has been added to its host panel.
            sourceList.InitFace();

            //初始化搜索面板
            searchPanel = new SearchPanel(mainForm, view, this);
            searchPanel.Name = "searchPanel";
            searchPanel.Dock = DockStyle.Fill;
            searchPanel.Padding = new Padding(0, 5, 0, 5);
            this.bannerSearch.Controls.Add(searchPanel);

            //初始化状态列表
            statusPanel = new StatusPanel.StatusPanel(mainForm, view, this);
            statusPanel.Name = "statusPanel";
            statusPanel.BackColor = Color.FromArgb(238, 238, 238);
            statusPanel.Dock = DockStyle.Left;
            // Status selections are routed to statusPanel_afterChecked.
            statusPanel.AfterChecked += new EventHandler(statusPanel_afterChecked);
            this.bannerStatusInner.Controls.Add(statusPanel);

            // Seeds the source code and builds an initial column layout before any data arrives.
            // This must come after statusPanel is created, because the column builders read
            // statusPanel.CurrentData.
            m_sourceCode = "Wct";
            SetGridStyle(m_sourceCode);
        }

        /// <summary>
        /// The source and status panels dock Left, which fills their height but not their width.
        /// Their widths are therefore copied from the inner host panels on every resize, and only
        /// when they differ. The null checks cover resizes raised before InitFace creates the
        /// panels.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (sourceList != null)
            {
                if (sourceList.Width != bannerSourceListInner.Width)
                {
                    sourceList.Width = bannerSourceListInner.Width;
                }
            }
            
            if (statusPanel != null)
            {
                if (statusPanel.Width != bannerStatusInner.Width)
                {
                    statusPanel.Width = bannerStatusInner.Width;
                }
            }

        }

        /// <summary>
        /// 初始化系统参数加载默认订单来源项
        /// </summary>
        public void InitData()
        {
            // Must follow InitFace. Loads the source list and puts the focus in the search box.
            sourceList.LoadData();
            searchPanel.SetFocus();
            // Reads the AutoRefresh system parameter into the toggle. A missing parameter defaults
            // to "Y", which turns the toggle on.
            rbtAutoRefresh.Value = SystemParmProxy.GetValue("AutoRefresh", "Y") == "Y";

        }

        #endregion

        /// <summary>
        /// 加载数据
        /// </summary>
        public void LoadData()
        {
            // Public entry point that reloads with the current filters and keeps the current page
            // index.
            SelectData();
        }

        public void DeleteRow(string _OrderNo)
        {
        }

        /// <summary>
        /// 刷新当前行
        /// </summary>
        public void UpdateCurrentRow()
        {
            // The row position is remembered, not the order. After the reload the same position is
            // reselected, which can be a different order if the list changed. Example: if row 4
            // was selected and the reload returns 3 rows, 3 > 4 fails and nothing is reselected.
            // With no current row the index is -1, which also skips reselection.
            int Index = dg.Rows.IndexOf(dg.CurrentRow);
            SelectData();
            if(dg.Rows != null
              && Index >= 0
              && dg.Rows.Count > Index
              && dg.Columns.GetCount() > 0)
            dg.Rows[Index].Cells[0].Selected = true;

        }

        /// <summary>
        /// 启动刷新
        /// </summary>
        public void StartRefresh()
        {
            // Starts both child panels' refresh timers; StopRefresh stops the same two timers.
            sourceList.timerRefreshData.Start();
            statusPanel.timerRefreshData.Start();
        }

        /// <summary>
        /// 停止刷新
        /// </summary>
        public void StopRefresh()
        {
            statusPanel.timerRefreshData.Stop();
            sourceList.timerRefreshData.Stop();
        }

        /// <summary>
        /// 滚动状态栏
        /// </summary>
        /// <param name="_action"></param>
        public void ScrollPage(string _action)
        {
            // Moves m_pageResult.PageIndex by one and reloads only if the move is possible.
            // Previous needs PageIndex > 0. Any action other than previous or next does nothing.
            bool isRefresh = false;
            var pResult = m_pageResult;

            switch (_action)
            {
                case "previous":
                    if (pResult.PageIndex > 0)
                    {
                        pResult.PageIndex--;
                        isRefresh = true;
                    }
                    break;
                case "next":
                    // Next needs the first record of the next page to exist. Example: with 3 rows
                    // per page and RecNum 7, index 1 passes (2 * 3 = 6 < 7) and moves to 2. At
                    // index 2, 3 * 3 = 9 < 7 fails, so the move stops there.
                    if((pResult.PageIndex + 1) * GetPageSize() < pResult.RecNum)
                    {
                        pResult.PageIndex++;
                        isRefresh = true;
                    }
                    break;
            }
            //刷新界面
            if (isRefresh)
            SelectData();
        }

        /// <summary>
        /// 当自动接单被选中时
        /// </summary>
        private void rbtAutoRefreshClick()
        {
            // Saves the toggle as the AutoRefresh system parameter, "Y" or "N". This is the same
            // key InitData reads.
            if (rbtAutoRefresh.Value)
            {
                SystemParmProxy.SetValue("AutoRefresh", "Y", -1, null);
            }
            else
            {
                SystemParmProxy.SetValue("AutoRefresh", "N", -1, null);
            }
        }

        /// <summary>
        /// 设置接单状态
        /// </summary>
        /// <param name="_isDisabled"></param>
        public void SetSaleStatus(bool _isDisabled)
        {
        }

        /// <summary>
        /// 扫码取餐后,查询订单
        /// </summary>
        public void ScanTakeOrder()
        {
            // Acts only for WTA. The scanned code lands in the search box, so the focus must be
            // there; otherwise the user is prompted and nothing is queried. Only values starting
            // with "ZQM" trigger the pickup lookup, and any other text is left for a normal
            // search.
            if (sourceList.CurrentData.OrderSourceCode == "WTA")
            {
                //增加光标必须在搜索框时扫码才可取餐
                if (!searchPanel.IsFocus())
                {
                    SysUIAssistor.ShowPromptWithOffset("请焦点置于搜索框再进行扫码", "", 0, null);

                    return;
                }

                if (searchPanel.SearchValue.StartsWith("ZQM"))
                    Select_Data();
            }

        }

        /// <summary>
        /// 获取已打勾的订单
        /// </summary>
        /// <returns></returns>
        public List<SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData> GetCheckList()
        {
            // Returns the ticked orders of the page currently bound. When nothing is bound or the
            // page is empty it returns null, not an empty list, so callers must check for null. A
            // page with no ticks returns an empty list.
            List<SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData> datas = dg.DataSource as List<SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData>;
            if (datas != null && datas.Count > 0)
            {
                return datas.FindAll(f => f.Check == true);
            }
            return null;
        }

        /// <summary>
        /// 为表格加载样式
        /// </summary>
        private void SetGridStyle(string _sourceCode)
        {
            // Rebuilds every column from scratch on each call; ShowData calls it before each bind,
            // so the layout always matches the current source and status. The 70 row height feeds
            // ItemHeight and therefore RowCount, the page size of each query, so changing it
            // changes how many orders a page fetches.
            const int cellHeight = 70;
            var g = dg;

            g.Columns.Clear();
            g.CrossColumns.Clear();

            g.ViewMode = GridViewMode.Grid;
            g.VirtualMode = true;
            g.AllowUserToAddRows = false;
            g.AutoGenerateColumns = false;
            g.BorderStyle = System.Windows.Forms.BorderStyle.None;

            g.IsDrawCellOutBorder = true;
            // Scrollbars are off by default because a page is sized to fit the grid. The WTA and
            // generic builders turn the vertical bar back on.
            g.ScrollBars = ScrollBars.None;
            
            g.MinRowHeight = cellHeight;
            g.TextQuality =System.Drawing.Text.TextRenderingHint.AntiAlias;
            g.Font = new System.Drawing.Font("微软雅黑",11f);
            g.MultiSelect = false;
            g.HideSelection = false;
            g.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            g.BackgroundColor = Color.FromArgb(255, 252, 225);
            g.AllowUserToResizeColumns = false;
            g.AllowUserToResizeRows = false;
            g.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            g.RowHeadersVisible = false;
            g.RowTemplate.Height = cellHeight;

            g.ColumnHeadersDefaultCellStyle.Font = new Font(g.Font.FontFamily,10f);
            g.ColumnHeadersHeight = 25;
            g.ColumnHeaderRowCount = 1;
            g.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            g.ColumnHeadersDefaultCellStyle.ForeColor =Color.FromArgb(40,40,40);
            g.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(238, 238, 238);

            g.CellBorderStyle = DataGridViewCellBorderStyle.None;
            g.HeaderHorizontalBorderColor = g.HeaderVerticalBorderColor = g.GridColor = g.CellBorderColor = Color.FromArgb(201, 201, 201);

            g.RowsDefaultCellStyle.ForeColor = Color.FromArgb(40, 40, 40);
            g.RowsDefaultCellStyle.SelectionBackColor = g.DefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 252, 225);
            g.ListViewItemParameters.Space = 0;

            if (!m_isBinded)
            {
                g.CellFormatting += new DataGridViewCellFormattingEventHandler(dg_cellFormatting);
                m_isBinded = true;
            }

            // Scan, Wct and WTA have their own layouts. Every other code, including an empty one,
            // gets the generic layout.
            switch (_sourceCode)
            {
                case "Scan":
                    SetGridStyle_Scan();
                    break;
                case "Wct":
                    SetGridStyle_Wct();
                    break;
                case "WTA":
                    SetGridStyle_WTA();
                    break;
                default:
                    SetGridStyle_Third();
                    break;
            }
            // Called after the chosen builder has filled CrossColumns.
            g.CreateStyleColumns();
        }

        /// <summary>
        /// Layout for the Scan source. The first column is CardNo while the status is not finished,
        /// and the cross-page RowIndex ordinal when it is. Order number, bill date and pay state
        /// follow.
        /// </summary>
        private void SetGridStyle_Scan()
        {
            var g = dg;
            DataGridViewTextBoxColumn textCol;

            if (statusPanel.CurrentData.Name != "finished")
            {
                textCol = new DataGridViewTextBoxColumn();
                textCol.HeaderText = "桌位";
                textCol.Name = "CardNo";
                textCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                textCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                textCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                textCol.MinimumWidth = 75;
                textCol.ValueType = typeof(string);
                textCol.DataPropertyName = "CardNo";
                textCol.ReadOnly = true;
                g.CrossColumns.Add(textCol);
            }
            else
            {
                textCol = new DataGridViewTextBoxColumn();
                textCol.HeaderText = "序号";
                textCol.Name = "RowIndex";
                textCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                textCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                textCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                textCol.MinimumWidth = 60;
                textCol.ValueType = typeof(string);
                textCol.ReadOnly = true;
                textCol.DataPropertyName = "RowIndex";
                g.CrossColumns.Add(textCol);
            }
            textCol = new DataGridViewTextBoxColumn();
            textCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            textCol.HeaderText = "订单号";
            textCol.Name = "OrderNo";
            textCol.Width = 150;
            textCol.MinimumWidth = 100;
            textCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            textCol.DataPropertyName = "OrderNo";
            textCol.ReadOnly = true;
            g.CrossColumns.Add(textCol);

            textCol = new DataGridViewTextBoxColumn();
            textCol.HeaderText = "下单时间";
            textCol.Name = "BillDate";
            textCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            textCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            textCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            textCol.Width = 140;
            textCol.MinimumWidth = 160;
            textCol.ValueType = typeof(string);
            textCol.DataPropertyName = "BillDate";
            textCol.ReadOnly = true;
            g.CrossColumns.Add(textCol);

            textCol = new DataGridViewTextBoxColumn();
            textCol.HeaderText = "  状态";
            textCol.Name = "PayState";
            textCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            textCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            textCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            textCol.Width = 85;
            textCol.MinimumWidth = 85;
            textCol.ValueType = typeof(string);
            textCol.DataPropertyName = "PayState";
            textCol.ReadOnly = true;
            textCol.SetOffset(5);
            g.CrossColumns.Add(textCol);
        }

        /// <summary>
        /// Layout for Wct: take number, table, order number and bill date. The last, filling column
        /// shows the pay state, or the upload status when the status panel is on finished.
        /// </summary>
        private void SetGridStyle_Wct()
        {
            var g = dg;

            DataGridViewTextBoxColumn textCol = new DataGridViewTextBoxColumn();
            textCol.HeaderText = "取餐号";
            textCol.Name = "TakeNo";
            textCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            textCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            textCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            textCol.MinimumWidth = 75;
            textCol.ValueType = typeof(string);
            textCol.DataPropertyName = "TakeNo";
            textCol.ReadOnly = true;
            g.CrossColumns.Add(textCol);

            textCol = new DataGridViewTextBoxColumn();
            textCol.HeaderText = "桌位";
            textCol.Name = "CardNo";
            textCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            textCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            textCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            textCol.MinimumWidth = 75;
            textCol.ValueType = typeof(string);
            textCol.DataPropertyName = "CardNo";
            textCol.ReadOnly = true;
            g.CrossColumns.Add(textCol);

            textCol = new DataGridViewTextBoxColumn();
            textCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            textCol.HeaderText = "订单号";
            textCol.Name = "OrderNo";
            textCol.Width = 150;
            textCol.MinimumWidth = 100;
            textCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            textCol.DataPropertyName = "OrderNo";
            textCol.ReadOnly = true;
            g.CrossColumns.Add(textCol);

            textCol = new DataGridViewTextBoxColumn();
            textCol.HeaderText = "下单时间";
            textCol.Name = "BillDate";
            textCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            textCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            textCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            textCol.Width = 140;
            textCol.MinimumWidth = 160;
            textCol.ValueType = typeof(string);
            textCol.DataPropertyName = "BillDate";
            textCol.ReadOnly = true;
            g.CrossColumns.Add(textCol);

            if (statusPanel.CurrentData.Name != "finished")
            {
                textCol = new DataGridViewTextBoxColumn();
                textCol.HeaderText = "支付状态";
                textCol.Name = "PayStateName";
                textCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                textCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                textCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                textCol.Width = 85;
                textCol.MinimumWidth = 85;
                textCol.ValueType = typeof(string);
                textCol.DataPropertyName = "PayStateName";
                textCol.ReadOnly = true;
                textCol.SetOffset(5);
                g.CrossColumns.Add(textCol);
            }
            else
            {
                textCol = new DataGridViewTextBoxColumn();
                textCol.HeaderText = "上传状态";
                textCol.Name = "UploadStatusName";
                textCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                textCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                textCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                textCol.Width = 85;
                textCol.MinimumWidth = 85;
                textCol.ValueType = typeof(string);
                textCol.DataPropertyName = "UploadStatusName";
                textCol.ReadOnly = true;
                textCol.SetOffset(5);
                g.CrossColumns.Add(textCol);
            }
        }

        /// <summary>
        /// Generic layout for sources without their own builder. The CreateTime column has no bound
        /// property; GetCellItemContent, installed here as the content handler, supplies its two
        /// labels for each cell. StateName is the column whose text dg_cellFormatting rewrites per
        /// source and status.
        /// </summary>
        private void SetGridStyle_Third()
        {
            var g = dg;

            g.ScrollBars = ScrollBars.Vertical;
            g.GetCellItemContentHandler = new GetCellItemContentHandler(GetCellItemContent);

            DataGridViewTextBoxColumn textCol = new DataGridViewTextBoxColumn();
            textCol.HeaderText = "流水号";
            textCol.Name = "FlowNo";
            textCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            textCol.MinimumWidth = 85;
            textCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            textCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            textCol.DataPropertyName = "FlowNo";
            textCol.ReadOnly = true;
            g.CrossColumns.Add(textCol);

            textCol = new DataGridViewTextBoxColumn();
            textCol.HeaderText = "名称";
            textCol.Name = "CustomerName";
            textCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            textCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            textCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            textCol.MinimumWidth = 30;
            textCol.ValueType = typeof(string);
            textCol.DataPropertyName = "CustomerInfo.CustomerName";
            textCol.ReadOnly = true;
            textCol.SetOffset(0);
            g.CrossColumns.Add(textCol);

            textCol = new DataGridViewTextBoxColumn();
            textCol.HeaderText = "联系方式";
            textCol.Name = "Telephone";
            textCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            textCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            textCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            textCol.Width = 115;
            textCol.MinimumWidth = 115;
            textCol.ValueType = typeof(string);
            textCol.DataPropertyName = "CustomerInfo.Telephone";
            textCol.SetOffset(0);
            textCol.ReadOnly = true;
            g.CrossColumns.Add(textCol);

            #region Column1-行属性&特殊信息

            // The empty DataPropertyName means the cell's content comes only from the rich-label
            // items that SetCellItems adds.
            DataGridViewRichLabelColumnEx colInfo = new DataGridViewRichLabelColumnEx();
            colInfo.HeaderText = "下单时间";
            colInfo.Name = "CreateTime";
            colInfo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colInfo.MinimumWidth = 160;
            colInfo.CellPadding = new Padding(0, 0, 0, 2);
            colInfo.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            colInfo.DataPropertyName = "";
            colInfo.ReadOnly = true;
            SetCellItems(colInfo);
            g.CrossColumns.Add(colInfo);

            #endregion

            textCol = new DataGridViewTextBoxColumn();
            textCol.HeaderText = "状态";
            textCol.Name = "StateName";
            textCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            textCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            textCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            textCol.Width = 80;
            textCol.MinimumWidth = 80;
            textCol.ValueType = typeof(string);
            textCol.DataPropertyName = "StateName";
            textCol.ReadOnly = true;
            textCol.SetOffset(-10);
            g.CrossColumns.Add(textCol);
        }

        /// <summary>
        /// Layout for WTA. In self-pickup status a Check column is added first, so it becomes
        /// column 0, which dg_CellClick and dg_cellDoubleClick rely on. The CardNo take-number
        /// column is left out while the status is confirmed. An unnamed, empty Fill column closes
        /// the row.
        /// </summary>
        private void SetGridStyle_WTA()
        {
            var g = dg;

            g.ScrollBars = ScrollBars.Vertical;
            g.GetCellItemContentHandler = new GetCellItemContentHandler(GetCellItemContent);

            if (statusPanel.CurrentData.Name == "selfTake")
            {
                DataGridViewRichLabelColumnEx colCheck = new DataGridViewRichLabelColumnEx();
                colCheck.HeaderText = "选择";
                colCheck.Name = "Check";
                colCheck.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                colCheck.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                colCheck.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                colCheck.MinimumWidth = 40;
                colCheck.ValueType = typeof(string);
                colCheck.DataPropertyName = "Check";
                colCheck.ReadOnly = true;

                // A single Check item; GetCellItemContent's Check case supplies its text as a tick
                // or as nothing.
                RichLabelItem item = new RichLabelItem();
                item.Name = "Check";
                item.Dock = ContentItemDockStyle.Fill;
                item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
                item.Font = new Font(dg.Font.FontFamily, 12f);
                item.ForeColor = Color.FromArgb(220, 0, 0, 0);
                item.DisplayMember = "Check";
                item.IsFillLine = true;
                item.OffsetY = 0;
                item.IsDefaultContent = false;
                colCheck.Items.Add(item);

                g.CrossColumns.Add(colCheck);
            }

            DataGridViewTextBoxColumn textCol = new DataGridViewTextBoxColumn();
            textCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            textCol.HeaderText = "订单号";
            textCol.Name = "OrderNo";
            textCol.Width = 300;
            textCol.MinimumWidth = 85;
            textCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            textCol.DataPropertyName = "OrderNo";
            textCol.ReadOnly = true;
            g.CrossColumns.Add(textCol);

            textCol = new DataGridViewTextBoxColumn();
            textCol.HeaderText = "名称";
            textCol.Name = "CustomerName";
            textCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            textCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            textCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            textCol.MinimumWidth = 50;
            textCol.ValueType = typeof(string);
            textCol.DataPropertyName = "CustomerInfo.CustomerName";
            textCol.ReadOnly = true;
            textCol.SetOffset(0);
            g.CrossColumns.Add(textCol);

            textCol = new DataGridViewTextBoxColumn();
            textCol.HeaderText = "联系方式";
            textCol.Name = "Telephone";
            textCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            textCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            textCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            textCol.Width = 105;
            textCol.MinimumWidth = 105;
            textCol.ValueType = typeof(string);
            textCol.DataPropertyName = "CustomerInfo.Telephone";
            textCol.SetOffset(0);
            textCol.ReadOnly = true;
            g.CrossColumns.Add(textCol);

            #region Column1-行属性&特殊信息

            DataGridViewRichLabelColumnEx colInfo = new DataGridViewRichLabelColumnEx();
            colInfo.HeaderText = "下单时间";
            colInfo.Name = "CreateTime";
            colInfo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colInfo.Width = 300;
            colInfo.MinimumWidth = 180;
            colInfo.CellPadding = new Padding(0, 0, 0, 2);
            colInfo.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colInfo.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colInfo.DataPropertyName = "";
            colInfo.ReadOnly = true;
            SetCellItems(colInfo);
            g.CrossColumns.Add(colInfo);

            #endregion

            textCol = new DataGridViewTextBoxColumn();
            textCol.HeaderText = "配送方式";
            textCol.Name = "OrderDeliverName";
            textCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            textCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            textCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            textCol.Width = 80;
            textCol.MinimumWidth = 60;
            textCol.ValueType = typeof(string);
            textCol.DataPropertyName = "OrderDeliverName";
            textCol.ReadOnly = true;
            g.CrossColumns.Add(textCol);

            textCol = new DataGridViewTextBoxColumn();
            textCol.HeaderText = "状态";
            textCol.Name = "StateName";
            textCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            textCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            textCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            textCol.Width = 60;
            textCol.MinimumWidth = 60;
            textCol.ValueType = typeof(string);
            textCol.DataPropertyName = "StateName";
            textCol.ReadOnly = true;
            g.CrossColumns.Add(textCol);

            if (statusPanel.CurrentData.Name != "confirmed")
            {
                textCol = new DataGridViewTextBoxColumn();
                textCol.HeaderText = "取餐号";
                textCol.Name = "CardNo";
                textCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                textCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                textCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                textCol.MinimumWidth = 70;
                textCol.ValueType = typeof(string);
                textCol.DataPropertyName = "CardNo";
                textCol.ReadOnly = true;
                g.CrossColumns.Add(textCol);
            }

            // Unbound spacer column that takes the remaining width.
            textCol = new DataGridViewTextBoxColumn();
            textCol.HeaderText = "";
            textCol.Name = "";
            textCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            textCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            textCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            textCol.MinimumWidth = 10;
            textCol.ValueType = typeof(string);
            textCol.DataPropertyName = "";
            textCol.ReadOnly = true;
            g.CrossColumns.Add(textCol);
        }

        #region 设置单行附加信息的样式

        /// <summary>
        /// Adds two labels to a rich-label column. The creation-time label is always drawn. The
        /// arrival-note label is an orange rounded badge that is skipped when its text is empty.
        /// GetCellItemContent adjusts their vertical placement for each row.
        /// </summary>
        private void SetCellItems(DataGridViewRichLabelColumnEx _col)
        {
            RichLabelItem item = new RichLabelItem();
            item.LabelType = RichLabelType.Label;

            #region 配送时间或下单时间

            item.Name = "CreateTime";
            item.DisplayMember = "CreateTime";
            item.Dock = ContentItemDockStyle.Fill;
            item.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            item.Font = new System.Drawing.Font(dg.Font.FontFamily, 10f, System.Drawing.FontStyle.Regular);
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.TextHorizontalAlign = Microsoft.WinControls.Default.ListView.TextHorizontalAlign.Center;
            item.TextVerticalAlign = Microsoft.WinControls.Default.ListView.TextVerticalAlign.Middle;
            item.TextOffsetX = 1;
            item.Radius = 4;
            item.IsDefaultContent = false;
            item.IsDrawWhenEmpty = true;
            _col.Items.Add(item);

            #endregion

            #region 送达时间

            item = new RichLabelItem();
            item.LabelType = RichLabelType.Label;
            item.Name = "ArriveNote";
            item.DisplayMember = "ArriveNote";
            item.Dock = ContentItemDockStyle.Fill;
            item.BorderWidth = 1;
            item.BorderColor = System.Drawing.Color.FromArgb(255, 102, 0);
            item.ForeColor = Color.White;
            item.BackColor = Color.FromArgb(255, 102, 0);
            item.SelectedForeColor = Color.White;
            item.SelectedBorderColor = System.Drawing.Color.FromArgb(255, 102, 0);
            item.SelectedBackColor = Color.FromArgb(255, 102, 0);
            item.Font = new System.Drawing.Font(dg.Font.FontFamily, 9f, System.Drawing.FontStyle.Regular);
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.TextHorizontalAlign = Microsoft.WinControls.Default.ListView.TextHorizontalAlign.Center;
            item.TextVerticalAlign = Microsoft.WinControls.Default.ListView.TextVerticalAlign.Middle;
            item.TextOffsetX = 1;
            item.TextOffsetY = 0;
            // The badge is offset 15 downward. The time label is raised by 11 only on rows that
            // have a note, so both labels fit in one 70-high row.
            item.OffsetY = 15;
            item.OffsetWidth = 6;
            item.Height = 22;
            item.Radius = 16;
            item.IsDefaultContent = false;
            item.IsDrawWhenEmpty = false;
            _col.Items.Add(item);

            #endregion

        }

        #endregion

        /// <summary>
        /// The grid calls this to get the text for each rich-label item in a cell, and the returned
        /// string is drawn for that item. Items with any other name get an empty string.
        /// </summary>
        private object GetCellItemContent(System.Drawing.Graphics _g,
            System.Windows.Forms.DataGridViewColumn _column, System.Windows.Forms.DataGridViewCell _cell,
            Microsoft.WinControls.Common.RichLabelItem _item, object _rowData, object _cellData, object _defaultData,
            int _defaultRowCount, System.Drawing.Rectangle _referBounds)
        {
            SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData drv = _rowData as SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData;
            string text = "";
            switch (_item.Name)
            {
                #region CreateTime

                case "CreateTime":
                    // _defaultData is the cell's default value and is used as-is for the time
                    // text.
                    text = _defaultData.ToString();
                    //再查询催单信息显示催单时间，如果催单时间都有则为两行显示
                    if (drv.CustomerInfo != null && !string.IsNullOrEmpty(drv.CustomerInfo.ArriveNote))
                    {
                        // The item object is shared by every row of the column, so OffsetY is set
                        // in both branches on each call. Otherwise a row with a note would leave
                        // the time label raised for the rows drawn after it.
                        _item.OffsetY = -11;
                    }
                    else
                    {
                        _item.OffsetY = 0;
                    }
                    break;

                #endregion

                #region ArriveNote
                case "ArriveNote":
                        if (drv.CustomerInfo != null)
                        {
                            string type = "尽快送达";
                            if (drv.OrderDeliverType == OrderDeliverType.HAVE_ME_TAKE_OUT)
                            {
                                type = "现在下单";
                            }
                            // An empty note gives empty text, which makes the badge skip drawing.
                            // A note beginning with "1900" is replaced by a generic label: 现在下单
                            // for HAVE_ME_TAKE_OUT orders and 尽快送达 otherwise. Any other note is
                            // shown as-is.
                            text =string.IsNullOrEmpty(drv.CustomerInfo.ArriveNote)?"":(drv.CustomerInfo.ArriveNote.StartsWith("1900")?type:drv.CustomerInfo.ArriveNote); 
                        }
                        else
                        {
                            text = "";
                        }
                    break;
                #endregion

                #region Check

                case "Check":
                    if (drv.Check)
                    {
                        text = "√";
                    }
                    else
                    {
                        text = "";
                    }
                    break;

                #endregion
            }
            return text;//设置内容
        }

        /// <summary>
        /// 刷新界面数据
        /// </summary>
        public void ShowData()
        {
            // Unbinds the grid and clears the host form's current order first, then rebuilds the
            // columns for the current source and status before binding the new page.
            dg.DataSource = null;
            mainForm.Bean.OrderData = null;

            SetGridStyle(m_sourceCode);

            if (m_pageResult != null)
            {
                dg.DataSource = m_pageResult.Data;

                // The total comes from RecNum, the record count the query reported, not from the
                // rows on this page.
                lblOrderCount.Text = "共" + m_pageResult.RecNum + "单";

                // A zero page size is replaced by 7 before PageCount is read; SetEnabled applies
                // the same fallback.
                if (m_pageResult.PageSize == 0)
                    m_pageResult.PageSize = 7;
                int pageCount = m_pageResult.PageCount;
                // An empty result still reports one page, so the labels read page 1 of 1 rather
                // than of 0.
                if (pageCount == 0) pageCount = 1;
                lblPageCount.Text = "共" + pageCount + "页";

                lblPageIndex.Text = "第" + (m_pageResult.PageIndex + 1) + "页";

            }

            //刷新表格和订单数量
            RefreshData();

            // When there are no rows the current-cell event supplies no order, so the detail panel
            // is cleared explicitly.
            if (m_pageResult.Data.GetCount() == 0)
            {
                //清空详情界面
                view.detail.RefreshOrder();
                return;
            }
        }

        /// <summary>
        /// Repaints the grid, refreshes the status panel's counts and recomputes the buttons.
        /// </summary>
        private void RefreshData()
        {
            dg.Refresh();
            statusPanel.RefreshCount();
            SetEnabled();
        }

        /// <summary>
        /// Previous is enabled after the first page, and Next before the last page according to
        /// PageCount. Example: with PageCount 3, Next is enabled only at indexes 0 and 1. The
        /// auto-refresh label and toggle are shown only on unReceive status. Each call ends with a
        /// forced full garbage collection.
        /// </summary>
        public void SetEnabled()
        {
            var pResult = m_pageResult;
            if (pResult.PageSize == 0) pResult.PageSize = 7;

            btnPrevious.Enabled = pResult.PageIndex > 0;
            btnNext.Enabled = pResult.PageIndex < pResult.PageCount - 1;

            bool isUnReceive = statusPanel.CurrentData.Name == "unReceive";

            this.lblAutoRefresh.Visible = isUnReceive;
            this.rbtAutoRefresh.Visible = isUnReceive;

            GC.Collect();
        }

        /// <summary>
        /// 刷新某一渠道的未接单数
        /// </summary>
        /// <param name="_value"></param>
        public void RefreshUnReceiveCount(int _value)
        {
            // Passes the count straight to the status panel.
            statusPanel.RefreshUnReceiveCount(_value);
        }

        /// <summary>
        /// 刷新状态栏计数
        /// </summary>
        /// <param name="pairs"></param>
        public void RefreshCount(Dictionary<string, SmartPosPro.LocalDAL.Tipcount.Tipcount> pairs)
        {
            // Passes the tip-count map straight to the status panel.
            statusPanel.RefreshCount(pairs);
        }

        private void CallCellChanged(SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData _saleOrderData)
        {
        }

        /// <summary>
        /// 加载当前的订单数据
        /// </summary>
        public void SelectData()
        {
            GLog.Instance.WriteLog(string.Format("点击[{0}]按钮[{1}]:{2}", statusPanel.CurrentData.Name, statusPanel.CurrentData.Text, "OrderList"), GLogEnum.Trace);

            // Parses SourceCode into OrderFromType, so it must be a member name of that enum.
            // Finished status uses the offline query in Select_Finished, except for ELM, which
            // always uses Select_Default. Every other status uses Select_Default.
            OrderFromType type = (OrderFromType)Enum.Parse(typeof(OrderFromType), SourceCode);
            //非完成单
            if (statusPanel.CurrentData.Name != "finished" || type == OrderFromType.ELM)
            {
                Select_Default();
            }
            else
            {
                Select_Finished();
            }
        }

        /// <summary>
        /// 加载未完成单
        /// </summary>
        public void Select_Default()
        {
            try
            {
                // The page size is the number of rows that fit right now, so resizing the grid
                // changes how many orders the next query returns.
                int pIndex = m_pageResult.PageIndex,
                    pSize = RowCount;

                #region 每页数量计算

                // A grid too short for one row gives 0. The method then returns without querying
                // and keeps the previous page.
                if (pSize == 0)//当长度为0时重新获取长度
                {
                    return;
                }

                #endregion

                #region 组装查询条件

                SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderQuery condition = new SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderQuery();
                condition.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                condition.FromDate = searchPanel.FromDate;
                condition.ToDate = searchPanel.ToDate;
                if (!string.IsNullOrEmpty(m_sourceCode))
                {
                    condition.FromType = (OrderFromType)Enum.Parse(typeof(OrderFromType), m_sourceCode);
                }
                condition.PayState = statusPanel.GetPayState();
                // The received status selects by excluding the unReceive state values. Every other
                // status selects by the current status's own state values.
                if (statusPanel.CurrentData.Name == "received")
                {
                    condition.ExceptStateValues = statusPanel.GetStateValues("unReceive");
                }
                else
                {
                    condition.StateValues = statusPanel.GetStateValues("");
                }
                // Self-pickup status adds a delivery-type filter on top of the state values.
                if (statusPanel.CurrentData.Name == "selfTake")
                {
                    condition.OrderDeliverType = OrderDeliverType.HAVE_ME_TAKE_OUT;
                }
                condition.SearchText = searchPanel.SearchValue;
                // The attach flags are the strings "1" for desks, items, member info and pay
                // items; IsAscOrderBy is "0", so the order is not ascending.
                condition.IsAttachDesks = "1";
                condition.IsAttachItems = "1";
                condition.IsAttachMemberInfo = "1";
                condition.IsAttachPayItems = "1";

                condition.IsAscOrderBy = "0";

                #endregion

                #region 执行查询并判断是否有错误信息

                // The busy message wraps only the proxy call. The catch block also hides it in
                // case the call throws.
                SysUIAssistor.ShowMessage(this);
                var resultPage = orderProxy.SelectPage(condition, pIndex, pSize, true);
                SysUIAssistor.HideMessage(this);

                // On a returned error, m_pageResult is not replaced and the previous page stays
                // bound.
                if (!string.IsNullOrEmpty(resultPage.ErrMessage))
                {
                    SysUIAssistor.ShowErrorMessage(resultPage.ErrMessage);
                    return;
                }

                m_pageResult = resultPage;
                ShowData();
                m_lastSourceCode = m_sourceCode;

                #endregion
            }
            catch (Exception exc)
            {
                SysUIAssistor.HideMessage(this);
                SysUIAssistor.ShowErrorMessage(exc.Message);
            }
        }

        /// <summary>
        /// 查询完成单
        /// </summary>
        public void Select_Finished()
        {
            try
            {
                int pIndex = m_pageResult.PageIndex,
                    pSize = RowCount;

                #region 组装查询条件

                // Finished-order query through the offline proxy path. It filters by tenant,
                // source, date range, search text and BillNo, and passes Frequency 0 and Status -1
                // as fixed values.
                OfflineOrderQuery condition = new OfflineOrderQuery();
                condition.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                if (!string.IsNullOrEmpty(m_sourceCode))
                {
                    condition.FromType = (OrderFromType)Enum.Parse(typeof(OrderFromType), m_sourceCode);
                }
                condition.FromDate = searchPanel.FromDate;
                condition.ToDate = searchPanel.ToDate;
                condition.SearchText = searchPanel.SearchValue;

                //闪电购完成单显示的时候查询条件添加
                condition.BillNo = m_orderNo;

                condition.Frequency = 0;
                condition.Status = -1;

                condition.IsAscOrderBy = "0";
                #endregion
                

                #region 执行查询并判断是否有错误信息

                var resultPage = orderProxy.SelectPageOffline(condition, pIndex, pSize, true);

                if (!string.IsNullOrEmpty(resultPage.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("OrderList->1:[{0}]", resultPage.ErrMessage), GLogEnum.Error);
                    // Errors are logged and shown in a modal box. Tag 1 marks an error returned by
                    // the query and tag 2 an exception, so the two can be told apart in the log.
                    MessageBox.Show("OrderList->1:"+resultPage.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                m_pageResult = resultPage;

                ShowData();

                m_lastSourceCode = m_sourceCode;

                #endregion
            }
            catch (Exception exc)
            {
                GLog.Instance.WriteLog(string.Format("OrderList->2:[{0}]", exc.Message), GLogEnum.Error);
                MessageBox.Show("OrderList->2:" + exc.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 扫码枪查询数据
        /// 内容:取餐号
        /// </summary>
        public void Select_Data()
        {
            try
            {
                // Fetches a single order: page 0 with size 1.
                int pIndex = 0;
                int pSize = 1;

                #region 每页数量计算

                if (pSize == 0)//当长度为0时重新获取长度
                {
                    return;
                }

                #endregion

                #region 组装查询条件

                SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderQuery condition = new SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderQuery();
                condition.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                condition.FromDate = searchPanel.FromDate;
                condition.ToDate = searchPanel.ToDate;
                if (!string.IsNullOrEmpty(m_sourceCode))
                {
                    condition.FromType = (OrderFromType)Enum.Parse(typeof(OrderFromType), m_sourceCode);
                }
                condition.PayState = statusPanel.GetPayState();
                // Always uses the self-pickup state values and delivery type, whatever status is
                // selected.
                condition.StateValues = statusPanel.GetStateValues("selfTake");
                condition.OrderDeliverType = OrderDeliverType.HAVE_ME_TAKE_OUT;
                // Strips the 3-character prefix that ScanTakeOrder checked, so "ZQM12345" searches
                // for "12345".
                condition.SearchText = searchPanel.SearchValue.Substring(3);
                condition.IsAttachDesks = "1";
                condition.IsAttachItems = "1";
                condition.IsAttachMemberInfo = "1";
                condition.IsAttachPayItems = "1";
                condition.IsAscOrderBy = "0";

                #endregion

                #region 执行查询并判断是否有错误信息

                SysUIAssistor.ShowMessage(this);
                var resultPage = orderProxy.SelectPage(condition, pIndex, pSize, true);
                SysUIAssistor.HideMessage(this);

                if (!string.IsNullOrEmpty(resultPage.ErrMessage))
                {
                    // An error and an empty result both show a prompt and clear the search box,
                    // ready for the next scan.
                    SysUIAssistor.ShowPromptWithOffset(resultPage.ErrMessage, "", 0, null);
                    searchPanel.ClearSearchText();
                    return;
                }

                if (resultPage.Data == null || resultPage.Data.Count == 0)
                {
                    SysUIAssistor.ShowPromptWithOffset("该日期内未查询到相关订单", "", 0, null);
                    searchPanel.ClearSearchText();
                    return;
                }

                // The first returned order goes to the detail footer; the grid and m_pageResult
                // are left unchanged.
                SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData orderData = resultPage.Data[0];
                view.detail.netDetail.footer.ScanTakeOrder(orderData);

                #endregion
            }
            catch (Exception exc)
            {
                SysUIAssistor.HideMessage(this);
                SysUIAssistor.ShowErrorMessage(exc.Message);
            }
        }

        #endregion

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel bannerWork;
        private System.Windows.Forms.Panel footercc;
        private System.Windows.Forms.Panel scrollcc;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPrevious;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnNext;
        private System.Windows.Forms.Panel areaRight;
        private System.Windows.Forms.Panel bannerSourceList;
        /// <summary>
        /// Public so that other code can reach the grid; all columns are rebuilt by SetGridStyle on
        /// each load.
        /// </summary>
        public Microsoft.WinControls.Default.DataGrid.DataGridViewEx dg;
        private System.Windows.Forms.Panel bannerGrid;
        private System.Windows.Forms.Panel bannerStatus;
        private System.Windows.Forms.Panel bannerSearch;
        private Microsoft.WinControls.Default.PanelEx bannerStatusInner;
        private Microsoft.WinControls.Default.PanelEx bannerSourceListInner;
        private System.Windows.Forms.Label lblOrderCount;
        private System.Windows.Forms.Label lblPageCount;
        private System.Windows.Forms.Label lblPageIndex;
        private System.Windows.Forms.Panel pnlPage;
        private System.Windows.Forms.Label lblAutoRefresh;
        /// <summary>
        /// Its Value decides whether statusPanel_afterOrderCountChanged reloads. InitData sets it
        /// from the AutoRefresh parameter, and each click saves it back.
        /// </summary>
        public Microsoft.WinControls.Default.CheckIconEx rbtAutoRefresh;

        /// <summary>
        /// Disposes the designer component container when disposing is true, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stacks the source list, search and status host panels at the top, the grid filling the
        /// middle and the footer at the bottom. The footer holds the page labels, the auto-refresh
        /// toggle and the paging buttons. The grid's CellClick, CellDoubleClick and
        /// CurrentCellChanged events and the buttons' Click handlers are wired here. The toggle
        /// starts with Value true until InitData reads the saved parameter.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters gridListViewItemParameters1 = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Common.ListTreeViewConfig listTreeViewConfig1 = new Microsoft.WinControls.Common.ListTreeViewConfig();
            Microsoft.WinControls.Common.MarkSign markSign1 = new Microsoft.WinControls.Common.MarkSign();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderList));
            this.bannerWork = new System.Windows.Forms.Panel();
            this.areaRight = new System.Windows.Forms.Panel();
            this.bannerGrid = new System.Windows.Forms.Panel();
            this.dg = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.bannerStatus = new System.Windows.Forms.Panel();
            this.bannerStatusInner = new Microsoft.WinControls.Default.PanelEx();
            this.bannerSearch = new System.Windows.Forms.Panel();
            this.bannerSourceList = new System.Windows.Forms.Panel();
            this.bannerSourceListInner = new Microsoft.WinControls.Default.PanelEx();
            this.footercc = new System.Windows.Forms.Panel();
            this.rbtAutoRefresh = new Microsoft.WinControls.Default.CheckIconEx();
            this.pnlPage = new System.Windows.Forms.Panel();
            this.lblOrderCount = new System.Windows.Forms.Label();
            this.lblPageCount = new System.Windows.Forms.Label();
            this.lblPageIndex = new System.Windows.Forms.Label();
            this.lblAutoRefresh = new System.Windows.Forms.Label();
            this.scrollcc = new System.Windows.Forms.Panel();
            this.btnPrevious = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnNext = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.bannerWork.SuspendLayout();
            this.areaRight.SuspendLayout();
            this.bannerGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.bannerStatus.SuspendLayout();
            this.bannerSourceList.SuspendLayout();
            this.footercc.SuspendLayout();
            this.pnlPage.SuspendLayout();
            this.scrollcc.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerWork
            // 
            this.bannerWork.BackColor = System.Drawing.Color.FromArgb(255, 252, 225);
            this.bannerWork.Controls.Add(this.areaRight);
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerWork.Location = new System.Drawing.Point(0, 0);
            this.bannerWork.Margin = new System.Windows.Forms.Padding(0);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Size = new System.Drawing.Size(927, 520);
            this.bannerWork.TabIndex = 2;
            // 
            // areaRight
            // 
            this.areaRight.Controls.Add(this.bannerGrid);
            this.areaRight.Controls.Add(this.bannerStatus);
            this.areaRight.Controls.Add(this.bannerSearch);
            this.areaRight.Controls.Add(this.bannerSourceList);
            this.areaRight.Controls.Add(this.footercc);
            this.areaRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.areaRight.Location = new System.Drawing.Point(0, 0);
            this.areaRight.Name = "areaRight";
            this.areaRight.Size = new System.Drawing.Size(927, 520);
            this.areaRight.TabIndex = 28;
            // 
            // bannerGrid
            // 
            this.bannerGrid.Controls.Add(this.dg);
            this.bannerGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerGrid.Location = new System.Drawing.Point(0, 183);
            this.bannerGrid.Name = "bannerGrid";
            this.bannerGrid.Padding = new System.Windows.Forms.Padding(10, 5, 5, 5);
            this.bannerGrid.Size = new System.Drawing.Size(927, 267);
            this.bannerGrid.TabIndex = 28;
            // 
            // dg
            // 
            this.dg.AllowUserToAddRows = false;
            this.dg.AllowUserToDeleteRows = false;
            this.dg.AllowUserToResizeColumns = false;
            this.dg.AllowUserToResizeRows = false;
            this.dg.BackgroundColor = System.Drawing.Color.White;
            this.dg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dg.CellBorderColor = System.Drawing.Color.Silver;
            this.dg.CellBorderIndent = 0;
            this.dg.CellBorderPattern = null;
            this.dg.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dg.CellBorderWidth = 1;
            this.dg.CellOffsetHeight = 0;
            this.dg.CheckColumnName = null;
            this.dg.ClickSpeedSpan = 0;
            this.dg.ColumnHeaderRowCount = 2;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dg.ColumnHeadersHeight = 25;
            this.dg.CurrentRowOffsetHeight = 0;
            this.dg.CurrentRowOffsetHeightVisible = true;
            this.dg.CustomCellBorderVisible = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dg.DefaultCellStyle = dataGridViewCellStyle2;
            this.dg.DisableBackColor = System.Drawing.Color.WhiteSmoke;
            this.dg.DisableBorderWidth = 5;
            this.dg.DisableCircleScale = 6;
            this.dg.DisableFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dg.DisableForeColor = System.Drawing.Color.Gray;
            this.dg.DisableMode = Microsoft.WinControls.Default.DataGrid.CellDisableMode.None;
            this.dg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg.GridColor = System.Drawing.Color.Silver;
            this.dg.HeaderBackgroundImage = null;
            this.dg.HeaderHorizontalBorderColor = System.Drawing.Color.Silver;
            this.dg.HeaderVerticalBorderColor = System.Drawing.Color.Silver;
            this.dg.HideSelection = false;
            this.dg.IgnoreCustomDraw = false;
            this.dg.IsApplyCustomMutilSelect = false;
            this.dg.IsChangeCursorWhenMouseMove = true;
            this.dg.IsDrawCellOutBorder = false;
            this.dg.IsIgnoreCurrentCellBackground = false;
            this.dg.IsIgnoreEc = false;
            this.dg.IsIgnoreHalfRow = false;
            this.dg.IsRefreshVisibleRangeWhenEc = true;
            this.dg.IsRepairBorder = false;
            this.dg.IsSetFocusWhenClick = true;
            this.dg.IsSuspending = false;
            gridListViewItemParameters1.Height = 143;
            gridListViewItemParameters1.Radius = 0;
            gridListViewItemParameters1.Space = 0;
            gridListViewItemParameters1.Width = 125;
            this.dg.ListViewItemParameters = gridListViewItemParameters1;
            this.dg.Location = new System.Drawing.Point(10, 5);
            this.dg.MinRowHeight = 0;
            this.dg.MultiSelect = false;
            this.dg.Name = "dg";
            this.dg.PrimaryKeyField = null;
            this.dg.ReadOnly = true;
            this.dg.RepairBottomLineColor = System.Drawing.Color.Empty;
            this.dg.RepairBottomLineOffsetY = -25;
            this.dg.RowHeadersVisible = false;
            this.dg.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.dg.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dg.RowStateIconFieldName = null;
            this.dg.RowStateIconList = null;
            this.dg.RowStateIconOffsetX = 0;
            this.dg.RowStateIconOffsetY = 0;
            this.dg.RowTemplate.Height = 40;
            this.dg.SelectedCellBorderColor = System.Drawing.Color.Empty;
            this.dg.SelectedCellBorderWidth = 1;
            this.dg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dg.Size = new System.Drawing.Size(912, 257);
            this.dg.SuppressKeyPress = false;
            this.dg.SuspendFirstVisibleIndex = 0;
            this.dg.TabIndex = 27;
            this.dg.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            listTreeViewConfig1.ChildListName = null;
            listTreeViewConfig1.CollapsedValue = null;
            listTreeViewConfig1.EcIconPropertyName = null;
            listTreeViewConfig1.ExpandedValue = null;
            listTreeViewConfig1.Indent = 12;
            markSign1.FillColor = System.Drawing.Color.FromArgb(10, 10, 10);
            markSign1.OffstX = 14;
            markSign1.OffstY = 3;
            markSign1.Size = new System.Drawing.Size(9, 9);
            markSign1.Type = Microsoft.WinControls.Common.MarkSignType.Triangle;
            listTreeViewConfig1.MarkSign = markSign1;
            listTreeViewConfig1.ParentPropertyName = null;
            listTreeViewConfig1.RowSpanPropertyName = null;
            listTreeViewConfig1.StatusPropertyName = null;
            this.dg.TreeConfig = listTreeViewConfig1;
            this.dg.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.Grid;
            this.dg.VirtualMode = true;
            this.dg.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dg_CellClick);
            this.dg.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dg_cellDoubleClick);
            this.dg.CurrentCellChanged += new System.EventHandler(this.dg_currentCellChanged);
            // 
            // bannerStatus
            // 
            this.bannerStatus.BackColor = System.Drawing.Color.Transparent;
            this.bannerStatus.Controls.Add(this.bannerStatusInner);
            this.bannerStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerStatus.Location = new System.Drawing.Point(0, 110);
            this.bannerStatus.Name = "bannerStatus";
            this.bannerStatus.Padding = new System.Windows.Forms.Padding(10, 0, 5, 5);
            this.bannerStatus.Size = new System.Drawing.Size(927, 73);
            this.bannerStatus.TabIndex = 30;
            // 
            // bannerStatusInner
            // 
            this.bannerStatusInner.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bannerStatusInner.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.bannerStatusInner.ArrowHeight = 0;
            this.bannerStatusInner.ArrowOffset = 0;
            this.bannerStatusInner.ArrowWidth = 0;
            this.bannerStatusInner.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.bannerStatusInner.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bannerStatusInner.BorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
            this.bannerStatusInner.BottomBorderIndent = 0;
            this.bannerStatusInner.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Custom;
            this.bannerStatusInner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerStatusInner.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.bannerStatusInner.HeaderBackColor = System.Drawing.Color.Empty;
            this.bannerStatusInner.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.bannerStatusInner.HeaderBottomLineOffsetWidth = 0;
            this.bannerStatusInner.HeaderBottomLineOffsetX = 0;
            this.bannerStatusInner.HeaderBottomLineOffsetY = 0;
            this.bannerStatusInner.HeaderBottomLineVisible = false;
            this.bannerStatusInner.HeaderHeight = 0;
            this.bannerStatusInner.HeaderWidth = 0;
            this.bannerStatusInner.IsHideBottomBorder = false;
            this.bannerStatusInner.IsHideLeftBorder = false;
            this.bannerStatusInner.IsHideRightBorder = false;
            this.bannerStatusInner.IsHideTopBorder = false;
            this.bannerStatusInner.IsIgnoreBorder = false;
            this.bannerStatusInner.IsIgnoreFillHeaderBackColor = false;
            this.bannerStatusInner.LeftBorderIndent = 0;
            this.bannerStatusInner.Location = new System.Drawing.Point(10, 0);
            this.bannerStatusInner.Name = "bannerStatusInner";
            this.bannerStatusInner.Padding = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.bannerStatusInner.Radius = 0;
            this.bannerStatusInner.RightBorderIndent = 0;
            this.bannerStatusInner.ShadowColor = System.Drawing.Color.Empty;
            this.bannerStatusInner.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.bannerStatusInner.ShadowWidth = 0;
            this.bannerStatusInner.Size = new System.Drawing.Size(912, 68);
            this.bannerStatusInner.TabIndex = 156;
            // 
            // bannerSearch
            // 
            this.bannerSearch.BackColor = System.Drawing.Color.Transparent;
            this.bannerSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerSearch.Location = new System.Drawing.Point(0, 60);
            this.bannerSearch.Name = "bannerSearch";
            this.bannerSearch.Padding = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.bannerSearch.Size = new System.Drawing.Size(927, 50);
            this.bannerSearch.TabIndex = 29;
            // 
            // bannerSourceList
            // 
            this.bannerSourceList.Controls.Add(this.bannerSourceListInner);
            this.bannerSourceList.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerSourceList.Location = new System.Drawing.Point(0, 0);
            this.bannerSourceList.Name = "bannerSourceList";
            this.bannerSourceList.Padding = new System.Windows.Forms.Padding(10, 8, 5, 0);
            this.bannerSourceList.Size = new System.Drawing.Size(927, 60);
            this.bannerSourceList.TabIndex = 3;
            // 
            // bannerSourceListInner
            // 
            this.bannerSourceListInner.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bannerSourceListInner.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.bannerSourceListInner.ArrowHeight = 0;
            this.bannerSourceListInner.ArrowOffset = 0;
            this.bannerSourceListInner.ArrowWidth = 0;
            this.bannerSourceListInner.BackColor = System.Drawing.Color.White;
            this.bannerSourceListInner.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bannerSourceListInner.BorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
            this.bannerSourceListInner.BottomBorderIndent = 0;
            this.bannerSourceListInner.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Custom;
            this.bannerSourceListInner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerSourceListInner.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.bannerSourceListInner.HeaderBackColor = System.Drawing.Color.Empty;
            this.bannerSourceListInner.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.bannerSourceListInner.HeaderBottomLineOffsetWidth = 0;
            this.bannerSourceListInner.HeaderBottomLineOffsetX = 0;
            this.bannerSourceListInner.HeaderBottomLineOffsetY = 0;
            this.bannerSourceListInner.HeaderBottomLineVisible = false;
            this.bannerSourceListInner.HeaderHeight = 0;
            this.bannerSourceListInner.HeaderWidth = 0;
            this.bannerSourceListInner.IsHideBottomBorder = false;
            this.bannerSourceListInner.IsHideLeftBorder = false;
            this.bannerSourceListInner.IsHideRightBorder = false;
            this.bannerSourceListInner.IsHideTopBorder = false;
            this.bannerSourceListInner.IsIgnoreBorder = false;
            this.bannerSourceListInner.IsIgnoreFillHeaderBackColor = false;
            this.bannerSourceListInner.LeftBorderIndent = 0;
            this.bannerSourceListInner.Location = new System.Drawing.Point(10, 8);
            this.bannerSourceListInner.Name = "bannerSourceListInner";
            this.bannerSourceListInner.Padding = new System.Windows.Forms.Padding(3, 7, 3, 2);
            this.bannerSourceListInner.Radius = 6;
            this.bannerSourceListInner.RightBorderIndent = 0;
            this.bannerSourceListInner.ShadowColor = System.Drawing.Color.Empty;
            this.bannerSourceListInner.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.bannerSourceListInner.ShadowWidth = 0;
            this.bannerSourceListInner.Size = new System.Drawing.Size(912, 52);
            this.bannerSourceListInner.TabIndex = 157;
            // 
            // footercc
            // 
            this.footercc.BackColor = System.Drawing.Color.Transparent;
            this.footercc.Controls.Add(this.rbtAutoRefresh);
            this.footercc.Controls.Add(this.pnlPage);
            this.footercc.Controls.Add(this.lblAutoRefresh);
            this.footercc.Controls.Add(this.scrollcc);
            this.footercc.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.footercc.Location = new System.Drawing.Point(0, 450);
            this.footercc.Name = "footercc";
            this.footercc.Size = new System.Drawing.Size(927, 70);
            this.footercc.TabIndex = 26;
            // 
            // rbtAutoRefresh
            // 
            this.rbtAutoRefresh.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbtAutoRefresh.BackgroundImage")));
            this.rbtAutoRefresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.rbtAutoRefresh.Location = new System.Drawing.Point(295, 14);
            this.rbtAutoRefresh.Name = "rbtAutoRefresh";
            this.rbtAutoRefresh.Size = new System.Drawing.Size(67, 36);
            this.rbtAutoRefresh.TabIndex = 24;
            this.rbtAutoRefresh.Value = true;
            this.rbtAutoRefresh.Click += new System.EventHandler(this.buttons_click);
            // 
            // pnlPage
            // 
            this.pnlPage.Controls.Add(this.lblOrderCount);
            this.pnlPage.Controls.Add(this.lblPageCount);
            this.pnlPage.Controls.Add(this.lblPageIndex);
            this.pnlPage.Location = new System.Drawing.Point(5, 20);
            this.pnlPage.Name = "pnlPage";
            this.pnlPage.Size = new System.Drawing.Size(177, 23);
            this.pnlPage.TabIndex = 5;
            // 
            // lblOrderCount
            // 
            this.lblOrderCount.AutoSize = true;
            this.lblOrderCount.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblOrderCount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOrderCount.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblOrderCount.Location = new System.Drawing.Point(102, 0);
            this.lblOrderCount.Name = "lblOrderCount";
            this.lblOrderCount.Size = new System.Drawing.Size(51, 21);
            this.lblOrderCount.TabIndex = 2;
            this.lblOrderCount.Text = "共0单";
            // 
            // lblPageCount
            // 
            this.lblPageCount.AutoSize = true;
            this.lblPageCount.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblPageCount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPageCount.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblPageCount.Location = new System.Drawing.Point(51, 0);
            this.lblPageCount.Name = "lblPageCount";
            this.lblPageCount.Size = new System.Drawing.Size(51, 21);
            this.lblPageCount.TabIndex = 3;
            this.lblPageCount.Text = "共0页";
            // 
            // lblPageIndex
            // 
            this.lblPageIndex.AutoSize = true;
            this.lblPageIndex.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblPageIndex.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPageIndex.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblPageIndex.Location = new System.Drawing.Point(0, 0);
            this.lblPageIndex.Name = "lblPageIndex";
            this.lblPageIndex.Size = new System.Drawing.Size(51, 21);
            this.lblPageIndex.TabIndex = 4;
            this.lblPageIndex.Text = "第0页";
            // 
            // lblAutoRefresh
            // 
            this.lblAutoRefresh.AutoSize = true;
            this.lblAutoRefresh.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAutoRefresh.Location = new System.Drawing.Point(180, 20);
            this.lblAutoRefresh.Name = "lblAutoRefresh";
            this.lblAutoRefresh.Size = new System.Drawing.Size(122, 21);
            this.lblAutoRefresh.TabIndex = 25;
            this.lblAutoRefresh.Text = "自动显示未接单";
            // 
            // scrollcc
            // 
            this.scrollcc.Controls.Add(this.btnPrevious);
            this.scrollcc.Controls.Add(this.btnNext);
            this.scrollcc.Dock = System.Windows.Forms.DockStyle.Right;
            this.scrollcc.Location = new System.Drawing.Point(719, 0);
            this.scrollcc.Name = "scrollcc";
            this.scrollcc.Size = new System.Drawing.Size(208, 70);
            this.scrollcc.TabIndex = 1;
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrevious.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrevious.BackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnPrevious.BorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
            this.btnPrevious.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnPrevious.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnPrevious.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnPrevious.CornerTip.Height = 20;
            this.btnPrevious.CornerTip.MinValue = 99;
            this.btnPrevious.CornerTip.OffsetY = 0;
            this.btnPrevious.CornerTip.OffseX = 0;
            this.btnPrevious.CornerTip.Value = 0;
            this.btnPrevious.CornerTip.Width = 25;
            this.btnPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrevious.DisabledBackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.btnPrevious.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnPrevious.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnPrevious.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.FocusBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnPrevious.FocusBorderColor = System.Drawing.Color.Silver;
            this.btnPrevious.FocusForeColor = System.Drawing.Color.Silver;
            this.btnPrevious.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrevious.ForeColor = System.Drawing.Color.White;
            this.btnPrevious.IgnoreFocused = false;
            this.btnPrevious.IgnoreMouseOver = true;
            this.btnPrevious.IgnoreMouseOverOffset = false;
            this.btnPrevious.Image = Properties.Resources.arrow_s0_up;
            this.btnPrevious.ImageGrayLevelWhenDisable = 60;
            this.btnPrevious.ImageOffsetX = 0;
            this.btnPrevious.ImageOffsetY = 3;
            this.btnPrevious.IsAloneLayoutImage = false;
            this.btnPrevious.IsCallMouseDownWhenEnter = true;
            this.btnPrevious.IsHideVriticalBorder = false;
            this.btnPrevious.IsIgnoreBrushBorder = false;
            this.btnPrevious.IsIgnoreEnter = false;
            this.btnPrevious.IsProcessImageWhenDisable = true;
            this.btnPrevious.IsProcessTransparentBackground = true;
            this.btnPrevious.IsShowTip = false;
            this.btnPrevious.Location = new System.Drawing.Point(28, 5);
            this.btnPrevious.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnPrevious.MouseOverBackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnPrevious.MouseOverBorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
            this.btnPrevious.MouseOverForeColor = System.Drawing.Color.White;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Radius = 8;
            this.btnPrevious.Size = new System.Drawing.Size(81, 45);
            this.btnPrevious.TabIndex = 25;
            this.btnPrevious.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPrevious.TextOffsetX = 0;
            this.btnPrevious.TextOffsetY = 1;
            this.btnPrevious.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnPrevious.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnPrevious.Tip.Count = 0;
            this.btnPrevious.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnPrevious.Tip.ForeColor = System.Drawing.Color.White;
            this.btnPrevious.Tip.OffsetY = 0;
            this.btnPrevious.Tip.OffseX = 0;
            this.btnPrevious.Tip.Radius = 8;
            this.btnPrevious.UseVisualStyleBackColor = false;
            this.btnPrevious.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.BackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnNext.BorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
            this.btnNext.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnNext.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnNext.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnNext.CornerTip.Height = 20;
            this.btnNext.CornerTip.MinValue = 99;
            this.btnNext.CornerTip.OffsetY = 0;
            this.btnNext.CornerTip.OffseX = 0;
            this.btnNext.CornerTip.Value = 0;
            this.btnNext.CornerTip.Width = 25;
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.DisabledBackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.btnNext.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnNext.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnNext.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.FocusBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnNext.FocusBorderColor = System.Drawing.Color.Silver;
            this.btnNext.FocusForeColor = System.Drawing.Color.Silver;
            this.btnNext.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.ForeColor = System.Drawing.Color.White;
            this.btnNext.IgnoreFocused = false;
            this.btnNext.IgnoreMouseOver = true;
            this.btnNext.IgnoreMouseOverOffset = false;
            this.btnNext.Image = Properties.Resources.arrow_s0_down;
            this.btnNext.ImageGrayLevelWhenDisable = 60;
            this.btnNext.ImageOffsetX = 0;
            this.btnNext.ImageOffsetY = 3;
            this.btnNext.IsAloneLayoutImage = false;
            this.btnNext.IsCallMouseDownWhenEnter = true;
            this.btnNext.IsHideVriticalBorder = false;
            this.btnNext.IsIgnoreBrushBorder = false;
            this.btnNext.IsIgnoreEnter = false;
            this.btnNext.IsProcessImageWhenDisable = true;
            this.btnNext.IsProcessTransparentBackground = true;
            this.btnNext.IsShowTip = false;
            this.btnNext.Location = new System.Drawing.Point(118, 5);
            this.btnNext.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnNext.MouseOverBackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnNext.MouseOverBorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
            this.btnNext.MouseOverForeColor = System.Drawing.Color.White;
            this.btnNext.Name = "btnNext";
            this.btnNext.Radius = 8;
            this.btnNext.Size = new System.Drawing.Size(81, 45);
            this.btnNext.TabIndex = 26;
            this.btnNext.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnNext.TextOffsetX = 2;
            this.btnNext.TextOffsetY = 1;
            this.btnNext.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnNext.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnNext.Tip.Count = 0;
            this.btnNext.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnNext.Tip.ForeColor = System.Drawing.Color.White;
            this.btnNext.Tip.OffsetY = 0;
            this.btnNext.Tip.OffseX = 0;
            this.btnNext.Tip.Radius = 8;
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.buttons_click);
            // 
            // OrderList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bannerWork);
            this.Name = "OrderList";
            this.Size = new System.Drawing.Size(927, 520);
            this.bannerWork.ResumeLayout(false);
            this.areaRight.ResumeLayout(false);
            this.bannerGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.bannerStatus.ResumeLayout(false);
            this.bannerSourceList.ResumeLayout(false);
            this.footercc.ResumeLayout(false);
            this.footercc.PerformLayout();
            this.pnlPage.ResumeLayout(false);
            this.pnlPage.PerformLayout();
            this.scrollcc.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
