/*
 * Lists table reservations for the main form's date, one page at a time, in a virtual-mode grid,
 * and copies the selected reservation into the main form's subInfo editor. SelectHandler builds a
 * query from the logged-in tenant and branch and fetches one page from DeskSubProxy, sized by how
 * many rows fit in the grid's height. It can filter that page locally by phone or customer, then
 * ShowData binds the rows and refreshes the editor and the paging buttons. The Previous and Next
 * buttons go through ScrollPage, which moves PageIndex on the shared m_pageData and reruns the
 * last query with the remembered text and state. OnLoad runs InitFace, and so SetGridStyle, which
 * sets the MinRowHeight that every page-size division depends on; the designer leaves it at 0, so
 * no query may run before load.
 */
using Microsoft.Common;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.Buttons;
using Microsoft.WinControls.Default.DataGrid;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Common.Body.StatePanel;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Home;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPos.Properties;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.Common;


namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Common.Body
{
    public partial class SubList : UserControl
    {
        /// <summary>
        /// 每页数据
        /// </summary>
        PaginationResult<List<DeskSubData>> m_pageData = new PaginationResult<List<DeskSubData>>() { PageIndex = 0 };
        /// <summary>
        /// 桌台预订代理
        /// </summary>
        private DeskSubProxy deskSubProxy = new DeskSubProxy();
        /// <summary>
        /// 主窗体
        /// </summary>
        private FrmDeskSub_Subscribe mainForm;
        /// <summary>
        /// 统计状态面板
        /// </summary>
        private SubStatePanel subStatePanel;
        /// <summary>
        /// 最近一次查询文本
        /// </summary>
        private string lastQueryText = "";
        /// <summary>
        /// 最近一次查询状态
        /// </summary>
        private string lastState = "";

        public SubList(FrmDeskSub_Subscribe _mainform)
        {
            // Designer controls are created first, so the grid and panels exist before anything
            // else touches them.
            InitializeComponent();
            // Kept for SetSubInfo, which writes into mainForm.subInfo, and for the query date and
            // the status panel.
            mainForm = _mainform;
        }
        /// <summary>
        /// 数据源
        /// </summary>
        public PaginationResult<List<DeskSubData>> PageData
        {
            // Returns the same instance that ScrollPage changes in place, so a caller holding it
            // sees PageIndex changes.
            get { return m_pageData; }
            set { m_pageData = value; }
        }
        /// <summary>
        /// 当前选择的预订
        /// </summary>
        public DeskSubData CurrentDeskSub
        {
            get
            {
                // Gives null both when no row is current and when the bound item is not a
                // DeskSubData.
                if (dg.CurrentRow != null) return dg.CurrentRow.DataBoundItem as DeskSubData;
                return null;
            }
        }
        /// <summary>
        /// 获取一页显示数量
        /// </summary>
        /// <returns></returns>
        private int GetPageSize()
        {
            // Integer division gives whole rows only: with the designer height of 435 and the row
            // height of 35 from SetGridStyle, 435 / 35 = 12 rows. SelectHandler and
            // dg_cellFormatting repeat this formula, so all three must stay the same or row
            // numbers and paging drift apart.
            return dg.Height / dg.MinRowHeight;
        }
        /// <summary>
        /// OnSizeChanged
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Size changes can arrive before the control is placed in a parent; the top form is
            // looked up only once it has one.
            if (this.Parent == null) return;


            Form parent = UIAssistor.GetTopForm(this);

            // The status area widens on large screens: a 1366-pixel top form gives 450, while
            // exactly 1280 gives 350, because the test is strictly greater.
            this.statuscc.Width = parent.Width > 1280 ? 450 : 350;

        }

        /// <summary>
        /// OnLoad事件
        /// </summary>
        /// <param name="e">事件参数</param>
        protected override void OnLoad(EventArgs e)
        {

            base.OnLoad(e);
            // Grid setup happens here rather than in the constructor, so the query's row-height
            // division only works after the control has loaded.
            InitFace();
        }
        /// <summary>
        /// 初始化面板内容
        /// </summary>
        public void InitFace()
        {
            ///设定状态栏
            this.subStatePanel = new SubStatePanel(this.mainForm, this);
            // The status panel fills statuscc, whose width OnSizeChanged adjusts.
            subStatePanel.Dock = DockStyle.Fill;
            statuscc.Controls.Add(subStatePanel);
            // Each call also attaches the grid's click and formatting handlers again, so InitFace
            // should run once per control.
            SetGridStyle();
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        public void SelectData()
        {
            // Runs the query with no text and no state filter. This also clears the text and state
            // that ScrollPage will reuse.
            SelectHandler();
        }
        /// <summary>
        /// 查询事件
        /// </summary>
        /// <param name="queryText">查询文本</param>
        /// <param name="state">预订状态</param>
        public void SelectHandler(string queryText = "", string state = "")
        {
            // The page to fetch is read from the current result before it is replaced, so a
            // PageIndex set by ScrollPage carries into the new request.
            int pageIndex = m_pageData.PageIndex;
            // Remembered so that paging repeats the same filters.
            lastQueryText = queryText;
            lastState = state;
            int pageSize = dg.Height / dg.MinRowHeight;
            // If the grid is shorter than one row, nothing is fetched and the previous page stays
            // on screen.
            if (pageSize == 0) return;
            DeskSubQuery query = new DeskSubQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.Branchid = (long)SysEnvironment.LoginData.OperatorData.BranchId;
            query.Timetype = TimeType.即将到期;
            query.Subdate = mainForm.DateNow;
            // Sorts by reservation state, then by reservation time.
            query.OrderBy = "substate,SubTime";
            // An empty state means all states; a non-empty state must be an integer string, or
            // int.Parse throws.
            if (!string.IsNullOrEmpty(state)) query.Desksubstate = (DeskSubState)int.Parse(state);

            PaginationResult<List<DeskSubData>> retValue = deskSubProxy.SelectPage(query, pageIndex, pageSize,true);
            // The error is shown but processing goes on, and the returned result is still bound.
            if (!string.IsNullOrEmpty(retValue.ErrMessage)) { SysUIAssistor.ShowErrorMessage(this.ParentForm, retValue.ErrMessage, retValue); }

            // The text filter only narrows the rows of the page already fetched. PageIndex,
            // PageCount and RecNum still describe the unfiltered server result, so a page can show
            // fewer rows than fit. The emptiness check trims, but matching uses the text as given.
            if (!string.IsNullOrEmpty(queryText.Trim())) { retValue.Data = retValue.Data.FindAll(y => y.SubPhone.Contains(queryText) || y.SubCustomer.Contains(queryText)); }
            m_pageData = retValue;
            ShowData();
        }
        /// <summary>
        /// 数据显示
        /// </summary>
        public void ShowData()
        {
            // Binding the list resets the grid's current row, so the editor is refreshed from
            // whatever row is current after binding.
            dg.DataSource = m_pageData.Data;

            DeskSubData curData = dg.CurrentRow == null ? null : dg.CurrentRow.DataBoundItem as DeskSubData;
            // With an empty page the current row is null, which clears the editor.
            SetSubInfo(curData);
            SetEnabled();
        }
        /// <summary>
        /// 显示订单信息
        /// </summary>
        private void SetSubInfo(DeskSubData deskData) 
        {
            // With no selection, the editor's fields are blanked, the late time goes back to its
            // "30" default, panelSub is hidden, and panelUpdate is shown but disabled.
            if (deskData == null)
            {
                mainForm.subInfo.txtDescription.Text = "";
                mainForm.subInfo.txtName.Text = "";
                mainForm.subInfo.txtNum.Text = "";
                mainForm.subInfo.txtPhone.Text = "";
                mainForm.subInfo.cbmLateTime.comboBox.Text = "30";
                mainForm.subInfo.panelSub.Enabled = false;
                mainForm.subInfo.panelSub.Visible = false;
                
                mainForm.subInfo.panelUpdate.Visible = true;
                mainForm.subInfo.panelUpdate.Enabled = false;
                return;
            }
            else 
            {
                mainForm.subInfo.panelSub.Enabled = true;
                // Memo is trimmed, so a null Memo would throw here.
                mainForm.subInfo.txtDescription.Text = deskData.Memo.Trim();
                mainForm.subInfo.txtName.Text = deskData.SubCustomer;
                mainForm.subInfo.txtNum.Text = deskData.SubNum.ToString();
                mainForm.subInfo.txtPhone.Text = deskData.SubPhone;
                mainForm.subInfo.cbmLateTime.comboBox.Text = deskData.LateTime;
                // The meal-time type is selected by the enum's integer value as a string, so the
                // combo box's values must be those integer strings.
                mainForm.subInfo.cbmMealTimeType.comboBox.SelectedValue = ((int)deskData.Mealtimetype).ToString();
                mainForm.subInfo.cbmMealTime.comboBox.Text = deskData.SubTime.ToString("HH:mm");

                // An existing reservation is always shown in the update panel, never in panelSub.
                mainForm.subInfo.panelSub.Visible = false;
                mainForm.subInfo.panelUpdate.Visible = true;
                //如果预订状态已经不是预订中，将控件禁用
                if (deskData.Desksubstate != DeskSubState.预订中)
                {
                    mainForm.subInfo.panelUpdate.Enabled = false;
                }
                else
                {
                    // Only a reservation still in the 预订中 state can be edited; every other state
                    // leaves the panel read-only.
                    mainForm.subInfo.panelUpdate.Enabled = true;
                }
            }

        }
        /// <summary>
        /// 设定控件
        /// </summary>
        public void SetEnabled()
        {
            PaginationResult<List<DeskSubData>> result = m_pageData;

             // Example: PageIndex 0 with PageCount 3 disables Previous and enables Next. A
             // PageCount of 0 or 1 disables Next, because 0 < -1 and 0 < 0 are both false.
             btnPrevious.Enabled = result.PageIndex > 0;
             btnNext.Enabled = result.PageIndex < result.PageCount - 1;
             GC.Collect();
        }

        /// <summary>
        /// 设置明细表样式
        /// </summary>
        private void SetGridStyle()
        {
            // This row height becomes MinRowHeight, the divisor for every page-size calculation.
            int rowHeight = 35;
            DataGridViewEx curDg = dg;
            // Both collections are cleared first, so the columns below replace any that already
            // exist.
            curDg.Columns.Clear();
            curDg.CrossColumns.Clear();
            curDg.ViewMode = GridViewMode.Grid;
            curDg.VirtualMode = true;
            // Scrollbars are off because paging uses the Previous and Next buttons, not scrolling.
            curDg.ScrollBars = ScrollBars.None;
            curDg.SuppressKeyPress = false;
            curDg.ReadOnly = true;
            curDg.IsIgnoreHalfRow = false;
            curDg.RowHeadersVisible = false;
            curDg.AutoGenerateColumns = false;
            curDg.AllowUserToAddRows = false;
            curDg.AllowUserToResizeColumns = false;
            curDg.AllowUserToResizeRows = false;
            curDg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            curDg.MultiSelect = false;
            curDg.HideSelection = false;
            // This replaces the designer's CellSelect, so a click selects the whole row and that
            // row becomes current for CurrentDeskSub.
            curDg.SelectionMode = DataGridViewSelectionMode.FullRowSelect;


            //抗锯齿模式进行文本绘制
            curDg.TextQuality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            curDg.Font = new Font("微软雅黑", 11F);
            curDg.CurrentRowOffsetHeight = 0;

            //使用单行标题

            curDg.ColumnHeadersVisible = true;
            curDg.ColumnHeadersHeight = 40;
            // This replaces the designer's two header rows with a single header row.
            curDg.ColumnHeaderRowCount = 1;
            curDg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            curDg.ColumnHeadersDefaultCellStyle.Font = new Font(curDg.Font.FontFamily, 11F);
            curDg.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(40, 40, 40);
            curDg.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(238, 238, 238);
            curDg.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;

            curDg.CustomCellBorderVisible = true;
            curDg.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            curDg.HeaderHorizontalBorderColor = curDg.HeaderVerticalBorderColor = curDg.GridColor = curDg.CellBorderColor = Color.FromArgb(201, 201, 201);
            curDg.RowsDefaultCellStyle.ForeColor = curDg.DefaultCellStyle.ForeColor = Color.FromArgb(40, 40, 40);

            //当前行设置为白色
            curDg.RowsDefaultCellStyle.BackColor = curDg.DefaultCellStyle.BackColor = Color.White;
            curDg.RowsDefaultCellStyle.SelectionBackColor = curDg.DefaultCellStyle.SelectionBackColor = Color.FromArgb(223, 220, 197);

            // After a click, the editor is synced from the row that is now current.
            curDg.AfterCellMouseDownClick += new CustomDataGridViewCellMouseEventHandler(dg_afterCellMouseDownClick);

            // This replaces the designer's MinRowHeight of 0 and ends the risk of dividing by zero
            // in GetPageSize.
            curDg.MinRowHeight = rowHeight;
            curDg.RowTemplate.Height = rowHeight;
            curDg.ListViewItemParameters.Space = 0;

            DataGridViewTextBoxColumn column;
            column = new DataGridViewTextBoxColumn();
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // The RowNo column has no data of its own to show; dg_cellFormatting computes its
            // value from the row's position and page.
            column.HeaderText = "序号";
            column.Name = "RowNo";
            column.MinimumWidth = 40;
            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DataPropertyName = "RowNo";
            column.ReadOnly = true;
            // Columns go into CrossColumns, and CreateStyleColumns is called only after all eight
            // are added.
            curDg.CrossColumns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.HeaderText = "预订人";
            column.Name = "SubCustomer";
            column.MinimumWidth = 80;
            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DataPropertyName = "SubCustomer";
            column.ReadOnly = true;
            curDg.CrossColumns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.HeaderText = "预订电话";
            column.Name = "SubPhone";
            column.MinimumWidth = 110;
            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DataPropertyName = "SubPhone";
            column.ReadOnly = true;
            curDg.CrossColumns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.HeaderText = "预订状态";
            // The bound value is the state enum; dg_cellFormatting replaces it with display text.
            column.Name = "Desksubstate";
            column.MinimumWidth = 80;
            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DataPropertyName = "Desksubstate";
            column.ReadOnly = true;
            curDg.CrossColumns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.HeaderText = "预订时间";
            column.Name = "SubTime";
            column.MinimumWidth = 130;
            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DataPropertyName = "SubTime";
            column.ReadOnly = true;
            curDg.CrossColumns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.HeaderText = "预留时间";
            column.Name = "LateTime";
            column.MinimumWidth = 80;
            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DataPropertyName = "LateTime";
            column.ReadOnly = true;
            curDg.CrossColumns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.HeaderText = "人数";
            column.Name = "SubNum";
            column.MinimumWidth = 50;
            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DataPropertyName = "SubNum";
            column.ReadOnly = true;
            curDg.CrossColumns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.HeaderText = "餐桌";
            column.Name = "DeskName";
            column.MinimumWidth = 50;
            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DataPropertyName = "DeskName";
            column.ReadOnly = true;
            curDg.CrossColumns.Add(column);
            // Like the click handler, this is attached on every call of SetGridStyle.
            curDg.CellFormatting += new DataGridViewCellFormattingEventHandler(dg_cellFormatting);

            curDg.CreateStyleColumns();
        }

        /// <summary>
        /// 明细表点击事件
        /// </summary>
        /// <param name="sender">触发控件</param>
        /// <param name="e">事件参数</param>
        private void dg_afterCellMouseDownClick(object sender, DataGridViewCellMouseEventArgs e, Button _button)
        {
            DeskSubData curData = dg.CurrentRow == null ? null : dg.CurrentRow.DataBoundItem as DeskSubData;
            SetSubInfo(curData);
        }
        /// <summary>
        /// 单元格格式化事件
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">事件参数</param>
        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells have index -1 and are skipped.
            if (e.ColumnIndex == -1 || e.RowIndex == -1) return;

            DataGridViewColumn curColumn = dg.Columns[e.ColumnIndex];

            DeskSubData data = dg.Rows[e.RowIndex].DataBoundItem as DeskSubData;
            int pageSize = dg.Height / dg.MinRowHeight;

            // Rows with no DeskSubData keep their default formatting, because this return comes
            // before the font and colour lines.
            if (data == null) return;

            switch (curColumn.Name)
            {

                case "RowNo":
                    // Row numbers continue across pages: with 12 rows per page, the first row of
                    // PageIndex 2 shows 0 + 1 + 12 * 2 = 25.
                    e.Value = e.RowIndex + 1 + pageSize * m_pageData.PageIndex;
                    break;
                case "Desksubstate":
                    // The raw enum is shown as text from DeskTool.
                    e.Value = DeskTool.GetSubStateText(data.Desksubstate);
                    break;
            }
            // Every data cell gets a 14-pixel font and a white background. This replaces the
            // per-column styles, but not SelectionBackColor.
            e.CellStyle.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            e.CellStyle.BackColor = System.Drawing.Color.White;
        }
        /// <summary>
        /// 翻页按钮
        /// </summary>
        /// <param name="sender">界面对象</param>
        /// <param name="e">事件参数</param>
        private void buttons_click(object sender, EventArgs e)
        {
            ButtonEx button = sender as ButtonEx;
            if (button == null) { return; }

            // The dispatch matches the Name strings set in the designer, so renaming a button
            // breaks its paging action.
            switch (button.Name)
            {
                case "btnPrevious": ScrollPage("up"); break;
                case "btnNext": ScrollPage("down"); break;
            }
        }


        /// <summary>
        /// 翻页方法
        /// </summary>
        /// <param name="_action">翻页事件</param>
        private void ScrollPage(string _action)
        {
            // result is the same object as m_pageData, so changing PageIndex here is what the next
            // SelectHandler reads.
            PaginationResult<List<DeskSubData>> result = m_pageData;
            bool refreshFlag = false;

            switch (_action)
            {
                case "up":
                    if (result.PageIndex > 0) { result.PageIndex--; refreshFlag = true; }
                    break;
                case "down":
                    // Next moves only while records remain past the current page. With 12 rows per
                    // page and RecNum 12, 12 < 12 fails and the page stays. With RecNum 13 it
                    // moves to PageIndex 1.
                    if ((result.PageIndex + 1) * GetPageSize() < result.RecNum) { result.PageIndex++; refreshFlag = true; }
                    break;
            }
            if (refreshFlag)
            { 
                // Refetches with the same text and state filters, so the filters last until
                // SelectData or a new SelectHandler call changes them.
                SelectHandler(lastQueryText, lastState);
            }
            // This runs even when the page did not change, so the buttons always match the current
            // page data.
            SetEnabled();
            // Focus goes back to the grid after a button click.
            dg.Focus();
        }


    }
}
