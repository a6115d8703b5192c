/*
 * Shows a scanned order's detail lines in a single-column, tree-aware custom grid and lets the
 * user adjust how many of each line to return. OnLoad builds the grid through InitFace and
 * SetGridStyle, which wire the formatting, content and button callbacks. ShowData then binds a
 * ScanCodeOrderMasterModel's Details and resizes the host containers. The grid's btnAdd and btnSub
 * buttons route to AddQuantity and SubQuantity, which change ReturnAbleQty on the current row's
 * item and its ChildItems. GetReturnData later reads those same counts to build a SaleOrderData of
 * negative-quantity return lines, and cell text comes from GetCellItemContent, keyed by the
 * RichLabelItem names created in SetCellItems.
 */
using System;
using System.Windows.Forms;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls;
using WCT3.PBWebBrowser;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Microsoft.WinControls.Common;
using System.Drawing.Text;
using System.Drawing;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using Evmetor.Client.WinApps.POS.Common;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.ListView;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Wct.Child.SaleInfo
{
    public partial class SalePanel : UserControl
    {
        /// <summary>
        /// Text colour for top-level lines; child lines are drawn in gray instead, both here in
        /// cell formatting and in SetItemFace.
        /// </summary>
        Color m_cellDefaultForeColor = Color.FromArgb(71, 71, 71);
        FrmMain mainForm;
        /// <summary>
        /// Set once SetGridStyle has run, so repeated ResetFace calls do not subscribe
        /// dg_cellFormatting to CellFormatting a second time.
        /// </summary>
        bool m_isBinded = false;

        public EventHandler ItemButtonClick;
        public EventHandler AfterBillChanged;
        public SalePanel(FrmMain _mainForm)
        {
            InitializeComponent();
            mainForm = _mainForm;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // InitFace must run before data is shown, because it creates the grid's only cross
            // column and its content items.
            InitFace();
            SetEnabled();
        }

        void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells report index -1 and have no bound row to inspect.
            if (e.ColumnIndex == -1 || e.RowIndex == -1)
            {
                return;
            }
            DataGridView dg = (DataGridView)sender;
            DataGridViewColumn col = dg.Columns[e.ColumnIndex];
            SaleItemData saleItem = dg.Rows[e.RowIndex].DataBoundItem as SaleItemData;
            DataGridViewCell cell = dg.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // A row whose item has an Owner is a child entry in the tree, so it is drawn in
            // regular weight and gray, with selection left the same gray so the distinction
            // survives highlighting.
            if (saleItem != null && saleItem.Owner != null)
            {
                e.CellStyle.Font = new System.Drawing.Font(e.CellStyle.Font.FontFamily, e.CellStyle.Font.Size, FontStyle.Regular);
                e.CellStyle.ForeColor = e.CellStyle.SelectionForeColor = Color.Gray;
            }
            else
            {
                e.CellStyle.ForeColor = e.CellStyle.SelectionForeColor = m_cellDefaultForeColor;
            }
        }


        void dg_afterButtonClick(DataGridViewCell _cell, System.Windows.Forms.Button _button, int _lastIndex)
        {
            // Buttons are told apart only by Name; any other name is ignored.
            switch (_button.Name)
            {
                case "btnAdd":
                    {
                        AddQuantity();
                        break;
                    }
                case "btnSub":
                    {
                        SubQuantity();
                        break;

                    }

            }
        }

        void dg_afterEc(object _tr, EventArgs e)
        {
            // Expanding or collapsing a tree node changes the number of visible rows, so the
            // container heights must be recomputed.
            ResetHeight();
        }

        void buttons_click(object sender, EventArgs e)
        {
        }

        public void ResetFace()
        {
            // Rebuilds columns and grid settings from scratch; the CellFormatting handler is not
            // added again because m_isBinded is already true.
            SetGridStyle();
        }

        public void ShowData(ScanCodeOrderMasterModel _orderData)
        {
            // A null order binds a null source, which the null-conditional passes straight to
            // SetBindSource.
            dg.SetBindSource<ScanCodeOrderDetailModel>(_orderData?.Details);
            SetEnabled();
            // Heights are recomputed after binding because ResetHeight measures the rows now
            // present.
            ResetHeight();

            this.dg.Refresh();
        }
        public void SetEnabled()
        {
        }

        public SaleOrderData GetReturnData()
        {
            DataGridViewEx _dg = this.dg;

            // Tenant and branch come from the global environment, not from the grid rows.
            SaleOrderData saleOrder = new SaleOrderData()
            {
                TenantId = SysEnvironment.TenantData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
            };

            foreach (DataGridViewRow row in _dg.Rows)
            {
                SaleItemData _saleItem = row.DataBoundItem as SaleItemData;
                // Only top-level lines with something to return are emitted; children are handled
                // through their parent below.
                if (_saleItem != null && _saleItem.ReturnAbleQty > 0 && _saleItem.Owner == null)
                {
                    // A line with children is expanded into one entry per returned unit: the same
                    // parent instance is added ReturnAbleQty times with SaleQuantity -1, and each
                    // child carries its per-unit share. Example: parent ReturnAbleQty 2, child
                    // ReturnAbleQty 6 gives the child SaleQuantity -3 and two parent entries.
                    if (_saleItem.ChildItems.Count > 0)
                    {
                        _saleItem.SaleQuantity = -1;
                        _saleItem.ActionType = SeleItemActionType.Return;

                        _saleItem.ChildItems.ForEach(f =>
                        {
                            f.ActionType = SeleItemActionType.Return;
                            f.SaleQuantity = 0 - f.ReturnAbleQty / _saleItem.ReturnAbleQty;
                        });

                        for (int rq = 0; rq < _saleItem.ReturnAbleQty; rq++)
                        {
                            saleOrder.ItemList.Add(_saleItem);
                        }
                    }
                    else
                    {
                        // A line without children is added once, with the whole returnable count
                        // negated, e.g. ReturnAbleQty 3 gives SaleQuantity -3.
                        _saleItem.SaleQuantity = 0 - _saleItem.ReturnAbleQty;
                        _saleItem.ActionType = SeleItemActionType.Return;
                        saleOrder.ItemList.Add(_saleItem);
                    }
                }
            }
            return saleOrder;
        }

        #region 以下写法 只适用于表格式风格

        private void InitFace()
        {
            // A 2-on, 2-off dash pattern for the separator line at the bottom of the panel.
            this.spLine.LinePattern = new float[] { 2f, 2f };
            SetGridStyle();
        }

        void SetGridStyle()
        {
            int _rowHeight = 40;
            DataGridViewEx _dg = dg;
            // Both column collections are cleared so a repeated call starts from an empty grid.
            _dg.Columns.Clear();
            _dg.CrossColumns.Clear();

            // CrossElement mode lays each row out from the RichLabelItems of the cross column
            // instead of ordinary text columns.
            _dg.ViewMode = GridViewMode.CrossElement;
            _dg.VirtualMode = true;
            _dg.ScrollBars = ScrollBars.None;
            _dg.SuppressKeyPress = false;
            _dg.ReadOnly = true;
            _dg.IsIgnoreHalfRow = false;
            _dg.IsIgnoreEc = false;
            _dg.RowHeadersVisible = false;
            _dg.AutoGenerateColumns = false;
            _dg.AllowUserToAddRows = false;
            _dg.AllowUserToResizeRows = false;
            _dg.AllowUserToResizeColumns = false;
            _dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            _dg.MultiSelect = false;
            _dg.HideSelection = false;
            _dg.SelectionMode = DataGridViewSelectionMode.FullRowSelect; ;
            _dg.TextQuality = TextRenderingHint.AntiAlias;
            _dg.Font = new Font("微软雅黑", 11);
            _dg.BackgroundColor = Color.White;
            _dg.CurrentRowOffsetHeight = 0;
            _dg.ColumnHeadersVisible = false;
            _dg.ColumnHeadersHeight = 25;
            _dg.ColumnHeaderRowCount = 1;
            _dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            _dg.ColumnHeadersDefaultCellStyle.Font = new Font(_dg.Font.FontFamily, 10);
            _dg.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(150, 0, 0, 0);
            _dg.ColumnHeadersDefaultCellStyle.BackColor = Color.White;
            _dg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            _dg.CustomCellBorderVisible = true;
            _dg.IsDrawCellOutBorder = false;
            _dg.CellBorderPattern = new float[] { 2f, 2f };
            _dg.CellBorderIndent = 0;
            _dg.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            _dg.HeaderHorizontalBorderColor = _dg.HeaderVerticalBorderColor = _dg.GridColor = _dg.CellBorderColor = Color.White;

            // These colours are only a default; dg_cellFormatting overrides ForeColor and
            // SelectionForeColor for every data cell.
            _dg.RowsDefaultCellStyle.ForeColor = _dg.DefaultCellStyle.SelectionForeColor = Color.FromArgb(255, 100, 89);
            _dg.RowsDefaultCellStyle.Font = new Font("微软雅黑", 11, FontStyle.Bold);
            _dg.MinRowHeight = _rowHeight;
            _dg.RowTemplate.Height = _rowHeight;
            _dg.ListViewItemParameters.Space = 0;

            // The tree is built from the bound items themselves: Owner links a child to its
            // parent, ChildItems lists children, and IsCollapsed true means collapsed.
            _dg.TreeConfig.ParentPropertyName = "Owner";
            _dg.TreeConfig.ChildListName = "ChildItems";
            _dg.TreeConfig.StatusPropertyName = "IsCollapsed";
            _dg.TreeConfig.EcIconPropertyName = "ItemName";
            _dg.TreeConfig.RowSpanPropertyName = "ItemName";
            _dg.TreeConfig.CollapsedValue = true;
            _dg.TreeConfig.ExpandedValue = false;
            _dg.TreeConfig.Indent = 0;

            // These handlers supply the text for every RichLabelItem drawn in a cell.
            _dg.GetDefaultCellContentHandler = GetDefaultCellContent;
            _dg.GetCellItemContentHandler = GetCellItemContent;

            // These are plain assignments, so calling SetGridStyle again replaces the callbacks
            // instead of adding new ones.
            _dg.AfterButtonClick = dg_afterButtonClick;
            _dg.AfterEc = dg_afterEc;

            if (!m_isBinded)
            {
                _dg.CellFormatting += dg_cellFormatting;
            }

            //第一列
            DataGridViewRichLabelColumnEx col1 = new DataGridViewRichLabelColumnEx();
            col1.HeaderText = "";
            col1.Name = "item_name";
            col1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            col1.MinimumWidth = 70;
            col1.CellPadding = new Padding(0, 0, 0, 2);
            col1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col1.DataPropertyName = "item_name";
            col1.ReadOnly = true;

            SetCellItems(col1);
            _dg.CrossColumns.Add(col1);
            // Called after the cross column and its items are in place, so the grid's columns are
            // generated from that layout.
            _dg.CreateStyleColumns();

            m_isBinded = true;
        }

        /// <summary>
        /// Each item's Name must match a case in GetCellItemContent, or the item falls back to its
        /// fixed Text.
        /// </summary>
        void SetCellItems(DataGridViewRichLabelColumnEx _col)
        {
            int _fontSize = 11;
            int _offsetY = 8;
            Color _color = Color.FromArgb(255, 100, 89);
            RichLabelItem _item = new RichLabelItem();
            _item = new RichLabelItem();
            _item.Name = "item_name";
            _item.DisplayMember = "item_name";
            _item.Dock = ContentItemDockStyle.Fill;
            _item.Quality = TextRenderingHint.AntiAliasGridFit;
            _item.Font = new Font("微软雅黑", _fontSize, FontStyle.Bold);
            _item.ForeColor = _item.SelectedForeColor = m_cellDefaultForeColor;
            _item.Width = 215;
            _item.OffsetX = 22;
            _item.OffsetY = _offsetY;
            _item.IsFillLine = true;
            _item.IsDefaultContent = false;
            _col.Items.Add(_item);

            _item = new RichLabelItem();
            _item.LabelType = RichLabelType.Label;
            // Dock Null leaves this label positioned only by its offsets, below the name rather
            // than filling the line.
            _item.Name = "behaviorsShow";
            _item.Dock = ContentItemDockStyle.Null;
            _item.Quality = TextRenderingHint.SystemDefault;
            _item.Font = new Font("微软雅黑", _fontSize - 2, FontStyle.Bold);
            _item.ForeColor = _item.SelectedForeColor = Color.FromArgb(153, 153, 153);
            _item.BackColor = _item.SelectedBackColor = Color.White;
            _item.OffsetX = 20;
            _item.OffsetY = 3;
            _item.IsFillLine = false;
            _item.IsDefaultContent = false;
            _col.Items.Add(_item);

            _item = new RichLabelItem();
            _item.Dock = ContentItemDockStyle.LeftBottom;
            _item.Name = "ordernum";
            _item.LabelType = RichLabelType.Label;
            _item.Font = new Font(dg.Font.FontFamily, 11, FontStyle.Bold);
            _item.Width = 60;
            _item.Height = 30;
            _item.Text = "";
            _item.ForeColor = _item.SelectedForeColor = m_cellDefaultForeColor;
            _item.TextHorizontalAlign = TextHorizontalAlign.Right;
            // Both bottom labels dock LeftBottom and are shifted left by negative offsets, so
            // ordernum sits 100 pixels left of saleprice.
            _item.OffsetX = -140;
            _item.OffsetY = -2;
            _item.TextOffsetX = 0;
            _item.TextWidth = 30;
            _item.IsDefaultContent = false;
            _item.IsHotArea = true;
            _item.DisplayMember = "ordernum";
            _col.Items.Add(_item);

            //售价
            _item = new RichLabelItem();
            _item.Dock = ContentItemDockStyle.LeftBottom;
            _item.Name = "saleprice";
            _item.LabelType = RichLabelType.Label;
            _item.Font = new Font(dg.Font.FontFamily, 11, FontStyle.Bold);
            _item.Width = 60;
            _item.Height = 30;
            _item.Text = "";
            _item.ForeColor = _item.SelectedForeColor = m_cellDefaultForeColor;
            _item.TextHorizontalAlign = TextHorizontalAlign.Right;
            _item.OffsetX = -40;
            _item.OffsetY = -2;
            _item.TextOffsetX = 0;
            _item.TextWidth = 30;
            _item.IsDefaultContent = false;
            _item.IsHotArea = true;
            _item.DisplayMember = "saleprice";
            _col.Items.Add(_item);
        }

        object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell,
        RichLabelItem _item, object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
        {
            // Expects rows bound by ShowData, i.e. ScanCodeOrderDetailModel items.
            ScanCodeOrderDetailModel _data = _rowData as ScanCodeOrderDetailModel;
            string _content = "";
            switch (_item.Name)
            {
                case "item_name":
                    {
                        _content = _data.item_name;
                        if (!string.IsNullOrEmpty(_data.item_spec))
                        {
                            // The spec is appended in parentheses only when present, e.g. name
                            // "Cola" and spec "330ml" give "Cola(330ml)".
                            _content = _content + "(" + _data.item_spec + ")";
                        }
                        break;
                    }
                case "behaviorsShow":
                    {
                        _content = _data.behaviorsShow;
                        break;
                    }
                case "ordernum":
                    {
                        // A missing value shows as 0; "0.##" drops trailing zeros, so 2.50 becomes
                        // "2.5" and 3 becomes "3".
                        _content = (_data.ordernum ?? 0).ToString("0.##");
                        break;
                    }
                case "saleprice":
                    {
                        _content = (_data.saleprice ?? 0).ToString("0.##");
                        break;
                    }
                default:
                    {
                        // Items with no matching case show their configured Text.
                        _content = _item.Text;
                        break;
                    }
            }
            return _content;
        }

        object GetDefaultCellContent(object _rowData, DataGridViewCellPaintingEventArgs _e, object _defaultValue)
        {
            DataGridViewColumn _col = dg.Columns[_e.ColumnIndex];
            // Default content is passed through unchanged.
            return _defaultValue;
        }



        void SetItemFace(RichLabelItem _item, SaleItemData _data)
        {
            // Applies the same top-level versus child styling as dg_cellFormatting, but to a
            // RichLabelItem: bold default colour for top-level lines, gray regular for children.
            if (_data.Owner == null)
            {
                _item.ForeColor = _item.SelectedForeColor = m_cellDefaultForeColor;
                _item.Font = new Font("微软雅黑", 11, FontStyle.Bold);
            }
            else
            {
                _item.ForeColor = _item.SelectedForeColor = Color.Gray;
                _item.Font = new Font("微软雅黑", 11, FontStyle.Regular);
            }
        }

        void ResetHeight()
        {
            // The grid's parent takes the height measured for argument 1, while this control's
            // parent gets the height measured for argument 0 minus 18, never below 160. Example:
            // 300 gives 282, 150 gives 160. Requires this control to have a parent.
            int h1 = dg.GetFitHeight(0);
            this.dg.Parent.Height = dg.GetFitHeight(1);
            this.Parent.Height = h1 - 18 < 160 ? 160 : h1 - 18;
        }

        void AddQuantity()
        {
            if (dg.CurrentCell == null)
            {
                return;
            }

            SaleItemData _rowData = dg.CurrentRow.DataBoundItem as SaleItemData;
            // ReturnQuantity equal to SaleQuantity means nothing is left on this line to return.
            if (_rowData == null || _rowData.ReturnQuantity - _rowData.SaleQuantity == 0)
            {
                return;
            }

            // Remaining returnable units; ReturnAbleQty is only raised while below this, so it
            // never exceeds it. Example: sold 5, returned 2 leaves 3, so ReturnAbleQty can go 1,
            // 2, 3 and then stops.
            decimal quantity = _rowData.SaleQuantity - _rowData.ReturnQuantity;
            if (_rowData.ReturnAbleQty < quantity)
            {
                _rowData.ReturnAbleQty += 1;
                // Each child moves by its PackageQuantity per parent unit, keeping the
                // child/parent ratio GetReturnData divides by.
                foreach (SaleItemData item in _rowData.ChildItems)
                {
                    item.ReturnAbleQty += item.ItemData.PackageQuantity;
                }
            }
            this.dg.Refresh();
        }

        void SubQuantity()
        {
            if (dg.CurrentCell == null)
            {
                return;
            }
            SaleItemData _rowData = dg.CurrentRow.DataBoundItem as SaleItemData;

            // ReturnAbleQty stops at zero; children are lowered by their PackageQuantity in step
            // with the parent.
            if (_rowData != null && _rowData.ReturnAbleQty > 0)
            {
                _rowData.ReturnAbleQty -= 1;
                foreach (SaleItemData item in _rowData.ChildItems)
                {
                    item.ReturnAbleQty -= item.ItemData.PackageQuantity;
                }
            }
            // Refreshes even when nothing changed, so the shown counts always match the bound
            // items.
            this.dg.Refresh();
        }
        #endregion
    }
}
