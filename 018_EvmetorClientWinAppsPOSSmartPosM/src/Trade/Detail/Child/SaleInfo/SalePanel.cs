/*
 * Shows a sale order's items in a tree-style grid, with package parents above their child items
 * and a summary panel below. In refund mode it lets the cashier choose how many of each item to
 * return, then builds a return order from those choices. OnLoad creates the summary panel and grid
 * layout; ShowData then works out each item's returnable quantity, links children to parents
 * through Owner, binds the list and resizes the panel to fit. While painting, the grid asks
 * GetCellItemContent and GetDefaultCellContent for each cell's text and dg_cellFormatting for its
 * colours, and all three branch on whether the row has an Owner. The stepper buttons route through
 * dg_afterButtonClick to AddQuantity and SubQuantity, which change ReturnAbleQty on the bound
 * items; GetReturnData later reads those same values and rewrites the items as negative return
 * lines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.ListView;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.Detail.Child.SaleInfo
{
    /// <summary>
    /// User control that hosts the item grid in bannerWork and the SummaryPanel in bannerBottom. It
    /// must finish OnLoad before ShowData or SetEnabled is called, because the summary panel only
    /// exists after InitFace has run.
    /// </summary>
    public class SalePanel : UserControl
    {
        /// <summary>
        /// Owning detail form. The summary panel is built from it, and ResetFace reads its refund
        /// flag.
        /// </summary>
        private FrmDetail mainForm;
        /// <summary>
        /// Created in InitFace, so it is null until the control has loaded.
        /// </summary>
        private SummaryPanel summary;
        /// <summary>
        /// Dark grey used for top-level rows. dg_cellFormatting, SetItemFace and the rich label
        /// items all share it, so top-level rows look the same whether the grid paints them or a
        /// label item does.
        /// </summary>
        private Color m_cellDefaultForeColor = Color.FromArgb(71, 71, 71);

        private System.ComponentModel.IContainer components;
        public Microsoft.WinControls.Default.DataGrid.DataGridViewEx dg;
        private Microsoft.WinControls.Default.PanelEx bannerBottom;
        private Microsoft.WinControls.Default.PanelEx bannerWork;
        private Microsoft.WinControls.LineSpeator spLine;

        /// <summary>
        /// Only stores the flag. The grid layout follows mainForm.IsRefundMode through ResetFace,
        /// not this property.
        /// </summary>
        public bool IsRefundMode { get { return m_isRefundMode; } set { this.m_isRefundMode = value; } }
 
        private bool m_isRefundMode;
        /// <summary>
        /// Set once SetGridStyle has run. It stops the CellFormatting handler from being attached a
        /// second time when ResetFace rebuilds the columns. The other grid callbacks are assigned
        /// with =, so they replace the old ones and do not stack.
        /// </summary>
        private bool m_isBinded;

        /// <summary>
        /// InitializeComponent builds the designer controls first, so the form reference is stored
        /// on a control whose children already exist.
        /// </summary>
        public SalePanel(FrmDetail _mainForm)
        {
            this.InitializeComponent();
            mainForm = _mainForm;
        }

        #region 事件定义

        public EventHandler ItemButtonClick;

        public EventHandler AfterBillChanged;

        #endregion

        #region UI事件

        /// <summary>
        /// 加载该控件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // InitFace must run before SetEnabled, because SetEnabled forwards to the summary
            // panel that InitFace creates.
            base.OnLoad(e);
            this.InitFace();
            this.SetEnabled();
        }

        /// <summary>
        /// 数据界面格式化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Index -1 marks a header row or column, which has no bound item to style.
            if (e.ColumnIndex == -1 || e.RowIndex == -1)
            {
                return;
            }

            DataGridView _dg = (DataGridView)this.dg;
            SaleItemData _saleItem = _dg.Rows[e.RowIndex].DataBoundItem as SaleItemData;

            // A row with an Owner is a child of a package row. It is drawn grey with a regular
            // font so it reads as part of its parent line.
            if (_saleItem != null && _saleItem.Owner != null)
            {
                e.CellStyle.Font = new Font(e.CellStyle.Font.FontFamily, e.CellStyle.Font.Size, FontStyle.Regular);
                e.CellStyle.ForeColor = e.CellStyle.SelectionForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                e.CellStyle.ForeColor = e.CellStyle.SelectionForeColor = m_cellDefaultForeColor;
            }
            
        }

        /// <summary>
        /// 销售数据界面按钮单击时响应
        /// </summary>
        /// <param name="_cell"></param>
        /// <param name="_button"></param>
        /// <param name="_lastIndex"></param>
        private void dg_afterButtonClick(DataGridViewCell _cell, Button _button, int _lastIndex)
        {
            // These names match the NumericSpinner button names given to the ReturnAbleQty stepper
            // in SetCellItems. Only that refund-mode stepper produces clicks that reach either
            // case.
            switch (_button.Name)
            {
                case "btnAdd":
                    this.AddQuantity();
                    break;
                case "btnSub":
                    this.SubQuantity();
                    break;
            }
        }

        /// <summary>
        /// 数据界面行变化后重新调整界面高度
        /// </summary>
        /// <param name="_tr"></param>
        /// <param name="e"></param>
        private void dg_afterEc(object _tr, EventArgs e)
        {
            // Expanding or collapsing a package changes how many rows are visible. Because the
            // grid has no scroll bars, the panel has to be resized to show them all.
            this.ResetHeight();
        }

        private void buttons_click(object sender, EventArgs e)
        {

        }

        #endregion

        #region 实现接口

        /// <summary>
        /// Rebuilds the grid columns for the current mode of the owning form. In refund mode the
        /// money column is dropped and the quantity becomes a stepper.
        /// </summary>
        public void ResetFace()
        {
            // SetGridStyle clears all columns and rebuilds them, so this can be called again each
            // time the mode changes.
            bool _isRefund = mainForm.IsRefundMode;
            this.SetGridStyle(_isRefund);
        }

        public void ShowData(SaleOrderData _orderData)
        {
            // First pass: the returnable quantity is what was sold minus what has already been
            // returned. For example, 5 sold and 2 returned gives 3, for parents and children
            // alike.
            foreach (var item in _orderData.ItemList)
            {
                item.ReturnAbleQty = item.SaleQuantity - item.ReturnQuantity;
                if (item.ChildItems != null)
                {
                    foreach (var child in item.ChildItems)
                    {
                        child.ReturnAbleQty = child.SaleQuantity - child.ReturnQuantity;
                    }
                }
            }

            // Second pass: every package is expanded, since IsCollapsed false equals the tree's
            // ExpandedValue. Each child also gets its Owner set, which is the link the grid's tree
            // config, the row styling and GetReturnData all use to tell children from parents.
            foreach (var item in _orderData.ItemList)
            {
                item.IsCollapsed = false;
                if (item.ChildItems != null)
                {
                    foreach (var child in item.ChildItems)
                    {
                        child.Owner = item;
                    }
                }
            }

            // Binding happens only after both passes, so the first paint already sees expanded
            // rows with their parents set.
            this.dg.SetBindSource(_orderData.ItemList);
            this.summary.ShowData(_orderData);

            this.SetEnabled();
            // The height is recalculated after binding because it depends on how many rows the
            // bound list produces.
            this.ResetHeight();
            this.dg.Refresh();
        }

        public void SetEnabled()
        {
            // Depends on summary having been created in InitFace.
            this.summary.SetEnabled();
        }

        #region 退货方法

        /// <summary>
        /// Builds a return order from the rows the cashier left with a returnable quantity above
        /// zero. The bound items themselves are changed in place and added to the result, so the
        /// grid's items carry the negated quantities and amounts afterwards.
        /// </summary>
        public SaleOrderData GetReturnData()
        {
            DataGridViewEx _dg = this.dg;
            SaleOrderData _returnData = new SaleOrderData();
            _returnData.TenantId = SysEnvironment.TenantData.TenantId;
            _returnData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;

            // Child rows are skipped here. They reach the result through their parent's ChildItems
            // instead of as lines of their own.
            foreach (DataGridViewRow _tr in _dg.Rows)
            {
                SaleItemData _saleItem = _tr.DataBoundItem as SaleItemData;
                if (_saleItem.ReturnAbleQty <= 0)
                    continue;
                if (_saleItem.Owner != null)
                    continue;

                // Package row: the parent becomes a return of one package. It is added once per
                // package being returned, and every copy is the same object. The loop runs while i
                // is below ReturnAbleQty, so a returnable quantity of 2.5 would add it three
                // times.
                if (_saleItem.ChildItems.Count > 0)
                {
                    _saleItem.SaleQuantity = -1;
                    _saleItem.ActionType = SeleItemActionType.Return;
                    _saleItem.ChildItems.ForEach(f =>
                    {
                        f.ActionType = SeleItemActionType.Return;
                        // Child quantity per package, negated. For example, 6 returnable children
                        // over 3 returnable packages gives a SaleQuantity of -2.
                        f.SaleQuantity = 0 - f.ReturnAbleQty / _saleItem.ReturnAbleQty;
                        // Amounts are negated only when SaleRealAmount is positive, so lines that
                        // carry no positive real amount keep their amount signs.
                        if (f.SaleRealAmount > 0)
                        {
                            f.OriginalAmount = -f.OriginalAmount;
                            f.SaleAmount = -f.SaleAmount;
                        }
                    });
                    for (int i = 0; i < _saleItem.ReturnAbleQty; i++)
                    {
                        _returnData.ItemList.Add(_saleItem);
                    }
                    if (_saleItem.SaleRealAmount > 0)
                    {
                        _saleItem.OriginalAmount = -_saleItem.OriginalAmount;
                        _saleItem.SaleAmount = -_saleItem.SaleAmount;
                    }
                }      
                else
                {
                    // Plain item: the whole chosen returnable quantity becomes one negative line.
                    // For example, ReturnAbleQty 2 gives SaleQuantity -2.
                    _saleItem.SaleQuantity = 0 - _saleItem.ReturnAbleQty;
                    _saleItem.ActionType = SeleItemActionType.Return;
                    if (_saleItem.SaleRealAmount > 0)
                    {
                        _saleItem.OriginalAmount = -_saleItem.OriginalAmount;
                        _saleItem.SaleAmount = -_saleItem.SaleAmount;
                    }
                    _returnData.ItemList.Add(_saleItem);
                }                
            }

            return _returnData;
        }

        /// <summary>
        /// Sets every row's returnable quantity to its full remaining amount, as if the cashier had
        /// pressed the add button up to the limit on each row.
        /// </summary>
        public void ReturnAllData()
        {
            foreach (DataGridViewRow _dr in this.dg.Rows)
            {
                SaleItemData _dataItem = _dr.DataBoundItem as SaleItemData;
                // Absolute values are used, so the remaining amount comes out the same whatever
                // sign the quantities are stored with. For example, 4 sold and 1 returned gives 3.
                decimal _returnAblenQty = Math.Abs(_dataItem.SaleQuantity) - Math.Abs(_dataItem.ReturnQuantity);
                // Rows with nothing left to return keep their current values and their children
                // are left untouched.
                if (_returnAblenQty == 0) continue;
                _dataItem.ReturnAbleQty = _returnAblenQty;
                foreach (SaleItemData _child in _dataItem.ChildItems)
                {
                    // Children are set to PackageQuantity per package. Example: 3 packages with
                    // PackageQuantity 2 gives 6.
                    _child.ReturnAbleQty = _child.ItemData.PackageQuantity * _returnAblenQty;
                }
            }
        }

        #endregion

        #endregion

        #region 设置界面

        /// <summary>
        /// 初始化 界面
        /// </summary>
        private void InitFace()
        {
            // Replaces the designer's solid separator with a dash pattern of 2 on and 2 off.
            this.spLine.LinePattern = new float[] { 2, 2 };

            // The summary panel fills bannerBottom, which the designer docks to the bottom of the
            // control with a height of 126.
            this.summary = new SummaryPanel(this.mainForm);
            this.summary.Dock = DockStyle.Fill;
            this.bannerBottom.Controls.Add(this.summary);

            // Called without an argument, so the grid always starts in the sale layout; ResetFace
            // switches it to the refund layout later.
            this.SetGridStyle();
        }

        /// <summary>
        /// Rebuilds the grid from scratch for sale or refund mode. It overrides most of the
        /// designer's grid settings, including the tree config that the designer leaves empty.
        /// Columns are added to CrossColumns and then turned into real columns by
        /// CreateStyleColumns at the end.
        /// </summary>
        private void SetGridStyle(bool _isRefund = false)
        {         
            int rowHeight = 40;

            DataGridViewEx dgv = this.dg;
            dgv.Columns.Clear();
            dgv.CrossColumns.Clear();
            dgv.ViewMode = GridViewMode.List;
            dgv.VirtualMode = true;
            // With no scroll bars the grid never scrolls, so ResetHeight has to grow the panel to
            // fit all rows.
            dgv.ScrollBars = ScrollBars.None;
            dgv.SuppressKeyPress = false;
            dgv.ReadOnly = true;
            dgv.IsIgnoreHalfRow = false;
            dgv.IsIgnoreEc = false;

            dgv.RowHeadersVisible = false;
            dgv.AutoGenerateColumns = false;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.AllowUserToResizeColumns = false;
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv.MultiSelect = false;
            dgv.HideSelection = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.TextQuality = TextRenderingHint.AntiAlias;
            dgv.Font = new Font("微软雅黑", 11F);
            dgv.BackgroundColor = System.Drawing.Color.White;
            dgv.CurrentRowOffsetHeight = 0;

            dgv.ColumnHeadersVisible = false;
            dgv.ColumnHeadersHeight = 25;
            dgv.ColumnHeaderRowCount = 1;
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv.ColumnHeadersDefaultCellStyle.Font = new Font(dgv.Font.FontFamily, 10F);
            dgv.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(150, 0, 0, 0);
            dgv.ColumnHeadersDefaultCellStyle.BackColor = Color.White;

            dgv.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dgv.CustomCellBorderVisible = true;
            dgv.IsDrawCellOutBorder = false;
            dgv.CellBorderPattern = new float[] { 2, 2 };
            dgv.CellBorderIndent = 0;
            // Every border and grid line is white on the white background, so the dashed cell
            // borders are effectively invisible.
            dgv.CellBorderStyle = DataGridViewCellBorderStyle.Single; dgv.HeaderHorizontalBorderColor = dgv.HeaderVerticalBorderColor = dgv.GridColor = dgv.CellBorderColor = Color.White;

            dgv.RowsDefaultCellStyle.ForeColor = dgv.DefaultCellStyle.SelectionForeColor = Color.FromArgb(255, 100, 89);
            dgv.RowsDefaultCellStyle.Font = new Font("微软雅黑", 11F, FontStyle.Bold);

            // Both the minimum and the template height are set, so every row is at least 40 pixels
            // tall.
            dgv.MinRowHeight = rowHeight;
            dgv.RowTemplate.Height = rowHeight;
            dgv.ListViewItemParameters.Space = 00;

            #region 树型配置

            // A row whose Owner is set is treated as a child, and ChildItems holds the children of
            // a package. IsCollapsed decides the row state, with true meaning collapsed and false
            // meaning expanded. ShowData relies on this when it clears IsCollapsed.
            dgv.TreeConfig.ParentPropertyName = "Owner";
            dgv.TreeConfig.ChildListName = "ChildItems";
            dgv.TreeConfig.StatusPropertyName = "IsCollapsed";
            dgv.TreeConfig.EcIconPropertyName = "ItemName";
            dgv.TreeConfig.RowSpanPropertyName = "ItemName";
            dgv.TreeConfig.CollapsedValue = true;
            dgv.TreeConfig.ExpandedValue = false;
            dgv.TreeConfig.Indent = 0;

            #endregion

            #region 事件设置

            // These callbacks supply the painted text, so the displayed values come from computed
            // properties rather than straight from each column's DataPropertyName.
            dgv.GetDefaultCellContentHandler = GetDefaultCellContent;
            dgv.GetCellItemContentHandler = GetCellItemContent;

            dgv.AfterButtonClick = dg_afterButtonClick;
            dgv.AfterEc = dg_afterEc;

            // Only the CellFormatting subscription uses +=, so it is the only hookup that needs
            // this guard against running twice.
            if (!m_isBinded)
            {
                dgv.CellFormatting += dg_cellFormatting;
            }

            #endregion

            #region 数据列定义

            DataGridViewRichLabelColumnEx columnItemName = new DataGridViewRichLabelColumnEx();
            columnItemName.HeaderText = ""; columnItemName.Name = "ItemName"; columnItemName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill; columnItemName.MinimumWidth = 70;
            columnItemName.CellPadding = new Padding(0, 0, 0, 2);
            columnItemName.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnItemName.DataPropertyName = "ItemData.ItemName";
            columnItemName.ReadOnly = true;
            // The rich label items of the name cell depend on the mode, so they must be set up
            // before the column is added.
            this.SetCellItems(columnItemName, _isRefund);
            dgv.CrossColumns.Add(columnItemName);

            DataGridViewTextBoxColumn columnSalePrice = new DataGridViewTextBoxColumn();
            columnSalePrice.HeaderText = ""; columnSalePrice.Name = "SalePrice"; columnSalePrice.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            columnSalePrice.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnSalePrice.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnSalePrice.DefaultCellStyle.Format = "0.##";
            columnSalePrice.MinimumWidth = 75;
            columnSalePrice.ValueType = typeof(string);
            columnSalePrice.DataPropertyName = "SalePrice";
            columnSalePrice.ReadOnly = false;
            dgv.CrossColumns.Add(columnSalePrice);

            // In refund mode the money column is left out, giving the name cell's stepper more
            // room.
            if (!_isRefund)
            {
                DataGridViewTextBoxColumn columnSaleMoney = new DataGridViewTextBoxColumn();
                columnSaleMoney.HeaderText = ""; columnSaleMoney.Name = "SaleMoney"; columnSaleMoney.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                columnSaleMoney.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                columnSaleMoney.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                columnSaleMoney.DefaultCellStyle.ForeColor = Color.FromArgb(255, 100, 89);
                columnSaleMoney.DefaultCellStyle.Format = "0.##";
                columnSaleMoney.MinimumWidth = 85;
                columnSaleMoney.ValueType = typeof(string);
                columnSaleMoney.DataPropertyName = "SaleMoney";
                columnSaleMoney.ReadOnly = false;
                dgv.CrossColumns.Add(columnSaleMoney);
            }

            // CreateStyleColumns comes after every CrossColumns entry has been added. The flag is
            // set last, so a later rebuild skips only the event subscription.
            dgv.CreateStyleColumns();
            this.m_isBinded = true;

            #endregion
        }

        /// <summary>
        /// 设置数据列富文本组件定义
        /// </summary>
        /// <param name="_col"></param>
        private void SetCellItems(DataGridViewRichLabelColumnEx _col, bool _isRefund)
        {
            // Sets up the drawn pieces of the name cell: a discount badge, a package badge, the
            // item name, an attribute line and a quantity. Each Name here must match a case in
            // GetCellItemContent, or that piece gets empty text.
            int fontSize = 11;
            int itemNameOffSetY = 8;
            Color refundColor = Color.FromArgb(255, 100, 89);

            RichLabelItem labelDiscount = new RichLabelItem();
            labelDiscount.Name = "AdjustPriceReson"; labelDiscount.Dock = ContentItemDockStyle.LeftBottom;
            labelDiscount.LabelType = RichLabelType.Text;
            labelDiscount.Quality = TextRenderingHint.AntiAlias;
            labelDiscount.Font = new Font(this.dg.Font.FontFamily, 10F, FontStyle.Bold);
            labelDiscount.BorderColor = labelDiscount.SelectedBorderColor = Color.Red;
            labelDiscount.Radius = 6;
            labelDiscount.ForeColor = labelDiscount.SelectedForeColor = Color.White;
            labelDiscount.BackColor = labelDiscount.SelectedBackColor = Color.Red;
            labelDiscount.DisplayMember = "";
            labelDiscount.IsFillLine = false;
            labelDiscount.Width = 17;
            labelDiscount.Height = 17;
            labelDiscount.OffsetX = 2;
            labelDiscount.OffsetY = 10;
            labelDiscount.TextOffsetX = 0;
            labelDiscount.TextOffsetY = 0;
            labelDiscount.TextHorizontalAlign = TextHorizontalAlign.Middle;
            labelDiscount.IsDefaultContent = false;
            _col.Items.Add(labelDiscount);

            RichLabelItem labelPackageText = new RichLabelItem();
            labelPackageText.LabelType = RichLabelType.Text;
            labelPackageText.Name = "PackageIcon"; labelPackageText.DisplayMember = "";
            labelPackageText.Dock = ContentItemDockStyle.LeftBottom;
            labelPackageText.BorderWidth = 1;
            labelPackageText.BorderColor = labelPackageText.SelectedBorderColor = Color.FromArgb(255, 102, 0);
            labelPackageText.ForeColor = labelPackageText.SelectedForeColor = Color.White;
            labelPackageText.BackColor = labelPackageText.SelectedBackColor = Color.FromArgb(255, 102, 0);
            labelPackageText.Font = new Font(this.dg.Font.FontFamily, 10F, FontStyle.Bold);
            labelPackageText.Quality = TextRenderingHint.AntiAlias;
            labelPackageText.TextHorizontalAlign = TextHorizontalAlign.Middle;
            labelPackageText.TextVerticalAlign = TextVerticalAlign.Middle;
            labelPackageText.Width = 16;
            labelPackageText.Height = 16;
            labelPackageText.OffsetX = 4;
            labelPackageText.OffsetY = 10;
            labelPackageText.TextOffsetX = 0;
            labelPackageText.TextOffsetY = -1;
            labelPackageText.Radius = 4;
            labelPackageText.IsDefaultContent = false;          
            // With IsDrawWhenEmpty off, the badge is drawn only when GetCellItemContent returns
            // text for it, which happens only for rows that have children.
            labelPackageText.IsDrawWhenEmpty = false;
            _col.Items.Add(labelPackageText);
            
            RichLabelItem labelItemName = new RichLabelItem();
            labelItemName.Name = "ItemName";
            labelItemName.DisplayMember = "ItemData.ItemName";
            labelItemName.Dock = ContentItemDockStyle.Fill;
            labelItemName.Quality = TextRenderingHint.AntiAliasGridFit;
            labelItemName.Font = new Font("微软雅黑", fontSize, FontStyle.Bold);
            labelItemName.ForeColor = labelItemName.SelectedForeColor = m_cellDefaultForeColor;
            labelItemName.Width = 215;
            labelItemName.OffsetX = 22;
            labelItemName.OffsetY = itemNameOffSetY;
            labelItemName.IsFillLine = true;
            labelItemName.IsDefaultContent = false;
            _col.Items.Add(labelItemName);

            RichLabelItem labelAttachList = new RichLabelItem();
            labelAttachList.LabelType = RichLabelType.Text;
            labelAttachList.Name = "AttachItems"; 
            labelAttachList.Dock = ContentItemDockStyle.None;
            labelAttachList.Quality = TextRenderingHint.SystemDefault;
            labelAttachList.Font = new Font("微软雅黑", fontSize - 2, System.Drawing.FontStyle.Bold);
            labelAttachList.ForeColor = labelAttachList.SelectedForeColor = Color.FromArgb(153, 153, 153);
            labelAttachList.BackColor = labelAttachList.SelectedBackColor = Color.White;
            labelAttachList.OffsetX = 20;
            labelAttachList.OffsetY = 3;
            labelAttachList.IsFillLine = false;
            labelAttachList.IsDefaultContent = false;
            _col.Items.Add(labelAttachList);

            // Refund mode: a stepper bound to ReturnAbleQty. Its button names, btnSub and btnAdd,
            // are what dg_afterButtonClick switches on.
            if (_isRefund)
            {
                RichLabelItem labelReturnAble = new RichLabelItem();
                labelReturnAble.Dock = ContentItemDockStyle.RightBottom;
                labelReturnAble.Name = "ReturnAbleQty"; 
                labelReturnAble.LabelType = RichLabelType.Stepper;
                labelReturnAble.Font = new Font(this.dg.Font.FontFamily, fontSize, FontStyle.Bold);
                labelReturnAble.Width = 150;
                labelReturnAble.Height = 33;
                labelReturnAble.Text = "";
                labelReturnAble.TextHorizontalAlign = TextHorizontalAlign.Middle;
                labelReturnAble.BorderWidth = 1;
                labelReturnAble.Radius = 4;
                labelReturnAble.BorderColor = labelReturnAble.SelectedBorderColor = refundColor;
                labelReturnAble.ForeColor = labelReturnAble.SelectedForeColor = m_cellDefaultForeColor;
                labelReturnAble.OffsetX = -140;
                labelReturnAble.OffsetY = -4;
                labelReturnAble.TextOffsetX = 1;
                labelReturnAble.TextWidth = 60;
                labelReturnAble.IsDefaultContent = false;
                labelReturnAble.IsHotArea = true;                
                labelReturnAble.DisplayMember = "ReturnAbleQty";
                labelReturnAble.NumericSpinner.LetButtonName = "btnSub";
                labelReturnAble.NumericSpinner.RightButtonName = "btnAdd";
                labelReturnAble.NumericSpinner.ButtonFont = new Font(this.dg.Font.FontFamily, fontSize + 5, System.Drawing.FontStyle.Regular);
                labelReturnAble.NumericSpinner.ButtonForeColor = Color.FromArgb(255, 100, 89);
                labelReturnAble.NumericSpinner.ButtonWidth = 50;

                _col.Items.Add(labelReturnAble);
            }
            else
            {
                // Sale mode: a read-only quantity text at the bottom right, formatted in
                // GetCellItemContent.
                RichLabelItem labelReturnAble = new RichLabelItem();
                labelReturnAble.Dock = ContentItemDockStyle.RightBottom;
                labelReturnAble.Name = "SaleQuantity"; labelReturnAble.LabelType = RichLabelType.Text;
                labelReturnAble.Font = new Font(this.dg.Font.FontFamily, fontSize, FontStyle.Bold);
                labelReturnAble.Width = 60;
                labelReturnAble.Height = 30;
                labelReturnAble.Text = "";
                labelReturnAble.ForeColor = labelReturnAble.SelectedForeColor = m_cellDefaultForeColor;
                labelReturnAble.TextHorizontalAlign = TextHorizontalAlign.Middle;
                labelReturnAble.OffsetX = -40;
                labelReturnAble.OffsetY = -2;
                labelReturnAble.TextOffsetX = 0;
                labelReturnAble.TextWidth = 30;
                labelReturnAble.IsDefaultContent = false;
                labelReturnAble.IsHotArea = true;                
                labelReturnAble.DisplayMember = "SaleQuantity";
                _col.Items.Add(labelReturnAble);
            }
        }

        /// <summary>
        /// Returns the text for one rich label item in the name cell. It chooses by the item's Name
        /// and sometimes changes the item's offset, enabled state and style for this row as it does
        /// so.
        /// </summary>
        private object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item, object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
        {
            string _returnStr = "";
            SaleItemData rowData = _rowData as SaleItemData;
            // True when the row has at least one attached property. It decides whether the name
            // and discount badge move up to make room for the attribute line.
            bool attachProperty = rowData.AttachPropertyItemList != null && rowData.AttachPropertyItemList.Count > 0;

            switch (_item.Name)
            {
                case "PackageIcon":
                    if (rowData.ChildItems != null && rowData.ChildItems.Count > 0)
                        _returnStr = "套";
                    break;
                case "ItemName":
                    // The spec property name, when present, is added in brackets. For example, a
                    // name "Tea" with spec "Large" gives "Tea(Large)".
                    _returnStr = _defaultData.ToString();
                    AttachPropertyItemData _spec = attachProperty ? rowData.AttachPropertyItemList.Find(f => f.PropertyCode == "spec") : null;
                    if (_spec != null && !string.IsNullOrEmpty(_returnStr))
                    {
                        _returnStr += "(" + _spec.PropertyItemName + ")";
                    }
                    // OffsetY 8 centres a lone name line. Offset 2 lifts it when the attribute
                    // line or extra rows need space below.
                    _item.OffsetY = (!attachProperty && _defaultRowCount == 1) ? 8 : 2;
                    SetItemFace(_item, rowData);
                    break;
                case "AdjustPriceReson":
                    _returnStr = SaleOrderTool.SetDisocuntIcon(_item, rowData);
                    _item.OffsetY = (!attachProperty && _defaultRowCount == 1) ? 8 : 4;
                    if (rowData.ChildItems != null && rowData.ChildItems.Count > 0)
                    {
                        // Package rows show no discount badge, whatever SetDisocuntIcon returned.
                        _returnStr = "";
                    }
                    break;
                case "AttachItems":
                    // Newlines are removed so the attached properties fit on one drawn line.
                    _returnStr = rowData.PrintAttachroperty.Replace("\n", "");
                    
                    break;
                case "btnAdd":
                case "btnSub":
                    _returnStr = _item.Text;
                    break;
                case "SaleQuantity":
                    // A fractional quantity is trimmed to at most three decimals with trailing
                    // zeros dropped. For example, 1.500 becomes "1.5" and 2.000 becomes "2".
                    // Quantities printed without a point are shown as they are.
                    if (rowData.SaleQuantity.ToString().IndexOf(".") > 0)
                    {
                        _returnStr = rowData.SaleQuantity.ToString("0.###");
                    }
                    else
                    {
                        _returnStr = rowData.SaleQuantity.ToString();
                    }
                    SetItemFace(_item, rowData);
                    break;
                case "ReturnQuantity":
                case "ReturnAbleQty":
                    decimal _returnAbleQty = rowData.SaleQuantity - rowData.ReturnQuantity;
                    // The stepper works only on top-level rows that still have something to
                    // return. Child rows follow their parent's changes instead.
                    _item.Enabled = _returnAbleQty > 0 && rowData.Owner == null;
                    if (rowData.Owner == null)
                    {
                        // A disabled top-level row shows 0 whatever ReturnAbleQty holds. Child
                        // rows always show their scaled value, such as PackageQuantity times the
                        // parent count.
                        _returnStr = (_item.Enabled ? rowData.ReturnAbleQty.ToString() : "0");
                    }
                    else
                    {
                        _returnStr = rowData.ReturnAbleQty.ToString();
                    }
                    SetItemFace(_item, rowData);
                    break;
                case "SalePrice":
                    // The displayed price includes the spec surcharge. For example, a SalePrice of
                    // 10 and a SpecPrice of 2.5 shows "12.5".
                    _returnStr = (rowData.SalePrice + rowData.SpecPrice).ToString("0.###");
                    break;
            }

            return _returnStr;
        }

        /// <summary>
        /// Supplies text for the plain price and money columns, which are not drawn through rich
        /// label items.
        /// </summary>
        private object GetDefaultCellContent(object _rowData, DataGridViewCellPaintingEventArgs _e, object _defaultValue)
        {
            SaleItemData _rowDataEx = _rowData as SaleItemData;
            DataGridViewColumn _refCol = dg.Columns[_e.ColumnIndex];
            object _returnValue = _defaultValue;
            
            switch (_refCol.Name)
            {
                case "SalePrice":
                    _returnValue = (_rowDataEx.SalePrice + _rowDataEx.SpecPrice).ToString("0.##");
                    break;
                case "SaleMoney":
                    // The line total adds the real amount, the attachment amount and both child
                    // amounts. For example, 10 + 2 + 0 + 1 gives "13".
                    _returnValue = (_rowDataEx.SaleRealAmount + _rowDataEx.AttachAmount + _rowDataEx.ChildAttachAmount + _rowDataEx.ChildddPriceAmount).ToString("0.##");
                    break;
            }

            return _returnValue;
        }

        /// <summary>
        /// Rich label items draw their own font and colour, so the row-level styling from
        /// dg_cellFormatting has to be repeated here for each item.
        /// </summary>
        private void SetItemFace(RichLabelItem _item, SaleItemData _data)
        {
            if (_data.Owner == null)
            {
                _item.ForeColor = _item.SelectedForeColor = m_cellDefaultForeColor;
                _item.Font = new Font("微软雅黑", 11.0F, System.Drawing.FontStyle.Bold);
            }
            else
            {
                _item.ForeColor = _item.SelectedForeColor = System.Drawing.Color.Gray;
                _item.Font = new Font("微软雅黑", 11.0F, System.Drawing.FontStyle.Regular);
            }
        }

        #endregion

        /// <summary>
        /// 自适应界面大小
        /// </summary>
        private void ResetHeight()
        {
            // The panel height is the grid's fit height plus the summary banner, minus 18, with a
            // floor of 160. For example, 200 + 126 − 18 gives 308, while 40 + 126 − 18 = 148 is
            // raised to 160.
            int getHeight = this.dg.GetFitHeight(0) + this.bannerBottom.Height;
            // dg.Parent is bannerWork, which is sized to the grid's own fit height.
            this.dg.Parent.Height = this.dg.GetFitHeight(1);
            this.Parent.Height = getHeight - 18 < 160 ? 160 : getHeight - 18;
        }

        /// <summary>
        /// 添加商品数量
        /// </summary>
        private void AddQuantity()
        {
            // Works on the current row. When no cell is current there is no row to change.
            if (this.dg.CurrentCell == null) return;
            SaleItemData item = this.dg.CurrentRow.DataBoundItem as SaleItemData;
            // A row whose whole sale quantity has already been returned cannot be raised.
            if (item.ReturnQuantity - item.SaleQuantity == 0) return;
            decimal _returnAblenQty = item.SaleQuantity - item.ReturnQuantity;

            // Raises the count by one, up to the remaining amount. For example, 3 sold and 1
            // returned caps it at 2. Each child rises by its PackageQuantity, so a package of 2
            // goes from 2 to 4 children.
            if (item.ReturnAbleQty < (_returnAblenQty))
            {
                item.ReturnAbleQty += 1;
                foreach (SaleItemData child in item.ChildItems)
                {
                    child.ReturnAbleQty += child.ItemData.PackageQuantity;
                }
            }

            // In virtual mode the grid only picks up the changed values when it is repainted.
            this.dg.Refresh();
        }

        /// <summary>
        /// 减少商品数量
        /// </summary>
        private void SubQuantity()
        {
            if (this.dg.CurrentCell == null) return;
            SaleItemData item = this.dg.CurrentRow.DataBoundItem as SaleItemData;

            // Lowers the count by one while it is above zero, and each child drops by its
            // PackageQuantity. This mirrors AddQuantity.
            if (item.ReturnAbleQty > 0)
            {
                item.ReturnAbleQty -= 1;
                foreach (SaleItemData child in item.ChildItems)
                {
                    child.ReturnAbleQty -= child.ItemData.PackageQuantity;
                }
            }
            this.dg.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: bannerWork fills the control and hosts the grid, bannerBottom sits at
        /// the bottom at 126 pixels high, and spLine is the separator. Many grid settings here,
        /// such as the fonts, the empty tree config and the row height, are replaced by
        /// SetGridStyle when the control loads.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle columnHeaderCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters listViewItemParameters = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
            System.Windows.Forms.DataGridViewCellStyle rowsCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Common.ListTreeViewConfig treeViewConfig = new Microsoft.WinControls.Common.ListTreeViewConfig();
            Microsoft.WinControls.Common.MarkSign markSign = new Microsoft.WinControls.Common.MarkSign();
            this.spLine = new Microsoft.WinControls.LineSpeator();
            this.bannerWork = new Microsoft.WinControls.Default.PanelEx();
            this.dg = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.bannerBottom = new Microsoft.WinControls.Default.PanelEx();
            this.bannerWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.SuspendLayout();
            // 
            // spLine
            // 
            this.spLine.Direction = Microsoft.WinControls.SplitLineDirection.Horizontal;
            this.spLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.spLine.LineColorA = System.Drawing.Color.Silver;
            this.spLine.LineColorB = System.Drawing.Color.White;
            this.spLine.LinePattern = null;
            this.spLine.Location = new System.Drawing.Point(0, 312);
            this.spLine.Name = "spLine";
            this.spLine.OffsetLength = 0;
            this.spLine.Padding = new System.Windows.Forms.Padding(15, 0, 10, 0);
            this.spLine.ShadowColor = System.Drawing.Color.Empty;
            this.spLine.ShadowType = Microsoft.WinControls.SplitShadowType.None;
            this.spLine.ShadowWidth = 0;
            this.spLine.Size = new System.Drawing.Size(522, 2);
            this.spLine.TabIndex = 175;
            // 
            // bannerWork
            // 
            this.bannerWork.ArcAnchor = System.Windows.Forms.AnchorStyles.None;
            this.bannerWork.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.bannerWork.ArrowHeight = 0;
            this.bannerWork.ArrowOffset = 50;
            this.bannerWork.ArrowWidth = 0;
            this.bannerWork.AutoSize = true;
            this.bannerWork.BackColor = System.Drawing.Color.White;
            this.bannerWork.BorderColor = System.Drawing.Color.White;
            this.bannerWork.BottomBorderIndent = 0;
            this.bannerWork.Controls.Add(this.dg);
            this.bannerWork.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Round;
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerWork.HeaderBackColor = System.Drawing.Color.Empty;
            this.bannerWork.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.bannerWork.HeaderBottomLineOffsetY = 0;
            this.bannerWork.HeaderHeight = 0;
            this.bannerWork.HeaderWidth = 0;
            this.bannerWork.IsHideBottomBorder = false;
            this.bannerWork.IsHideLeftBorder = false;
            this.bannerWork.IsHideRightBorder = false;
            this.bannerWork.IsHideTopBorder = false;
            this.bannerWork.IsIgnoreBorder = false;
            this.bannerWork.LeftBorderIndent = 0;
            this.bannerWork.Location = new System.Drawing.Point(0, 0);
            this.bannerWork.Margin = new System.Windows.Forms.Padding(0);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.bannerWork.Radius = 8;
            this.bannerWork.RightBorderIndent = 0;
            this.bannerWork.ShadowColor = System.Drawing.Color.Empty;
            this.bannerWork.ShadowWidth = 0;
            this.bannerWork.Size = new System.Drawing.Size(522, 314);
            this.bannerWork.TabIndex = 172;
            // 
            // dg
            // 
            this.dg.AllowUserToAddRows = false;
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
            columnHeaderCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            columnHeaderCellStyle.BackColor = System.Drawing.Color.White;
            columnHeaderCellStyle.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            columnHeaderCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeaderCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeaderCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeaderCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg.ColumnHeadersDefaultCellStyle = columnHeaderCellStyle;
            this.dg.ColumnHeadersHeight = 25;
            this.dg.CurrentRowOffsetHeight = 0;
            this.dg.CurrentRowOffsetHeightVisible = true;
            this.dg.CustomCellBorderVisible = true;
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.Color.White;
            defaultCellStyle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            defaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dg.DefaultCellStyle = defaultCellStyle;
            this.dg.DisableBackColor = System.Drawing.Color.White;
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
            this.dg.IsDrawCellOutBorder = false;
            this.dg.IsIgnoreCurrentCellBackground = false;
            this.dg.IsIgnoreEc = false;
            this.dg.IsIgnoreHalfRow = false;
            this.dg.IsRefreshVisibleRangeWhenEc = true;
            this.dg.IsRepairBorder = false;
            this.dg.IsSuspending = false;
            listViewItemParameters.Height = 143;
            listViewItemParameters.Radius = 0;
            listViewItemParameters.Space = 0;
            listViewItemParameters.Width = 125;
            this.dg.ListViewItemParameters = listViewItemParameters;
            this.dg.Location = new System.Drawing.Point(8, 3);
            this.dg.MinRowHeight = 0;
            this.dg.MultiSelect = false;
            this.dg.Name = "dg";
            this.dg.PrimaryKeyField = null;
            this.dg.RepairBottomLineColor = System.Drawing.Color.Empty;
            this.dg.RepairBottomLineOffsetY = -25;
            this.dg.RowHeadersVisible = false;
            this.dg.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            rowsCellStyle.BackColor = System.Drawing.Color.White;
            rowsCellStyle.ForeColor = System.Drawing.Color.Black;
            rowsCellStyle.SelectionBackColor = System.Drawing.Color.White;
            rowsCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dg.RowsDefaultCellStyle = rowsCellStyle;
            this.dg.RowStateIconFieldName = null;
            this.dg.RowStateIconList = null;
            this.dg.RowStateIconOffsetX = 0;
            this.dg.RowStateIconOffsetY = 0;
            this.dg.RowTemplate.Height = 40;
            this.dg.SelectedCellBorderColor = System.Drawing.Color.Empty;
            this.dg.SelectedCellBorderWidth = 1;
            this.dg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dg.Size = new System.Drawing.Size(506, 308);
            this.dg.SuppressKeyPress = false;
            this.dg.SuspendFirstVisibleIndex = 0;
            this.dg.TabIndex = 3;
            this.dg.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            treeViewConfig.ChildListName = null;
            treeViewConfig.CollapsedValue = null;
            treeViewConfig.EcIconPropertyName = null;
            treeViewConfig.ExpandedValue = null;
            treeViewConfig.Indent = 12;
            markSign.FillColor = System.Drawing.Color.FromArgb(10, 10, 10);
            markSign.OffstX = 14;
            markSign.OffstY = 3;
            markSign.Size = new System.Drawing.Size(9, 9);
            markSign.Type = Microsoft.WinControls.Common.MarkSignType.Triangle;
            treeViewConfig.MarkSign = markSign;
            treeViewConfig.ParentPropertyName = null;
            treeViewConfig.RowSpanPropertyName = null;
            treeViewConfig.StatusPropertyName = null;
            this.dg.TreeConfig = treeViewConfig;
            this.dg.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.List;
            this.dg.VirtualMode = true;
            // 
            // bannerBottom
            // 
            this.bannerBottom.ArcAnchor = System.Windows.Forms.AnchorStyles.None;
            this.bannerBottom.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.bannerBottom.ArrowHeight = 0;
            this.bannerBottom.ArrowOffset = 50;
            this.bannerBottom.ArrowWidth = 0;
            this.bannerBottom.BackColor = System.Drawing.Color.White;
            this.bannerBottom.BorderColor = System.Drawing.Color.White;
            this.bannerBottom.BottomBorderIndent = 0;
            this.bannerBottom.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Round;
            this.bannerBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bannerBottom.HeaderBackColor = System.Drawing.Color.Empty;
            this.bannerBottom.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.bannerBottom.HeaderBottomLineOffsetY = 0;
            this.bannerBottom.HeaderHeight = 0;
            this.bannerBottom.HeaderWidth = 0;
            this.bannerBottom.IsHideBottomBorder = false;
            this.bannerBottom.IsHideLeftBorder = false;
            this.bannerBottom.IsHideRightBorder = false;
            this.bannerBottom.IsHideTopBorder = false;
            this.bannerBottom.IsIgnoreBorder = false;
            this.bannerBottom.LeftBorderIndent = 0;
            this.bannerBottom.Location = new System.Drawing.Point(0, 314);
            this.bannerBottom.Margin = new System.Windows.Forms.Padding(0);
            this.bannerBottom.Name = "bannerBottom";
            this.bannerBottom.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.bannerBottom.Radius = 8;
            this.bannerBottom.RightBorderIndent = 0;
            this.bannerBottom.ShadowColor = System.Drawing.Color.Empty;
            this.bannerBottom.ShadowWidth = 0;
            this.bannerBottom.Size = new System.Drawing.Size(522, 126);
            this.bannerBottom.TabIndex = 171;
            // 
            // SalePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.spLine);
            this.Controls.Add(this.bannerWork);
            this.Controls.Add(this.bannerBottom);
            this.Name = "SalePanel";
            this.Size = new System.Drawing.Size(522, 440);
            this.bannerWork.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
