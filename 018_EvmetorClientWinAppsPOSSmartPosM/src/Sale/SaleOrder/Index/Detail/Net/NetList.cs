/*
 * Shows the line items of one sale order in a grid, with a tree of parent items and their child
 * items. The owning code passes in the main form, a view and a detail control, then calls ShowData
 * with an order. On load, SetGridStyle replaces the designer's grid setup with two columns: a row
 * number and a rich label built from three parts (name with quantity, attach properties, amount).
 * GetCellItemContent fills those parts while the grid draws. When rows expand or collapse,
 * dg_afterEc sends a new height to the detail control. For orders of one from-type that have no
 * items, the items are fetched through a takeaway proxy.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.DataGrid;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.ViewDefault;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Detail.Net
{
    public partial class NetList : UserControl
    {
        /// <summary>
        /// Used only by SelectItems_MeiTuan, which reads its current order to look up items.
        /// </summary>
        private FrmMain mainForm;
        private DefaultView view;
        /// <summary>
        /// Receives the height that dg_afterEc works out whenever rows expand or collapse.
        /// </summary>
        private NetDetail detail;
        /// <summary>
        /// The order most recently passed to ShowData, kept after an empty order has been replaced
        /// by a new one.
        /// </summary>
        private SaleOrderData m_orderData;

        public NetList(FrmMain _mainForm, DefaultView _view, NetDetail _detail)
        {
            InitializeComponent();

            mainForm = _mainForm;
            this.view = _view;
            this.detail = _detail;
        }

        #region Control

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Columns are built here, at load time, so the grid setup in SetGridStyle overrides
            // what the designer set.
            InitFace();
            SetEnabled();
        }
        #endregion

        #region Interface

        /// <summary>
        /// A null order becomes an empty SaleOrderData, so the empty label is shown and the grid is
        /// cleared.
        /// </summary>
        public void ShowData(SaleOrderData _orderData)
        {
            if (_orderData == null)
            {
                _orderData = new SaleOrderData();
            }
            //美团订单需要先查询订单的菜品完整数据
            if (_orderData != null && _orderData.FromType == OrderFromType.醍美团)
            {
                // Items are fetched only when the list is null or empty; an order that already has
                // items keeps them.
                if (_orderData.ItemList == null || _orderData.ItemList.Count < 1)
                {
                    // If the lookup fails or there is no current order on the main form, this sets
                    // ItemList to null, and the order is then shown as empty.
                    _orderData.ItemList = this.SelectItems_MeiTuan(_orderData);
                }
            }

            // Set before the early return, so the label matches the data in both branches.
            this.lblEmpty.Visible = _orderData.ItemList == null || _orderData.ItemList.Count == 0;
            m_orderData = _orderData;

            if (_orderData == null || _orderData.ItemList == null || _orderData.ItemList.Count == 0)
            {
                // Clearing DataSource removes rows left from the previous order.
                this.dg.DataSource = null;
                SetEnabled();

                return;
            }

            // Runs on the item list before it is bound, so the grid draws the list in its
            // processed state.
            SaleOrderTool.ResetAssistData(_orderData.ItemList);
            dg.SetBindSource(_orderData.ItemList);
        }

        public void SetEnabled()
        {
        }

        public int GetFitHeight()
        {
            // The grid's fit height plus the title height, for example 30 plus the grid's value;
            // with no rows, 10 more is added so the empty label has room.
            int totalHeight = this.lblTitle.Height + dg.GetFitHeight();
            if (dg.Rows.Count <= 0)
            {
                totalHeight += 10;
            }
            return totalHeight;
        }
        #endregion

        #region DataGrid

        private void InitFace()
        {
            SetGridStyle();
        }

        private void SetGridStyle()     //设置表格样式
        {
            // Overrides the designer's RowTemplate height of 40; both MinRowHeight and
            // RowTemplate.Height use this value.
            int rowHeight = 30;

            DataGridViewEx d = this.dg;

            // Both column lists are cleared first, so calling this again does not add columns
            // twice.
            d.Columns.Clear();
            d.CrossColumns.Clear();

            d.ViewMode = GridViewMode.Normal;
            d.VirtualMode = true;
            // Scroll bars are off, so the owner must give the control enough height; dg_afterEc
            // and GetFitHeight provide that height.
            d.ScrollBars = ScrollBars.None;

            d.SuppressKeyPress = true;  //避免按向上的方向键造成控件的折叠
            d.RowHeadersVisible = false;

            d.AutoGenerateColumns = false;
            d.AllowUserToAddRows = false;
            d.AllowUserToResizeColumns = false;
            d.AllowUserToResizeRows = false;
            d.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            d.ClickSpeedSpan = 0;

            d.MultiSelect = false;
            d.HideSelection = true;
            d.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            d.TextQuality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            d.Font = new Font("微软雅黑", 11f);

            d.BackgroundColor = Color.White;

            // Headers are hidden, so the header styles below only matter if they are shown again.
            d.ColumnHeadersVisible = false;
            d.ColumnHeadersHeight = 25;
            d.ColumnHeaderRowCount = 1;
            d.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            d.ColumnHeadersDefaultCellStyle.Font = new Font(d.Font.FontFamily, 10);
            d.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(200, 0, 0, 0);
            d.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(235, 235, 235);

            d.BorderStyle = BorderStyle.None;
            d.CustomCellBorderVisible = false;
            d.IsDrawCellOutBorder = false;
            d.CellBorderPattern = new float[] { 2, 2 };
            d.CellBorderIndent = 0;
            d.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            Color color;
            d.HeaderHorizontalBorderColor = d.HeaderVerticalBorderColor = d.GridColor = d.CellBorderColor = color = Color.Silver;

            d.RowsDefaultCellStyle.ForeColor = d.DefaultCellStyle.ForeColor = color = Color.FromArgb(250, 0, 0, 0);
            d.RowsDefaultCellStyle.SelectionBackColor = d.DefaultCellStyle.SelectionBackColor = color = Color.FromArgb(250, 0, 0, 0);

            d.MinRowHeight = rowHeight;
            d.RowTemplate.Height = rowHeight;
            d.ListViewItemParameters.Space = 0;
            // Rows form a tree: a child points to its parent through Owner, a parent lists
            // children in ChildItems, and IsCollapsed holds the expand state (false means
            // collapsed, true means expanded).
            d.TreeConfig.ParentPropertyName = "Owner";
            d.TreeConfig.ChildListName = "ChildItems";
            d.TreeConfig.StatusPropertyName = "IsCollapsed";
            d.TreeConfig.EcIconPropertyName = "RecNo";
            d.TreeConfig.RowSpanPropertyName = "RecNo";
            d.TreeConfig.CollapsedValue = false;
            d.TreeConfig.ExpandedValue = true;
            d.TreeConfig.Indent = 0;
            // The rich label column asks this handler for the text of each of its parts while
            // drawing.
            d.GetCellItemContentHandler = new GetCellItemContentHandler(GetCellItemContent);

            d.CellFormatting += new DataGridViewCellFormattingEventHandler(dg_cellFormatting);
            // Called after a row is expanded or collapsed, so the control's height can follow the
            // number of rows now visible.
            d.AfterEc = new EventHandler(dg_afterEc);

            //--- 序号
            DataGridViewTextBoxColumn c = new DataGridViewTextBoxColumn();
            c.HeaderText = "行"; ;
            c.Name = "RecNo";
            c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            c.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            c.Width = 45;
            c.MinimumWidth = 45;
            c.DefaultCellStyle.Font = new Font(d.Font.FontFamily, 12);
            c.ValueType = typeof(string);
            c.DataPropertyName = "RecNo";
            c.ReadOnly = true;
            c.SetOffset(1);
            c.SetEcIconOffset( -15, -2);
            // Columns go into CrossColumns, and CreateStyleColumns at the end turns them into real
            // grid columns; adding to Columns directly would skip that step.
            d.CrossColumns.Add(c);

            DataGridViewRichLabelColumnEx col3 = new DataGridViewRichLabelColumnEx();

            col3.HeaderText = "菜品"; ;
            col3.Name = "ItemName";
            col3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            col3.MinimumWidth = 70;
            col3.CellPadding = new Padding(0, 0, 0, 2);
            col3.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            // Left empty because the parts get their values through DisplayMember and
            // GetCellItemContent, not through one bound property.
            col3.DataPropertyName = "";
            col3.ReadOnly = true;
            SetCellItems(col3);
            d.CrossColumns.Add(col3);

            //add cross columns to columns
            d.CreateStyleColumns();
        }

        /// <summary>
        /// Parts are docked in the order they are added: the name first at the top, then the attach
        /// text under it, with the amount on the right in a fixed width of 100.
        /// </summary>
        private void SetCellItems(DataGridViewRichLabelColumnEx _col)
        {
            int normTextSize = 12;
            RichLabelItem item;

            item = new RichLabelItem();
            item.Name = "ItemName";
            item.DisplayMember = "ItemData.ItemName";
            item.Dock = Microsoft.WinControls.Default.ListView.ContentItemDockStyle.Top;
            item.Quality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            item.Font = new Font(this.dg.Font.FontFamily, normTextSize);
            item.SelectedForeColor = item.ForeColor;
            item.OffsetX = 0;
            item.OffsetY = 4;
            item.IsFillLine = true;
            item.IsDefaultContent = false;
            _col.Items.Add(item);

            item = new RichLabelItem();
            item.Name = "AttachItems";
            item.Dock = Microsoft.WinControls.Default.ListView.ContentItemDockStyle.Top;
            item.LabelType = RichLabelType.LongText;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(this.dg.Font.FontFamily, 10);
            item.ForeColor = Color.Gray;
            item.SelectedForeColor = Color.Gray;
            item.IsFillLine = true;
            item.OffsetY = 0;
            item.IsDefaultContent = false;
            _col.Items.Add(item);

            item = new RichLabelItem();
            item.LabelType = RichLabelType.Text;
            item.Name = "SaleAmount";
            item.DisplayMember = "SaleAmount";
            item.Dock = Microsoft.WinControls.Default.ListView.ContentItemDockStyle.Right;
            item.Quality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            item.Font = new Font(this.dg.Font.FontFamily, normTextSize);
            item.ForeColor = Color.FromArgb(255, 100, 89);
            item.SelectedForeColor = item.ForeColor;
            item.Width = 100;
            item.OffsetX = 0;
            item.OffsetY = 0;
            item.IsFillLine = false;
            item.IsDefaultContent = false;
            _col.Items.Add(item);
        }

        /// <summary>
        /// Returns the text for one part of a rich label cell, chosen by the part's Name; a part
        /// name not handled below gets an empty string.
        /// </summary>
        private object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item, object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
        {
            SaleItemData itemData = _rowData as SaleItemData;

            string data = "";
            bool showsChildAttachHeader;
            if (itemData.AttachPropertyItemList != null)
            {
                showsChildAttachHeader = itemData.AttachPropertyItemList.Count == 0;
            }
            else
            {
                showsChildAttachHeader = true;
            }

            switch (_item.Name)
            {
                case "ItemName":
                    // The bound name followed by the quantity, for example "Rice" with quantity 2
                    // gives "Rice * 2".
                    data = _defaultData.ToString() + " * " + itemData.SaleQuantity;    //改为使用单品菜的名字，别名字+赠品备注==》会影响到小票打印，因为小票上已经显示赠品备注
                    break;
                case "SaleAmount":
                    // A child row (Owner set) shows only its own amount plus PackageAddPrice; a
                    // top-level row also adds its attach amount and its children's attach and
                    // added-price amounts.
                    if (itemData.Owner != null)
                    {
                        // The "0.##" format drops trailing zeros: 12.50 shows as "12.5" and 12.00
                        // as "12".
                        data = "¥" + (itemData.SaleRealAmount + itemData.PackageAddPrice).ToString("0.##");
                    }
                    else
                    {
                        data = "¥" + (itemData.SaleRealAmount + itemData.AttachAmount + itemData.ChildAttachAmount + itemData.ChildddPriceAmount).ToString("0.##");
                    }
                    break;
                case "AttachItems":
                    // A null list is treated as empty, which gives an empty string.
                    foreach (AttachPropertyItemData attachItemData in itemData.AttachPropertyItemList ?? new List<AttachPropertyItemData>())
                    {
                        string newString = "";
                        if (attachItemData.Price > 0)
                        {
                            // Attach items priced at zero or below are shown by name only.
                            newString = string.Format("({0}¥{1}) ", attachItemData.PropertyItemName, attachItemData.Price);
                        }
                        else
                        {
                            newString = string.Format("({0}) ", attachItemData.PropertyItemName);
                        }
                        // Every piece gets a leading comma, and the first comma is removed below.
                        // For example, A at 3 and B at 0 give ",(A¥3) ,(B) ", which becomes "(A¥3)
                        // ,(B) ".
                        data = data + "," + newString;
                    }
                    if (data != "")
                    {
                        data = data.Substring(1);
                    }
                    break;
            }
            return data;
        }

        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Index -1 means a header cell, which has no bound item.
            if (e.ColumnIndex == -1 || e.RowIndex == -1) return;

            DataGridViewEx d = this.dg;
            DataGridViewColumn column = d.Columns[e.ColumnIndex];
            SaleItemData itemData = d.Rows[e.RowIndex].DataBoundItem as SaleItemData;
            DataGridViewCell cell = d.Rows[e.RowIndex].Cells[e.ColumnIndex];

            e.CellStyle.ForeColor = Color.FromArgb(85, 85, 85);
            switch (column.Name)
            {
                case "RecNo":
                    // Top-level rows get a bold, centered row number; child rows get a smaller,
                    // right-aligned one so they look indented under their parent.
                    if (itemData.Owner == null)
                    {
                        e.CellStyle.Font = new Font(d.Font.FontFamily, 10f, FontStyle.Bold);
                        e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    }
                    else
                    {
                        e.CellStyle.ForeColor = Color.FromArgb(85, 85, 85);
                        e.CellStyle.Font = new Font(d.Font.FontFamily, 9f, FontStyle.Regular);
                        e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    break;
            }
        }

        private void dg_afterEc(object sender, EventArgs e)
        {
            var list = dg.DataSource;
            var data = dg.GetDataList<SaleItemData>();
            int attachCnt = 0;
            // Counts one row per bound item plus one per attach property on each child item;
            // attach properties on the top-level items themselves are not counted here.
            foreach (var saleItemData in data)
            {
                foreach (var childItem in saleItemData.ChildItems)
                {
                    attachCnt += childItem.AttachPropertyItemList == null ? 0 : childItem.AttachPropertyItemList.Count;
                }
            }
            // Two extra rows are added as spare room. For example, 3 items and 2 child attach
            // properties with 30-pixel rows give (3 + 2 + 2) * 30 = 210.
            int height = (data.Count+attachCnt+2) * dg.RowTemplate.Height;
            this.detail.SetHeight(height);
        }

        #endregion

        /// <summary>
        /// Looks up items by the order number of the main form's current order, not by the order
        /// passed in; with no current order, it returns null.
        /// </summary>
        public List<SaleItemData> SelectItems_MeiTuan(SaleOrderData _orderData)
        {
            SaleOrderData sRef = this.mainForm.Bean.OrderData;
            if (sRef == null)
            {
                return null;
            }

            Microsoft.Common.SQLResult<List<SaleItemData>> rsl = new TakeawayMtProxy().SelectOrderItems(sRef.OrderNo);
            if (!string.IsNullOrEmpty(rsl.ErrMessage))
            {
                // A non-empty error message counts as failure: the error is shown to the user and
                // null is returned instead of partial data.
                SysUIAssistor.ShowErrorMessage(this, rsl.ErrMessage, rsl);
                return null;
            }

            return rsl.Data;
        }
    }
}
