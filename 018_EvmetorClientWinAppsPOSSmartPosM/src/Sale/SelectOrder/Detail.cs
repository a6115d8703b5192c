/*
 * A user control that shows one sale order's dishes and summary, for a parent order-selection
 * form. The parent, or SeleteDetail, hands an order to ShowData, which fills the header and footer
 * labels through ShowSummary and binds the item list to the tree grid that SetGridStyle built on
 * load. The grid draws its cells through several callbacks (GetCellItemContent,
 * GetDefaultCellContent, GetCellFooterContent, dg_cellFormatting), which read each row's
 * SaleItemData. Button clicks page the grid or pass delete, confirm and close on to the parent
 * form and its order list. SetEnabled runs after almost every action, so button states always
 * follow the current grid rows and selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartLog;
using Microsoft.WinControls;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.ListView;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SelectOrder
{
    public class Detail : UserControl
    {
        /// <summary>
        /// The parent form; delete, confirm, cancel and SeleteDetail all reach its order list or
        /// call its methods, so it must be set before any of them run.
        /// </summary>
        private FrmSelectOrder mainForm;
        /// <summary>
        /// The order last passed to ShowData; SetEnabled reads its Memo, so it stays null until the
        /// first ShowData call.
        /// </summary>
        private SaleOrderData m_orderData;
        /// <summary>
        /// Fonts for parent and child rows in the RecNo column, created lazily by dg_cellFormatting
        /// and then reused for every later cell instead of being made on each format event.
        /// </summary>
        private Font m_recNoParentFont;
        private Font m_recNoChildFont;

        /// <summary>
        /// The constructor only builds the designer controls; the grid columns are built later, in
        /// OnLoad.
        /// </summary>
        public Detail(FrmSelectOrder _frmMain)
        {
            this.InitializeComponent();
            mainForm = _frmMain;
        }

        #region 重载

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Columns must exist before any data is shown; SetGridStyle clears and rebuilds them,
            // so a second load does not leave duplicates.
            InitFace();
            // At load the grid usually has no rows, so this disables paging, confirm and delete
            // until ShowData binds an order.
            SetEnabled();
        }

        #endregion

        #region UI事件

        private void dg_afterCellMouseDownClick(object sender, DataGridViewCellMouseEventArgs e, Button _button)
        {
            // A negative RowIndex means a header was clicked; selection has not changed, so the
            // button states are left as they are.
            if (e.RowIndex < 0)
            {
                return;
            }
            SetEnabled();
        }

        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells and the row-header column report -1 and have no bound SaleItemData, so
            // they are skipped.
            if (e.ColumnIndex == -1 || e.RowIndex == -1) return;
            var dgItem = dg;
            var col = dgItem.Columns[e.ColumnIndex];
            var item = dgItem.Rows[e.RowIndex].DataBoundItem as SaleItemData;
            var cell = dgItem.Rows[e.RowIndex].Cells[e.ColumnIndex];
            switch (col.Name)
            {
                case "RecNo":
                    // A null Owner marks a top-level dish (TreeConfig uses Owner as the parent
                    // property); such rows get a black, bold, centred 10pt number, while child
                    // rows get a smaller, right-aligned one, so they read as nested under their
                    // parent.
                    if (item.Owner == null)
                    {
                        e.CellStyle.ForeColor = Color.Black;
                        if (m_recNoParentFont == null)
                        {
                            m_recNoParentFont = new Font(dgItem.Font.FontFamily, 10F, FontStyle.Bold);
                        }
                        e.CellStyle.Font = m_recNoParentFont;
                        e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    }
                    else
                    {
                        if (m_recNoChildFont == null)
                        {
                            m_recNoChildFont = new Font(dgItem.Font.FontFamily, 9F, FontStyle.Regular);
                        }
                        e.CellStyle.Font = m_recNoChildFont;
                        e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    break;
            }
        }

        #endregion

        #region 事件

        private void buttons_click(object sender, EventArgs e)
        {
            // The format arguments are ordered {1}, {2}, {0}, so the log reads control name, then
            // text, then the fixed source tag.
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "SelectOrder.Detail", (sender as Control).Name, (sender as Control).Text), GLogEnum.Info);

            // The grid's own Click is also wired here; its name "dg" falls to default, so a grid
            // click only refreshes button states.
            switch ((sender as Control).Name)
            {
                case "btnPrevious":
                    // Paging scrolls by the grid's visible height; SetEnabled below then re-checks
                    // whether the first or last row is in view.
                    dg.PageUp(dg.Height);
                    break;
                case "btnNext":
                    dg.PageDown(dg.Height);
                    break;
                case "btnDeleteOrder":
                    DeleteOrder();
                    break;
                case "btnConfirm":
                    Confirm();
                    break;
                case "btnCancel":
                    Cancel();
                    break;
                default:
                    break;
            }
            SetEnabled();
        }

        #endregion

        #region 数据处理

        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="_order"></param>
        public void ShowData(SaleOrderData _order)
        {
            // Stored first because SetEnabled at the end reads this order's Memo.
            m_orderData = _order;
            ShowSummary(_order);
            // Assist data on the items is reset before binding, so the grid draws from fresh
            // values.
            SaleOrderTool.ResetAssistData(_order.ItemList);
            // The rows come straight from the order's ItemList; the callbacks set up in
            // SetGridStyle receive each element as a SaleItemData.
            dg.SetBindSource(_order.ItemList);
            // After rebinding, the visible range is recomputed for the grid height; SetEnabled
            // then relies on row Visible flags to enable paging.
            dg.ResetVisibleRange(dg.Height, -1, false, true);
            SetEnabled();
        }

        #endregion

        #region 界面处理

        public void ShowSummary(SaleOrderData _saleOrderData)
        {
            // An empty or null CardNo shows "无" (none) instead of a blank after the prefix.
            lblFlowCardNo.Text = "桌牌号：" + 
                (
                    string.IsNullOrEmpty(_saleOrderData.CardNo)
                    ? "无" :
                    _saleOrderData.CardNo
                );
            txtMember.Text = 
                _saleOrderData.MemberInfo != null && !string.IsNullOrEmpty(_saleOrderData.MemberInfo.MemberName)
                ? _saleOrderData.MemberInfo.MemberName
                : "无";
            if(_saleOrderData.OperatorData != null && !string.IsNullOrEmpty(_saleOrderData.OperatorData.UserName))
            {
                // The operator is shown as "name(code)" only when a user name exists; otherwise
                // "无".
                txtOperator.Text = string.Format("{0}({1})", _saleOrderData.OperatorData.UserName, _saleOrderData.OperatorData.UserCode);
            }
            else
            {
                txtOperator.Text = "无";
            }
            txtCustormeCount.Text = _saleOrderData.ConsumerCount.ToString();

            // Sums each item's real sale amount plus its attachment and child amounts, the same
            // formula GetDefaultCellContent uses for a row's subtotal, so the total matches the
            // sum of the SaleAmount cells. Example: items with SaleRealAmount 20 and 15,
            // AttachAmount 3 on the first and other amounts 0 give 38.00.
            decimal oriAmount = 0;
            foreach (SaleItemData item in _saleOrderData.ItemList)
            {
                oriAmount 
                    = item.SaleRealAmount
                    + oriAmount
                    + item.AttachAmount
                    + item.ChildAttachAmount
                    + item.ChildddPriceAmount;
            }
            txtOriginalAmount.Text = string.Format("￥" + "{0}", oriAmount.ToString("#0.00"));
            // The discount is the order's OriginalAmount minus that summed total. With
            // OriginalAmount 45 and the 38 above it is 7, shown as "￥7.00"; with 38 or less, the
            // label and value are hidden.
            var disAmount = _saleOrderData.OriginalAmount - oriAmount;
            txtDiscountAmount.Text = string.Format("￥" + "{0}", disAmount.ToString("#0.00"));
            lblDiscountAmount.Visible 
                = txtDiscountAmount.Visible 
                = disAmount > 0;
            // Counts entries in ItemList, one per element whatever its SaleQuantity, so two items
            // of quantity 3 show "2".
            decimal qty = 0;
            foreach (SaleItemData item in _saleOrderData.ItemList)
            {
                qty++;
            }
            txtQuantity.Text = qty.ToString();

            // Only null becomes "无"; an empty memo stays empty, and SetEnabled hides the memo row
            // in that case.
            txtMemo.Text = _saleOrderData.Memo == null ? "无" : _saleOrderData.Memo;
        }
        #endregion

        #region 功能

        /// <summary>
        /// 订单被选择的信息显示
        /// </summary>
        public void SeleteDetail()
        {
            try
            {
                ///当行被选择后把信息显示在Detail表中
                SaleOrderData data = null;
                // Takes the order bound to the current row of the parent's order list; with no
                // current cell an empty SaleOrderData is shown, which clears the labels and the
                // grid.
                if (mainForm.orderList.dg.CurrentCell != null)
                {
                    data = mainForm.orderList.dg.CurrentCell.OwningRow.DataBoundItem as SaleOrderData;
                }
                else
                {
                    data = new SaleOrderData();
                }
                ShowData(data);
            }
            catch (Exception _e)
            {
                // Any failure while reading the row or showing it is logged and reported in a
                // message box rather than thrown to the caller.
                GLog.Instance.WriteLog(string.Format("Detail:[{0}]", _e.Message), GLogEnum.Error);
                MessageBox.Show("Detail:" + _e.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        public void SetEnabled()
        {
            var dg = this.dg;
            var m_saleData = this.m_orderData;

            // With no rows, paging, confirm and delete are disabled and the memo visibility is
            // left unchanged.
            if (dg.RowCount == 0)
            {
                this.btnPrevious.Enabled = false;
                this.btnNext.Enabled = false;                
                this.btnConfirm.Enabled = false;
                this.btnDeleteOrder.Enabled = false;
                return;
            }

            // Previous is enabled only when the first row is scrolled out of view, and Next only
            // when the last row is out of view.
            this.btnPrevious.Enabled = !dg.Rows[0].Visible;
            this.btnNext.Enabled = !dg.Rows[dg.Rows.Count - 1].Visible;
            // Confirm follows whether the parent order list has a current cell; the delete
            // button's value set here is replaced on the next line by the detail grid's current
            // cell.
            this.btnConfirm.Enabled =
            this.btnDeleteOrder.Enabled = mainForm.orderList.dg.CurrentCell != null;
            this.btnDeleteOrder.Enabled = dg.CurrentCell != null;

            // Memo label and text show only for a non-empty Memo; this reads the order stored by
            // ShowData.
            this.lblMemo.Visible = this.txtMemo.Visible = !string.IsNullOrEmpty(m_saleData.Memo);

        }

        /// <summary>
        /// 删除订单
        /// </summary>
        public void Delete()
        {
            // Same path as the delete button: the parent's order list removes the order, then
            // button states are refreshed.
            DeleteOrder();
        }

        #endregion


        #region 私有方法
        /// <summary>
        /// 更新界面样式
        /// </summary>
        private void InitFace()
        {
            SetGridStyle();
        }

        /// <summary>
        /// 设置订单列表样式
        /// </summary>
        private void SetGridStyle()
        {
            // One row height used both as the minimum and as the template height, so all rows
            // start at 40.
            int rowHeight = 40;
            var gridView = dg;

            // Both plain and cross columns are cleared, so the columns are only those added below,
            // however often this runs.
            gridView.Columns.Clear();
            gridView.CrossColumns.Clear();

            gridView.ViewMode = GridViewMode.Default;

            #region 主表格配置

            // The grid runs in virtual mode with hidden scroll bars; the Previous and Next buttons
            // are its only paging.
            gridView.VirtualMode = true;
            gridView.AllowUserToAddRows = false;
            gridView.AutoGenerateColumns = false;
            gridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            gridView.IsDrawCellOutBorder = true;
            gridView.ScrollBars = ScrollBars.None;
            gridView.SuppressKeyPress = true;
            gridView.MinRowHeight = rowHeight;

            gridView.TextQuality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            gridView.Font = new System.Drawing.Font("微软雅黑", 11F);
            gridView.MultiSelect = false;
            gridView.HideSelection = false;
            gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridView.BackgroundColor = Color.White;
            gridView.AllowUserToResizeColumns = false;
            gridView.AllowUserToResizeRows = false;
            gridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            gridView.RowHeadersVisible = false;
            gridView.RowTemplate.Height = rowHeight;
            
           

            #region Header
            gridView.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font(gridView.Font.FontFamily, 10F);
            gridView.ColumnHeadersHeight = 25;
            gridView.ColumnHeaderRowCount = 1;
            gridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            gridView.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(85, 85, 85);
            #endregion

            gridView.CellBorderStyle = DataGridViewCellBorderStyle.None;
            gridView.GridColor = gridView.HeaderHorizontalBorderColor
                = gridView.HeaderVerticalBorderColor = gridView.CellBorderColor
                = Color.Silver;
            gridView.RowsDefaultCellStyle.ForeColor = Color.FromArgb(85, 85, 85);
            gridView.RowsDefaultCellStyle.SelectionBackColor = gridView.DefaultCellStyle.SelectionBackColor = Color.FromArgb(252, 244, 235);
            gridView.ListViewItemParameters.Space = 0;

            #region crossColumn配置
            // Tree layout: Owner links a child to its parent, ChildItems holds children, and
            // IsCollapsed is true for collapsed rows. The expand icon and row span sit on the
            // RecNo column, which is why dg_cellFormatting styles RecNo by Owner.
            gridView.TreeConfig.ParentPropertyName = "Owner";
            gridView.TreeConfig.ChildListName = "ChildItems";
            gridView.TreeConfig.StatusPropertyName = "IsCollapsed";
            gridView.TreeConfig.EcIconPropertyName = "RecNo";
            gridView.TreeConfig.RowSpanPropertyName = "RecNo";
            gridView.TreeConfig.CollapsedValue = true;
            gridView.TreeConfig.ExpandedValue = false;
            gridView.TreeConfig.Indent = 0;
            // These handlers supply the text of the rich-label column items and the SaleAmount
            // subtotal while the grid paints.
            gridView.GetDefaultCellContentHandler = GetDefaultCellContent;
            gridView.GetCellItemContentHandler = GetCellItemContent;
            // The handler ignores header clicks and refreshes button states after a row click.
            gridView.AfterCellMouseDownClick += dg_afterCellMouseDownClick;

            #region 序列
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.HeaderText = "序号";
            col.Name = "RecNo";
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.Width = 66;
            col.MinimumWidth = 60;

            col.DefaultCellStyle.Font = new System.Drawing.Font(gridView.Font.FontFamily, 9F);

            col.ValueType = typeof(string);
            col.DataPropertyName = "RecNo";
            col.ReadOnly = true;

            // Offsets for the cell text and the expand icon; the icon is moved 15 to the left of
            // the number.
            col.SetOffset(1, 0);
            col.SetEcIconOffset(-15, 0);
            gridView.CrossColumns.Add(col);
            #endregion
            #region 菜品
            DataGridViewRichLabelColumnEx pNameCol = new DataGridViewRichLabelColumnEx();
            pNameCol.HeaderText = "菜品";
            pNameCol.Name = "ItemName";
            pNameCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            pNameCol.MinimumWidth = 100;
            pNameCol.CellPadding = new Padding(5, 0, 5, 2);

            pNameCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // No bound property: the dish column's text comes only from its rich-label items,
            // filled in GetCellItemContent.
            pNameCol.DataPropertyName = "";
            pNameCol.ReadOnly = true;
            pNameCol.SetOffset(0, 0);
            // Adds the name, attachment and price-tag items that make up each dish cell.
            SetCellItems(pNameCol);
            gridView.CrossColumns.Add(pNameCol);
            #endregion
            #region 单价
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "单价";
            col.Name = "OriginalPrice";
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.MinimumWidth = 100;
            col.ValueType = typeof(string);
            col.DataPropertyName = "OriginalPrice";
            // "0.##" drops trailing zeros, so 12.50 shows as 12.5 and 12.00 as 12.
            col.DefaultCellStyle.Format = "0.##";
            col.ReadOnly = true;
            col.SetOffset(0, -2);
            gridView.CrossColumns.Add(col);
            #endregion
            #region 数量
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "数量";
            col.Name = "SaleQuantity";
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.Width = 60;
            col.MinimumWidth = 60;
            col.ValueType = typeof(string);
            col.DataPropertyName = "SaleQuantity";
            col.DefaultCellStyle.Format = "0.##";
            col.SetOffset(0, -2);
            col.ReadOnly = true;
            gridView.CrossColumns.Add(col);
            #endregion
            #region 加料金额
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "口味加料金额";
            col.Name = "AttachAmount";
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.Width = 120;
            col.MinimumWidth = 120;
            col.ValueType = typeof(string);
            col.DataPropertyName = "AttachAmount";
            col.DefaultCellStyle.Format = "0.##";
            col.SetOffset(0, -2);
            col.ReadOnly = true;
            gridView.CrossColumns.Add(col);
            #endregion
            #region 小计
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "小计";
            col.Name = "SaleAmount";
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            col.Width = 100;
            col.MinimumWidth = 60;
            col.ValueType = typeof(string);
            // The cell value comes from GetDefaultCellContent, which adds attachment and child
            // amounts to the real amount, so it shows the row's full subtotal.
            col.DataPropertyName = "SaleAmount";
            col.DefaultCellStyle.Format = "0.00";
            col.SetOffset(-5, -2);
            // A red struck-out footer under the subtotal shows the pre-discount total;
            // GetCellFooterContent leaves it empty when the price was not changed.
            col.SetFooter(new CellFooterData()
            {
                DisplayMember = "SaleAmount",
                Font = new Font(gridView.Font.FontFamily, 11F, FontStyle.Strikeout),
                GetContentHandler = GetCellFooterContent,
                ForeColor = Color.Red,
                OffsetX = -5,
                OffsetY = 12,
                DecimalPlaces = 1,
                Align = DataGridViewContentAlignment.MiddleRight
            });
            col.ReadOnly = true;
            gridView.CrossColumns.Add(col);
            #endregion

            #endregion

            // Runs after all cross columns are added, so it sees the full list.
            gridView.CreateStyleColumns();
            #endregion
        }

        #region 单元格
        /// <summary>
        /// Builds the dish column's three stacked items: the name on top, attachment details
        /// filling the rest, and a small rounded tag on the right for the price-change reason.
        /// </summary>
        void SetCellItems(DataGridViewRichLabelColumnEx _col)
        {
            RichLabelItem item = new RichLabelItem();
            item.Name = "ItemName";
            item.Dock = ContentItemDockStyle.Top;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new System.Drawing.Font(dg.Font.FontFamily, 13F);
            item.ForeColor = Color.FromArgb(50, 50, 50);
            item.DisplayMember = "ItemData.ItemName";
            item.IsFillLine = true;
            item.OffsetY = -2;

            // None of the three items is default content, so each one's text comes from
            // GetCellItemContent, chosen by item Name.
            item.IsDefaultContent = false;

            _col.Items.Add(item);

            // This item has no Name, so GetCellItemContent reaches its default branch and fills it
            // with the attachment summary.
            item = new RichLabelItem();
            item.Dock = ContentItemDockStyle.Fill;
            item.LabelType = RichLabelType.Multiline;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new System.Drawing.Font(dg.Font.FontFamily, 10F);
            item.ForeColor = item.SelectedForeColor = Color.Red;
            item.DisplayMember = "AttachItems";
            item.IsFillLine = true;
            item.OffsetY = 0;

            item.IsDefaultContent = false;

            _col.Items.Add(item);

            item = new RichLabelItem();
            item.Name = "AdjustPriceReson";
            item.Dock = ContentItemDockStyle.Right;
            item.LabelType = RichLabelType.ForeColor;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new System.Drawing.Font(dg.Font.FontFamily, 10F, FontStyle.Bold);
            item.BorderColor = item.SelectedBorderColor = Color.Red;
            item.Radius = 6;
            item.ForeColor = item.SelectedForeColor = Color.White;
            item.BackColor = item.SelectedBackColor = Color.Red;
            // No display member: the tag's text and colours are set for each row by
            // GetAdjustPriceText.
            item.DisplayMember = "";
            item.IsFillLine = false;
            item.OffsetX = -5;
            item.OffsetY = 1;
            item.TextOffsetX = 1;
            item.IsDefaultContent = false;
            _col.Items.Add(item);
        }

        /// <summary>
        /// 获取CrossColumns中单元格内容项数据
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
        object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item, object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
        {
            // Items are chosen by Name: "ItemName", "AdjustPriceReson", and any other name (the
            // unnamed attachment item) for the attachment summary.
            SaleItemData data = _rowData as SaleItemData;
            string content = "";
            bool bNoAttch = data.AttachPropertyItemList == null || data.AttachPropertyItemList.Count == 0;
            switch (_item.Name)
            {
                case "ItemName":
                    content = _defaultData.ToString();
                    // The item object is shared by all rows, so its offset is set on every call: 6
                    // when the dish has no attachments and the name uses one line, otherwise 0.
                    _item.OffsetY = bNoAttch && _defaultRowCount == 1 ? 6 : 0;
                    break;
                case "AdjustPriceReson":
                    content = GetAdjustPriceText(_item, data);
                    break;
                default:
                    content = SaleOrderTool.GetAttachPropertySummary(data.AttachPropertyItemList);
                    break;
            }
            return content;
        }

        /// <summary>
        /// 当item无数据时，获取默认数据
        /// </summary>
        /// <param name="_rowData"></param>
        /// <param name="_e"></param>
        /// <param name="_defaultValue"></param>
        /// <returns></returns>
        object GetDefaultCellContent(object _rowData, DataGridViewCellPaintingEventArgs _e, object _defaultValue)
        {
            // Only SaleAmount is replaced; every other column returns the value it was given.
            SaleItemData item = _rowData as SaleItemData;
            DataGridViewColumn col = dg.Columns[_e.ColumnIndex];

            object content = _defaultValue;
            bool bNoAttch = item.AttachPropertyItemList == null || item.AttachPropertyItemList.Count == 0;
            switch (col.Name)
            {
                case "SaleAmount":
                    // Row subtotal is the real amount plus attachment and child amounts; e.g. 25 +
                    // 2 + 0 + 0 gives "27.00".
                    content = (item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount).ToString("0.00");
                    break;
            }
            return content;
        }

        /// <summary>
        /// Only the SaleAmount footer ever returns text; the other listed members return an empty
        /// string.
        /// </summary>
        string GetCellFooterContent(object _data, string _defaultText, object _cfg, DataGridViewCellPaintingEventArgs e)
        {
            SaleItemData data = _data as SaleItemData;
            CellFooterData cfg = _cfg as CellFooterData;
            string content = "";
            switch (cfg.DisplayMember)
            {
                case "OriginalAmount":
                    break;
                case "AttachAmount":
                    break;
                case "SaleQuantity":
                    break;
                case "SaleAmount":
                    // The footer is blank when OriginalRealAmount equals SaleRealAmount; otherwise
                    // it sums the original amounts. With OriginalRealAmount 30, SaleRealAmount 25
                    // and original attachments 2, the footer shows a struck "32.00" above the
                    // cell's "27.00".
                    content = data.OriginalRealAmount == data.SaleRealAmount
                                    ? ""
                                    : (data.OriginalRealAmount + data.OriginalAttcahAmount + data.OriginalChildAttcahAmount + data.OriginalChildddPriceAmount).ToString("0.00");
                    break;
            }
            return content;
        }

        string GetAdjustPriceText(RichLabelItem _item, object _rowData)
        {
            SaleItemData data = _rowData as SaleItemData;
            // Starts from the item's own reason text; four known reasons replace it with a
            // one-character tag and colour the shared item's background and border, with selected
            // colours kept equal so the tag looks the same on a selected row.
            string content = data.DiscountReasonText;
            DiscountReason reason = data.DiscountReason;
            switch (reason)
            {
                case DiscountReason.DiscountSalePrice:
                    content = "折";
                    _item.BackColor =
                    _item.BorderColor = Color.Green;
                    _item.SelectedBackColor = _item.SelectedBorderColor = _item.BackColor;
                    break;
                case DiscountReason.MemberdishesReduce:
                    content = "会";
                    _item.BackColor =
                    _item.BorderColor = Color.Orange;
                    _item.SelectedBackColor = _item.SelectedBorderColor = _item.BackColor;
                    break;
                case DiscountReason.DiscountSales:
                    content = "促";
                    _item.BackColor =
                    _item.BorderColor = Color.FromArgb(255, 0, 0);
                    _item.SelectedBackColor = _item.SelectedBorderColor = _item.BackColor;
                    break;
                case DiscountReason.GiveFavore:
                    content = "赠";
                    _item.BackColor =
                    _item.BorderColor = Color.FromArgb(255, 0, 0);
                    _item.SelectedBackColor = _item.SelectedBorderColor = _item.BackColor;
                    break;
            }

            return content;
        }

        #endregion
        /// <summary>
        /// 删除订单
        /// </summary>
        void DeleteOrder()
        {
            // The parent's order list performs the delete; this control's buttons are refreshed
            // afterwards.
            mainForm.orderList.DeleteOrder();
            SetEnabled();
        }

        /// <summary>
        /// 取消
        /// </summary>
        void Cancel()
        {
            // Closing the parent form is all cancel does; this control changes no data.
            mainForm.Close();
        }

        /// <summary>
        /// 确认
        /// </summary>
        void Confirm()
        {
            // Confirmation is handled entirely by the parent form.
            mainForm.Confirm();
        }
        #endregion

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnConfirm;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnCancel;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDeleteOrder;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPrevious;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnNext;
        private System.Windows.Forms.Panel bannerWork;
        /// <summary>
        /// The order grid; it is public, unlike the other controls.
        /// </summary>
        public Microsoft.WinControls.Default.DataGrid.DataGridViewEx dg;
        private System.Windows.Forms.Panel pnlButtons1;
        private Microsoft.WinControls.LineSpeator lineBottom;
        private System.Windows.Forms.Panel bannerBottom;
        private System.Windows.Forms.Label txtDiscountAmount;
        private System.Windows.Forms.Label lblDiscountAmount;
        private System.Windows.Forms.Panel bannerTop;
        private System.Windows.Forms.Label lblFlowCardNo;
        private System.Windows.Forms.Label txtOperator;
        private System.Windows.Forms.Label lblMember;
        private System.Windows.Forms.Label lblOperator;
        private System.Windows.Forms.Label txtMember;
        private System.Windows.Forms.Panel bannerSummary;
        private Microsoft.WinControls.LineSpeator sp;
        private System.Windows.Forms.Label lblMemo;
        private Microsoft.WinControls.Base.SysLabel txtMemo;
        private System.Windows.Forms.Panel pnlAmount;
        private System.Windows.Forms.Label lblQuantityPrefix;
        private System.Windows.Forms.Label txtQuantity;
        private System.Windows.Forms.Label lblQuantityTail;
        private System.Windows.Forms.Label lblAmount;
        private System.Windows.Forms.Label txtOriginalAmount;
        private System.Windows.Forms.Panel pnlPager;
        private System.Windows.Forms.Label txtCustormeCount;
        private System.Windows.Forms.Label lblCustormeCount;

        /// <summary>
        /// Disposes the designer component container along with the control.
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
        /// Designer layout: a top banner with card number, guest count and operator, the grid, a
        /// summary banner with count, totals and memo, and a bottom bar whose five buttons all go
        /// to buttons_click.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters gridListViewItemParameters1 = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Common.ListTreeViewConfig listTreeViewConfig1 = new Microsoft.WinControls.Common.ListTreeViewConfig();
            Microsoft.WinControls.Common.MarkSign markSign1 = new Microsoft.WinControls.Common.MarkSign();
            Microsoft.WinControls.Base.BorderParameters borderParameters1 = new Microsoft.WinControls.Base.BorderParameters();
            this.pnlButtons1 = new System.Windows.Forms.Panel();
            this.btnDeleteOrder = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnCancel = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnConfirm = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnPrevious = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnNext = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.bannerWork = new System.Windows.Forms.Panel();
            this.dg = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.bannerTop = new System.Windows.Forms.Panel();
            this.txtMember = new System.Windows.Forms.Label();
            this.lblFlowCardNo = new System.Windows.Forms.Label();
            this.txtOperator = new System.Windows.Forms.Label();
            this.lblMember = new System.Windows.Forms.Label();
            this.txtCustormeCount = new System.Windows.Forms.Label();
            this.lblCustormeCount = new System.Windows.Forms.Label();
            this.lblOperator = new System.Windows.Forms.Label();
            this.bannerSummary = new System.Windows.Forms.Panel();
            this.pnlPager = new System.Windows.Forms.Panel();
            this.lblQuantityTail = new System.Windows.Forms.Label();
            this.txtQuantity = new System.Windows.Forms.Label();
            this.lblQuantityPrefix = new System.Windows.Forms.Label();
            this.txtMemo = new Microsoft.WinControls.Base.SysLabel();
            this.pnlAmount = new System.Windows.Forms.Panel();
            this.txtDiscountAmount = new System.Windows.Forms.Label();
            this.lblAmount = new System.Windows.Forms.Label();
            this.txtOriginalAmount = new System.Windows.Forms.Label();
            this.lblDiscountAmount = new System.Windows.Forms.Label();
            this.lblMemo = new System.Windows.Forms.Label();
            this.sp = new Microsoft.WinControls.LineSpeator();
            this.lineBottom = new Microsoft.WinControls.LineSpeator();
            this.bannerBottom = new System.Windows.Forms.Panel();
            this.pnlButtons1.SuspendLayout();
            this.bannerWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.bannerTop.SuspendLayout();
            this.bannerSummary.SuspendLayout();
            this.pnlPager.SuspendLayout();
            this.pnlAmount.SuspendLayout();
            this.bannerBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtons1
            // 
            this.pnlButtons1.Controls.Add(this.btnDeleteOrder);
            this.pnlButtons1.Controls.Add(this.btnCancel);
            this.pnlButtons1.Controls.Add(this.btnConfirm);
            this.pnlButtons1.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlButtons1.Location = new System.Drawing.Point(462, 2);
            this.pnlButtons1.Name = "pnlButtons1";
            this.pnlButtons1.Size = new System.Drawing.Size(371, 64);
            this.pnlButtons1.TabIndex = 160;
            // 
            // btnDeleteOrder
            // 
            this.btnDeleteOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteOrder.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteOrder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnDeleteOrder.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnDeleteOrder.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnDeleteOrder.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnDeleteOrder.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnDeleteOrder.CornerTip.Height = 20;
            this.btnDeleteOrder.CornerTip.MinValue = 99;
            this.btnDeleteOrder.CornerTip.OffsetY = 0;
            this.btnDeleteOrder.CornerTip.OffseX = 0;
            this.btnDeleteOrder.CornerTip.Value = 0;
            this.btnDeleteOrder.CornerTip.Width = 25;
            this.btnDeleteOrder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDeleteOrder.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnDeleteOrder.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnDeleteOrder.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnDeleteOrder.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteOrder.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnDeleteOrder.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnDeleteOrder.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnDeleteOrder.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDeleteOrder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnDeleteOrder.IgnoreFocused = false;
            this.btnDeleteOrder.IgnoreMouseOver = true;
            this.btnDeleteOrder.IgnoreMouseOverOffset = false;
            this.btnDeleteOrder.Image = null;
            this.btnDeleteOrder.ImageGrayLevelWhenDisable = 60;
            this.btnDeleteOrder.ImageOffsetX = 6;
            this.btnDeleteOrder.ImageOffsetY = 3;
            this.btnDeleteOrder.IsAloneLayoutImage = false;
            this.btnDeleteOrder.IsCallMouseDownWhenEnter = true;
            this.btnDeleteOrder.IsHideVriticalBorder = false;
            this.btnDeleteOrder.IsIgnoreBrushBorder = false;
            this.btnDeleteOrder.IsIgnoreEnter = false;
            this.btnDeleteOrder.IsProcessImageWhenDisable = true;
            this.btnDeleteOrder.IsProcessTransparentBackground = true;
            this.btnDeleteOrder.IsShowTip = false;
            this.btnDeleteOrder.Location = new System.Drawing.Point(133, 5);
            this.btnDeleteOrder.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnDeleteOrder.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnDeleteOrder.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnDeleteOrder.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnDeleteOrder.Name = "btnDeleteOrder";
            this.btnDeleteOrder.Radius = 8;
            this.btnDeleteOrder.Size = new System.Drawing.Size(113, 53);
            this.btnDeleteOrder.TabIndex = 155;
            this.btnDeleteOrder.Text = "删除订单F1";
            this.btnDeleteOrder.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDeleteOrder.TextOffsetX = 0;
            this.btnDeleteOrder.TextOffsetY = 1;
            this.btnDeleteOrder.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnDeleteOrder.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnDeleteOrder.Tip.Count = 0;
            this.btnDeleteOrder.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnDeleteOrder.Tip.ForeColor = System.Drawing.Color.White;
            this.btnDeleteOrder.Tip.OffsetY = 0;
            this.btnDeleteOrder.Tip.OffseX = 0;
            this.btnDeleteOrder.Tip.Radius = 8;
            this.btnDeleteOrder.UseVisualStyleBackColor = false;
            this.btnDeleteOrder.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnCancel.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnCancel.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnCancel.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnCancel.CornerTip.Height = 20;
            this.btnCancel.CornerTip.MinValue = 99;
            this.btnCancel.CornerTip.OffsetY = 0;
            this.btnCancel.CornerTip.OffseX = 0;
            this.btnCancel.CornerTip.Value = 0;
            this.btnCancel.CornerTip.Width = 25;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnCancel.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnCancel.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnCancel.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnCancel.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnCancel.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnCancel.IgnoreFocused = false;
            this.btnCancel.IgnoreMouseOver = true;
            this.btnCancel.IgnoreMouseOverOffset = false;
            this.btnCancel.Image = null;
            this.btnCancel.ImageGrayLevelWhenDisable = 60;
            this.btnCancel.ImageOffsetX = 6;
            this.btnCancel.ImageOffsetY = 3;
            this.btnCancel.IsAloneLayoutImage = false;
            this.btnCancel.IsCallMouseDownWhenEnter = true;
            this.btnCancel.IsHideVriticalBorder = false;
            this.btnCancel.IsIgnoreBrushBorder = false;
            this.btnCancel.IsIgnoreEnter = false;
            this.btnCancel.IsProcessImageWhenDisable = true;
            this.btnCancel.IsProcessTransparentBackground = true;
            this.btnCancel.IsShowTip = false;
            this.btnCancel.Location = new System.Drawing.Point(14, 5);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnCancel.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnCancel.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnCancel.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Radius = 8;
            this.btnCancel.Size = new System.Drawing.Size(113, 53);
            this.btnCancel.TabIndex = 154;
            this.btnCancel.Text = "返回Esc";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCancel.TextOffsetX = 0;
            this.btnCancel.TextOffsetY = 1;
            this.btnCancel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnCancel.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnCancel.Tip.Count = 0;
            this.btnCancel.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnCancel.Tip.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Tip.OffsetY = 0;
            this.btnCancel.Tip.OffseX = 0;
            this.btnCancel.Tip.Radius = 8;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfirm.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnConfirm.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnConfirm.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnConfirm.CornerTip.Height = 20;
            this.btnConfirm.CornerTip.MinValue = 99;
            this.btnConfirm.CornerTip.OffsetY = 0;
            this.btnConfirm.CornerTip.OffseX = 0;
            this.btnConfirm.CornerTip.Value = 0;
            this.btnConfirm.CornerTip.Width = 25;
            this.btnConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfirm.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnConfirm.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnConfirm.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnConfirm.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirm.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnConfirm.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConfirm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnConfirm.IgnoreFocused = false;
            this.btnConfirm.IgnoreMouseOver = true;
            this.btnConfirm.IgnoreMouseOverOffset = false;
            this.btnConfirm.Image = null;
            this.btnConfirm.ImageGrayLevelWhenDisable = 60;
            this.btnConfirm.ImageOffsetX = 6;
            this.btnConfirm.ImageOffsetY = 3;
            this.btnConfirm.IsAloneLayoutImage = false;
            this.btnConfirm.IsCallMouseDownWhenEnter = true;
            this.btnConfirm.IsHideVriticalBorder = false;
            this.btnConfirm.IsIgnoreBrushBorder = false;
            this.btnConfirm.IsIgnoreEnter = false;
            this.btnConfirm.IsProcessImageWhenDisable = true;
            this.btnConfirm.IsProcessTransparentBackground = true;
            this.btnConfirm.IsShowTip = false;
            this.btnConfirm.Location = new System.Drawing.Point(252, 5);
            this.btnConfirm.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnConfirm.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Radius = 8;
            this.btnConfirm.Size = new System.Drawing.Size(113, 53);
            this.btnConfirm.TabIndex = 153;
            this.btnConfirm.Text = "确认Enter";
            this.btnConfirm.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnConfirm.TextOffsetX = 0;
            this.btnConfirm.TextOffsetY = 1;
            this.btnConfirm.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnConfirm.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnConfirm.Tip.Count = 0;
            this.btnConfirm.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnConfirm.Tip.ForeColor = System.Drawing.Color.White;
            this.btnConfirm.Tip.OffsetY = 0;
            this.btnConfirm.Tip.OffseX = 0;
            this.btnConfirm.Tip.Radius = 8;
            this.btnConfirm.UseVisualStyleBackColor = false;
            this.btnConfirm.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrevious.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnPrevious.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnPrevious.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnPrevious.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnPrevious.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnPrevious.CornerTip.Height = 20;
            this.btnPrevious.CornerTip.MinValue = 99;
            this.btnPrevious.CornerTip.OffsetY = 0;
            this.btnPrevious.CornerTip.OffseX = 0;
            this.btnPrevious.CornerTip.Value = 0;
            this.btnPrevious.CornerTip.Width = 25;
            this.btnPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrevious.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnPrevious.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnPrevious.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnPrevious.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnPrevious.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnPrevious.FocusForeColor = System.Drawing.Color.Silver;
            this.btnPrevious.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrevious.ForeColor = System.Drawing.Color.White;
            this.btnPrevious.IgnoreFocused = false;
            this.btnPrevious.IgnoreMouseOver = true;
            this.btnPrevious.IgnoreMouseOverOffset = false;
            this.btnPrevious.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.arrow_s0_up;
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
            this.btnPrevious.Location = new System.Drawing.Point(13, 11);
            this.btnPrevious.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnPrevious.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnPrevious.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnPrevious.MouseOverForeColor = System.Drawing.Color.White;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Radius = 8;
            this.btnPrevious.Size = new System.Drawing.Size(82, 44);
            this.btnPrevious.TabIndex = 158;
            this.btnPrevious.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPrevious.TextOffsetX = 0;
            this.btnPrevious.TextOffsetY = 1;
            this.btnPrevious.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnPrevious.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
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
            this.btnNext.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnNext.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnNext.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnNext.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnNext.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnNext.CornerTip.Height = 20;
            this.btnNext.CornerTip.MinValue = 99;
            this.btnNext.CornerTip.OffsetY = 0;
            this.btnNext.CornerTip.OffseX = 0;
            this.btnNext.CornerTip.Value = 0;
            this.btnNext.CornerTip.Width = 25;
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnNext.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnNext.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnNext.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnNext.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnNext.FocusForeColor = System.Drawing.Color.Silver;
            this.btnNext.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.ForeColor = System.Drawing.Color.White;
            this.btnNext.IgnoreFocused = false;
            this.btnNext.IgnoreMouseOver = true;
            this.btnNext.IgnoreMouseOverOffset = false;
            this.btnNext.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.arrow_s0_down;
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
            this.btnNext.Location = new System.Drawing.Point(101, 11);
            this.btnNext.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnNext.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnNext.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnNext.MouseOverForeColor = System.Drawing.Color.White;
            this.btnNext.Name = "btnNext";
            this.btnNext.Radius = 8;
            this.btnNext.Size = new System.Drawing.Size(82, 44);
            this.btnNext.TabIndex = 159;
            this.btnNext.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnNext.TextOffsetX = 2;
            this.btnNext.TextOffsetY = 1;
            this.btnNext.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnNext.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnNext.Tip.Count = 0;
            this.btnNext.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnNext.Tip.ForeColor = System.Drawing.Color.White;
            this.btnNext.Tip.OffsetY = 0;
            this.btnNext.Tip.OffseX = 0;
            this.btnNext.Tip.Radius = 8;
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.buttons_click);
            // 
            // bannerWork
            // 
            this.bannerWork.Controls.Add(this.dg);
            this.bannerWork.Controls.Add(this.bannerTop);
            this.bannerWork.Controls.Add(this.bannerSummary);
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerWork.Location = new System.Drawing.Point(0, 0);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Size = new System.Drawing.Size(833, 463);
            this.bannerWork.TabIndex = 157;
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
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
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
            this.dg.Location = new System.Drawing.Point(0, 50);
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
            this.dg.Size = new System.Drawing.Size(833, 353);
            this.dg.SuppressKeyPress = false;
            this.dg.SuspendFirstVisibleIndex = 0;
            this.dg.TabIndex = 3;
            this.dg.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            listTreeViewConfig1.ChildListName = null;
            listTreeViewConfig1.CollapsedValue = null;
            listTreeViewConfig1.EcIconPropertyName = null;
            listTreeViewConfig1.ExpandedValue = null;
            listTreeViewConfig1.Indent = 12;
            markSign1.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            markSign1.OffstX = 14;
            markSign1.OffstY = 3;
            markSign1.Size = new System.Drawing.Size(9, 9);
            markSign1.Type = Microsoft.WinControls.Common.MarkSignType.Triangle;
            listTreeViewConfig1.MarkSign = markSign1;
            listTreeViewConfig1.ParentPropertyName = null;
            listTreeViewConfig1.RowSpanPropertyName = null;
            listTreeViewConfig1.StatusPropertyName = null;
            this.dg.TreeConfig = listTreeViewConfig1;
            this.dg.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.Default;
            this.dg.VirtualMode = true;
            this.dg.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dg_cellFormatting);
            this.dg.Click += new System.EventHandler(this.buttons_click);
            // 
            // bannerTop
            // 
            this.bannerTop.Controls.Add(this.txtMember);
            this.bannerTop.Controls.Add(this.lblFlowCardNo);
            this.bannerTop.Controls.Add(this.txtOperator);
            this.bannerTop.Controls.Add(this.lblMember);
            this.bannerTop.Controls.Add(this.txtCustormeCount);
            this.bannerTop.Controls.Add(this.lblCustormeCount);
            this.bannerTop.Controls.Add(this.lblOperator);
            this.bannerTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerTop.Location = new System.Drawing.Point(0, 0);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Size = new System.Drawing.Size(833, 50);
            this.bannerTop.TabIndex = 157;
            // 
            // txtMember
            // 
            this.txtMember.AutoSize = true;
            this.txtMember.BackColor = System.Drawing.Color.Transparent;
            this.txtMember.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMember.Location = new System.Drawing.Point(711, 13);
            this.txtMember.Name = "txtMember";
            this.txtMember.Size = new System.Drawing.Size(31, 21);
            this.txtMember.TabIndex = 1;
            this.txtMember.Text = "***";
            this.txtMember.Visible = false;
            // 
            // lblFlowCardNo
            // 
            this.lblFlowCardNo.AutoSize = true;
            this.lblFlowCardNo.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.lblFlowCardNo.ForeColor = System.Drawing.Color.Red;
            this.lblFlowCardNo.Location = new System.Drawing.Point(21, 11);
            this.lblFlowCardNo.Name = "lblFlowCardNo";
            this.lblFlowCardNo.Size = new System.Drawing.Size(112, 27);
            this.lblFlowCardNo.TabIndex = 3;
            this.lblFlowCardNo.Text = "桌牌号：无";
            // 
            // txtOperator
            // 
            this.txtOperator.AutoSize = true;
            this.txtOperator.BackColor = System.Drawing.Color.Transparent;
            this.txtOperator.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtOperator.Location = new System.Drawing.Point(404, 14);
            this.txtOperator.Name = "txtOperator";
            this.txtOperator.Size = new System.Drawing.Size(31, 21);
            this.txtOperator.TabIndex = 11;
            this.txtOperator.Text = "***";
            // 
            // lblMember
            // 
            this.lblMember.AutoSize = true;
            this.lblMember.BackColor = System.Drawing.Color.Transparent;
            this.lblMember.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMember.Location = new System.Drawing.Point(662, 13);
            this.lblMember.Name = "lblMember";
            this.lblMember.Size = new System.Drawing.Size(46, 21);
            this.lblMember.TabIndex = 0;
            this.lblMember.Text = "会员:";
            this.lblMember.Visible = false;
            // 
            // txtCustormeCount
            // 
            this.txtCustormeCount.AutoSize = true;
            this.txtCustormeCount.BackColor = System.Drawing.Color.Transparent;
            this.txtCustormeCount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCustormeCount.Location = new System.Drawing.Point(238, 14);
            this.txtCustormeCount.Name = "txtCustormeCount";
            this.txtCustormeCount.Size = new System.Drawing.Size(19, 21);
            this.txtCustormeCount.TabIndex = 5;
            this.txtCustormeCount.Text = "0";
            // 
            // lblCustormeCount
            // 
            this.lblCustormeCount.AutoSize = true;
            this.lblCustormeCount.BackColor = System.Drawing.Color.Transparent;
            this.lblCustormeCount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCustormeCount.Location = new System.Drawing.Point(192, 14);
            this.lblCustormeCount.Name = "lblCustormeCount";
            this.lblCustormeCount.Size = new System.Drawing.Size(46, 21);
            this.lblCustormeCount.TabIndex = 4;
            this.lblCustormeCount.Text = "人数:";
            // 
            // lblOperator
            // 
            this.lblOperator.AutoSize = true;
            this.lblOperator.BackColor = System.Drawing.Color.Transparent;
            this.lblOperator.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOperator.Location = new System.Drawing.Point(344, 14);
            this.lblOperator.Name = "lblOperator";
            this.lblOperator.Size = new System.Drawing.Size(62, 21);
            this.lblOperator.TabIndex = 10;
            this.lblOperator.Text = "服务员:";
            // 
            // bannerSummary
            // 
            this.bannerSummary.Controls.Add(this.pnlPager);
            this.bannerSummary.Controls.Add(this.txtMemo);
            this.bannerSummary.Controls.Add(this.pnlAmount);
            this.bannerSummary.Controls.Add(this.lblMemo);
            this.bannerSummary.Controls.Add(this.sp);
            this.bannerSummary.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bannerSummary.Location = new System.Drawing.Point(0, 403);
            this.bannerSummary.Name = "bannerSummary";
            this.bannerSummary.Size = new System.Drawing.Size(833, 60);
            this.bannerSummary.TabIndex = 158;
            // 
            // pnlPager
            // 
            this.pnlPager.Controls.Add(this.lblQuantityTail);
            this.pnlPager.Controls.Add(this.txtQuantity);
            this.pnlPager.Controls.Add(this.lblQuantityPrefix);
            this.pnlPager.Location = new System.Drawing.Point(10, 2);
            this.pnlPager.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPager.Name = "pnlPager";
            this.pnlPager.Size = new System.Drawing.Size(142, 32);
            this.pnlPager.TabIndex = 162;
            // 
            // lblQuantityTail
            // 
            this.lblQuantityTail.AutoSize = true;
            this.lblQuantityTail.BackColor = System.Drawing.Color.Transparent;
            this.lblQuantityTail.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblQuantityTail.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblQuantityTail.ForeColor = System.Drawing.Color.Black;
            this.lblQuantityTail.Location = new System.Drawing.Point(45, 0);
            this.lblQuantityTail.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.lblQuantityTail.Name = "lblQuantityTail";
            this.lblQuantityTail.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.lblQuantityTail.Size = new System.Drawing.Size(26, 27);
            this.lblQuantityTail.TabIndex = 25;
            this.lblQuantityTail.Text = "份";
            // 
            // txtQuantity
            // 
            this.txtQuantity.AutoSize = true;
            this.txtQuantity.BackColor = System.Drawing.Color.Transparent;
            this.txtQuantity.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtQuantity.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtQuantity.ForeColor = System.Drawing.Color.Black;
            this.txtQuantity.Location = new System.Drawing.Point(26, 0);
            this.txtQuantity.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.txtQuantity.Name = "txtQuantity";
            this.txtQuantity.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.txtQuantity.Size = new System.Drawing.Size(19, 27);
            this.txtQuantity.TabIndex = 24;
            this.txtQuantity.Text = "0";
            // 
            // lblQuantityPrefix
            // 
            this.lblQuantityPrefix.AutoSize = true;
            this.lblQuantityPrefix.BackColor = System.Drawing.Color.Transparent;
            this.lblQuantityPrefix.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblQuantityPrefix.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblQuantityPrefix.ForeColor = System.Drawing.Color.Black;
            this.lblQuantityPrefix.Location = new System.Drawing.Point(0, 0);
            this.lblQuantityPrefix.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.lblQuantityPrefix.Name = "lblQuantityPrefix";
            this.lblQuantityPrefix.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.lblQuantityPrefix.Size = new System.Drawing.Size(26, 27);
            this.lblQuantityPrefix.TabIndex = 23;
            this.lblQuantityPrefix.Text = "共";
            // 
            // txtMemo
            // 
            this.txtMemo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMemo.BackColor = System.Drawing.Color.Transparent;
            borderParameters1.BackColor = System.Drawing.Color.White;
            borderParameters1.Color = System.Drawing.Color.Silver;
            borderParameters1.Height = 0;
            borderParameters1.OffsetX = 0;
            borderParameters1.OffsetY = 0;
            borderParameters1.Radius = 8;
            borderParameters1.Visible = false;
            borderParameters1.Width = 0;
            this.txtMemo.BorderParameters = borderParameters1;
            this.txtMemo.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtMemo.ForeColor = System.Drawing.Color.Black;
            this.txtMemo.Format = null;
            this.txtMemo.Index = 0;
            this.txtMemo.IsCanMoveForm = true;
            this.txtMemo.Location = new System.Drawing.Point(65, 37);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(765, 23);
            this.txtMemo.TabIndex = 161;
            this.txtMemo.Text = "无";
            this.txtMemo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtMemo.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // pnlAmount
            // 
            this.pnlAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlAmount.Controls.Add(this.txtDiscountAmount);
            this.pnlAmount.Controls.Add(this.lblAmount);
            this.pnlAmount.Controls.Add(this.txtOriginalAmount);
            this.pnlAmount.Controls.Add(this.lblDiscountAmount);
            this.pnlAmount.Location = new System.Drawing.Point(366, 2);
            this.pnlAmount.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAmount.Name = "pnlAmount";
            this.pnlAmount.Size = new System.Drawing.Size(467, 32);
            this.pnlAmount.TabIndex = 160;
            // 
            // txtDiscountAmount
            // 
            this.txtDiscountAmount.AutoSize = true;
            this.txtDiscountAmount.BackColor = System.Drawing.Color.Transparent;
            this.txtDiscountAmount.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtDiscountAmount.ForeColor = System.Drawing.Color.Green;
            this.txtDiscountAmount.Location = new System.Drawing.Point(193, 6);
            this.txtDiscountAmount.Name = "txtDiscountAmount";
            this.txtDiscountAmount.Size = new System.Drawing.Size(41, 21);
            this.txtDiscountAmount.TabIndex = 15;
            this.txtDiscountAmount.Text = "0.00";
            // 
            // lblAmount
            // 
            this.lblAmount.AutoSize = true;
            this.lblAmount.BackColor = System.Drawing.Color.Transparent;
            this.lblAmount.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblAmount.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAmount.ForeColor = System.Drawing.Color.Red;
            this.lblAmount.Location = new System.Drawing.Point(335, 0);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.lblAmount.Size = new System.Drawing.Size(75, 31);
            this.lblAmount.TabIndex = 21;
            this.lblAmount.Text = "合计：";
            // 
            // txtOriginalAmount
            // 
            this.txtOriginalAmount.AutoSize = true;
            this.txtOriginalAmount.BackColor = System.Drawing.Color.Transparent;
            this.txtOriginalAmount.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtOriginalAmount.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtOriginalAmount.ForeColor = System.Drawing.Color.Red;
            this.txtOriginalAmount.Location = new System.Drawing.Point(410, 0);
            this.txtOriginalAmount.Name = "txtOriginalAmount";
            this.txtOriginalAmount.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.txtOriginalAmount.Size = new System.Drawing.Size(57, 31);
            this.txtOriginalAmount.TabIndex = 22;
            this.txtOriginalAmount.Text = "0.00";
            // 
            // lblDiscountAmount
            // 
            this.lblDiscountAmount.AutoSize = true;
            this.lblDiscountAmount.BackColor = System.Drawing.Color.Transparent;
            this.lblDiscountAmount.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblDiscountAmount.ForeColor = System.Drawing.Color.Green;
            this.lblDiscountAmount.Location = new System.Drawing.Point(128, 6);
            this.lblDiscountAmount.Name = "lblDiscountAmount";
            this.lblDiscountAmount.Size = new System.Drawing.Size(74, 21);
            this.lblDiscountAmount.TabIndex = 13;
            this.lblDiscountAmount.Text = "优惠额：";
            // 
            // lblMemo
            // 
            this.lblMemo.AutoSize = true;
            this.lblMemo.BackColor = System.Drawing.Color.Transparent;
            this.lblMemo.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblMemo.ForeColor = System.Drawing.Color.Black;
            this.lblMemo.Location = new System.Drawing.Point(9, 38);
            this.lblMemo.Name = "lblMemo";
            this.lblMemo.Size = new System.Drawing.Size(58, 21);
            this.lblMemo.TabIndex = 158;
            this.lblMemo.Text = "备注：";
            // 
            // sp
            // 
            this.sp.Direction = Microsoft.WinControls.SplitLineDirection.Horizontal;
            this.sp.Dock = System.Windows.Forms.DockStyle.Top;
            this.sp.LineColorA = System.Drawing.Color.Silver;
            this.sp.LineColorB = System.Drawing.Color.White;
            this.sp.LinePattern = null;
            this.sp.Location = new System.Drawing.Point(0, 0);
            this.sp.Margin = new System.Windows.Forms.Padding(4);
            this.sp.Name = "sp";
            this.sp.OffsetLength = 0;
            this.sp.ShadowColor = System.Drawing.Color.Empty;
            this.sp.ShadowType = Microsoft.WinControls.SplitShadowType.None;
            this.sp.ShadowWidth = 0;
            this.sp.Size = new System.Drawing.Size(833, 2);
            this.sp.TabIndex = 157;
            // 
            // lineBottom
            // 
            this.lineBottom.Direction = Microsoft.WinControls.SplitLineDirection.Horizontal;
            this.lineBottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.lineBottom.LineColorA = System.Drawing.Color.Silver;
            this.lineBottom.LineColorB = System.Drawing.Color.White;
            this.lineBottom.LinePattern = null;
            this.lineBottom.Location = new System.Drawing.Point(0, 0);
            this.lineBottom.Margin = new System.Windows.Forms.Padding(4);
            this.lineBottom.Name = "lineBottom";
            this.lineBottom.OffsetLength = 0;
            this.lineBottom.ShadowColor = System.Drawing.Color.Empty;
            this.lineBottom.ShadowType = Microsoft.WinControls.SplitShadowType.None;
            this.lineBottom.ShadowWidth = 0;
            this.lineBottom.Size = new System.Drawing.Size(833, 2);
            this.lineBottom.TabIndex = 157;
            // 
            // bannerBottom
            // 
            this.bannerBottom.Controls.Add(this.pnlButtons1);
            this.bannerBottom.Controls.Add(this.btnPrevious);
            this.bannerBottom.Controls.Add(this.btnNext);
            this.bannerBottom.Controls.Add(this.lineBottom);
            this.bannerBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bannerBottom.Location = new System.Drawing.Point(0, 463);
            this.bannerBottom.Name = "bannerBottom";
            this.bannerBottom.Size = new System.Drawing.Size(833, 66);
            this.bannerBottom.TabIndex = 155;
            // 
            // Detail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bannerWork);
            this.Controls.Add(this.bannerBottom);
            this.Name = "Detail";
            this.Size = new System.Drawing.Size(833, 529);
            this.pnlButtons1.ResumeLayout(false);
            this.bannerWork.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.bannerTop.ResumeLayout(false);
            this.bannerTop.PerformLayout();
            this.bannerSummary.ResumeLayout(false);
            this.bannerSummary.PerformLayout();
            this.pnlPager.ResumeLayout(false);
            this.pnlPager.PerformLayout();
            this.pnlAmount.ResumeLayout(false);
            this.pnlAmount.PerformLayout();
            this.bannerBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
