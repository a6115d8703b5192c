/*
 * Shows the desks of one area as a paged grid of cards for taking bookings, colours each card by
 * desk state checked against the booking date and meal period, and fills the host form's booking
 * panel from the chosen desk. Loads start in LoadDesks, the paging buttons or the refresh timer,
 * go through AsyncSelectData to SelectData, which fetches one page sized to how many cards fit,
 * can filter it by search text, stores the result and calls ShowData to rebuild the columns and
 * restore the selection. The drawing callbacks GetCellItemContent, GetCellBorderColor and
 * dg_cellFormatting read the DeskData in each cell and the host form's date and meal type.
 * InitFace must run before LoadAreas and before any drawing, because both use the area list it
 * creates.
 */
using Microsoft.Common;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.Buttons;
using Microsoft.WinControls.Default.CheckBoxList;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.ListView;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Home;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.Desk;
using Evmetor.Client.WinApps.POS.SmartPos.Properties;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DeskSub;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Common.Body
{
    /// <summary>
    /// 桌台列表控件
    /// </summary>
    public partial class DeskList : UserControl
    {
        /// <summary>
        /// Runs the page query in SelectData and the sale-status calls near the end of the class.
        /// </summary>
        private DeskProxy deskProxy = new DeskProxy();
        /// <summary>
        /// Gives the current meal-period code as a numeric string. ChangeStateBySub parses it as an
        /// int, and SetSubInfo uses it as the default meal type when no desk is chosen.
        /// </summary>
        private MealTimeModel mealTimeModel=new MealTimeModel();
        /// <summary>
        /// Used only in InitFace, to call RegularUpdateStatus(false) once the area list is built.
        /// </summary>
        private DeskSubProxy deskSubProxy = new DeskSubProxy();

        /// <summary>
        /// 单元格初始内补白(当单元格数据第一次生成之后（后续会自动自适应）)
        /// </summary>
        private int m_cellPadding = 5;

        /// <summary>
        /// 繁忙标识(进入该控件的初始标识)，防止进入该页面时默认触发批量事件为繁忙状态
        /// </summary>
        private bool m_isInited = false;
        /// <summary>
        /// 事件绑定标识
        /// </summary>
        private bool m_isBinded = false;

        /// <summary>
        /// HomeForm_Top 
        /// </summary>
        public FrmDeskSub_Subscribe mainForm = null;
        /// <summary>
        /// 分页初始化(每页3行或5行)，默认为0页
        /// </summary>
        private PaginationResult<List<DeskData>> m_pageData = new PaginationResult<List<DeskData>>() { PageIndex = 0 };

        /// <summary>
        /// 同步繁忙标记
        /// </summary>
        private bool m_isProcessing = false;
        /// <summary>
        /// 操作繁忙标记
        /// </summary>
        private bool m_isLoading = false;
        private bool m_isSaveUnReceiveOrder = false;

        /// <summary>
        ///  区域ID
        /// </summary>
        private long m_aredId = -99;
        /// <summary>
        /// 区域列表控件
        /// </summary>
        public AreaList areaList = null;

        /// <summary>
        /// Added to the zoom divisors in ItemWidth and ItemHeight, so a positive value packs more,
        /// smaller cards. With width 643 and scale 1 the divisor is 3+1=4, giving 160-pixel cards
        /// and four columns.
        /// </summary>
        private int m_zoomScale = 0;

        /// <summary>
        /// 单元格项目宽度计算
        /// </summary>
        private int ItemWidth
        {
            // Splits the grid width into equal cards, using a 536-pixel reference width that holds
            // three cards. Example: width 643 gives 643/178=3, so each card is 643/3=214 pixels
            // wide.
            get
            {
                // Returns 1 rather than 0 so that ColumnCount never divides by zero. ColumnCount
                // then becomes 0, which makes the page size 0.
                if (this.dg.Width == 0)
                {
                    return 1;
                }
                // Integer division gives 178 pixels as the reference card width.
                int fix_w = 536;
                int fix_col_count = 3;
                int item_w = fix_w / fix_col_count;
                // Math.Max keeps the divisor at least 1 on narrow grids. For example, width 100
                // gives 100/178=0, which becomes 1, so there is one full-width column.
                int zoom = Math.Max(1, this.dg.Width / item_w + m_zoomScale);
                return this.dg.Width / zoom;
            }
        }

        /// <summary>
        /// 单元格项目高度计算
        /// </summary>
        private int ItemHeight
        {
            // Uses the same scheme vertically, with a 594-pixel reference height that holds five
            // cards. Example: height 395 gives 395/118=3, so each card is 395/3=131 pixels tall.
            get
            {
                // Returns 0 here, unlike ItemWidth, so RowCount must check for it before dividing.
                if (this.dg.Height == 0)
                    return 0;
                int fix_h = 594;
                int fix_row_count = 5;
                int item_h = fix_h / fix_row_count;
                // The divisor cannot drop below 1, so a grid shorter than 118 pixels still gets
                // one row as tall as the grid.
                int zoom = Math.Max(1, this.dg.Height / item_h + m_zoomScale);
                return this.dg.Height / zoom;
            }
        }

        /// <summary>
        /// 动态返回行数
        /// </summary>
        private int RowCount
        {
            get
            {
                // Guards the division below when the grid has no height, so the page size comes
                // out as 0.
                if (this.ItemHeight == 0)
                    return 0;
                // Counts whole cards that fit. In the example, 395/131=3 rows.
                return (int)(this.dg.Height / this.ItemHeight);
            }
        }

        /// <summary>
        /// 动态返回列数
        /// </summary>
        private int ColumnCount
        {
            // Because of truncation, the result is at least the width divisor and usually equal to
            // it. For example, 643/214=3.
            get { return (int)(this.dg.Width / this.ItemWidth); }
        }
        /// <summary>
        /// 获取每页尺寸 = 行数 * 列数
        /// </summary>
        /// <returns></returns>
        private int GetPageSize()
        {
            // With the 643×395 example this is 3×3=9 desks per page. It is 0 while the grid has no
            // size, and SelectData and the timer tick then skip the query.
            return this.RowCount * this.ColumnCount;
        }

        /// <summary>
        /// 动态返回字体大小
        /// </summary>
        public int ItemFont
        {
            get
            {
                // Fixed base size for the card fonts in SetCellItems. Items use 9, 10 or 14 points
                // derived from it.
                return 10;
            }
        }


        /// <summary>
        /// 返回结果集总记录数
        /// </summary>
        [Description("返回结果集总记录数")]
        public int RecNum
        {
            get
            {
                // Covers the case where a query result stored in m_pageData is null.
                if (this.m_pageData == null)
                    return 0;
                return this.m_pageData.RecNum;
            }
        }
        /// <summary>
        /// 是否加载中
        /// </summary>
        public bool IsLoading
        {
            // The setter is public, so a caller can set it to true and SelectData will return at
            // once until it is cleared.
            get { return this.m_isLoading; }
            set { this.m_isLoading = value; }
        }

        /// <summary>
        /// 外层数据来源标记(目前有：餐台模块调用，日结模块调用，改台模块调用)
        /// - 餐台模块调用：需要放到暂存中
        /// - 日结或改台模块调用：只能使用正式数据
        /// </summary>
        public string Caller { get; set; }

        /// <summary>
        /// 当前餐台
        /// </summary>
        public DeskData CurrentDesk
        {
            get
            {
                // Null when no cell is current or when the current cell holds something other than
                // a DeskData, such as an empty trailing slot.
                if (this.dg.CurrentCell == null)
                    return null;
                return this.dg.CurrentCell.Value as DeskData;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_mainForm"></param>
        public DeskList(FrmDeskSub_Subscribe _mainForm)
        {
            // mainForm is dereferenced throughout (date, meal type, search box, booking panel), so
            // it must not be null.
            InitializeComponent();
            this.mainForm = _mainForm;
        }

        /// <summary>
        /// 可视化状态更改
        /// </summary>
        /// <param name="e"></param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            // Calls the base first so that the Visible value read below is already updated.
            base.OnVisibleChanged(e);
            if (this.Visible)
            {
                // Requeries only after an earlier load has succeeded, because InitRefresh checks
                // m_isInited.
                this.InitRefresh();
            }
            else
            {
                // Hidden lists do not poll. The timer starts again only after a SelectData call
                // that asks for it.
                this.StopRefresh();
            }
        }
        /// <summary>
        /// 容器大小改变
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Until the control is parented there is no top form to measure.
            if (this.Parent == null)
                return;
            var topform = this.GetTopForm();
            // Widens the footer status area to 450 pixels when the top form is wider than 1280
            // pixels, and uses 350 otherwise.
            statuscc.Width = topform.Width > 1280 ? 450 : 350;
            ckAutoRefresh.Refresh();
        }


        #region 外部接口

        /// <summary>
        /// 初始化UI
        /// </summary>
        public void InitFace()
        {
            // Keeps the new AreaList in areaList. LoadAreas and GetCellItemContent both read it,
            // so this method must run first.
            var a = areaList = new AreaList(mainForm, this);
            a.Dock = DockStyle.Fill;
            areacc.Controls.Add(a);
            a.InitFace();
            // Called after the area list exists, with false as its argument.
            deskSubProxy.RegularUpdateStatus(false);
        }
        /// <summary>
        /// 加载区域
        /// </summary>
        public void LoadAreas()
        {
            // Throws if InitFace has not created areaList yet.
            areaList.LoadData();
        }

        /// <summary>
        /// 初始化刷新(在可视化时才开启定时器)
        /// </summary>
        public void InitRefresh()
        {
            // This direct call passes autoRefresh as false and starts the timer, so ShowData also
            // refreshes the booking panel. m_isInited is false until a load has succeeded.
            if (m_isInited == true)
                SelectData(true, mainForm.DateNow, mainForm.timeSelect.wsSearch.Text.Trim());
        }
        /// <summary>
        /// 开启定时任务
        /// </summary>
        public void StartRefresh()
        {
            // Each tick, every 5000 ms, may reload through timerRefresh_tick.
            this.timerRefresh.Start();
        }
        /// <summary>
        /// 停止定时任务
        /// </summary>
        public void StopRefresh()
        {
            this.timerRefresh.Stop();
        }
        /// <summary>
        /// 加载列表
        /// </summary>
        public void LoadDesks(long _areaId)
        {
            // 区域改变时重置为0
            if (m_aredId != _areaId)
                m_pageData.PageIndex = 0;
            // Stored after the comparison, so the first call with any real area (the start value
            // is -99) resets paging.
            m_aredId = _areaId;
            // The query reads m_aredId and the page index set just above.
            this.AsyncSelectData();
        }
        /// <summary>
        /// 翻页
        /// </summary>
        /// <param name="_action"></param>
        public void ScrollPage(string _action)
        {
            // p refers to the stored result, so the index change below is what the next SelectData
            // reads.
            PaginationResult<List<DeskData>> p = this.m_pageData;
            bool isLoad = false;
            switch (_action)
            {
                case "previous":
                    // Stops at page 0. Going back from the first page does nothing and loads
                    // nothing.
                    if (p.PageIndex > 0)
                    {
                        p.PageIndex--;
                        isLoad = true;
                    }
                    break;
                case "next":
                    // Moves forward only while the next page would start before the last record.
                    // With 9 per page and RecNum 20, pages 0 to 2 are reachable: at page 2, 3×9=27
                    // is not less than 20.
                    if ((p.PageIndex + 1) * GetPageSize() < p.RecNum)
                    {
                        p.PageIndex++;
                        isLoad = true;
                    }
                    break;
            }
            // A query runs only if the index actually changed.
            if (isLoad)
            {
                this.AsyncSelectData();
            }
        }
        /// <summary>
        /// 设置焦点
        /// </summary>
        public void SetFocus()
        {
            this.dg.Focus();
        }

        #endregion




        #region 事件处理和重绘
        /// <summary>
        /// 复选框选择改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ckAutoRefresh_checkedChanged(object sender, EventArgs e)
        {
            // Shows the start or pause state on a second line of the button-style check box.
            this.ckAutoRefresh.Text = string.Format("自动刷新\r\n({0})", this.ckAutoRefresh.Checked ? "已启动" : "已暂停");
        }

        /// <summary>
        /// 鼠标单击与键盘空格被按下相关(由于这是自定义事件，其优点是会触发外挂demo,替代预览状态下不处理事件显示状态问题)
        /// </summary>
        private void dg_afterCellMouseDownClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e, Button _button)
        {
            // Fires after a mouse-down click on a cell. By then the clicked cell is current, so
            // CurrentDesk is that desk.
            SetSubInfo(CurrentDesk);
        }
        /// <summary>
        /// 更改订单信息
        /// </summary>
        /// <param name="deskData"></param>
        private void SetSubInfo(DeskData deskData)
        {
            // With no desk, the fields are reset to their defaults and the booking panel is shown
            // but disabled.
            if (deskData == null)
            {
                mainForm.subInfo.txtDescription.Text = "";
                mainForm.subInfo.txtName.Text = "";
                mainForm.subInfo.txtNum.Text = "";
                mainForm.subInfo.txtPhone.Text = "";
                // The late time defaults to 30, the first meal time is chosen, and the meal type
                // comes from the current meal period.
                mainForm.subInfo.cbmLateTime.comboBox.Text = "30";
                mainForm.subInfo.cbmMealTime.comboBox.SelectedIndex = 0;
                mainForm.subInfo.cbmMealTimeType.comboBox.SelectedValue = mealTimeModel.GetMealTimeTypeByNow();

                mainForm.subInfo.panelSub.Enabled = false;
                mainForm.subInfo.panelSub.Visible = true;
                mainForm.subInfo.panelUpdate.Visible = false;
                return;
            }
            // A desk can be booked only if its state, after adjusting for the selected date and
            // meal type, is idle.
            if (ChangeStateBySub(deskData.UseState, mainForm.DateNow, mainForm.TimeTypeNow) == DeskState.IdleState)
            {
                // Enables entry, then either shows the existing booking for editing or shows an
                // empty form for a new one.
                mainForm.subInfo.panelSub.Enabled = true;
                if (CurrentDesk.DeskSubdata != null)
                {
                    // Loads the booking fields. The memo is trimmed, the meal type is matched by
                    // its numeric code as a string, and the time is shown as HH:mm.
                    mainForm.subInfo.txtDescription.Text = deskData.DeskSubdata.Memo.Trim();
                    mainForm.subInfo.txtName.Text = deskData.DeskSubdata.SubCustomer;
                    mainForm.subInfo.txtNum.Text = deskData.DeskSubdata.SubNum.ToString();
                    mainForm.subInfo.txtPhone.Text = deskData.DeskSubdata.SubPhone;
                    mainForm.subInfo.cbmLateTime.comboBox.Text = deskData.DeskSubdata.LateTime;
                    mainForm.subInfo.cbmMealTimeType.comboBox.SelectedValue = ((int)deskData.DeskSubdata.Mealtimetype).ToString();
                    mainForm.subInfo.cbmMealTime.comboBox.Text = deskData.DeskSubdata.SubTime.ToString("HH:mm");
                    // An existing booking swaps the new-booking panel for the update panel.
                    mainForm.subInfo.panelSub.Visible = false;
                    mainForm.subInfo.panelUpdate.Visible = true;
                    mainForm.subInfo.panelUpdate.Enabled = true;
                }
                else
                {
                    // A free desk with no booking gets a blank form, defaulting to the meal type
                    // selected on the host form.
                    mainForm.subInfo.txtDescription.Text = "";
                    mainForm.subInfo.txtName.Text = "";
                    mainForm.subInfo.txtNum.Text = "";
                    mainForm.subInfo.txtPhone.Text = "";
                    mainForm.subInfo.cbmLateTime.comboBox.Text = "30";
                    mainForm.subInfo.cbmMealTime.comboBox.SelectedIndex = 0;
                    mainForm.subInfo.cbmMealTimeType.comboBox.SelectedValue = ((int)mainForm.TimeTypeNow).ToString();
                    mainForm.subInfo.panelSub.Visible = true;
                    mainForm.subInfo.panelUpdate.Visible = false;
                }
                return;
            }
            else
            {
                // A busy desk gets the same blank defaults, but the panel is disabled so no
                // booking can be entered.
                mainForm.subInfo.txtDescription.Text = "";
                mainForm.subInfo.txtName.Text = "";
                mainForm.subInfo.txtNum.Text = "";
                mainForm.subInfo.txtPhone.Text = "";
                mainForm.subInfo.cbmLateTime.comboBox.Text = "30";
                mainForm.subInfo.cbmMealTime.comboBox.SelectedIndex = 0;
                mainForm.subInfo.cbmMealTimeType.comboBox.SelectedValue = ((int)mainForm.TimeTypeNow).ToString();
                mainForm.subInfo.panelSub.Enabled = false;
                mainForm.subInfo.panelSub.Visible = true;
                mainForm.subInfo.panelUpdate.Visible = false;
            }
        }
        /// <summary>
        /// 获取焦点时改变相关字段
        /// </summary>
        /// <param name="deskData"></param>
        public void GetFocusToChangeSubInfo(DeskData deskData)
        {
            // Both branches pass the desk, null or not, to SetSubInfo.
            if (deskData == null)
            {
                this.SetSubInfo(null);
                return;
            }
            this.SetSubInfo(deskData);
        }

        /// <summary>
        /// 单元格格式化
        /// </summary>
        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Skips header cells, whose indexes are negative.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            var col = this.dg.Columns[e.ColumnIndex];
            var cell = this.dg.Rows[e.RowIndex].Cells[e.ColumnIndex];
            var deskData = cell.Value as DeskData;
            // Empty slots at the end of the last page hold no DeskData and keep their style.
            if (deskData == null)
                return;
            // A desk with no order of its own but linked to a master desk takes its colour from
            // the master desk's state.
            if (deskData.OrderData == null && deskData.MasterDesk != null)
            {
                cell.Style.BackColor = DeskTool.GetStateCellBackColor(ChangeStateBySub(deskData.MasterDesk.UseState, mainForm.DateNow, mainForm.TimeTypeNow));
            }
            else
            {
                cell.Style.BackColor = DeskTool.GetStateCellBackColor(ChangeStateBySub(deskData.UseState, mainForm.DateNow, mainForm.TimeTypeNow));
            }
            // A booking overrides any state colour with the booking colour.
            if (deskData.DeskSubdata != null)
            {
                cell.Style.BackColor = DeskTool.GetStateCellBackColor(DeskState.BookingState);
            }
        }

        /// <summary>
        /// 翻页点击触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttons_click(object sender, EventArgs e)
        {
            // Logs the class tag as {0}, the button name as {1} and its text as {2}.
            SmartLog.GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}","Desk.DeskList",(sender as Control).Name,(sender as Control).Text),GLogEnum.Info);
            var name = (sender as Control).Name;
            // Any other sender only has its buttons' enabled state refreshed.
            if (name == "btnPrevious" || name == "btnNext")
            {
                ScrollPage(name == "btnPrevious" ? "previous" : "next");
            }
            // Updates the buttons right after the click. ShowData updates them again when the
            // loaded page is shown.
            this.SetEnabled();
        }

        /// <summary>
        /// 训练定时任务触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerRefresh_tick(object sender, EventArgs e)
        {
            // Polls only when the cache flag says a desk order has arrived and the grid has room.
            // SelectData clears that flag in its finally block.
            if(LocalDALCacheData.Instance.IsReceivedDeskOrder && GetPageSize() > 0)
                this.AsyncSelectData();
        }
        #endregion

        #region 核心方法实现
        /// <summary>
        /// 根据预订日期和餐别转换餐台状态(非当天或未到的餐别视为空闲)
        /// </summary>
        /// <param name="state"></param>
        /// <param name="date"></param>
        /// <param name="timeType"></param>
        /// <returns></returns>
        private DeskState ChangeStateBySub(DeskState state, string date, TimeType timeType)
        {
            // Compares text in yyyy/MM/dd form, so any other date format counts as not today and
            // shows the desk as idle.
            if (date != DateTime.Now.ToString("yyyy/MM/dd"))
                return DeskState.IdleState;
            // A meal period later than the current one is treated as not started. For example,
            // meal type 3 while the current code is 2 returns idle.
            if ((int)timeType > int.Parse(mealTimeModel.GetMealTimeTypeByNow()))
                return DeskState.IdleState;
            // Only today's current or earlier meal periods keep the real state.
            return state;
        }

        ///<summary>
        /// 设置表格样式
        /// </summary>
        private void SetGridStyle()
        {
            // Reads the column count before the grid is reset, so it reflects the current size.
            var colCount = this.ColumnCount;
            var dg = this.dg;
            // Clears the columns on every ShowData call. Columns are rebuilt to match the current
            // size.
            dg.Columns.Clear();
            dg.CrossColumns.Clear();
            // List-view mode lays the page's desks out as cards across the columns.
            dg.ViewMode = GridViewMode.ListView;
            dg.VirtualMode = true;
            dg.ScrollBars = ScrollBars.None;
            dg.SuppressKeyPress = true;
            dg.IsRepairBorder = true;
            dg.RowHeadersVisible = false;
            dg.AutoGenerateColumns = false;
            dg.AllowUserToAddRows = false;
            dg.AllowUserToResizeColumns = false;
            dg.AllowUserToResizeRows = false;
            dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dg.MultiSelect = false;
            dg.HideSelection = false;
            dg.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dg.IsDrawCellOutBorder = true;
            dg.ShowCellToolTips = false;
            // The row template and card height both take the computed ItemHeight, so the cards
            // fill the grid.
            dg.RowTemplate.Height = dg.ListViewItemParameters.Height = this.ItemHeight;
            dg.TextQuality = TextRenderingHint.SystemDefault;
            dg.Font = new Font("微软雅黑", 12.0f);
            dg.BackgroundColor = Color.FromArgb(255, 252, 225);
            dg.CellBorderColor = Color.FromArgb(200, 200, 200);
            dg.CellBorderWidth = 1;
            dg.SelectedCellBorderColor = Color.FromArgb(255, 66, 54);
            dg.SelectedCellBorderWidth = 1;
            dg.IsIgnoreCurrentCellBackground = true;
            dg.ColumnHeadersVisible = false;
            dg.ColumnHeadersHeight = 22;
            dg.ColumnHeaderRowCount = 1;
            dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dg.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dg.ListViewItemParameters.Space = 8;
            dg.ListViewItemParameters.Radius = 12;
            dg.DisableForeColor = Color.Gray;
            dg.DisableBackColor =DeskTool.GetStateForeColor(DeskState.DisableState);
            dg.DisableBorderWidth = 5;
            dg.DisableCircleScale = 5;
            dg.DisableFont = new Font("微软雅黑", 24f, FontStyle.Bold);
            dg.IsRepairBorder = true;
            dg.RepairBottomLineColor = Color.FromArgb(230, 230, 230);
            dg.RepairBottomLineOffsetY = -43;
            // These two callbacks supply border colours and the item contents for each card when
            // it is drawn.
            dg.GetCellBorderColorHandler = this.GetCellBorderColor;
            dg.GetCellItemContentHandler = this.GetCellItemContent;
            // This method runs on every refresh, so the flag keeps CellFormatting and
            // AfterCellMouseDownClick from being attached more than once, which would make each
            // handler fire several times.
            if (!m_isBinded)
            {
                this.dg.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dg_cellFormatting);
                this.dg.AfterCellMouseDownClick += new CustomDataGridViewCellMouseEventHandler(this.dg_afterCellMouseDownClick);
                m_isBinded = true;
            }

            // One rich-label column per card slot across a row.
            for (var i = 0; i < colCount; ++i)
            {
                var col = new DataGridViewRichLabelColumnEx();
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                col.CellPadding = new Padding(this.m_cellPadding);
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter; //标头单元格居中,与owframework一致
                // Columns bind to C0, C1, and so on. The DeskName item's DisplayMember is built
                // from this name.
                col.DataPropertyName = "C" + i.ToString(); //设置绑定数据字段，可以不绑定
                col.ReadOnly = true;
                dg.CrossColumns.Add(col);
                this.SetCellItems(col);
            }
            // Called once all columns and their items have been added.
            dg.CreateStyleColumns();
        }

        /// <summary>
        /// 设置单元格项目
        /// </summary>
        /// <param name="_col"></param>
        private void SetCellItems(DataGridViewRichLabelColumnEx _col)
        {
            // The item names set here are the keys that GetCellItemContent switches on, so
            // renaming one here needs the same change there.
            Color font_color = Color.FromArgb(75, 75, 75);

            // A grey strip along the bottom with rounded lower corners. GetCellItemContent
            // recolours it by state.
            var item = new RichLabelItem();
            item.Name = "BottomBackground";
            item.Dock = ContentItemDockStyle.BottomBorder;
            item.BorderColor = item.SelectedBorderColor = Color.FromArgb(208, 208, 208);
            item.ForeColor = item.SelectedForeColor = Color.FromArgb(40, 40, 40);
            item.BackColor = item.SelectedBackColor = Color.FromArgb(238, 238, 238);
            item.Height = 35;
            item.OffsetX = -3;
            item.OffsetY = 5;
            item.OffsetWidth = 6;
            item.IsFillLine = true;
            item.ArcArgs = new ArcArgsData() { LeftTop = 0, RightTop = 0, LeftBottom = 12, RightBottom = 12 };
            item.IsDefaultContent = false;
            _col.Items.Add(item);

            // 标记为选中
            item = new RichLabelItem();
            // An image item in the top-left corner. It shows the check mark only on the current
            // cell.
            item.Name = "Checked";
            item.Dock = ContentItemDockStyle.LeftTop;
            item.LabelType = RichLabelType.Image;
            item.Quality = TextRenderingHint.AntiAlias;
            item.Font = new Font(this.dg.Font.FontFamily, this.ItemFont - 1, FontStyle.Bold);
            item.BorderWidth = 0;
            item.IsFillLine = false;
            item.OffsetX = -4;
            item.OffsetY = -4;
            item.TextOffsetY = 0;
            item.IsDefaultContent = false;
            _col.Items.Add(item);

            // 点餐时间
            item = new RichLabelItem();
            // GetCellItemContent passes this item's default data through unchanged.
            item.Name = "OrderTime";
            item.Dock = ContentItemDockStyle.TopBorder;
            item.Quality = TextRenderingHint.AntiAlias;
            item.Font = new Font(this.dg.Font.FontFamily, this.ItemFont - 1, FontStyle.Bold);
            item.BorderWidth = 2;
            item.ForeColor = item.SelectedForeColor = Color.FromArgb(40, 40, 40);
            item.Radius = 6;
            item.IsFillLine = false;
            item.Height = 16;
            item.OffsetX = 12;
            item.OffsetY = -30;
            item.TextOffsetY = -2;
            item.IsDefaultContent = false;
            _col.Items.Add(item);

            // 合并餐台标记
            item = new RichLabelItem();
            // A small red tag at the top right. GetCellItemContent has no case for it, so it shows
            // the default data.
            item.Name = "MergeTag";
            item.Dock = ContentItemDockStyle.RightTop;
            item.Quality = TextRenderingHint.AntiAlias;
            item.Font = new Font(this.dg.Font.FontFamily, this.ItemFont, FontStyle.Bold);
            item.ForeColor = item.SelectedForeColor = Color.White;
            item.BackColor = item.SelectedBackColor = item.BorderColor = item.SelectedBorderColor = Color.FromArgb(255, 100, 89);
            item.Radius = 4;
            item.BorderWidth = 0;
            item.Width = 0;
            item.Height = 16;
            item.OffsetX = -30;
            item.OffsetY = 2;
            item.TextOffsetY = 0;
            item.IsFillLine = true;
            item.IsDefaultContent = false;
            _col.Items.Add(item);

            // 餐桌名称
            item = new RichLabelItem();
            // The desk name, in the largest font (base + 4).
            item.Name = "DeskName";
            item.Dock = ContentItemDockStyle.LeftTop;
            item.Quality = TextRenderingHint.AntiAlias;
            item.Font = new Font(this.dg.Font.FontFamily, this.ItemFont + 4, FontStyle.Bold);
            item.ForeColor = item.SelectedForeColor = font_color;
            item.IsFillLine = false;
            item.OffsetX = 11;
            item.OffsetY = -2;
            item.DisplayMember = _col.DataPropertyName + ".DeskName";
            item.IsDefaultContent = false;
            _col.Items.Add(item);
            // 座位
            item = new RichLabelItem();
            // The bottom-left line showing guests and seats, or booking details.
            item.Name = "SeatCount";
            item.Dock = ContentItemDockStyle.LeftBottom;
            item.Quality = TextRenderingHint.AntiAlias;
            item.Font = new Font(this.dg.Font.FontFamily, this.ItemFont, FontStyle.Regular);
            item.ForeColor = item.SelectedForeColor = font_color;
            item.IsFillLine = false;
            item.OffsetX = 12;
            item.OffsetY = -12;
            item.DisplayMember = "SeatCount";
            item.IsDefaultContent = false;
            _col.Items.Add(item);

            // 预订时间
            item = new RichLabelItem();
            // The second bottom-left line. It is offset 12 pixels down from the seat line and
            // filled only for booked desks.
            item.Name = "SubTime";
            item.Dock = ContentItemDockStyle.LeftBottom;
            item.Quality = TextRenderingHint.AntiAlias;
            item.Font = new Font(this.dg.Font.FontFamily, this.ItemFont, FontStyle.Regular);
            item.ForeColor = item.SelectedForeColor = font_color;
            item.IsFillLine = false;
            item.OffsetX = 12;
            item.OffsetY = 12;
            item.DisplayMember = "SubTime";
            item.IsDefaultContent = false;
            _col.Items.Add(item);
            // 状态文字
            item = new RichLabelItem();
            // The state text along the top. GetCellItemContent sets its colour on each call.
            item.Name = "State";
            item.Dock = ContentItemDockStyle.TopBorder;
            item.Quality = TextRenderingHint.AntiAlias;
            item.Font = new Font(this.dg.Font.FontFamily, this.ItemFont, FontStyle.Regular);
            item.ForeColor = item.SelectedForeColor = font_color;
            item.IsFillLine = false;
            item.OffsetX = 12;
            item.OffsetY = -2;
            item.DisplayMember = "State";
            item.IsDefaultContent = false;
            _col.Items.Add(item);

            // 来自扫码
            item = new RichLabelItem();
            // A 24×24 image slot at the bottom right for the scan-order icon.
            item.LabelType = RichLabelType.Image;
            item.Name = "From";
            item.Dock = ContentItemDockStyle.RightBottom;
            item.Quality = TextRenderingHint.AntiAlias;
            item.Font = new Font(this.dg.Font.FontFamily, this.ItemFont, FontStyle.Regular);
            item.ForeColor = item.SelectedForeColor = font_color;
            item.IsFillLine = false;
            item.Width = 24;
            item.Height = 24;
            item.OffsetX = 0;
            item.OffsetY = 0;
            item.DisplayMember = "";
            item.IsDefaultContent = false;
            _col.Items.Add(item);
        }

        /// <summary>
        /// 获取单元格边框颜色
        /// </summary>
        /// <param name="_cell"></param>
        /// <param name="_cellData"></param>
        /// <param name="_color"></param>
        /// <returns></returns>
        private Color GetCellBorderColor(DataGridViewCell _cell, object _cellData, Color _color)
        {
            // A booked desk gets green. Other desks that are not current get the colour for their
            // date-adjusted state. The current cell keeps the colour passed in, and so does a
            // booked desk.
            var data = _cellData as DeskData;
            if (data != null && data.DeskSubdata != null)
            {
                _color = Color.FromArgb(0, 204, 0);
            }
            if (data != null && _cell != this.dg.CurrentCell && data.DeskSubdata == null)
            {
                return DeskTool.GetStateBorderColor(ChangeStateBySub(data.UseState, mainForm.DateNow, mainForm.TimeTypeNow), _color);
            }
            return _color;
        }

        /// <summary>
        /// 刷新内容项目
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_column"></param>
        /// <param name="_cell"></param>
        /// <param name="_item"></param>
        /// <param name="_rowData"></param>
        /// <param name="_cellData"></param>
        /// <param name="_defaultData"></param>
        /// <param name="_defaultRowCount"></param>
        /// <param name="_referBounds"></param>
        /// <returns></returns>
        private object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item, object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
        {
            // Called for each item of each card. It returns what the item displays, and for the
            // State and BottomBackground items it also sets their colours. It reads areaList, so
            // InitFace must have run.
            DataGridViewEx dg = this.dg;
            var currentData = dg.CurrentCell != null && dg.CurrentCell.Value != null ? dg.CurrentCell.Value as DeskData : null;
            var areaData = this.areaList.CurrentAreaData;
            var deskData = _cellData as DeskData;
            if (deskData == null)
                return null;
            // The state comes from the desk itself when it is a master desk or has its own order.
            // Otherwise it comes from its master desk when one is linked.
            DeskState deskState = deskData.UseState;
            if (deskData.IsMaster == "1" || deskData.OrderData != null)
            {
                deskState = deskData.UseState;
            }
            else if (deskData.MasterDesk != null)
            {
                deskState = deskData.MasterDesk.UseState;
            }
            // The date-adjusted state drives the text and colours. deskState itself still picks
            // the bottom-strip branch below.
            var useSubState = ChangeStateBySub(deskState, mainForm.DateNow, mainForm.TimeTypeNow);
            // Items without their own case return the default data unchanged.
            object retVal = _defaultData;
            string defaultStr = _defaultData == null ? "" : _defaultData.ToString();
            switch (_item.Name)
            {
                // 标记为选中
                case "Checked":
                    // No check mark is drawn while ShowData is rebuilding, which it signals with
                    // m_isProcessing.
                    if (_cell == this.dg.CurrentCell && !m_isProcessing)
                    {
                        retVal = Resources.corn_checked4;
                    }
                    else
                    {
                       retVal=null;
                    }
                    break;
                // 餐桌名称
                case "DeskName":
                    retVal = deskData.DeskName;
                    break;
                // 座位
                case "SeatCount":
                    // Gives "3人/4座" for an order with 3 guests at a 4-seat desk, and "4座" when
                    // there is no order.
                    if (deskData.OrderData != null)
                    {

                        retVal = deskData.OrderData.ConsumerCount + "人/" + deskData.SeatCount + "座";
                    }
                    else
                    {
                        retVal = deskData.SeatCount + "座";
                    }
                    // A booking replaces this with the booked guest count, the seats and the
                    // customer name.
                    if (deskData.DeskSubdata != null)
                    {
                        retVal = deskData.DeskSubdata.SubNum + "人/" + deskData.SeatCount + "座" + "   "+ deskData.DeskSubdata.SubCustomer;
                    }
                    break;
                // 状态文字
                case "State":
                    // Both branches below give the same text for a busy state. Scan or WeChat
                    // orders add "-扫码", and a pending confirmation adds "-待确认".
                    if (useSubState != DeskState.IdleState)
                    {
                        //就餐中，可以空台
                        if (deskData.OrderData != null)
                        {
                            retVal = DeskTool.GetStateText(useSubState);
                        }
                        else
                        {
                            retVal = DeskTool.GetStateText(useSubState);
                        }
                        if (deskData.OrderData != null)
                        {
                            if (deskData.OrderData.FromType == OrderFromType.ScanOrder || deskData.OrderData.FromType == OrderFromType.WxOrder)
                            {
                                retVal += "-扫码";
                            }
                        }
                        if (deskData.WctState ==DeskWctState.Confirm)
                        {
                            retVal += "-待确认";
                        }
                        // The colour is set on every call, in both branches, so each card shows
                        // its own state colour.
                        _item.ForeColor = _item.SelectedForeColor = DeskTool.GetStateForeColor(useSubState);
                    }
                    else
                    {
                        _item.ForeColor = _item.SelectedForeColor =DeskTool.GetStateForeColor(useSubState);
                        retVal = DeskTool.GetStateText(useSubState);
                    }
                    // A booking overrides the state text with "预订" and the phone number, in white.
                    if (deskData.DeskSubdata != null)
                    {
                        retVal = "预订" + "    " +  deskData.DeskSubdata.SubPhone;
                        _item.ForeColor = _item.SelectedForeColor = Color.White;
                    }
                    break;
                // 预订时间
                case "SubTime":
                    if (deskData.DeskSubdata != null)
                    {
                        // For a booking at 18:30 with LateTime "15" this gives "18:30   预留15分钟".
                        // With "0" it gives just "18:30".
                        retVal = deskData.DeskSubdata.SubTime.ToString("HH:mm") +(deskData.DeskSubdata.LateTime!="0"? ("   " + "预留" +deskData.DeskSubdata.LateTime+ "分钟"):"");
                    }
                    break;

                // 外来订单图标
                case "From":
                    // Only scan orders show the barcode icon. WeChat orders show none.
                    if (deskData.OrderData != null && deskData.OrderData.FromType == OrderFromType.ScanOrder)
                    {
                        retVal = Resources.barcode2;
                    }
                    else
                    {
                        retVal = null;
                    }
                    break;
                // Returns a single space so the strip is drawn even though it has no text.
                case "BottomBackground":
                    retVal = " ";
                    _item.ParentColor = Color.White;
                    break;
                case "OrderTime":
                    break;
            }

            // 边框色
            if (_item.Name == "BottomBackground")
            {
                // Idle and all-state cards get amber when awaiting confirmation and grey
                // otherwise. Busy states use the strip colour for the adjusted state. Any other
                // state keeps the previous colours.
                switch (deskState)
                {
                    // 空闲才会才要加十字
                    case DeskState.AllState:
                    case DeskState.IdleState:
                        if (deskData.WctState == DeskWctState.Confirm)
                        {
                            _item.BackColor = _item.SelectedBackColor = Color.FromArgb(255, 195, 0);
                        }
                        else
                        {
                            _item.BackColor = _item.SelectedBackColor =Color.FromArgb(208, 208, 208);
                        }
                        break;
                    case DeskState.DiningState:
                    case DeskState.CleanState:
                    case DeskState.PaidState:
                    case DeskState.DisableState:
                        _item.BackColor = _item.SelectedBackColor = DeskTool.GetStateBottomBackColor(useSubState);
                        break;
                }
                // A booking turns the strip green, as GetCellBorderColor does for the border.
                if (deskData.DeskSubdata != null)
                {
                    _item.BackColor = _item.SelectedBackColor = Color.FromArgb(0, 204, 0);
                }
            }
            return retVal;
        }
        #endregion
        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="autoRefresh"></param>
        public void ShowData(bool autoRefresh=false)
        {
            // Set first so that no check mark is drawn while the grid is rebuilt and the selection
            // moved.
            m_isProcessing = true;
            var dg = this.dg;
            //记住焦点，使得刷新状态后焦点还能保留在之前状态
            int row = 0, col = 0;
            // Saves the current cell's position so the same slot can be selected again after the
            // rebuild.
            if (dg.CurrentCell != null)
            {
                row = dg.CurrentCell.RowIndex;
                col = dg.CurrentCell.ColumnIndex;
            }
            // Rebuilds the columns for the current size before the page data is bound.
            SetGridStyle();

            var list = this.m_pageData.Data;
            // Spreads the page's desk list over as many columns as were just built.
            dg.SetListViewSource(list, dg.Columns.Count);
            dg.ResetVisibleRange(dg.Parent.Height, -1, false, true);

            DataGridViewCell selectedCell = null;
            DeskData selectedData = null;
            // The old position is kept only if it still exists in the new layout.
            if (dg.Rows.Count > 0 && row < dg.Rows.Count && col < dg.ColumnCount)
            {
                selectedCell = dg.Rows[row].Cells[col];
                selectedData = selectedCell.Value as DeskData;
            }
            // If the old slot is gone or empty, focus goes to the first cell. With no rows nothing
            // is selected.
            var toGoFocuseCell = selectedData == null ? (dg.Rows.Count == 0 ? null : dg.Rows[0].Cells[0]) : selectedCell;
            if (toGoFocuseCell != null)
            {
                var data = toGoFocuseCell.Value;
            }
            // Setting this also decides which card shows the check mark once m_isProcessing is
            // cleared.
            dg.CurrentCell = toGoFocuseCell;
            //只有查询或翻页或定时器刷新才执行
            if (!autoRefresh)
            {
                // Only calls passing autoRefresh as false, such as InitRefresh, reload the booking
                // panel. AsyncSelectData passes true, so the panel keeps any entry in progress.
                if (toGoFocuseCell != null)
                    this.GetFocusToChangeSubInfo(toGoFocuseCell.Value as DeskData);
                else
                    this.GetFocusToChangeSubInfo(null);
            }
            // Cleared before SetEnabled so that later drawing shows the check mark again.
            this.m_isProcessing = false;
            this.SetEnabled();
        }

        /// <summary>
        /// 设置启用的状态
        /// </summary>
        public void SetEnabled()
        {
            var dg = this.dg;

            var p = this.m_pageData;
            var list = p.Data;
            // Back is enabled on any page after the first. Next is enabled while the index is
            // below PageCount-1. For example, with PageCount 3 it is enabled on pages 0 and 1, and
            // with PageCount 0 it is never enabled.
            this.btnPrevious.Enabled = p.PageIndex > 0;
            this.btnNext.Enabled = p.PageIndex < p.PageCount - 1;
            // The auto-refresh box and its panel are hidden every time the buttons are updated.
            this.refreshcc.Visible = this.ckAutoRefresh.Visible = false;
            GC.Collect();
        }
        /// <summary>
        /// 服务器再次确认是否可以更改
        /// </summary>
        /// <param name="deskData"></param>
        /// <returns></returns>
        private SQLResult<object> SaveUnReceiveOrder(DeskData deskData)
        {

            SQLResult<object> ret = new SQLResult<object>();
            return ret;
        }

        /// <summary>
        /// 异步查询数据
        /// </summary>
        public void AsyncSelectData()
        {
            // Cleared first, so InitRefresh does not requery until the load started here succeeds.
            m_isInited = false;
            // Passes SelectData's name and arguments to UIAssistor with a value of 100. The
            // arguments are the start-timer flag, the host form's date, the trimmed search text
            // and autoRefresh set to true.
            UIAssistor.AsyncNotRepeatCall(this, this, "SelectData", new object[] { true, mainForm.DateNow, mainForm.timeSelect.wsSearch.Text.Trim(), true }, 100);

        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="_isStartTimer">是否开启相关定时器</param>
        /// <param name="subdate">预订日期</param>
        /// <param name="_searchText">搜索内容</param>
        /// <param name="autoRefresh">是否自动刷新</param>
        public void SelectData(bool _isStartTimer = false,string subdate="", string _searchText = "",bool autoRefresh=false)
        {
            // Prevents re-entry. A call made while a load is running is dropped, not queued.
            if (m_isLoading)
                return;
            try
            {
                this.m_isLoading = true;
                // Stops the timer so that no tick starts a reload during this one. It is restarted
                // only at the end of a successful load that asks for it.
                this.timerRefresh.Stop();
                int pageIndex = this.m_pageData.PageIndex;
                // The same row-by-column count as GetPageSize, for example 9 on a 643×395 grid.
                int pageSize = this.RowCount * this.ColumnCount;

                // Returns with the timer stopped and m_isInited unchanged. The finally block still
                // clears the flags.
                if (pageSize == 0)
                    return;

                // Queries by tenant, area, work time segment, the host form's meal type and the
                // booking date.
                var desk = new DeskQuery();
                desk.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                desk.AreaId = m_aredId;
                desk.TimeSegment = SysEnvironment.WorkTimeSegment;
                desk.Timetype = this.mainForm.TimeTypeNow;
                // An empty date means today, in the same yyyy/MM/dd form that ChangeStateBySub
                // compares against.
                desk.Subdate = subdate == "" ? DateTime.Now.ToString("yyyy/MM/dd") : subdate;
                // Fetches only the requested page, so the search filter below narrows that page,
                // not the whole area.
                var result = this.deskProxy.SelectPage(desk, pageIndex, pageSize, true);
                // On an error the old page stays on screen and the timer is not restarted.
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("DeskList:[{0}]", result.ErrMessage), GLogEnum.Error);
                    MessageBox.Show("DeskList:" + result.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Keeps only booked desks whose phone or customer name contains the text, using a
                // case-sensitive match.
                if (!string.IsNullOrEmpty(_searchText.Trim()))
                {
                    result.Data = result.Data.FindAll(y => y.DeskSubdata != null && (y.DeskSubdata.SubPhone.Contains(_searchText)||y.DeskSubdata.SubCustomer.Contains(_searchText)));
                }
                // Replaces the stored page object, so later paging works on the index and counts
                // in this result.
                this.m_pageData = result;
                this.ShowData(autoRefresh);
                // The timer is restarted only here, after a successful display.
                if (_isStartTimer)
                {
                    this.timerRefresh.Start();
                }
                // Marks the control as loaded, so that being shown again triggers InitRefresh's
                // requery.
                this.m_isInited = true;
            }
            catch (Exception err)
            {
                // Exceptions are logged only. The timer stays stopped and no message is shown.
                GLog.Instance.WriteLog(err.Message, GLogEnum.Error);
            
            }
            finally
            {
                // Runs on every exit, including the early returns, so the next load is allowed and
                // the next tick waits for a new desk-order signal.
                LocalDALCacheData.Instance.IsReceivedDeskOrder = false;
                this.m_isLoading = false;
            }
        }

        /// <summary>
        /// 查找点单数据
        /// </summary>
        /// <param name="_deskData"></param>
        /// <returns></returns>
        private SQLResult<DeskState> SelectSaleStatus(DeskData _deskData)
        {
            // Returns the proxy's result. If the proxy throws, it returns an empty result and
            // shows the error to the user.
            SQLResult<DeskState> ret = new SQLResult<DeskState>();
            try
            {
                ret = this.deskProxy.SelectSaleStatus(_deskData);
                if (!string.IsNullOrEmpty(ret.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("DeskList1:[{0}]", ret.ErrMessage), GLogEnum.Error);
                    MessageBox.Show("DeskList1:" + ret.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception err)
            {
                GLog.Instance.WriteLog(string.Format("DeskList2:[{0}]", err.Message), GLogEnum.Error);
                MessageBox.Show("DeskList2:" + err.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return ret;
        }

        /// <summary>
        /// 更新餐台销售状态
        /// </summary>
        /// <param name="_deskData"></param>
        /// <returns></returns>
        private SQLResult<bool> UpdateSaleStatus(DeskData _deskData)
        {
            // Returns the proxy's result. Error messages and exceptions are logged and shown in
            // message boxes, and if the proxy throws, an empty result is returned.
            SQLResult<bool> ret = new SQLResult<bool>();
            try
            {
                ret = this.deskProxy.UpdateSaleStatus(_deskData);
                if (!string.IsNullOrEmpty(ret.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("DeskList3:[{0}]", ret.ErrMessage), GLogEnum.Error);
                    MessageBox.Show("DeskList3:" + ret.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    MessageBox.Show(ret.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception err)
            {
                GLog.Instance.WriteLog(string.Format("DeskList4:[{0}]", err.Message), GLogEnum.Error);
                MessageBox.Show("DeskList4:" + err.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return ret;
        }
    }
}
