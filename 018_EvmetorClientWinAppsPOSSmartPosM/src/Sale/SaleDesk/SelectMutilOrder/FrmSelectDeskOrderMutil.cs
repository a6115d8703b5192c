/*
 * Shows a list of sale orders as cards in a paged grid, lets the user tick orders on and off, and
 * closes with OK once the choice is confirmed. On load the grid columns and card labels are built,
 * OrderList is bound, and the buttons are enabled to match. The tick state is the string "1" or
 * "0" held in each order's AuxState.Checked, so it stays on the order objects themselves. Every
 * click or key handler changes those flags, then repaints the grid and re-evaluates the buttons
 * through SetEnabled. OrderList and ColumnCount must be set before the form loads, because the
 * grid is built only during OnLoad.
 */
using Microsoft.Common;
using Microsoft.Common.Extensoin;
using Microsoft.WinControls;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.DataGrid;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Properties;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SysBase;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.SelectMutilOrder
{
    public partial class FrmSelectDeskOrderMutil : FlatMaskBase
    {
        public EventHandler AfterSelect;
        /// <summary>
        /// Number of order cards per grid row: SetGridStyle creates this many columns, and
        /// SetListViewSource receives it with OrderList, so it is read only at load time.
        /// </summary>
        private int m_columnCount = 2;
        public int ColumnCount
        {
            get { return m_columnCount; }
            set { m_columnCount = value; }
        }
        PaginationResult<List<SaleOrderData>> m_pageData = new PaginationResult<List<SaleOrderData>>()
        {
            PageIndex = 0,
        };
        private int GetPageSize()
        {
            return 2 * 3;
        }
        /// <summary>
        /// Confirm treats only "delete" specially, by asking for a second confirmation; any other
        /// value closes with OK at once.
        /// </summary>
        string m_action = "delete";
        /// <summary>
        /// Action:delete,open,state
        /// </summary>
        public string Action
        {
            get { return m_action; }
            set { m_action = value; }
        }

        /// <summary>
        /// Passes straight through to the header label, so it can be set before or after the form
        /// is shown.
        /// </summary>
        public string Title
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        /// <summary>
        /// Must be non-null before loading, since binding, CheckAll and SetEnabled all use it; the
        /// checked flags are written onto these same objects.
        /// </summary>
        public List<SaleOrderData> OrderList { get; set; }

        public FrmSelectDeskOrderMutil()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Base loading runs first so the designer-created controls exist before the grid is styled
        /// and bound.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
            InitData();
        }

        /// <summary>
        /// F1 ticks every order, F2 clears every tick and Enter confirms; after any key the grid is
        /// repainted and the buttons re-evaluated, so the cards and buttons match the flags.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);

            switch (e.KeyCode)
            {
                case Keys.F1:
                    CheckAll();
                    break;
                case Keys.F2:
                    CheckAll("0");
                    break;
                case Keys.Enter:
                    Confirm();
                    break;
            }
            dg.Refresh();
            SetEnabled();
        }


        /// <summary>
        /// The clicked cell's value is the order object itself, as laid out by the list view.
        /// </summary>
        private void dg_cellClick(object sender, DataGridViewCellEventArgs e)
        {
            var data = dg.CurrentCell.Value as SaleOrderData;
            // Cells holding no order are ignored.
            if (data == null) return;

            // Any value other than "1", including null, becomes "1", so a fresh order is ticked on
            // its first click.
            if (data.AuxState.Checked != "1") data.AuxState.Checked = "1";
            else data.AuxState.Checked = "0";

            dg.Refresh();
            SetEnabled();
        }
        /// <summary>
        /// Tints ticked cards. Negative indexes are header cells and are skipped, as are cells
        /// without an order.
        /// </summary>
        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            DataGridViewCell cell = dg.Rows[e.RowIndex].Cells[e.ColumnIndex];
            var data = cell.Value as SaleOrderData;
            if (data == null) return;
            // Only an exact "0" paints white; any other value, including a null flag, gets the
            // pale red tint.
            if (data.AuxState.Checked == "0")
            {
                cell.Style.BackColor = Color.White;
            }
            else
            {
                cell.Style.BackColor = Color.FromArgb(255, 245, 244);
            }
        }
        /// <summary>
        /// The buttons are told apart by control Name, so a renamed designer button would fall
        /// through the switch and only trigger the repaint and button refresh below.
        /// </summary>
        private void buttons_click(object sender, EventArgs e)
        {
            GLog.Instance.WriteLog($"点击[{(sender as Control).Name}]按钮[{(sender as Control).Text}]:DiscountPanel", GLogEnum.Info);
            switch ((sender as Control).Name)
            {
                case "btnPrevious":
                case "btnNext":
                    ScrollPage((sender as Control).Name == "btnPrevious" ? "previous" : "next");
                    break;
                case "btnSelectAll":
                    this.CheckAll();
                    break;
                case "btnCancelSelect":
                    this.CheckAll("0");
                    break;
                case "btnCancel":
                    // Setting DialogResult on a modal form closes it and returns Cancel to the
                    // caller.
                    this.DialogResult = DialogResult.Cancel;
                    break;
                case "btnConfirm":
                    this.Confirm();
                    break;
            }
            dg.Refresh();
            SetEnabled();
        }


        #region 方法

        /// <summary>
        /// Order matters: columns and handlers must exist before data is bound, and binding must
        /// happen before SetEnabled reads row visibility.
        /// </summary>
        private void InitFace()
        {
            SetGridStyle();
            InitData();
            SetEnabled();
        }
        private void InitData()
        {
            dg.SetListViewSource(OrderList, ColumnCount);
            // Works out which rows fit in the parent's height; SetEnabled later reads
            // Rows[i].Visible to decide whether paging is possible.
            dg.ResetVisibleRange(dg.Parent.Height);
        }
        /// <summary>
        /// Configures the grid as a card list with no scrollbars, so moving between pages happens
        /// only through the previous and next buttons or ScrollPage. Card text comes from
        /// GetCellItemContent and not from plain binding.
        /// </summary>
        private void SetGridStyle()
        {
            int columnCount = ColumnCount;
            var dg = this.dg;
            dg.Columns.Clear();
            dg.CrossColumns.Clear();
            dg.ViewMode = GridViewMode.List;
            dg.VirtualMode = true;
            dg.ScrollBars = System.Windows.Forms.ScrollBars.None;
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
            dg.BorderStyle = BorderStyle.None;
            dg.IsDrawCellOutBorder = true;
            dg.ShowCellToolTips = false;
            // The 130-pixel row height leaves room for the four 25-pixel-spaced text lines placed
            // by SetCellItems and the desk name docked at the bottom.
            dg.RowTemplate.Height = dg.ListViewItemParameters.Height = 130; //行高
            dg.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            dg.Font = new Font("微软雅黑", 12.0f);
            dg.BackgroundColor = Color.White;
            dg.CellBorderColor = Color.FromArgb(220, 220, 220);
            dg.RowsDefaultCellStyle.BackColor = Color.FromArgb(245, 245, 245);
            dg.CellBorderWidth = 1;
            dg.SelectedCellBorderColor = Color.Red;
            dg.SelectedCellBorderWidth = 2;
            dg.IsIgnoreCurrentCellBackground = true;
            dg.ColumnHeadersVisible = false;
            dg.ColumnHeadersHeight = 22;
            dg.ColumnHeaderRowCount = 1;
            dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dg.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dg.ListViewItemParameters.Space = 8;
            dg.ListViewItemParameters.Radius = 12;
            dg.DisableForeColor = Color.Gray;
            dg.DisableBackColor = Color.White;
            dg.DisableBorderWidth = 5;
            dg.DisableCircleScale = 5;
            dg.DisableFont = new Font("微软雅黑", 24.0f, FontStyle.Bold);

            dg.IsRepairBorder = true;
            dg.RepairBottomLineColor = Color.Empty;
            dg.RepairBottomLineOffsetY = -43;

            dg.GetCellItemContentHandler = GetCellItemContent;
            // The handler is added each time this runs; it runs once per load.
            dg.CellFormatting += this.dg_cellFormatting;
            dg.GetCellBorderColorHandler = GetCellBorderColor;

            // Columns are named C0, C1 and so on, and each label's DisplayMember is prefixed with
            // that name, e.g. "C1.OrderNo" for the second card in a row.
            for (int i = 0; i < columnCount; i++)
            {
                DataGridViewRichLabelColumnEx col = new DataGridViewRichLabelColumnEx();
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                col.CellPadding = new Padding(6);
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.DataPropertyName = "C" + i.ToString();
                col.ReadOnly = true;
                dg.CrossColumns.Add(col);
                SetCellItems(col);
            }
            dg.CreateStyleColumns();
        }
        /// <summary>
        /// Puts six labels on each card. OrderNo, ConsumerCount, ItemCount and SaleAmount stack at
        /// the top left at offsets 5, 30, 55 and 80; the tick mark is centered at the top and the
        /// desk name sits at the bottom left. Each Name must match a case in GetCellItemContent, or
        /// the label keeps its default text.
        /// </summary>
        private void SetCellItems(DataGridViewRichLabelColumnEx _col)
        {
            Color mColor = Color.FromArgb(75, 75, 75);
            int fs = 11;
            RichLabelItem item;

            item = new RichLabelItem();
            item.Name = "OrderNo";
            item.Dock = Microsoft.WinControls.Default.ListView.ContentItemDockStyle.LeftTop;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(dg.Font.FontFamily, fs, FontStyle.Regular);
            item.ForeColor = item.SelectedForeColor = mColor;
            item.IsFillLine = false;
            item.OffsetX = 10;
            item.OffsetY = 5;
            item.DisplayMember = _col.DataPropertyName + ".OrderNo";
            item.IsDefaultContent = false;
            _col.Items.Add(item);
           
            item = new RichLabelItem();
            item.Name = "ConsumerCount";
            item.Dock = Microsoft.WinControls.Default.ListView.ContentItemDockStyle.LeftTop;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(dg.Font.FontFamily, fs, FontStyle.Regular);
            item.ForeColor = item.SelectedForeColor = mColor;
            item.IsFillLine = false;
            item.OffsetX = 10;
            item.OffsetY = 30;
            item.DisplayMember = _col.DataPropertyName + ".ConsumerCount";
            item.IsDefaultContent = false;
            _col.Items.Add(item);

            item = new RichLabelItem();
            item.Name = "ItemCount";
            item.Dock = Microsoft.WinControls.Default.ListView.ContentItemDockStyle.LeftTop;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(dg.Font.FontFamily, fs, FontStyle.Regular);
            item.ForeColor = item.SelectedForeColor = mColor;
            item.IsFillLine = false;
            item.OffsetX = 10;
            item.OffsetY = 55;
            item.DisplayMember = "";
            item.IsDefaultContent = false;
            _col.Items.Add(item);

            item = new RichLabelItem();
            item.Name = "SaleAmount";
            item.Dock = Microsoft.WinControls.Default.ListView.ContentItemDockStyle.LeftTop;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(dg.Font.FontFamily, fs, FontStyle.Regular);
            // The amount line is the only top-left label drawn in red, which sets it apart from
            // the grey lines above it.
            item.ForeColor = item.SelectedForeColor = Color.Red;
            item.IsFillLine = false;
            item.OffsetX = 10;
            item.OffsetY = 80;
            item.DisplayMember = _col.DataPropertyName + ".SaleAmount";
            item.IsDefaultContent = false;
            _col.Items.Add(item);

            item = new RichLabelItem();
            item.Name = "Checked";
            item.LabelType = RichLabelType.Text;
            item.Dock = Microsoft.WinControls.Default.ListView.ContentItemDockStyle.MiddleTop;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font("微软雅黑", 25.0f, FontStyle.Bold);
            item.ForeColor = item.SelectedForeColor = Color.Green;
            item.IsFillLine = true;
            item.OffsetX = 0;
            item.OffsetY = -5;
            item.IsDefaultContent = false;
            _col.Items.Add(item);

            item = new RichLabelItem();
            item.Name = "DeskName";
            item.LabelType = RichLabelType.Text;
            item.Dock = Microsoft.WinControls.Default.ListView.ContentItemDockStyle.LeftBottom;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font("微软雅黑", 25.0f, FontStyle.Bold);
            item.ForeColor = item.SelectedForeColor = Color.FromArgb(75, 75, 75);
            item.IsFillLine = true;
            item.OffsetX = 0;
            item.OffsetY = 6;
            item.IsDefaultContent = false;
            _col.Items.Add(item);

        }
        /// <summary>
        /// Keeps the grid's own border color for every cell.
        /// </summary>
        private Color GetCellBorderColor(DataGridViewCell _cell, object _cellData, Color _color)
        {
            return _color;
        }
        /// <summary>
        /// Builds the text for one card label from its Name. Unknown names return the grid's
        /// default data unchanged. For example, SaleAmount 12.5 gives "金额：12.50", an ItemList of 3
        /// gives "菜品：3个", and a ticked order shows "√".
        /// </summary>
        private object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item, object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
        {
            var data = _cellData as SaleOrderData;
            string state = data.State.ToString();
            object result = _defaultData;
            var ss = _defaultData == null ? "" : _defaultData.ToString();
            switch (_item.Name)
            {
                case "Checked": result = data.AuxState.Checked == "1" ? "√" : ""; break;
                case "OrderNo": result = "单号：" + data.OrderNo; break;
                case "ItemCount": result = "菜品：" + data.ItemList.Count + "个"; break;
                case "ConsumerCount": result = "人数：" + data.ConsumerCount + "人"; break;
                case "SaleAmount": result = "金额：" + data.SaleAmount.ToString("0.00"); break;
                case "DeskName":
                    // A null DeskData leaves the default content in place rather than an empty
                    // name.
                    if (data.DeskData != null) result = data.DeskData.DeskName; break;
            }
            return result;
        }
        /// <summary>
        /// 滚动page
        /// </summary>
        /// <param name="_action"></param>
        public void ScrollPage(string _action)
        {
            var dg = this.dg;
            var pageData = this.m_pageData;
            switch (_action)
            {
                case "previous":
                    dg.PageUp(dg.Parent.Height);
                    break;
                case "next":
                    dg.PageDown(dg.Parent.Height);
                    break;
            }
        }
        /// <summary>
        /// 选中/反选
        /// </summary>
        /// <param name="_value">0,1</param>
        private void CheckAll(string _value="1")
        {
            foreach (var data in OrderList)
                data.AuxState.Checked = _value;
        }
        /// <summary>
        /// 确定操作
        /// </summary>
        private void Confirm()
        {
            switch (Action)
            {
                case "delete":
                    var r = SysUIAssistor.ShowConfirmWithOffset("真的要删除吗？", "", 30, null, true);
                    if (r == DialogResult.OK) this.DialogResult = DialogResult.OK;
                    break;
                default:
                    this.DialogResult = DialogResult.OK;
                    break;
            }
        }
        /// <summary>
        /// 设置按钮是否可用
        /// </summary>
        public void SetEnabled()
        {
            var dg = this.dg;
            if (dg.Rows.Count == 0)
            {
                btnPrevious.Enabled = false;
                btnNext.Enabled = false;
                return;
            }
            else
            {
                btnPrevious.Enabled = !dg.Rows[0].Visible;
                btnNext.Enabled = !dg.Rows[dg.Rows.Count - 1].Visible;
            }
            // Counts orders whose AuxState.Checked equals "1". For example, with 6 orders and 2
            // ticked, confirm, select-all and clear are all enabled. With all 6 ticked, select-all
            // turns off because 6 is not greater than 6.
            var selectedCount = OrderList.GetChildList<SaleOrderData>("AuxState.Checked", "1", "=").Count;
            btnConfirm.Enabled = selectedCount > 0;
            btnSelectAll.Enabled = OrderList.Count > selectedCount;
            btnCancelSelect.Enabled = selectedCount > 0;
            GC.Collect();
        }

      


        #endregion
    }
}
