/*
 * Shows an order's returned items in a list-mode grid, with fixed header labels above it and a
 * summary panel below it. OnLoad builds the grid once through InitFace and SetGridStyle, and after
 * that ShowData binds ReturnInfoList, passes the whole order to the summary panel, hides or shows
 * the parent container and resizes that parent to fit the rows. Row content is drawn through two
 * hooks. GetCellItemContent fills the item-name column's rich labels, and dg_cellFormatting
 * restyles the operator and amount columns. Both hooks find their columns and items by the name
 * strings set in SetGridStyle and SetCellItems, so those strings must stay in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.DataGrid;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.Detail.Child.ReturnInfo
{
    /// <summary>
    /// 菜品详情区域
    /// </summary>
    public partial class ReturnPanel : UserControl
    {
        /// <summary>
        /// Owner form; SetEnabled reads the current order from its processor rather than from the
        /// data passed to ShowData.
        /// </summary>
        FrmDetail mainForm;
        /// <summary>
        /// Created only in InitFace (during OnLoad), so ShowData must not be called before the
        /// control has loaded or this is still null.
        /// </summary>
        SummaryPanel summary;

        /// <summary>
        /// 单元格字体（只创建一次）
        /// </summary>
        Font m_operFont;
        /// <summary>
        /// Bold 11pt font for the amount column, created on first use in dg_cellFormatting and
        /// reused for every later cell.
        /// </summary>
        Font m_moneyFont;

        /// <summary>
        /// 是否退菜估清模式
        /// </summary>
        bool m_isRefundMode = false;

        /// <summary>
        /// 是否已经绑定
        /// </summary>
        bool m_isBinded = false;

        /// <summary>
        /// 列中按钮单击事件
        /// </summary>
        public EventHandler ItemButtonClick;

        /// <summary>
        /// 创建事件变更对应的菜单信息
        /// </summary>
        public EventHandler AfterBillChanged;

        #region Public Method

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="_mainForm"></param>
        public ReturnPanel(FrmDetail _mainForm)
        {
            // The designer layout is built here, but the real column set is only created later by
            // SetGridStyle in OnLoad.
            InitializeComponent();
            mainForm = _mainForm;
        }

        /// <summary>
        /// 是否退菜估清模式
        /// </summary>
        public bool IsRefundMode
        {
            // Only stored here; the refund flag is not passed on to SetGridStyle's _isRefund
            // parameter.
            get { return m_isRefundMode; }
            set { m_isRefundMode = value; }
        }

        #endregion

        #region 事件

        /// <summary>
        /// Load-time setup: the grid and summary panel must exist before SetEnabled and any
        /// ShowData call.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Runs once per load and creates the summary panel that ShowData depends on.
            InitFace();
            // Hides the parent right away when the current order has no return records, even
            // before any data is bound.
            SetEnabled();
        }

        /// <summary>
        /// 修改单元格样式
        /// </summary>
        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Index -1 marks header cells; only data cells are restyled.
            if (e.ColumnIndex == -1 || e.RowIndex == -1)
            {
                return;
            }

            DataGridView grid = (DataGridView)dg;
            DataGridViewColumn column = grid.Columns[e.ColumnIndex];
            object rowData = grid.Rows[e.RowIndex].DataBoundItem;
            DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

            // These names must match the Name values given to the columns in SetGridStyle, or the
            // styling silently stops applying.
            switch (column.Name)
            {
                case "OperDate":
                case "OperCode":
                    // The font is made lazily from the first cell's font family at 10pt and then
                    // shared, so a new Font is not allocated on every formatting pass.
                    if (m_operFont == null) m_operFont = new Font(e.CellStyle.Font.FontFamily, 10);
                    e.CellStyle.Font = m_operFont;
                    break;
                case "SaleMoney":
                    // Setting the selection colour too keeps the amount red when its row is
                    // selected.
                    e.CellStyle.ForeColor = e.CellStyle.SelectionForeColor = Color.FromArgb(255, 100, 89);
                    if (m_moneyFont == null) m_moneyFont = new Font(e.CellStyle.Font.FontFamily, 11, FontStyle.Bold);
                    e.CellStyle.Font = m_moneyFont;
                    break;
            }
        }

        /// <summary>
        /// 行高变化时，重新计算元素
        /// </summary>
        private void dg_rowHeightChanged(object sender, DataGridViewRowEventArgs e)
        {
            // Any row height change can change the grid's fitted height, so the parent is resized
            // again.
            ResetHeight();
        }

        #endregion

        #region Public Method

        /// <summary>
        /// 刷新最新数据
        /// </summary>
        public void ResetFace()
        {
            // Rebuilds the whole column layout; the CellFormatting handler is not attached a
            // second time because m_isBinded is already true.
            SetGridStyle();
        }

        /// <summary>
        /// 显示菜品详情信息
        /// </summary>
        public void ShowData(SaleOrderData _orderData)
        {
            // Rows must be ReturnInfoData, since GetCellItemContent casts each row to that type
            // and reads its Reason.
            dg.DataSource = _orderData.ReturnInfoList;

            // 汇总页面层数据
            summary.ShowData(_orderData);

            // Visibility follows the processor's current order, so it only agrees with the bound
            // list when that order is the same one passed in.
            SetEnabled();

            // Resizing comes last so that the height is measured against the newly bound rows.
            ResetHeight();
        }

        /// <summary>
        /// 设置是否可用
        /// </summary>
        public void SetEnabled()
        {
            // A null order, a null list and an empty list are all treated the same way: the parent
            // container is hidden.
            SaleOrderData orderData = mainForm.processor.Bean.OrderData;
            if (orderData == null || orderData.ReturnInfoList == null || orderData.ReturnInfoList.Count == 0)
            {
                // Parent must already be set, since it is dereferenced without a check.
                this.Parent.Visible = false;
                return;
            }

            this.Parent.Visible = true;
        }

        /// <summary>
        /// 获取退菜数据
        /// </summary>
        /// <returns></returns>
        public SaleOrderData GetRetreatData()
        {
            // Returns a fresh SaleOrderData built from nothing in this panel.
            return new SaleOrderData();
        }

        #endregion

        #region Private Method
        /// <summary>
        /// 初始化界面（只初始化一次）
        /// </summary>
        private void InitFace()
        {
            // Dash pattern of 2 units drawn and 2 skipped, giving a dotted separator above the
            // summary area.
            this.spLine.LinePattern = new float[] { 2, 2 };

            //退菜统计
            summary = new SummaryPanel(mainForm);
            // The summary fills bannerBottom, whose fixed 30px height is part of ResetHeight's
            // sum.
            summary.Dock = DockStyle.Fill;
            bannerBottom.Controls.Add(summary);

            // Builds the first column layout; later rebuilds go through ResetFace.
            SetGridStyle();
        }

        /// <summary>
        /// 设置表格样式
        /// </summary>
        private void SetGridStyle(bool _isRefund = false)
        {
            // Used as both the minimum row height and the template row height, so rows start at
            // 40px.
            int scaleRowHeight = 40;

            //表格
            DataGridViewEx grid = dg;

            // Column
            grid.Columns.Clear();
            // CrossColumns is cleared together with Columns so that a rebuild does not stack
            // duplicate column definitions.
            grid.CrossColumns.Clear();

            #region ViewMode

            grid.ViewMode = GridViewMode.List;
            grid.VirtualMode = true;
            // No scrollbars are shown; instead the panel's height is grown to fit the rows through
            // ResetHeight.
            grid.ScrollBars = ScrollBars.None;
            grid.SuppressKeyPress = false;

            #endregion

            #region Basic Settings

            grid.ReadOnly = true;
            grid.IsIgnoreHalfRow = false;
            grid.RowHeadersVisible = false;
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToResizeColumns = false;
            grid.AllowUserToResizeRows = false;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.MultiSelect = false;
            grid.HideSelection = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.TextQuality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            grid.Font = new Font("微软雅黑", 10);
            grid.BackgroundColor = Color.White;
            grid.CurrentRowOffsetHeight = 0;

            #endregion

            #region ColumnHeader Setting
            // Grid headers stay hidden because the labels in bannerTop act as the visible header
            // row.
            grid.ColumnHeadersVisible = false;
            grid.ColumnHeadersHeight = 25;
            grid.ColumnHeaderRowCount = 1;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.ColumnHeadersDefaultCellStyle.Font = new Font(grid.Font.FontFamily, 10);
            grid.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(150, 0, 0, 0);
            grid.ColumnHeadersDefaultCellStyle.BackColor = Color.White;
            #endregion

            #region Border

            grid.BorderStyle = BorderStyle.None;

            grid.CustomCellBorderVisible = true;
            grid.IsDrawCellOutBorder = false;

            grid.CellBorderPattern = new float[] { 2, 2 };
            grid.CellBorderIndent = 0;
            grid.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            // All border colours are white on a white background, so the dashed cell borders do
            // not show.
            grid.HeaderHorizontalBorderColor = grid.HeaderVerticalBorderColor = grid.GridColor = grid.CellBorderColor = Color.White;

            #endregion

            #region RowStyle

            grid.RowsDefaultCellStyle.ForeColor = grid.RowsDefaultCellStyle.SelectionForeColor = Color.FromArgb(75, 75, 75);
            grid.RowsDefaultCellStyle.Font = new Font("微软雅黑", 11);

            // Setting both values keeps rows from shrinking below 40px when their height is
            // recalculated.
            grid.MinRowHeight = scaleRowHeight;
            grid.RowTemplate.Height = scaleRowHeight;

            #endregion

            #region Graphics

            grid.ListViewItemParameters.Space = 0;

            #endregion

            //绑定回调函数
            grid.GetCellItemContentHandler = GetCellItemContent;

            //设置行样式
            if (!m_isBinded)
            {
                // The guard keeps repeated SetGridStyle calls from adding the handler again, which
                // would otherwise run the formatting once per subscription.
                grid.CellFormatting += new DataGridViewCellFormattingEventHandler(dg_cellFormatting);
            }

            #region Column
            // First column: a rich label cell holding the item name and an optional reason line,
            // filling the remaining width.
            DataGridViewRichLabelColumnEx column = new DataGridViewRichLabelColumnEx();
            column.HeaderText = "";
            column.Name = "ItemName";
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.CellPadding = new Padding(0, 0, 0, 2);

            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

            column.DataPropertyName = "ItemName";
            column.ReadOnly = true;

            // Adds the "ItemName" and "Reason" label items whose content GetCellItemContent
            // supplies.
            SetCellItems(column);

            grid.CrossColumns.Add(column);

            //操作时间
            DataGridViewTextBoxColumn dataColumn = new DataGridViewTextBoxColumn();
            dataColumn.HeaderText = "时间";
            dataColumn.Name = "OperDate";
            dataColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
            dataColumn.DefaultCellStyle.ForeColor = Color.FromArgb(75, 75, 75);
            dataColumn.MinimumWidth = 135;
            dataColumn.ValueType = typeof(string);
            dataColumn.DataPropertyName = "OperDate";
            dataColumn.ReadOnly = false;

            // SetOffset shifts the cell text by x and y; here the time text moves 4px down.
            DataGridViewColumnExtension.SetOffset(dataColumn, 0, 4);
            grid.CrossColumns.Add(dataColumn);


            //操作员
            dataColumn = new DataGridViewTextBoxColumn();
            dataColumn.HeaderText = "操作人";
            dataColumn.Name = "OperCode";
            dataColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            dataColumn.DefaultCellStyle.ForeColor = Color.FromArgb(75, 75, 75);
            dataColumn.MinimumWidth = 50;
            dataColumn.ValueType = typeof(string);
            dataColumn.DataPropertyName = "OperCode";
            dataColumn.ReadOnly = false;

            DataGridViewColumnExtension.SetOffset(dataColumn, -5, 4);
            grid.CrossColumns.Add(dataColumn);



            //退货数量
            dataColumn = new DataGridViewTextBoxColumn();
            dataColumn.HeaderText = "";
            dataColumn.Name = "Quantity";
            dataColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            dataColumn.DefaultCellStyle.ForeColor = Color.FromArgb(255, 100, 89);
            dataColumn.MinimumWidth = 45;
            dataColumn.ValueType = typeof(string);
            dataColumn.DataPropertyName = "Quantity";
            dataColumn.ReadOnly = false;

            DataGridViewColumnExtension.SetOffset(dataColumn, 5, 2);
            grid.CrossColumns.Add(dataColumn);


            //退货金额
            dataColumn = new DataGridViewTextBoxColumn();
            // The name "SaleMoney" is the one dg_cellFormatting matches to apply red bold text.
            dataColumn.HeaderText = "SaleMoney";
            dataColumn.Name = "SaleMoney";
            dataColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
            dataColumn.DefaultCellStyle.ForeColor = Color.FromArgb(75, 75, 75);
            // Applies to numeric values, with at most two decimals and trailing zeros dropped,
            // e.g. 12.50 shows as "12.5" and 12.345 as "12.35".
            dataColumn.DefaultCellStyle.Format = "0.##";
            dataColumn.MinimumWidth = 85;
            dataColumn.ValueType = typeof(string);
            dataColumn.DataPropertyName = "SaleMoney";
            dataColumn.ReadOnly = false;

            DataGridViewColumnExtension.SetOffset(dataColumn, 0, 2);
            grid.CrossColumns.Add(dataColumn);

            #endregion

            #region Create Columns

            // 创建跨列中的列
            grid.CreateStyleColumns();

            #endregion

            // Marks that the CellFormatting handler is now attached.
            m_isBinded = true;
        }

        /// <summary>
        /// 设置格子中的内容
        /// </summary>
        private void SetCellItems(DataGridViewRichLabelColumnEx _col)
        {
            // The reason label uses nameFontSize - 2, i.e. 9pt; remarkFontSize only seeds the name
            // item's starting vertical offset.
            int nameFontSize = 11, remarkFontSize = 8;

            Color clTips = Color.FromArgb(255, 100, 89);

            RichLabelItem item = new RichLabelItem();
            item.Name = "ItemName";
            item.DisplayMember = "ItemName";
            item.Dock = Microsoft.WinControls.Default.ListView.ContentItemDockStyle.LeftUp;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            item.Font = new Font("微软雅黑", nameFontSize, FontStyle.Bold);
            item.ForeColor = Color.FromArgb(71, 71, 71);
            item.SelectedForeColor = item.ForeColor;
            item.Width = 165;
            item.OffsetX = 10;
            // This starting offset of 8 is overwritten for every cell by GetCellItemContent (2 or
            // 8).
            item.OffsetY = remarkFontSize;    //往上偏移
            item.IsFillLine = true;
            item.IsDefaultContent = false;

            _col.Items.Add(item);


            //退菜原因
            item = new RichLabelItem();
            // Has no DisplayMember; its text comes only from GetCellItemContent's "Reason" case.
            item.LabelType = RichLabelType.None;
            item.Name = "Reason";
            item.Dock = Microsoft.WinControls.Default.ListView.ContentItemDockStyle.LeftUp;
            item.Quality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            item.Font = new Font("微软雅黑", nameFontSize - 2, FontStyle.Bold);
            item.ForeColor = Color.FromArgb(153, 153, 153);
            item.SelectedForeColor = item.ForeColor;
            item.BackColor = item.SelectedBackColor = Color.White;
            item.OffsetX = 10;
            item.OffsetY = 0;   //往下偏移
            item.IsFillLine = false;
            item.IsDefaultContent = false;

            _col.Items.Add(item);
        }

        private object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item, object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
        {
            // Expects every row to be ReturnInfoData; any other row type gives null here and fails
            // on the Reason access.
            ReturnInfoData rowData = _rowData as ReturnInfoData;
            bool isHave = !string.IsNullOrEmpty(rowData.Reason);
            // Any item name not listed below is drawn with this empty string.
            string content = "";
            switch (_item.Name)
            {
                case "ItemName":
                    content = _defaultData.ToString();
                    // The name sits higher (offset 2) when a reason line follows it or the name
                    // wraps onto more than one line, and lower (8) when it is a lone line that can
                    // be centred. For example, no reason and one line gives 8.
                    _item.OffsetY = (isHave || _defaultRowCount > 1) ? 2 : 8;

                    // A row whose SaleFlag is "2" gets the "[套]" prefix in front of its name.
                    if (rowData.SaleFlag == "2") content = "[套]" + content;
                    break;

                case "Reason":
                    // An empty or null reason leaves the content empty, so no reason line is
                    // drawn; otherwise it is wrapped in parentheses, e.g. "cold" becomes "(cold)".
                    if (!string.IsNullOrEmpty(rowData.Reason))
                    {
                        content = "(" + rowData.Reason + ")";
                    }
                    break;
            }

            return content;
        }

        /// <summary>
        /// 重新计算尺寸，以使用空间
        /// </summary>
        private void ResetHeight()
        {
            //没有数据时调整
            int _emptyHeight = dg.Rows.Count == 0 ? 0 : 15;
            // Parent height is the top labels plus the grid's fitted row height plus the summary
            // strip, minus 15 when rows exist. For example, 40 + 120 + 30 - 15 gives 175 when
            // GetFitHeight returns 120.
            Parent.Height = bannerTop.Height + dg.GetFitHeight(0) + bannerBottom.Height - _emptyHeight;
        }

        #endregion
    }
}
