/*
 * Shows one page of desks as a grid of cards and keeps the rest of the sale screen in step with
 * the chosen desk. SelectData sizes a page from the grid's pixel area, queries it, drops void
 * orders, stores it in m_pageData and calls ShowData, which styles the grid when needed, binds the
 * page, restores or picks the current cell and pushes that desk to mainForm.Bean and the view. The
 * grid draws each card by calling GetCellItemContent and GetCellBorderColor for every label item.
 * A 500 ms timer reloads when the received-order flag or auto refresh is on, and also looks up
 * bookings. The m_isLoading and m_isProcessing flags keep reloads and selection handlers from
 * running over a rebind in progress.
 */
using Microsoft.Common;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.DropDownIcon;
using Microsoft.WinControls.Default.ListView;
using Microsoft.WinControls.Default.SelectControl;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.Detail;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.ViewDefault;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DeskSub;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using RecState = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.OrderState;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.Desk
{
    /// <summary>
    /// 桌位列表 -- 窗体
    /// </summary>
    public partial class DeskList : UserControl
    {
        #region 成员变量

        /// <summary>
        /// Host window shared by every handler: they set its CurDg to "1", and ShowData stores the
        /// selected desk and its order in its Bean, whose lock calls guard opening a desk and
        /// ordering.
        /// </summary>
        private FrmMain mainForm;
        /// <summary>
        /// 免登录视图
        /// </summary>
        private DefaultView view;
        /// <summary>
        /// 订单窗口
        /// </summary>
        private Detail.Detail detail;
        /// <summary>
        /// 区域列表
        /// </summary>
        public AreaList areaList;
        /// <summary>
        /// 状态面板
        /// </summary>
        private StatusPanel.StatusPanel statusPanel;

        /// <summary>
        /// 桌台列表组件
        /// </summary>
        private DeskProxy deskProxy = new DeskProxy();     

        #region 单元格配置相关...
        /// <summary>
        /// Pixel padding given to each cross column built in SetGridStyle, so it shrinks the area
        /// each desk card can draw into.
        /// </summary>
        private int m_cellPadding = 5;
        #endregion
        /// <summary>
        /// 当前的分页数据
        /// </summary>
        private PaginationResult<List<DeskData>> m_pageData = new PaginationResult<List<DeskData>>() { PageIndex = 0 };
        /// <summary>
        /// 区域ID 刷新标识
        /// </summary>
        private long m_aredId = -99;

        /// <summary>
        /// 微餐厅订单组件
        /// </summary>
        private readonly WCT3.PBWebBrowser.PBWebBrowserProxy m_pbwebbrowserproxy = new WCT3.PBWebBrowser.PBWebBrowserProxy();
        /// <summary>
        /// 餐段组件
        /// </summary>
        private MealTimeModel mealTimeModel = new MealTimeModel();
        /// <summary>
        /// 预定组件
        /// </summary>
        private DeskSubProxy deskSubproxy = new DeskSubProxy();

        /// <summary>
        /// list标准控件显示缩放
        /// </summary>
        private int m_zoomScale;
        #region 标识变量
        /// <summary>
        /// 初始化标识
        /// </summary>
        private bool m_isInited;
        /// <summary>
        /// 表格事件绑定标识
        /// </summary>
        private bool m_isBinded;
        /// <summary>
        /// 正在处理标识
        /// </summary>
        private bool m_isProcessing;
        /// <summary>
        /// 正在加载数据标识
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// 正在获取未接单订单标识
        /// </summary>
        private bool m_isSaveUnReceiveOrder;
        #endregion
        #endregion

        #region 构造
        /// <summary>
        /// 免登录视图
        /// </summary>
        /// <param name="_mainForm">主窗口</param>
        /// <param name="_view">免登录基础视图</param>
        /// <param name="_detail">订单窗口</param>
        public DeskList(FrmMain _mainForm, DefaultView _view, Detail.Detail _detail)
        {
            // Builds only the designer controls. The area list, status panel and search handler
            // come from InitFace, and the grid columns from the first ShowData, so InitFace must
            // run before LoadAreas uses areaList.
            InitializeComponent();
            this.mainForm = _mainForm;
            this.view = _view;
            this.detail = _detail;
        }
        #endregion

        #region 视图属性
        /// <summary>
        /// Pixel width of one desk card, derived from the grid width; ColumnCount and through it
        /// the page size depend on it.
        /// </summary>
        private int ItemWidth
        {
            get
            {
                // Returning 1 instead of 0 keeps ColumnCount from dividing by zero while the
                // control has not been sized yet.
                if (dg.Width == 0) return 1;
                //桌台宽度 = 显示区域宽度 / ( 显示区域宽度 / (默认桌台宽度 / 缩放参数) + 缩放比例 )
                int DefaultWidthOfDesk = 536;                                           //单个桌台的默认宽度
                int ZoomParameter = 3;                                                  //可供缩放操作的参数
                // Integer division: 536 / 3 gives 178, the nominal card width in pixels.
                int ratio = DefaultWidthOfDesk / ZoomParameter;
                // Example: a 1200-pixel grid gives 1200 / 178 = 6 columns; a positive m_zoomScale
                // adds columns and so narrows each card.
                int DisplayWidthColumnCount = dg.Width / ratio + m_zoomScale;
                // Continuing the example, 1200 / 6 gives cards 200 pixels wide.
                return dg.Width / DisplayWidthColumnCount;
            }
        }
        /// <summary>
        /// Pixel height of one desk card, derived from the grid height the same way as ItemWidth;
        /// SetGridStyle uses it as the row height.
        /// </summary>
        private int ItemHeight
        {
            get
            {
                // Returning 0 makes RowCount 0 and so the page size 0, which makes SelectData skip
                // the query while the grid has no height.
                if (dg.Height == 0) return 0;
                //桌台高度 = 显示区域高度 / ( 显示区域高度 / (默认桌台高度 / 缩放参数) + 缩放比例 )
                int DefaultHeightOfDesk = 594;                                      // 单个桌台的默认高度
                int ZoomParameter = 5;                                              //可供缩放操作的参数
                // 594 / 5 gives 118 pixels of nominal card height.
                int ratio = DefaultHeightOfDesk/ ZoomParameter;
                // Example: a 700-pixel grid gives 700 / 118 = 5 rows.
                int DisplayHeightRowCount = dg.Height / ratio + m_zoomScale;
                // Continuing the example, 700 / 5 gives rows 140 pixels high.
                return dg.Height / DisplayHeightRowCount;
            }
        }
        /// <summary>
        /// Number of card rows that fit; with the example numbers 700 / 140 gives 5.
        /// </summary>
        private int RowCount
        {
            get
            {
                // Guards the division below while the grid has no height.
                if (ItemHeight == 0) { return 0; }
                return dg.Height / ItemHeight;
            }
        }
        /// <summary>
        /// Number of card columns that fit; with the example numbers 1200 / 200 gives 6, so a page
        /// holds 5 × 6 = 30 desks.
        /// </summary>
        private int ColumnCount
        {
            get { return (dg.Width) / ItemWidth; }
        }
        /// <summary>
        /// Desks per page, used by ScrollPage and the timer; SelectData computes the same product
        /// inline.
        /// </summary>
        private int GetPageSize()
        {
            return RowCount*ColumnCount;
        }

        /// <summary>
        /// 控件字体大小
        /// </summary>
        public int ItemFont { get { return 10; } }
        /// <summary>
        /// 当前结果集数量
        /// </summary>
        public int RecNum
        {
            // Total record count of the last query, which ScrollPage compares with the page size
            // to decide whether a next page exists; before any load the initial result supplies
            // it.
            get { return (m_pageData == null) ? 0 : m_pageData.RecNum; }
        }
        /// <summary>
        /// 正在加载数据状态
        /// </summary>
        public bool IsLoading
        {
            get { return m_isLoading; }
            set { m_isLoading = value; }
        }
        /// <summary>
        /// 调用者标识
        /// </summary>
        public string Caller { get; set; }
        /// <summary>
        /// 用户选择的桌台数据
        /// </summary>
        public DeskData CurrentDesk
        {
            // The desk under the grid's current cell, or null when there is no current cell or the
            // cell holds no DeskData, as with the empty cells after the last desk on a page.
            get
            {
                if (dg.CurrentCell == null) return null;
                return dg.CurrentCell.Value as DeskData;
            }
        }
        #endregion

        #region 视图事件
        /// <summary>
        /// Resizing changes the status panel width and repaints the auto refresh box; the grid is
        /// not rebuilt here.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Without a parent there is no top form to measure yet.
            if (Parent == null) { return; }
            Form topForm = UIAssistor.GetTopForm(this);
            // The status panel is 450 pixels wide when the top form is wider than 1280 pixels,
            // otherwise 350.
            statuscc.Width = (topForm.Width >1280) ? 450 : 350;
            ckAutoRefresh.Refresh();
        }

        /// <summary>
        /// 切换自动刷新
        /// </summary>
        private void ckAutoRefresh_checkedChanged(object sender, EventArgs e)
        {
            // Only the caption follows the check state; the timer itself is started and stopped by
            // StartRefresh, StopRefresh and SelectData.
            ckAutoRefresh.Text = string.Format("自动刷新\r\n({0})", ckAutoRefresh.Checked ? "已启动" : "已暂停");
        }

        /// <summary>
        /// 选择桌台
        /// </summary>
        private void dg_currentCellChanged(object sender, EventArgs e)
        {
            // Marks this grid as the active one on the main form before any early return.
            mainForm.CurDg = "1";
            // ShowData sets the current cell while m_isProcessing is true, so that programmatic
            // selection does not trigger the reload below.
            if (dg.CurrentCell == null || dg.CurrentCell.Value == null || m_isProcessing) { return; }
            DeskData deskData = dg.CurrentCell.Value as DeskData;
            // Re-reads the desk by name so the card's order list reflects the store rather than
            // the page loaded earlier.
            SQLResult<List<DeskData>> result = deskProxy.GetTableByDeskName(deskData.DeskName, ib: true);
            if(string.IsNullOrEmpty(result.ErrMessage))
            {
                DeskData newData = result.Data.First();
                // Void orders are dropped here as they are in SelectData, so the OrderCount badge
                // counts only live orders.
                List<SaleOrderData> orderList = newData.OrderList.FindAll(f => f.State != RecState.Void);
                deskData.OrderList = orderList;
            }
            // The view is refreshed even when the lookup failed, using the desk as it was on the
            // page.
            view.RefreshDesk(deskData);            
        }
        /// <summary>
        /// 桌台被选中后状态
        /// </summary>
        private void dg_afterCellMouseDownClick(object sender, DataGridViewCellMouseEventArgs e, Button _button)
        {
            // Bound to the grid's AfterCellMouseDownClick in SetGridStyle, not in the designer.
            mainForm.CurDg = "1";
            // Same guard as the selection handler: nothing runs while ShowData is rebinding or
            // when no desk is under the cell.
            if (dg.CurrentCell == null || dg.CurrentCell.Value == null || m_isProcessing)  { return; }
            // Without a connection to the main register the click only shows a prompt; no desk is
            // opened and nothing is logged.
            if (!DataSyncProxy.TryConnect())
            {
                SysUIAssistor.ShowPromptWithOffset("连接主收银失败", "", 30);
                return;
            }

            // Read once on the UI thread; the background task below works with this same object.
            DeskData deskData = dg.CurrentCell.Value as DeskData;
            if (deskData != null)
            {
                //埋点，桌台信息
                GLog.Instance.WriteLog(
                string.Format("点击[{0}]桌位[{1}]状态[{2}]:{3}"
                   , deskData.AreaName
                   , deskData.DeskId.ToString() + "/" + deskData.DeskName
                   , deskData.UseState.ToString()
                   , "Desk.DeskList")
                , GLogEnum.Button);
            }
                
            //是微餐厅的桌台 扔进微餐厅撮合
            if (deskData.WctState == DeskWctState.WctState)
            {
                //切换页面
                if (SysUIAssistor.ShowMaskFlatDialog(new Modules.Wct.FrmMain { Owner = mainForm, Tableno = deskData.DeskName }) == DialogResult.OK)
                {
                    List<DeskData> deskList = new List<DeskData>();
                    // The local desk is cleared first so the card stops showing the pending mark
                    // even before the next reload.
                    deskData.WctState = DeskWctState.DefaultNull;
                    deskList.Add(deskData);
                    // Persists the cleared state; a failure is reported but the method still sets
                    // the reload flag and returns.
                    SQLResult<List<DeskData>> updateResult = deskProxy.UpdataWctState(deskList, DeskWctState.DefaultNull);
                    if (!string.IsNullOrEmpty(updateResult.ErrMessage))
                    {
                        SysUIAssistor.ShowErrorMessage(string.Format("更新桌位[{0}]微餐厅状态[{1}]出错:{2}", deskData.DeskName, DeskWctState.DefaultNull.ToString(), updateResult.ErrMessage));
                    }

                    //当前没有订单时刷新数据
                    LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                    // After the dialog closes with OK the click ends here, so the empty-desk open
                    // below is skipped; the timer tick sees the flag and reloads.
                    return;
                }
            }
            else if (!m_isSaveUnReceiveOrder)
            {
                //带出微餐厅朝桌台扔的未接单订单
                // Set before the task starts and reset in finally. Clicks that see it set skip
                // the lookup, and an exception does not leave it set.
                m_isSaveUnReceiveOrder = true;
                // Runs off the UI thread; SaveUnReceiveOrder touches only the desk object, the
                // proxies and the cache flag, not controls.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // Runs the same lookup as dg_cellDouble for the desk read on the UI
                        // thread; a failure is only logged.
                        SQLResult<object> result = SaveUnReceiveOrder(deskData);
                        if (!string.IsNullOrEmpty(result.ErrMessage))
                        {
                            GLog.Instance.WriteLog(string.Format("双击桌位获取未接单订单失败：{0}", result.ErrMessage), GLogEnum.Error);
                        }
                    }
                    finally
                    {
                        m_isSaveUnReceiveOrder = false;
                    }
                });
            }
            // Only an empty desk, or one whose raw state value is -99, is opened by a single
            // click; occupied desks stay selected for the other actions.
            if (deskData.UseState == DeskState.Empty || (int)deskData.UseState == -99)
            {
                // A desk still marked for the mini-program flow is not opened here, which also
                // covers the case where its dialog was cancelled.
                if (deskData.WctState != DeskWctState.WctState)
                {
                    //重置页面
                    view.ClearOrder();
                    //重置ui显示
                    Application.DoEvents();
                    // Clears the current order, lets the UI repaint, then opens the desk through
                    // the left panel under the main form's lock helper.
                    mainForm.Bean.LockHandel("桌台开桌", view.detail.leftPanel.Open);
                }
            }
        }
        /// <summary>
        /// 获取桌台未接单订单
        /// </summary>
        private void dg_cellDouble(object sender, DataGridViewCellMouseEventArgs e)
        {
            // No grid event calls this in the designer; the click handler runs the same lookup
            // in a background task.
            mainForm.CurDg = "1";
            // Same early-exit guard as the click handler, including the m_isProcessing check.
            if (dg.CurrentCell == null || dg.CurrentCell.Value == null || m_isProcessing) { return; }
            if (!DataSyncProxy.TryConnect())
            {
                SysUIAssistor.ShowPromptWithOffset("连接主收银失败", "", 30);
                return;
            }
            DeskData deskData = dg.CurrentCell.Value as DeskData;
            //没有微餐厅订单时加载数据
            if (deskData.WctState != DeskWctState.WctState)
            {
                // Runs synchronously here, unlike the click path, and blocks the UI thread for the
                // web lookup.
                SQLResult<object> result = SaveUnReceiveOrder(deskData);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("双击桌位获取未接单订单失败：{0}", result.ErrMessage), GLogEnum.Error);
                }
            }
        }

        /// <summary>
        /// 渲染  底色，边框色，标题色...
        /// </summary>
        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header and row-header cells have negative indexes and carry no desk.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            DataGridViewCell cell = dg.Rows[e.RowIndex].Cells[e.ColumnIndex];
            DeskData cellData = cell.Value as DeskData;
            // Padding cells after the last desk on a page have no DeskData and keep their default
            // style.
            if (cellData == null) { return; }
            //设置背景色
            if (cellData.OrderData == null && cellData.MasterDesk != null)
            {
                // A merged desk with no order of its own takes the master desk's state color, so
                // every desk in a merge shows the same background.
                cell.Style.BackColor = DeskTool.GetStateCellBackColor(cellData.MasterDesk.UseState);
            }
            else
            {
                cell.Style.BackColor = DeskTool.GetStateCellBackColor(cellData.UseState);
            }

            //预订的桌台
            if (cellData.DeskSubdata != null)
            {
                // A booking overrides both cases above, so a booked desk always gets the booked
                // color regardless of its use state.
                cell.Style.BackColor = DeskTool.GetStateCellBackColor(DeskState.Booked);
            }
        }
        /// <summary>
        /// 按钮 点击
        /// </summary>
        private void buttons_click(object sender, EventArgs e)
        {
            // Logs the clicked control's name and text before dispatching.
            GLog.Instance.WriteLog(
                string.Format("点击[{1}]按钮[{2}]:{0}"      
                    , "Desk.DeskList"                       
                    , (sender as Control).Name              
                    , (sender as Control).Text)             
                , GLogEnum.Button);
            // Routing is by the control's Name, so renaming btnPrevious or btnNext in the designer
            // stops these buttons from paging.
            string name = (sender as Control).Name;
            switch (name)
            {
                case "btnPrevious":
                case "btnNext":
                    // Maps the button to the action strings that ScrollPage expects.
                    ScrollPage((name == "btnPrevious") ? "previous" : "next");
                    break;
                default:
                    break;
            }
            // Recomputes whether the paging buttons are enabled after the page index may have
            // moved.
            this.SetEnabled();
        }
        /// <summary>
        /// 定时刷新
        /// </summary>
        private void timerRefresh_tick(object sender, EventArgs e)
        {
            //预定
            UIAssistor.AsyncNotRepeatCall(this, this, "SelectDeskSubDataForShow", null, 5000);
            // IsReceivedDeskOrder is set after a mini-program order is accepted or cleared and is
            // reset in SelectData's finally, so each set causes one reload; IsAutoRefresh reloads
            // on every tick.
            if (LocalDALCacheData.Instance.IsReceivedDeskOrder || mainForm.IsAutoRefresh)
            {
                // A zero page size means the grid has no area yet, so the tick does not query.
                if (GetPageSize() > 0) { AsyncSelectData(); }
            }
        }

        private void wsSearch_TextChanged(object sender, EventArgs e)
        {
            // Marks this grid as the active one on the main form.
            mainForm.CurDg = "1";
            string searchtext = wsSearch.Text.Trim();
            // Only reloads while the user is typing or some text remains, so clearing the text
            // while the box is unfocused does not trigger a query.
            if (wsSearch.TextBox.Focused || !string.IsNullOrEmpty(searchtext))
            {
                // A new search always starts from the first page.
                m_pageData.PageIndex = 0;
                // Calls SelectData directly rather than AsyncSelectData, so m_isInited stays set
                // and the grid columns are not rebuilt.
                SelectData(true, searchtext);
            }
        }
        #endregion

        #region 功能方法
        /// <summary>
        /// 初始化
        /// </summary>
        public void InitFace()
        {
            // The area list gets this control so that picking an area can call back into
            // LoadDesks.
            AreaList _areaList = this.areaList = new AreaList(this.mainForm, this.view, this);
            _areaList.Dock = DockStyle.Fill;
            areacc.Controls.Add(_areaList);
            _areaList.InitFace();

            // The status panel fills statuscc, whose width OnSizeChanged adjusts.
            StatusPanel.StatusPanel _statusPanel = this.statusPanel = new StatusPanel.StatusPanel(this.mainForm, this.view);
            _statusPanel.Dock = DockStyle.Fill;
            statuscc.Controls.Add(_statusPanel);

            // Overrides the designer sizes of the search area.
            this.searchcc.Width = 190;
            this.wsSearch.Width = 180;
            // The search handler is attached here, not in the designer; each call of InitFace adds
            // another handler and another AreaList, so it should run only once.
            this.wsSearch.TextChanged += new EventHandler(wsSearch_TextChanged);
            this.wsSearch.TextBox.IsShowZero = true;
            this.wsSearch.TextBox.IsOnlyInputChinese = false;
            this.wsSearch.IsSelectTextWhenEnter = false;
            // Overrides the designer's Popup mode, so typing filters the grid instead of opening a
            // search dialog.
            this.wsSearch.SearchMode = SearchDialogPresentMode.Invisible;
        }
        /// <summary>
        /// 异步加载区域
        /// </summary>
        public void LoadAreas()
        {
            // Requires InitFace to have created areaList.
            areaList.LoadData();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void InitRefresh()
        {
            // Before the first successful load there is no grid layout to refresh, so the call
            // does nothing.
            if (m_isInited)
            {
                // Passing true restarts the timer once the reload finishes.
                this.SelectData(true);
            }
        }
        /// <summary>
        /// 开始刷新
        /// </summary>
        public void StartRefresh()
        {
            // The timer has a 500 ms interval; SelectData also stops and restarts it around each
            // load.
            timerRefresh.Start();
        }
        /// <summary>
        /// 停止刷新
        /// </summary>
        public void StopRefresh()
        {
            // A load in progress still restarts the timer when it finishes if it was asked to.
            timerRefresh.Stop();
        }
        /// <summary>
        /// 加载餐桌列表
        /// </summary>
        /// <param name="_areaId"></param>
        public void LoadDesks(long _areaId)
        {
            // Switching to another area starts from the first page; reselecting the same area
            // keeps the current page.
            if (m_aredId != _areaId)
            {
                // The initial area id -99 never matches a real area, so the first load always
                // starts at page 0.
                m_pageData.PageIndex = 0;
            }
            //加载区域
            m_aredId = _areaId;
            // AsyncSelectData also clears m_isInited, so the grid is restyled for the current size
            // before the new desks are shown.
            AsyncSelectData();
        }
        /// <summary>
        /// 刷新桌台(只适合简单操作的情况)
        /// </summary>
        /// <param name="_isResetPageIndex">是否重置页码（5秒定时器刷新除外）</param> 
        public void RefreshDeskList(bool _isResetPageIndex = false)
        {
            // The timer path passes false so automatic refreshes keep the user's page.
            if (_isResetPageIndex) { this.m_pageData.PageIndex = 0; }
            // Does nothing until an area has been loaded through LoadDesks or while the grid has
            // no height.
            if (m_aredId == -99 || dg.Height == 0) { return; }
            // Reloads with the timer restarted but without the search text, so any typed filter is
            // not applied.
            this.SelectData(true);
            // Sends the freshly loaded page's desk states in the background.
            UploadData();
        }

        /// <summary>
        /// 滚屏
        /// </summary>
        /// <param name="_action">previous/next</param>
        public void ScrollPage(string _action)
        {
            // Works on the shared page object, so the index change persists for later loads.
            PaginationResult<List<DeskData>> pageData = this.m_pageData;
            bool _reload = false;
            switch (_action)
            {
                case "previous":
                    // Already on the first page: returns without reloading.
                    if (pageData.PageIndex <= 0) { return; }
                    pageData.PageIndex--;
                    _reload = true;
                    break;
                case "next":
                    // Example: page size 30 and 75 desks; from page 1, (1 + 1) × 30 = 60 < 75 so
                    // page 2 loads desks 60 to 74; from page 2, 90 is not below 75 and nothing
                    // happens.
                    if (((pageData.PageIndex + 1) * GetPageSize() < pageData.RecNum))
                    {
                        pageData.PageIndex++;
                        _reload = true;
                    }
                    break;
                default:
                    break;
            }
            if (_reload)
            {
                // Reloads with the current search text and a restyled grid.
                AsyncSelectData();
            }
        }
        /// <summary>
        /// 设置开台状态
        /// </summary>
        public void SetSaleStatus(bool _isDisabled)
        {
        }
        /// <summary>
        /// 清空检索文本
        /// </summary>
        public void ClearSearchText()
        {
            // Clearing the text while the box is unfocused does not trigger a reload, because the
            // TextChanged handler checks focus and content.
            wsSearch.TextBox.Text = "";
            // Repaints the search area so the emptied box shows at once.
            searchcc.Refresh();
        }
        #endregion

        /// <summary>
        /// 设置 DataGrid 的样式
        /// </summary>
        private void SetGridStyle()
        {
            //计算列数
            int columnCount = ColumnCount;

            // Runs on the first ShowData after each AsyncSelectData, so all of the styling below
            // is reapplied each time the grid is rebuilt for a new size or page.
            DataGridViewEx dgex = dg;
            /// Start 基础样式
            dgex.Columns.Clear();
            // Clearing both collections first keeps the column count equal to the newly computed
            // ColumnCount instead of adding to the old columns.
            dgex.CrossColumns.Clear();
            //排列方式
            dgex.ViewMode = GridViewMode.CrossYX;
            //虚表 ModelRow
            dgex.VirtualMode = true;
            //统一使用整体滚动
            dgex.ScrollBars = ScrollBars.None;
            // Arrow and page keys are handled through ProcessKey instead of the grid's own key
            // handling.
            dgex.SuppressKeyPress = true;
            //修复绘制边框
            dgex.IsRepairBorder = true;
            //点击速度
            dgex.ClickSpeedSpan = 0;
            //Bug:54476无单元格边框
            dgex.RowHeadersVisible = false;
            //不自动增加列
            dgex.AutoGenerateColumns = false;
            //禁用添加/删除列
            dgex.AllowUserToAddRows = false;
            // Cards have fixed sizes computed from ItemWidth and ItemHeight, so user resizing is
            // disabled.
            dgex.AllowUserToResizeColumns = false;
            //禁用改变行大小
            dgex.AllowUserToResizeRows = false;
            // Keeps header height fixed even though headers are hidden below.
            dgex.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            //多选状态
            dgex.MultiSelect = false;
            //在焦点转向其它控件时使焦点行保持选中状态
            dgex.HideSelection = false;
            //选择模式 -- 单元格(允许刷新一行)
            dgex.SelectionMode = DataGridViewSelectionMode.CellSelect;
            //边框
            dgex.BorderStyle = System.Windows.Forms.BorderStyle.None;
            // Draws each card's outer border, whose color GetCellBorderColor supplies.
            dgex.IsDrawCellOutBorder = true;
            //不要显示单元格Tip
            dgex.ShowCellToolTips = false;
            //设置行高
            dgex.RowTemplate.Height = dgex.ListViewItemParameters.Height = ItemHeight;
            //绘图质量
            dgex.TextQuality = TextRenderingHint.SystemDefault;
            //字体
            dgex.Font = new Font("微软雅黑", 12);
            //暗背景色
            dgex.BackgroundColor = Color.FromArgb(255, 252, 225);
            //setting for subgrid border style
            dgex.CellBorderColor = Color.FromArgb(200, 200, 200);
            dgex.CellBorderWidth = 1;
            // The selected card gets a red border; GetCellBorderColor returns the default color
            // for the current cell so this setting can apply.
            dgex.SelectedCellBorderColor = Color.FromArgb(255, 66, 54);
            dgex.SelectedCellBorderWidth = 1;
            //setting SelectionBackColor-效果等同增加了装饰皮肤
            dgex.IsIgnoreCurrentCellBackground = true;
            //标题 - 替换标准表头绘制方法(重载标准绘制)
            dgex.ColumnHeadersVisible = false;
            // Header settings still apply although headers are hidden.
            dgex.ColumnHeadersHeight = 22;
            dgex.ColumnHeaderRowCount = 1;
            dgex.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // Built-in cell borders are off; card borders come from the custom drawing settings
            // above.
            dgex.CellBorderStyle = DataGridViewCellBorderStyle.None;

            /// End
            /// ***********************************************************************
            /// Start 效果样式  设置行的扩展属性（要在绑定DataGrid前完成初始化）
            //内边距
            dgex.ListViewItemParameters.Space = 8;
            //外边距
            dgex.ListViewItemParameters.Radius = 12;
            /// End 效果样式 
            /// ***********************************************************************
            /// Start 禁用效果
            dgex.DisableForeColor = Color.Gray;
            // Disabled cards use the foreground color of the closed state as their background.
            dgex.DisableBackColor = DeskTool.GetStateForeColor(DeskState.Close);
            dgex.DisableBorderWidth = 5;
            dgex.DisableCircleScale = 5;
            // Large bold font for the disabled-card overlay.
            dgex.DisableFont = new Font("微软雅黑", 24, FontStyle.Bold);
            /// End 禁用效果
            /// ***********************************************************************
            /// Start 行列结尾补齐
            //结尾是否补齐
            dgex.IsRepairBorder = true;
            //对齐主表底部行线颜色
            dgex.RepairBottomLineColor = Color.FromArgb(230, 230, 230);
            // Shifts the repaired bottom line up by 43 pixels.
            dgex.RepairBottomLineOffsetY = -43;
            //自定义 底纹颜色 边框颜色
            dgex.GetCellBorderColorHandler = GetCellBorderColor;
            //自定义 单元格内容
            dgex.GetCellItemContentHandler = GetCellItemContent;

            //事件绑定
            if (!m_isBinded)
            {
                //设置底色
                dgex.CellFormatting += dg_cellFormatting;
                //点击后效果
                dgex.AfterCellMouseDownClick += dg_afterCellMouseDownClick;
            }
            // Set after the first pass so the repeated calls of this method do not attach the
            // formatting and click handlers twice.
            m_isBinded = true;

            // 创建多列表头 - 此多列结构不会渲染成 DataGridView 可识别的列
            for (int i = 0; i < columnCount; i++)
            {
                // Each cross column is one card column; its Fill sizing shares the width evenly.
                DataGridViewRichLabelColumnEx col = new DataGridViewRichLabelColumnEx()
                {
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
                    ,
                    CellPadding = new Padding(m_cellPadding)
                };
                // Header alignment for the hidden header cells.
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                //为单元格绑定数据时必须设定
                col.DataPropertyName = "C" + i.ToString();
                //禁用编辑
                col.ReadOnly = true;
                // One column per visible card column, named C0, C1 and so on, matching the data
                // property names used to bind the page.
                dgex.CrossColumns.Add(col);

                //每格多内容标签
                this.SetCellItems(col);
            }
            // 设置并刷新表格样式
            dgex.CreateStyleColumns();
        }
        /// <summary>
        /// 绘制子格的所有内容 
        /// </summary> 
        /// <param name="_col">当前列对象</param>
        private void SetCellItems(DataGridViewRichLabelColumnEx _col)
        {
            // Shared text color for the desk name, seat count and state labels.
            Color foreColor1 = Color.FromArgb(75, 75, 75);
                    
            // Every item below is matched by Name in GetCellItemContent, which supplies its text
            // or image, so a name here and the case there must change together.
            RichLabelItem item;
            #region 底部蒙板
            // Rounded strip along the bottom of each card; GetCellItemContent sets its fill per
            // desk state.
            item = new RichLabelItem()
            {
                Name = "BottomBackground"
                , Dock = ContentItemDockStyle.Bottom
                , BorderColor = Color.FromArgb(208, 208, 208),BackColor=Color.FromArgb(238,238,238)
                , SelectedBorderColor= Color.FromArgb(208, 208, 208), SelectedBackColor= Color.FromArgb(238, 238, 238)
                , ForeColor =Color.FromArgb(40,40,40),SelectedForeColor= Color.FromArgb(40, 40, 40)
                , Height = 35
                , OffsetX = -3
                , OffsetY = 5
                , OffsetWidth = 6            
                , IsFillLine = true
                , ArcArgs=new ArcArgsData() { LeftTop=0,RightTop=0,LeftBottom=12,RightBottom=12}
                //是否默认强制显示内容
                , IsDefaultContent = false };
            // Added first so the later items are listed after it in the column's Items.
            _col.Items.Add(item);
            #endregion
            #region 选取桌台
            // Top-left image that GetCellItemContent fills only for the current cell.
            item = new RichLabelItem()
            {
                Name = "Checked"
                , Dock = ContentItemDockStyle.TopLeft
                , LabelType = RichLabelType.Image
                , Quality = TextRenderingHint.AntiAlias
                , Font = new Font(dg.Font.FontFamily, ItemFont - 1, FontStyle.Bold)
                , BorderWidth = 0
                , IsFillLine = false
                , OffsetX = -4
                , OffsetY = -4
                , TextOffsetY = 0
                //是否默认要显示当前内容
                , IsDefaultContent = false
            };
            // Shares the top-left dock with the desk name, offset by -4 pixels in both directions.
            _col.Items.Add(item);
            #endregion
            #region 设置 OrderTime
            // Order time or booking time, centered at the top and lifted 30 pixels.
            item = new RichLabelItem()
            {
                Name = "OrderTime"
                , Dock = ContentItemDockStyle.TopCenter
                //单行显示 粗体字
                , Quality = TextRenderingHint.AntiAlias
                , Font = new Font(dg.Font.FontFamily, ItemFont-1, FontStyle.Bold)
                , BorderWidth = 2
                ,ForeColor= Color.FromArgb(40,40,40),SelectedForeColor= Color.FromArgb(40, 40, 40)
                //半圆角矩形
                , Radius = 6
                , IsFillLine = false
                //高度和宽度与文本紧邻
                , Height = 16
                //左列起算偏移
                , OffsetX = 12
                , OffsetY = -30
                , TextOffsetY = -2
                //是否默认强制显示内容
                , IsDefaultContent = false
            };
            // Added after the check image and before the durations.
            _col.Items.Add(item);
            #endregion
            #region 设置 OpenTableDurationTime
            // Elapsed time since the order's bill date, top-right and lifted 30 pixels.
            item = new RichLabelItem()
            {
                Name = "OpenTableDuration"
                , Dock = ContentItemDockStyle.TopRight
                //单行显示 粗体字
                , Quality = TextRenderingHint.AntiAlias
                , Font = new Font(dg.Font.FontFamily, ItemFont - 1, FontStyle.Regular)
                , BorderWidth = 2
                , ForeColor=Color.FromArgb(40,40,40), SelectedForeColor=Color.FromArgb(40,40,40)
                , Radius = 6
                , IsFillLine = false
                , Height = 16 
                , OffsetX = 0
                , OffsetY = -30
                , TextOffsetY = -2
                , IsDefaultContent = false
            };
            // Shares the top-right dock with the amount, which sits 20 pixels higher.
            _col.Items.Add(item);
            #endregion
            #region 设置 消费总额
            // Quantity and amount of the desk's order in red, 50 pixels above its dock.
            item = new RichLabelItem()
            {
                Name = "BillAmount"
                , Dock = ContentItemDockStyle.TopRight
                , Quality = TextRenderingHint.AntiAlias
                , Font = new Font(dg.Font.FontFamily, ItemFont, FontStyle.Bold)
                , BorderWidth = 2
                , ForeColor = Color.FromArgb(255,100,90), SelectedForeColor=Color.FromArgb(255, 100, 90)
                , Radius = 6
                , IsFillLine = false
                , Height = 16
                , OffsetX = 0
                , OffsetY = -50
                , TextOffsetY = -2
                , IsDefaultContent = false
            };
            // Left at the default content when the desk has no order.
            _col.Items.Add(item);
            #endregion
            #region 设置 合并台
            // Badge naming a master desk or the master of a merged desk.
            item = new RichLabelItem()
            {
                Name = "MergeTag"
                , Dock = ContentItemDockStyle.BottomLeft
                //单行显示 粗体字
                , Quality = TextRenderingHint.AntiAlias
                , Font = new Font(dg.Font.FontFamily, ItemFont, FontStyle.Bold)
                , ForeColor = Color.White, SelectedForeColor=Color.White
                , BackColor = Color.FromArgb(255, 100, 89), SelectedBackColor=Color.FromArgb(255, 100, 89)
                , BorderColor= Color.FromArgb(255, 100, 89), SelectedBorderColor =Color.FromArgb(255, 100, 89)
                , Radius = 4
                , BorderWidth = 0
                , Width = 0
                , Height = 16
                , OffsetX = -30
                , OffsetY = 2
                , TextOffsetY = 0
                , IsFillLine = true
                , IsDefaultContent = false
            };
            // Empty text is returned for desks outside a merge.
            _col.Items.Add(item);
            #endregion
            #region 设置 桌台名称
            // The only item whose display member includes the column's property name, as in
            // "C2.DeskName".
            item = new RichLabelItem()
            {
                Name = "DeskName",
                Dock = ContentItemDockStyle.TopLeft,
                Quality = TextRenderingHint.AntiAlias,
                Font = new Font(dg.Font.FontFamily, ItemFont + 4, FontStyle.Bold),
                ForeColor = foreColor1
                ,SelectedForeColor = foreColor1
                ,IsFillLine = false,
                OffsetX = 11,
                OffsetY = -2,
                DisplayMember = _col.DataPropertyName + ".DeskName",
                IsDefaultContent = false
            };
            // The content is overridden by GetCellItemContent with the desk's own name.
            _col.Items.Add(item);
            #endregion
            #region 设置 几人/几座
            // Guests and seats, or booking guests and customer name.
            item = new RichLabelItem()
            {
                Name = "SeatCount",
                Dock = ContentItemDockStyle.MiddleLeft,
                Quality = TextRenderingHint.AntiAlias,
                Font = new Font(dg.Font.FontFamily, ItemFont, FontStyle.Regular),
                ForeColor = foreColor1
                ,SelectedForeColor=foreColor1
                ,IsFillLine = false,
                OffsetX = 12,
                OffsetY = -12,
                DisplayMember = "SeatCount",
                IsDefaultContent = false
            };
            // GetCellItemContent rebuilds this text for every draw.
            _col.Items.Add(item);
            #endregion
            #region 设置 状态
            // State text; GetCellItemContent also sets its color per state.
            item = new RichLabelItem()
            {
                Name = "State",
                Dock = ContentItemDockStyle.TopCenter,
                Quality = TextRenderingHint.AntiAlias,
                Font = new Font(dg.Font.FontFamily, ItemFont, FontStyle.Regular),
                ForeColor = foreColor1
                ,SelectedForeColor= foreColor1,
                IsFillLine = false,
                OffsetX = 12,
                OffsetY = -2,
                DisplayMember = "State",
                IsDefaultContent = false
            };
            // Colors set here are overwritten on each draw by GetCellItemContent.
            _col.Items.Add(item);
            #endregion
            #region 订单类型
            // 24 by 24 image in the top-right corner for scanner orders.
            item = new RichLabelItem()
            {
                LabelType = RichLabelType.Image,
                Name = "From",
                Dock = ContentItemDockStyle.TopRight,
                Quality = TextRenderingHint.AntiAlias,
                Font = new Font(dg.Font.FontFamily, ItemFont, FontStyle.Regular),
                ForeColor = foreColor1
                ,SelectedForeColor= foreColor1,
                IsFillLine = false,
                Width = 24,
                Height = 24,
                OffsetX = 0,
                OffsetY = 0,
                DisplayMember = "",
                IsDefaultContent = false
            };
            // No image is drawn when the content is null.
            _col.Items.Add(item);
            #endregion
            #region 下单列表
            // Round count badge fed by the number of live orders.
            item = new RichLabelItem()
            {
                LabelType = RichLabelType.RoundCountTip
                , Name = "OrderCount"
                , Dock = ContentItemDockStyle.BottomLeft
                , Font = new Font(dg.Font.FontFamily, ItemFont, FontStyle.Bold)
                , BorderWidth = 3
                , BorderColor = Color.White
                , ForeColor = Color.White
                , BackColor = Color.FromArgb(200, 255, 50, 50)
                , OffsetX = 3
                , OffsetY = -3
                , Width = 25
                , Height = 25
                , IsDefaultContent = false
            };
            // A desk with no orders keeps the default content for the badge.
            _col.Items.Add(item);
            #endregion
        }
        /// <summary>
        /// 自定义表格单元格边框颜色
        /// </summary>
        /// <param name="_cell">单元格实例</param>
        /// <param name="_cellData">单元格数据</param>
        /// <param name="_color">默认单元格边框色</param>
        /// <returns>返回对应桌台状态颜色</returns>
        private Color GetCellBorderColor(DataGridViewCell _cell, object _cellData, Color _color)
        {
            // Cells without DeskData keep the color the grid passes in.
            DeskData data = _cellData as DeskData;
            //预定的边框色
            if (data != null && data.DeskSubdata != null)
            {
                // A booked desk starts from green, which the state lookup below receives as its
                // default.
                _color = Color.FromArgb(0, 204, 0);
            }
            // Non-current cells take their border from the desk state; the current cell returns
            // the incoming or booking color so the selected border setting applies.
            if (data != null && _cell != dg.CurrentCell)
            {
                return DeskTool.GetStateBorderColor(data.UseState, _color);
            }
            // The current cell and empty cells return the color unchanged or green for a booking.
            return _color;
        }
        /// <summary>
        /// 自定义单元格面板
        /// </summary>
        /// <param name="_g">绘图对象</param>
        /// <param name="column">列定义</param>
        /// <param name="cell">单元格对象</param>
        /// <param name="_item">单元格配置</param>
        /// <param name="_rowData">行数据</param>
        /// <param name="_cellData">单元格数据</param>
        /// <param name="_defaultData">默认内容</param>
        /// <param name="_defaultRowCount">记录集总数</param>
        /// <param name="_referBounds">参照单格绘图范围</param>
        private object GetCellItemContent(
            Graphics _g, DataGridViewColumn column, DataGridViewCell cell, RichLabelItem _item,
            object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
        {
            // Called by the grid once per label item for each card; the returned object is the
            // text, image or count drawn for that item.
            DataGridViewEx dgex = dg;
            // Resolves the selected desk so the order time can come from the cart's current order
            // for that one card.
            DeskData currentData = dgex.CurrentCell == null || dgex.CurrentCell.Value == null
                ? null
                : dgex.CurrentCell.Value as DeskData;
            DeskData cellData = _cellData as DeskData;
            // Padding cells after the last desk draw nothing.
            if (cellData == null) { return null; }
            // The order in the detail view's cart, used only for the selected card.
            SaleOrderData currentOrder = view.detail.cartList.CurrentOrder;
            //桌台状态
            DeskState useState = cellData.UseState;
            // A master or a desk with its own order keeps its own state; a merged desk without an
            // order takes its master's state.
            if (cellData.IsMaster == "1" || cellData.OrderData != null)
            {
                useState = cellData.UseState;
            }
            else if (cellData.MasterDesk != null)
            {
                useState = cellData.MasterDesk.UseState;
            }
            //单元格内容
            object content = _defaultData;
            //内容
            switch (_item.Name)
            {
                // Times are shown as hours and minutes parsed from the order's bill date string.
                case "OrderTime":
                    // Compares object references, so only the very DeskData in the current cell
                    // counts as selected.
                    if ((cellData == currentData) && currentOrder != null)
                    {
                        //当前选择的桌台
                        content = DateTime.Parse(currentOrder.BillDate).ToString("HH:mm");
                    }
                    else if (cellData.OrderData != null)
                    {
                        // DateTime.Parse throws on a bill date that cannot be parsed.
                        content = DateTime.Parse(cellData.OrderData.BillDate).ToString("HH:mm");
                    }
                    else if(cellData.MasterDesk!=null && cellData.MasterDesk.OrderData != null)
                    {
                        //为并台的桌台添加订单下单时间
                        content = DateTime.Parse(cellData.MasterDesk.OrderData.BillDate).ToString("HH:mm");
                    }
                    else
                    {
                        // No order anywhere leaves the time empty.
                        content = "";
                    }
                    //预定桌台-对应预定时间
                    if (cellData.DeskSubdata != null)
                    {
                        // A booking replaces the time: SubTime 18:30 with LateTime "15" shows
                        // 18:30, three spaces, then 预留15分钟; a LateTime of "0" shows only 18:30.
                        content = cellData.DeskSubdata.SubTime.ToString("HH:mm") + ((cellData.DeskSubdata.LateTime != "0") ? "   预留"+cellData.DeskSubdata.LateTime + "分钟" :"") ;
                    }
                    break;
                // Elapsed time since the order's bill date, recomputed on each draw.
                case "OpenTableDuration":
                    //计算开台时长
                    if (cellData.OrderData != null)
                    {
                        //计算开台和及时制间的时间段
                        DateTime curTimeOfOpenDesk = DateTime.Now;
                        // An unparsable bill date falls back to now, which gives zero minutes.
                        if (!DateTime.TryParse(cellData.OrderData.BillDate, out curTimeOfOpenDesk))
                        {
                            curTimeOfOpenDesk = DateTime.Now;
                        }
                        System.TimeSpan openTime = new System.TimeSpan(curTimeOfOpenDesk.Ticks);
                        System.TimeSpan curTime = new System.TimeSpan(DateTime.Now.Ticks);
                        // Duration takes the absolute value, so a bill date in the future still
                        // gives a positive span.
                        System.TimeSpan duration = openTime.Subtract(curTime).Duration();
                        // Example: 1 h 25 min is under 23 hours and over 59 minutes, so it shows
                        // 1小时25分钟; 23.5 hours already uses the day form with 0 days.
                        if (duration.TotalHours > 23)
                        {
                            if (duration.TotalDays >= 10)
                            {
                                // From ten days on, minutes are dropped and only days and hours
                                // are shown.
                                content = string.Format("{0}天{1}小时", duration.Days, duration.Hours);
                            }
                            else
                            {
                                // Between 23 hours and ten days: days, hours and minutes.
                                content = string.Format("{0}天{1}小时{2}分钟", duration.Days, duration.Hours, duration.Minutes);
                            }
                        }
                        else
                        {
                            // 59 minutes or less shows minutes only, for example 45分钟.
                            if (duration.TotalMinutes > 59)
                            {
                                content = string.Format("{0}小时{1}分钟", duration.Hours, duration.Minutes);
                            }
                            else
                            {
                                content = string.Format("{0}分钟", duration.Minutes);
                            }
                        }
                    }
                    else
                    {
                        // Desks without an order show no duration.
                        content = "";
                    }
                    break;
                // With no order the break leaves the default content in place.
                case "BillAmount":
                    //汇总金额
                    if (cellData.OrderData == null) { break; }
                    // Example: 3 items for 128.50 show 3份￥128.5; the "0.##" format drops trailing
                    // zeros.
                    if (cellData.OrderData.ItemSaleQty > 0)
                    {
                        content = string.Format("{0}份￥{1}", cellData.OrderData.ItemSaleQty.ToString("0.##"), cellData.OrderData.SaleAmount.ToString("0.##"));
                    }
                    else
                    {
                        // Without a positive quantity only the amount is shown.
                        content = "￥" + cellData.OrderData.SaleAmount.ToString("0.##");
                    }
                    break;
                case "Checked":
                    // The check image is hidden during ShowData's rebind so it does not flash on
                    // an intermediate cell.
                    if (cell == dgex.CurrentCell && !m_isProcessing)
                    {
                        content = Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.corn_checked4;
                    }
                    else
                    {
                        content = null;
                    }
                    break;
                case "DeskName":
                    // Uses the desk's own name, the same field the display member names.
                    content = cellData.DeskName;
                    break;
                // Seat text depends on whether the desk has an order and whether it is booked.
                case "SeatCount":
                    //加座座位数
                    if (cellData.OrderData != null)
                    {
                        // Example: an order for 2 guests at a 4-seat desk shows 2人/4座.
                        content = cellData.OrderData.ConsumerCount + "人/" + cellData.SeatCount + "座";
                    }
                    else
                    {
                        content = cellData.SeatCount + "座";
                    }
                    //预定桌台-对应人数和客户姓名
                    if (cellData.DeskSubdata != null)
                    {
                        // A booking replaces the text with booked guests, seats and customer name.
                        content = cellData.DeskSubdata.SubNum + "人/" + cellData.SeatCount + "座   " + cellData.DeskSubdata.SubCustomer;
                    }
                    break;
                // State text follows useState, so a merged desk shows its master's state.
                case "State":
                    if (cellData.OrderData != null)
                    {
                        content = DeskTool.GetStateText(useState);
                    }
                    else
                    {
                        content = DeskTool.GetStateText(useState);
                    }
                    if (cellData.OrderData != null)
                    {
                        // Barcode and scanner orders add a suffix to the state text.
                        if (cellData.OrderData.FromType == OrderFromType.OrderFromType_Barcode ||
                            cellData.OrderData.FromType == OrderFromType.OrderFromType_CodeScanner)
                        {
                            content = content + "-扫码";
                        }
                    }
                    // Desks still waiting on the mini-program flow add another suffix after any
                    // scan suffix.
                    if (cellData.WctState == DeskWctState.WctState)
                    {
                        content = content + "-待确认";
                    }
                    // The item's colors are set on every call, so each card gets its state color
                    // regardless of the previous card drawn.
                    _item.ForeColor = _item.SelectedForeColor = DeskTool.GetStateForeColor(useState);
                    //预定桌台
                    if (cellData.DeskSubdata != null)
                    {
                        // A booking replaces all state text with a fixed label and the booking
                        // phone, in white.
                        content = "预订" + "    " + cellData.DeskSubdata.SubPhone;
                        _item.ForeColor = _item.SelectedForeColor = Color.White;
                    }
                    break;
                case "OrderCount":
                    // Counts the orders left after void ones were filtered out; zero leaves the
                    // default content.
                    if (cellData.OrderList != null && cellData.OrderList.Count > 0)
                    {
                        content = cellData.OrderList.Count;
                    }
                    break;
                case "From":
                    //订单类型
                    if (cellData.OrderData != null && cellData.OrderData.FromType == OrderFromType.OrderFromType_CodeScanner)
                    {
                        content = Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.barcode2;
                    }
                    else
                    {
                        content = null;
                    }
                    break;
                case "MergeTag":
                    //有合并的并台才展示
                    if (cellData.OrderData != null && cellData.OrderData.DeskList.Count > 1)
                    {
                        content = "主台";
                    }
                    else if (cellData.MasterDesk != null)
                    {
                        content = "并台-" + cellData.MasterDesk.DeskName;
                    }
                    else
                    {
                        content = "";
                    }
                    break;
                // A single space keeps the item drawn as a plain strip.
                case "BottomBackground":
                    content = " ";//默认不赋值的话，会使用列头的名称
                    _item.ParentColor = Color.White;
                    break;
            }
            // The strip's fill is chosen after the content switch, from the resolved state.
            if (_item.Name == "BottomBackground")
            {
                switch (useState)
                {
                    // Used, open, zero and closed desks take a fill from DeskTool.
                    case DeskState.Used:
                    case DeskState.Open:
                    case DeskState.Zero:
                    case DeskState.Close:
                        _item.BackColor = _item.SelectedBackColor = DeskTool.GetStateBottomBackColor(useState);
                        break;
                    // Empty desks are gray, or amber while waiting on the mini-program flow.
                    case DeskState.Empty:
                    case DeskState.Null:
                        //非固定台为白色
                        if (cellData.WctState == DeskWctState.WctState)
                        {
                            _item.BackColor = _item.SelectedBackColor = Color.FromArgb(255, 195, 0);
                        }
                        else
                        {
                            _item.BackColor = _item.SelectedBackColor = Color.FromArgb(208, 208, 208);
                        }
                        break;
                    // For other states the strip's colors are left unchanged.
                    default:
                        break;
                }
                //预定桌台-对应颜色
                if (cellData.DeskSubdata != null)
                {
                    // A booking turns the strip green whatever the state.
                    _item.BackColor = _item.SelectedBackColor = Color.FromArgb(0, 204, 0);
                }
            }
            // The returned content is what the grid draws for this item.
            return content;
        }

        #region 显示数据

        /// <summary>
        /// 显示当前数据
        /// </summary>
        public void ShowData()
        {
            // While true, the selection handlers and the check image ignore the current-cell
            // changes made during the rebind.
            m_isProcessing = true;
            //表格对象
            DataGridViewEx _dg = dg;
            //保留之前选中行
            int _lastRow = 0, _lastColumn = 0;
            // Remembers the previous position so the same card stays selected after a reload of
            // the same page.
            if (dg.CurrentCell != null)
            {
                _lastRow = dg.CurrentCell.RowIndex;
                _lastColumn = dg.CurrentCell.ColumnIndex;
            }
            // AsyncSelectData clears m_isInited, so the grid is restyled before the new page
            // binds.
            if (!m_isInited)
            {
                this.SetGridStyle();
            }
            List<DeskData> _deskList = m_pageData.Data;
            //设置到控件(初始化网格值)
            _dg.SetListViewSource(_deskList, dg.Columns.Count);
            _dg.ResetVisibleRange(dg.Parent.Height, -1, false, true);

            #region 获取选择的桌台数据
            DeskData _desk = null;
            DataGridViewCell _currentCell = null;
            DeskData currentDesk = null;
            // The old position is kept only if it still exists on the new page.
            if (_dg.Rows.Count > 0 && _lastRow < _dg.Rows.Count && _lastColumn < _dg.ColumnCount)
            {
                _currentCell = _dg.Rows[_lastRow].Cells[_lastColumn];
                currentDesk = _currentCell.Value as DeskData;
            }
            // Example: the old selection was row 2, column 5 but the new page holds only 8 desks
            // in 6 columns; row 2 no longer exists, so the first card is selected, or nothing when
            // the page is empty.
            _currentCell = currentDesk == null ? dg.Rows.Count > 0 ? dg.Rows[0].Cells[0] : null : _currentCell;
            _desk = _currentCell == null ? null : (_currentCell.Value as DeskData);
            // The main form always receives the selected desk, or null for an empty page.
            mainForm.Bean.DeskData = _desk;
            if (mainForm.Bean.DeskData != null)
            {
                // Re-reads the selected desk by name and keeps only live orders, like the
                // selection handler.
                SQLResult<List<DeskData>> result = deskProxy.GetTableByDeskName(_desk.DeskName, ib: true);
                if (string.IsNullOrEmpty(result.ErrMessage))
                {
                    DeskData newData = result.Data.First();
                    List<SaleOrderData> orderList = newData.OrderList.FindAll(f => f.State != RecState.Void);
                    _desk.OrderList = orderList;
                }
                // The main form's order follows the desk's own order data.
                mainForm.Bean.OrderData = _desk.OrderData;
            }
            #endregion
            // Setting the cell while m_isProcessing is true keeps the selection handler from
            // re-reading the desk a second time.
            _dg.CurrentCell = _currentCell;

            // Cleared before the view refresh so later user selections work again.
            m_isProcessing = false;
            view.RefreshDesk(_desk);
            // Paging buttons and optional panels follow the new page data.
            this.SetEnabled();
        }
        /// <summary>
        /// 显示预定数据
        /// </summary>
        public void ShowSubData()
        {
            // Same rebind as ShowData, but used after booking changes: no per-desk lookup, no view
            // refresh and no button update.
            m_isProcessing = true;
            //表格对象
            DataGridViewEx _dg = dg;
            //保留之前选中行
            int _lastRow = 0, _lastColumn = 0;
            if (dg.CurrentCell != null)
            {
                _lastRow = dg.CurrentCell.RowIndex;
                _lastColumn = dg.CurrentCell.ColumnIndex;
            }
            if (!m_isInited)
            {
                this.SetGridStyle();
            }
            // Rebinds the same page data whose booking marks were just updated.
            List<DeskData> _deskList = m_pageData.Data;
            //设置到控件(初始化网格值)
            _dg.SetListViewSource(_deskList, dg.Columns.Count);
            _dg.ResetVisibleRange(dg.Parent.Height, -1, false, true);

            #region 获取选择的桌台数据
            DeskData _desk = null;
            DataGridViewCell _currentCell = null;
            DeskData currentDesk = null;
            if (_dg.Rows.Count > 0 && _lastRow < _dg.Rows.Count && _lastColumn < _dg.ColumnCount)
            {
                _currentCell = _dg.Rows[_lastRow].Cells[_lastColumn];
                currentDesk = _currentCell.Value as DeskData;
            }
            // Falls back to the first card when the old position no longer holds a desk.
            _currentCell = currentDesk == null ? dg.Rows.Count > 0 ? dg.Rows[0].Cells[0] : null : _currentCell;
            _desk = _currentCell == null ? null : (_currentCell.Value as DeskData);
            // The main form's selected desk is updated, but its order is not.
            mainForm.Bean.DeskData = _desk;
            #endregion
            _dg.CurrentCell = _currentCell;

            m_isProcessing = false;
        }
        /// <summary>
        /// 设置启用状态
        /// </summary>
        public void SetEnabled()
        {
            // Reads the shared page object that SelectData replaces.
            PaginationResult<List<DeskData>> pageData = this.m_pageData;
            // Previous is disabled on the first page.
            btnPrevious.Enabled = pageData.PageIndex > 0;
            // Next is disabled on the last page; an empty result also disables it if PageCount is
            // 0.
            btnNext.Enabled = (pageData.PageIndex < pageData.PageCount - 1);
            // The refresh panel is shown only when the primary screen's working area is wider than
            // 1680 pixels.
            refreshcc.Visible = ckAutoRefresh.Visible = (Screen.PrimaryScreen.WorkingArea.Width > 1680);
            if (refreshcc.Visible)
            {
                // The designer gives the refresh panel a width of 10; the first time it becomes
                // visible it is widened to 89.
                if (refreshcc.Size.Width < 80)
                {
                    refreshcc.Size = new Size(76 + 13, 70);
                    ckAutoRefresh.Size = new Size(60, 50);
                }
            }
            // Search is shown only on working areas wider than 1280 pixels.
            searchcc.Visible = (Screen.PrimaryScreen.WorkingArea.Width > 1280);
        }
        #region 模拟点击到桌台，执行按钮后续操作，在这里保存数据
        /// <summary>
        /// 微餐厅未接单订单保存
        /// </summary>
        /// <param name="deskData"></param>
        private SQLResult<object> SaveUnReceiveOrder(DeskData deskData)
        {
            // Errors are returned in ErrMessage rather than thrown, because the click handler
            // calls this from a background task.
            SQLResult<object> result = new SQLResult<object>();
            try
            {
                string url = SysConfig.WctbaseUrl;
                long tenantid = SysEnvironment.LoginData.OperatorData.TenantId;
                long branchid = SysEnvironment.LoginData.OperatorData.BranchId;
                // Asks the mini-program service for orders waiting on this desk, by desk name and
                // the login's tenant and branch.
                WCT3.PBWebBrowser.APIResult apiResult = m_pbwebbrowserproxy.GetCacheConfimOrder(url, tenantid, branchid, deskData.DeskName);
                // A message from the service is treated as an error and nothing is updated.
                if (!string.IsNullOrEmpty(apiResult.Msg))
                {
                    result.ErrMessage = apiResult.Msg;
                    return result;
                }
                DeskWctState wctState= DeskWctState.DefaultNull;
                // Empty or null data means no waiting order: success with no change.
                if (apiResult.Data != null
                    && !string.IsNullOrEmpty(apiResult.Data.ToString()))
                {
                    wctState = DeskWctState.WctState;
                }
                else
                {
                    return result;
                }
                List<DeskData> deskList = new List<DeskData>();
                deskList.Add(deskData);
                // Marks the desk as waiting in the store so the next page load shows it.
                SQLResult<List<DeskData>> updateResult = deskProxy.UpdataWctState(deskList, wctState);
                if (!string.IsNullOrEmpty(updateResult.ErrMessage))
                {
                    result.ErrMessage = string.Format("更新桌位[{0}]微餐厅状态[{1}]出错:{2}", deskData.DeskName, DeskWctState.WctState.ToString(), updateResult.ErrMessage);
                    return result;
                }

                //当前没有订单时刷新数据
                Evmetor.Client.WinApps.POS.Common.LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            }
            catch (Exception e)
            {
                // Exceptions, including a missing login, come back as the message.
                result.ErrMessage = e.Message;
            }
            return result;
        }
        /// <summary>
        /// 异步加载数据
        /// </summary>
        public void AsyncSelectData()
        {
            // Forces SetGridStyle on the next ShowData so the column count follows the current
            // size.
            m_isInited = false;
            // Runs the load on the calling thread, with the current search text and the timer
            // restarted.
            SelectData(true, wsSearch.Text.Trim());
        }

        /// <summary>
        /// 查询预定桌台
        /// </summary>
        public void SelectDeskSubDataForShow()
        {
            // Called from the timer by its method name string, so renaming it needs the string in
            // timerRefresh_tick changed too.
            DeskSubQuery deskSubQuery = new DeskSubQuery();
            deskSubQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            deskSubQuery.Branchid = SysEnvironment.LoginData.OperatorData.BranchId;

            // The meal-period code comes back as a string and is parsed into TimeType.
            deskSubQuery.Timetype = (TimeType)int.Parse(mealTimeModel.GetMealTimeTypeByNow());
            deskSubQuery.Subdate = DateTime.Now.ToString("yyyy/MM/dd");
            deskSubQuery.Desksubstate = DeskSubState.BookOn;
            // The invariant culture keeps the date separators in the filter fixed whatever the
            // machine's regional settings.
            deskSubQuery.Where = "exprietime >= '" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "'";
            bool isNeedShow = false;
            // Before the first load there are no desks to mark.
            if (m_pageData.Data == null)
            {
                return;
            }
            // All marks are cleared first so bookings that have expired or been cancelled drop off
            // the cards.
            foreach (DeskData deskData in m_pageData.Data)
            {
                if (deskData.DeskSubdata != null)
                {
                    isNeedShow = true;
                }
                deskData.DeskSubdata = null;
            }

            SQLResult<List<DeskSubData>> result = this.deskSubproxy.Select(deskSubQuery);
            if (string.IsNullOrEmpty(result.ErrMessage))
            {
                // Redraws when a mark was removed or a booking was found; with no marks before and
                // none now, the grid is left alone.
                if (isNeedShow || result.Data.Count != 0)
                {
                    if (result.Data.Count > 0)
                    {
                        foreach (DeskData deskData in m_pageData.Data)
                        {
                            foreach (DeskSubData deskSubData in result.Data)
                            {
                                // Matches bookings to desks by DeskId; when several bookings match
                                // one desk, the last one wins.
                                if (deskData.DeskId == deskSubData.DeskId)
                                {
                                    deskData.DeskSubdata = deskSubData;
                                }
                            }
                        }
                        // Redraws with the new marks; ShowSubData rebinds without refreshing the
                        // view.
                        ShowSubData();
                    }
                    else
                    {
                        // No bookings remain but some were shown, so the cleared cards are
                        // redrawn.
                        ShowSubData();
                    }
                }
            }
        }
        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="_isStartTimer">开启定时器</param>
        public void SelectData(bool _isStartTimer = false, string _searchText = "")
        {
            try
            {
                // Returning here still runs the finally block, which clears m_isLoading and the
                // received-order flag.
                if (m_isLoading) { return; }
                m_isLoading = true;
                // Stopped so no tick starts another load while this one runs; it restarts only if
                // the caller asked.
                timerRefresh.Stop();
                int _pageIndex = m_pageData.PageIndex;
                int _pageSize = RowCount * ColumnCount;
                // With no grid area the load ends here and the timer stays stopped.
                if (_pageSize == 0) { return; }
                DeskQuery query = new DeskQuery();
                query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                // The area set by LoadDesks; -99 before any area has been chosen.
                query.AreaId = m_aredId;
                query.TimeSegment = SysEnvironment.WorkTimeSegment;
                
                // The state filter chosen on the main form.
                query.State = mainForm.Bean.DeskState;
                // An empty search text is passed as is.
                query.DeskName = _searchText;
                query.Timetype = (TimeType) int.Parse(mealTimeModel.GetMealTimeTypeByNow());
                query.Subdate = DateTime.Now.ToString("yyyy/MM/dd");

                // Requests the current page index at the size that fits the grid.
                PaginationResult<List<DeskData>> result = deskProxy.SelectPage(query, _pageIndex, _pageSize, true);
                // A failed query keeps the old page, logs the error and shows a message box.
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("DeskList->1:[{0}]", result.ErrMessage), GLogEnum.Error);
                    MessageBox.Show("DeskList->1:"+result.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Drops void orders so the badge and selection use only live orders.
                foreach (var item in result.Data)
                {
                    List<SaleOrderData> orderList = item.OrderList.FindAll(f => f.State != RecState.Void);
                    item.OrderList = orderList;
                }
                // The new page replaces the old one, including its record and page counts used by
                // paging.
                m_pageData = result;

                // Binds the new page, restyling the grid first when m_isInited was cleared.
                ShowData();
                if (_isStartTimer) { timerRefresh.Start(); }
                // Later loads skip SetGridStyle until AsyncSelectData clears this again.
                m_isInited = true;
                // Keeps keyboard input going to the search box after each load.
                wsSearch.TextBox.Focus();
                wsSearch.SetFocus(false);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("DeskList->2:[{0}]", ex.Message), GLogEnum.Error);
                MessageBox.Show("DeskList->2:" + ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                // Runs on every exit, so a set received-order flag causes at most one tick-driven
                // reload.
                LocalDALCacheData.Instance.IsReceivedDeskOrder = false;
                m_isLoading = false;
            }
        }

        /// <summary>
        /// 上传当前分页数据
        /// </summary>
        public void UploadData()
        {
            // The catch covers only creating and starting the task; exceptions thrown inside the
            // task do not reach it.
            try
            {
                DeskService _deskService = new DeskService();

                Task.Factory.StartNew(() =>
                {
                    // The lambda reads m_pageData when the task runs, so a reload finishing first
                    // sends the newer page.
                    _deskService.UploadDeskState(m_pageData.Data);
                });
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("DeskList->3:[{0}]", ex.Message), GLogEnum.Error);
                MessageBox.Show("DeskList->3:" + ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 查询开台状态
        /// </summary>
        /// <returns></returns>
        private SQLResult<DeskState> SelectSaleStatus(DeskData _deskData)
        {
            // Returns the proxy's result; errors are logged and shown as well as returned.
            SQLResult<DeskState> result = new SQLResult<DeskState>();

            try
            {

                result = deskProxy.SelectSaleStatus(_deskData);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("DeskList->4:[{0}]", result.ErrMessage), GLogEnum.Error);
                    MessageBox.Show("DeskList->4:" + result.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The error is already logged and shown; callers still receive it in
                    // ErrMessage.
                    return result;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("DeskList->5:[{0}]", ex.Message), GLogEnum.Error);
                MessageBox.Show("DeskList->5:" + ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // On an exception the returned result is the empty one created above.
                return result;
            }

            return result;
        }

        /// <summary>
        /// 更新开台状态
        /// </summary>
        private SQLResult<bool> UpdateSaleStatus(DeskData _deskData)
        {
            // Same pattern as SelectSaleStatus, for updating the sale status.
            SQLResult<bool> result = new SQLResult<bool>();

            try
            {
                result = deskProxy.UpdateSaleStatus(_deskData);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("DeskList->6:[{0}]", result.ErrMessage), GLogEnum.Error);
                    MessageBox.Show("DeskList->6:" + result.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The result still carries the error after it has been shown.
                    return result;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("DeskList->7:[{0}]", ex.Message), GLogEnum.Error);
                MessageBox.Show("DeskList->7:" + ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // On an exception the returned result is the empty one created above.
                return result;
            }

            return result;
        }

        #endregion

        #region 按钮事件

        /// <summary>
        /// The reload runs synchronously, so the button stays disabled until it finishes.
        /// </summary>
        private void btnrefresh_Click(object sender, EventArgs e)
        {
            btnrefresh.Enabled = false;
            // Restyles the grid and keeps the current page and search text.
            AsyncSelectData();
            btnrefresh.Enabled = true;
        }
        #endregion

        #region 键盘事件
        /// <summary>
        /// 桌台上下左右移动
        /// </summary>
        public void ProcessKey(KeyEventArgs e)
        {
            // Arrow keys move the selected card within the page; they never change pages.
            switch (e.KeyCode)
            {
                case Keys.Up:
                    this.PreRow();
                    break;

                case Keys.Down:
                    this.NextRow();
                    break;

                case Keys.Left:
                    this.LeftRow();
                    break;

                case Keys.Right:
                    this.RightRow();
                    break;
                case Keys.PageUp:
                    // PageUp and PageDown go to the grid, not to ScrollPage, so
                    // m_pageData.PageIndex is unchanged.
                    dg.PageUp();
                    break;
                case Keys.PageDown:
                    dg.PageDown();
                    break;
                default:
                    break;
            }
            // Paging buttons and optional panels are updated after every key.
            this.SetEnabled();
        }

        /// <summary>
        /// 上移一行
        /// </summary>
        public void PreRow()
        {
            // On the first row Up does nothing; there is no wrap to the previous page.
            if (dg.CurrentCell != null && dg.CurrentCell.RowIndex != 0)
            {
                int startColumnIndex = dg.CurrentCell.ColumnIndex;
                // Clamps the column to the cell count of the current row.
                if (startColumnIndex > dg.CurrentRow.Cells.Count - 1)
                {
                    startColumnIndex = dg.CurrentRow.Cells.Count - 1;
                }
                // Moves straight up in the same column.
                dg.CurrentCell = dg[startColumnIndex, dg.CurrentCell.RowIndex - 1];
            }
        }
        /// <summary>
        /// 下移一行
        /// </summary>
        public void NextRow()
        {
            int count = 0;
            int startColumnIndex = 0;
            // On the last row Down does nothing.
            if (dg.CurrentCell != null && dg.CurrentCell.RowIndex < dg.Rows.Count - 1)
            {
                //获取下一行单元格的数量
                for (int i = 0; i < dg.Rows[dg.CurrentCell.RowIndex + 1].Cells.Count; i++)
                {
                    // Counts cells up to the first empty one, so a partly filled last row reports
                    // only its desks.
                    if (dg.Rows[dg.CurrentCell.RowIndex + 1].Cells[i].Value == null) { break; }
                    count++;
                }
                //已选行的单元格列数

                startColumnIndex = dg.CurrentCell.ColumnIndex;
                // Example: 6 columns, the next row holds 2 desks and the current column is 4; the
                // column is clamped to 1, the last desk.
                if (count - 1 < startColumnIndex)
                {
                    startColumnIndex = count - 1;
                }
                // Moves to the clamped column of the next row.
                dg.CurrentCell = dg[startColumnIndex, dg.CurrentCell.RowIndex + 1];
            }
        }
        /// <summary>
        /// 右移一个单元
        /// </summary>
        public void RightRow()
        {
            int count = 0;
            int columnIndex = 0;
            // Without a current cell the key is ignored.
            if (dg.CurrentCell == null) { return; }
            columnIndex = dg.CurrentCell.ColumnIndex;
            //获取当前行单元格的数量
            for (int i = 0; i < dg.CurrentRow.Cells.Count; i++)
            {
                // Counts the cells in the current row up to the first empty one.
                if (dg.CurrentRow.Cells[i].Value == null) { break; }
                count++;
            }
            // Stops at the last desk in the row; there is no wrap to the next row.
            if (columnIndex + 1 < count)
            {
                dg.CurrentCell = dg[columnIndex + 1, dg.CurrentCell.RowIndex];
            }
        }
        /// <summary>
        /// 左移一个单元
        /// </summary>
        public void LeftRow()
        {
            int columnIndex = 0;
            // Without a current cell the key is ignored.
            if (dg.CurrentCell == null) { return; }
            columnIndex = dg.CurrentCell.ColumnIndex;
            //已选行的单元格列数
            if (columnIndex - 1 >= 0)
            {
                // Stops at the first column; there is no wrap to the previous row.
                dg.CurrentCell = dg[columnIndex - 1, dg.CurrentCell.RowIndex];
            }

        }
        #endregion



        #region 单桌点菜

        /// <summary>
        /// Wired to the grid's CellDoubleClick in the designer.
        /// </summary>
        private void dg_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            mainForm.CurDg = "1";
            // Same guard as the click handlers, including the m_isProcessing check.
            if (dg.CurrentCell == null || dg.CurrentCell.Value == null || m_isProcessing) { return; }
            // Without a connection to the main register only a prompt is shown.
            if (!DataSyncProxy.TryConnect())
            {
                SysUIAssistor.ShowPromptWithOffset("连接主收银失败", "", 30);
                return;
            }
            // Only a used desk that is not waiting on the mini-program flow opens the menu.
            DeskData deskData = dg.CurrentCell.Value as DeskData;
            //已开台并且为普通桌
            if (deskData.UseState == DeskState.Used && deskData.WctState != DeskWctState.WctState)
            {
                //检查是否有锁
                if (!mainForm.Bean.Locked(TableLockType.Menu, TableLockType.None, string.Empty, "单台点菜")) return;
                // Opens the menu while the lock is held.
                view.detail.footer.OpenCookBook(null, null, false);
                // Calls the lock helper again with the two lock types in reverse order after the
                // menu returns.
                mainForm.Bean.Locked(TableLockType.None, TableLockType.Menu, string.Empty, "单台点菜");
            }
        }

        #endregion
        #endregion


    }
}
