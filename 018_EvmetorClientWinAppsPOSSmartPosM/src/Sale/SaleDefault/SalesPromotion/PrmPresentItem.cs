/*
 * Lets the cashier pick gift items for one promotion rule and turns the choice into zero-priced
 * sale lines. InitData builds the candidate cards from the global rule list, keeping rows with the
 * same sheet number and promotion id in Designate mode and joining each to the item master. It
 * then restores any earlier choice from m_ListPresentItems and shows the cards in a card grid with
 * + and - hot areas. Save checks that the checked quantities add up to the gift count the rule
 * requires and builds the lines, spreading any add-price over them. It then raises sparameter and
 * closes with OK. The load order is OnLoad, InitFace, SetGridStyle, InitData, SetEnabled, because
 * the columns must exist before data is bound.
 */
using Microsoft.Common;
using Microsoft.Common.Extensoin;
using Microsoft.WinControls;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.ListView;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.SalesPromotion
{
    public partial class PrmPresentItem : FlatDialogBase
    {
        /// <summary>
        /// Cards per grid row; SetGridStyle creates this many columns and InitData passes the same
        /// count to SetListViewSource, so it must be set before the form loads.
        /// </summary>
        private int m_columnCount = 2;
        /// <summary>
        /// Parent form; its pright panel and position place this dialog, and its m_saleOrder
        /// supplies the checked order lines Save uses to size the gift count.
        /// </summary>
        private FrmSalesPromotion frmSales;
        private PaginationResult<List<ItemDataView>> m_pageData = new PaginationResult<List<ItemDataView>> { PageIndex = 0 };
        /// <summary>
        /// Rule being served: SheetNo and ProId select the candidate rows, and ReduceAmount,
        /// FullAmount, FullReductionType, DiscountType and AddPrice drive the totals in Save.
        /// </summary>
        private RegularData m_regularData;
        /// <summary>
        /// Candidate cards bound to the grid; Add, Sub, clicks and CheckAll edit these objects in
        /// place, and the grid shows the change after a refresh.
        /// </summary>
        private List<ItemDataView> m_ListItems = new List<ItemDataView>();
        /// <summary>
        /// Earlier gift choice, filled by the caller before load; InitData re-checks the matching
        /// cards, and when it is non-empty Save takes the required total from it instead of from
        /// the order.
        /// </summary>
        public List<ItemDataView> m_ListPresentItems = new List<ItemDataView>();
        /// <summary>
        /// InitializeComponent runs first so the form exists before it is resized; the dialog takes
        /// the width of the parent's pright panel and the parent's height, and X adds pright,
        /// parent and contentPanel offsets, e.g. 500 + 100 + 5 = 605.
        /// </summary>
        public PrmPresentItem(RegularData _regularData, FrmSalesPromotion frmSales)
        {
            this.m_regularData = _regularData;
            this.frmSales = frmSales;
            this.InitializeComponent();

            this.Width = this.frmSales.pright.Width;
            this.Height = frmSales.Height;
            this.Location = new Point(frmSales.pright.Location.X + frmSales.Location.X + frmSales.contentPanel.Location.X, this.frmSales.Location.Y);
        }

        /// <summary>
        /// Raised once per successful Save with the built lines; with no handler the lines are
        /// dropped but the dialog still closes with OK.
        /// </summary>
        public event Sparameter sparameter;

        public List<ItemData> SelectItemData { get; set; }

        public int ColumnCount
        {
            get { return m_columnCount; }
            set { m_columnCount = value; }
        }

        private int GetPageSize()
        {
            return 6;
        }

        /// <summary>
        /// Builds the grid and data only after the base load, once the window and its sizes are in
        /// place.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
        }

        /// <summary>
        /// Empty override without a base call, so the Activated event is not raised for this form.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
        }

        #region 初始化
        /// <summary>
        /// Fills m_ListItems from the global rule and item lists, restores earlier selections, then
        /// binds the list to the grid.
        /// </summary>
        private void InitData()
        {

            // Each matching rule row gives one card, so two rows for the same item and spec give
            // two cards; the return inside the lambda skips only the current row when its ItemId
            // is missing from the item master.
            SystemParmProxy.regularDataList.Where(x => x.SheetNo == this.m_regularData.SheetNo && x.ProId == this.m_regularData.ProId && x.ItemApplyMode == PromotionItemApplyMode.Designate).ToList().ForEach(f =>
            {
                var item = new ItemDataView();
                ItemData itemData = SystemParmProxy.itemDataList.Find(x => x.ItemId == f.ItemId);
                if (itemData == null)
                {
                    return;
                }
                item.ItemId = itemData.ItemId;
                item.ItemCode = itemData.ItemCode;
                item.ItemName = itemData.ItemName;
                if (itemData.AttachPropertyList != null)
                {
                    // Only the first property coded "spec" is searched, for the rule row's SpecId;
                    // if none matches, the card carries no spec and Specid keeps its default.
                    if (itemData.AttachPropertyList.Where(x => x.PropertyCode == "spec").Count() > 0)
                    {
                        AttachPropertyItemData specData = itemData.AttachPropertyList.Where(x => x.PropertyCode == "spec").FirstOrDefault().Items.Where(g => g.PropertyItemId == f.SpecId).FirstOrDefault();
                        if (specData != null)
                        {
                            item.Specid = specData.PropertyItemId;
                            item.SpecCode = specData.PropertyCode;
                            item.SpecName = specData.PropertyItemName;
                        }
                    }
                }
                if (itemData != null)
                {
                    this.m_ListItems.Add(item);
                }
            });
            // An earlier pick is matched on both ItemId and Specid and its quantity is copied
            // back; picks whose item is no longer on the rule are ignored.
            if (m_ListPresentItems != null && m_ListPresentItems.Count > 0)
            {
                m_ListPresentItems.ForEach(x =>
                {
                    var item = m_ListItems.Find(y => y.ItemId == x.ItemId && y.Specid == x.Specid);
                    if (item != null)
                    {
                        item.AuxState.Checked = "1";
                        item.Add = "+";
                        item.Sub = "-";
                        item.Qty = x.Qty;
                    }
                });
            }
            // The grid columns are named C0 to C(n-1) in SetGridStyle, and the same ColumnCount is
            // passed here so each row fills those n slots.
            dg.SetListViewSource(this.m_ListItems, this.ColumnCount);
            // Run after binding, so the visible row indices that SetEnabled reads next match the
            // new data.
            dg.ResetVisibleRange(dg.Height, dg.SuspendFirstVisibleIndex, false, true);
        }

        /// <summary>
        /// KeyPreview lets the form see these keys before the grid; Enter goes through Save, which
        /// may return without closing, and Escape cancels at once.
        /// </summary>
        private void form_keyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    Save();
                    break;
                case Keys.Escape:
                    this.DialogResult = DialogResult.Cancel;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Clicks with a negative row or column index are ignored. Clicking an unchecked card
        /// checks it with quantity 1 and shows its + and - marks. Clicking a card that is already
        /// checked changes nothing, so a card is unchecked only through Sub or the clear button.
        /// </summary>
        private void dg_cellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            var view = dg.CurrentCell.Value as ItemDataView;
            if (view.AuxState.Checked != "1")
            {
                if (view.Qty == "" || Convert.ToInt32(view.Qty) <= 0)
                {
                    view.AuxState.Checked = "1";
                    view.Add = "+";
                    view.Sub = "-";
                    view.Qty = "1";
                    SetEnabled();
                }
            }
        }

        /// <summary>
        /// Dispatches on the control's Name, so renaming a designer button breaks its action.
        /// Paging moves by dg.Height / MinRowHeight rows with integer division; with the designer
        /// sizes this is 638 / 100 = 6. SetEnabled runs after every button.
        /// </summary>
        private void buttons_click(object sender, EventArgs e)
        {
            GLog.Instance.WriteLog(string.Format("点击[{0}]按钮[{1}]", (sender as Control).Name, (sender as Control).Text));
            switch ((sender as Control).Name)
            {
                case "btnPrevious":
                    dg.FixPageUp(dg.Height / dg.MinRowHeight);
                    break;
                case "btnNext":
                    dg.FixPageDown(dg.Height / dg.MinRowHeight);
                    break;
                case "btnClear":
                    CheckAll("0");
                    break;
                case "btnConfirm":
                    Save();
                    break;
                case "btnClose":
                case "btnCancel":
                    this.DialogResult = DialogResult.Cancel;
                    break;
                default:
                    break;
            }

            SetEnabled();
        }

        /// <summary>
        /// Styling must come before InitData, because SetGridStyle clears and recreates the columns
        /// the data is bound to.
        /// </summary>
        private void InitFace()
        {
            KeyPreview = true;
            this.KeyUp += form_keyUp;


            SetGridStyle();
            InitData();
            SetEnabled();
        }

        /// <summary>
        /// Rebuilds the grid as a cross view with no scroll bars. Row and card height are both set
        /// to 100, replacing the designer's 143. The content, button and border callbacks are wired
        /// here, before any data is bound.
        /// </summary>
        private void SetGridStyle()
        {
            int cnt = ColumnCount;

            DataGridViewEx grid = this.dg;
            grid.Columns.Clear();
            grid.CrossColumns.Clear();
            grid.ViewMode = GridViewMode.CrossView;
            grid.VirtualMode = true;
            grid.ScrollBars = ScrollBars.None;
            grid.SuppressKeyPress = true;

            grid.IsRepairBorder = true;
            grid.RowHeadersVisible = false;
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToResizeColumns = false;
            grid.AllowUserToResizeRows = false;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            grid.MultiSelect = false;
            grid.HideSelection = false;
            grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            grid.IsDrawCellOutBorder = true;
            grid.ShowCellToolTips = false;
            grid.RowTemplate.Height = grid.ListViewItemParameters.Height = 100;
            grid.TextQuality = TextRenderingHint.SystemDefault;
            grid.Font = new Font("微软雅黑", 12F);
            grid.BackgroundColor = Color.White;
            grid.CellBorderColor = Color.FromArgb(157, 157, 157);
            grid.RowsDefaultCellStyle.BackColor = Color.White;
            grid.CellBorderWidth = 1;
            grid.SelectedCellBorderColor = Color.FromArgb(255, 168, 162);
            grid.SelectedCellBorderWidth = 1;
            grid.IsIgnoreCurrentCellBackground = true;

            grid.ColumnHeadersVisible = false;
            grid.ColumnHeadersHeight = 22;
            grid.ColumnHeaderRowCount = 1;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.CellBorderStyle = DataGridViewCellBorderStyle.None;
            grid.ListViewItemParameters.Space = 8;
            grid.ListViewItemParameters.Radius = 8;



            grid.DisableForeColor = Color.Gray;
            grid.DisableBackColor = Color.White;
            grid.DisableBorderWidth = 5;
            grid.DisableCircleScale = 5;
            grid.DisableFont = new Font("微软雅黑", 24f, FontStyle.Bold);

            grid.IsRepairBorder = true;

            grid.RepairBottomLineColor = Color.Empty;
            grid.RepairBottomLineOffsetY = -43;

            grid.AfterButtonClick = dg_buttonClick;
            grid.GetCellItemContentHandler = GetCellItemContent;

            grid.CellFormatting += dg_cellFormatting;
            grid.GetCellBorderColorHandler = GetCellBorderColor;

            // One rich label column per card slot, named C0, C1 and so on; SetCellItems builds
            // display members such as "C0.ItemName" from that name, and CreateStyleColumns runs
            // once all columns exist.
            for (int i = 0; i < cnt; i++)
            {
                DataGridViewRichLabelColumnEx c = new DataGridViewRichLabelColumnEx();
                c.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                c.CellPadding = new Padding(6);
                c.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                c.DataPropertyName = "C" + i.ToString();
                c.ReadOnly = true;

                grid.CrossColumns.Add(c);

                //在这里添加单元项
                SetCellItems(c);
            }
            grid.CreateStyleColumns();
        }

        /// <summary>
        /// Supplies the text of each label on a card: _cellData is the card's ItemDataView, and the
        /// label's Name picks the field. Checked shows a tick when the flag is "1", and ItemName
        /// appends a non-blank spec in brackets, e.g. "Tea" and "Large" give "Tea(Large)". Labels
        /// with any other name keep the grid's default content.
        /// </summary>
        private object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item,
        object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
        {
            ItemDataView studentData = _cellData as ItemDataView;
            object ret = _defaultData;
            string val = (_defaultData == null) ? "" : _defaultData.ToString();

            switch (_item.Name)
            {
                case "Checked":
                    ret = studentData.AuxState.Checked == "1" ? "√" : "";
                    _item.BorderColor = Color.FromArgb(255, 168, 162);
                    break;
                case "ItemName":
                    string itemname = studentData.ItemName;
                    string specname = !string.IsNullOrWhiteSpace(studentData.SpecName) ? "(" + studentData.SpecName + ")" : "";
                    ret = itemname + specname;
                    break;
                case "Add":
                    ret = studentData.Add;
                    break;
                case "Sub":
                    ret = studentData.Sub;
                    break;
                case "Qty":
                    ret = studentData.Qty;
                    break;
                default:
                    break;
            }
            return ret;
        }

        private void dg_cellFormatting(Object sender, DataGridViewCellFormattingEventArgs e)
        {

        }

        /// <summary>
        /// Returns the colour it is given, so card borders stay as the grid computed them.
        /// </summary>
        private Color GetCellBorderColor(DataGridViewCell _cell, object _cellData, Color _color)
        {
            return _color;
        }

        /// <summary>
        /// Builds five labels per card: name filling the centre, Add on the left, Sub on the right,
        /// Qty at the bottom and the tick at the top. Only Add and Sub are hot areas with an
        /// Action, and their Name values are the ones dg_buttonClick switches on.
        /// </summary>
        private void SetCellItems(DataGridViewRichLabelColumnEx _col)
        {
            var headerColor = Color.FromArgb(40, 40, 40);
            var fontSize = 11;
            var item = new RichLabelItem();
            item.Name = "ItemName";
            item.Dock = ContentItemDockStyle.Fill;
            item.Quality = TextRenderingHint.AntiAlias;
            item.Font = new Font(dg.Font.FontFamily, fontSize, FontStyle.Regular);
            item.ForeColor = headerColor;
            item.OffsetY = -12;
            item.SelectedBorderColor = item.SelectedForeColor = Color.FromArgb(255, 168, 162);
            item.IsFillLine = false;
            item.DisplayMember = _col.DataPropertyName + ".ItemName";
            item.IsDefaultContent = false;
            _col.Items.Add(item);
            item = new RichLabelItem();
            item.Name = "Add";
            item.Action = "Add";
            item.Dock = ContentItemDockStyle.Left;
            item.LabelType = RichLabelType.Text;
            item.Radius = 8;
            item.ForeColor = item.SelectedForeColor = item.MouseOverForeColor = Color.Gray;
            item.DisplayMember = _col.DataPropertyName + ".Add";
            item.Font = new Font("微软雅黑", 30f, FontStyle.Bold);
            item.OffsetX = -16;
            item.OffsetY = 18;
            item.TextHorizontalAlign = Microsoft.WinControls.Default.ListView.TextHorizontalAlign.Center;
            item.IsFillLine = false;
            item.ClickOffsetX = 0;
            item.ClickOffsetY = 16;
            item.IsDefaultContent = false;
            item.IsHotArea = true;
            _col.Items.Add(item);

            item = new RichLabelItem();
            item.Name = "Sub";
            item.Action = "Sub";
            item.Dock = ContentItemDockStyle.Right;
            item.LabelType = RichLabelType.Text;
            item.Radius = 8;
            item.ForeColor = item.SelectedForeColor = item.MouseOverForeColor = Color.Gray;
            item.DisplayMember = _col.DataPropertyName + ".Sub";
            item.Font = new Font("微软雅黑", 30f, FontStyle.Bold);
            item.OffsetX = 16;
            item.OffsetY = 18;
            item.TextHorizontalAlign = Microsoft.WinControls.Default.ListView.TextHorizontalAlign.Center;
            item.IsFillLine = false;
            item.ClickOffsetX = 0;
            item.ClickOffsetY = 16;
            item.IsDefaultContent = false;
            item.IsHotArea = true;
            _col.Items.Add(item);

            // Qty and Checked have no DisplayMember; their text comes from GetCellItemContent.
            item = new RichLabelItem();
            item.Name = "Qty";
            item.LabelType = RichLabelType.Text;
            item.Dock = ContentItemDockStyle.Bottom;
            item.Quality = TextRenderingHint.AntiAlias;
            item.Font = new Font("微软雅黑", 12f, FontStyle.Regular);
            item.ForeColor = item.SelectedForeColor = Color.Green;
            item.IsFillLine = true;
            item.OffsetX = 0;
            item.OffsetY = 2;
            item.IsDefaultContent = false;
            _col.Items.Add(item);

            item = new RichLabelItem();
            item.Name = "Checked";
            item.LabelType = RichLabelType.Text;
            item.Dock = ContentItemDockStyle.Top;
            item.Quality = TextRenderingHint.AntiAlias;
            item.Font = new Font("微软雅黑", 16f, FontStyle.Bold);
            item.ForeColor = item.SelectedForeColor = Color.Green;
            item.IsFillLine = true;
            item.OffsetX = 0;
            item.OffsetY = -5;
            item.IsDefaultContent = false;
            _col.Items.Add(item);
        }

        /// <summary>
        /// Add and Sub change the card under dg.CurrentCell, so they rely on the clicked card being
        /// current; Refresh then redraws, because only the view objects were changed.
        /// </summary>
        private void dg_buttonClick(DataGridViewCell _cell, System.Windows.Forms.Button _button, int _lastCurrentIndex)
        {
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "FrmCoupon.dg_buttonClick", _button.Name, _button.Text));
            switch (_button.Name)
            {
                case "Add":
                    Add();
                    break;
                case "Sub":
                    Sub();
                    break;
                default:
                    break;
            }

            this.dg.Refresh();
            SetEnabled();
        }
        #endregion

        #region 事件处理
        /// <summary>
        /// Empty quantity becomes "1", otherwise it goes up by one, e.g. "2" to "3"; the checked
        /// flag is left as it is.
        /// </summary>
        private void Add()
        {
            if (dg.CurrentCell.RowIndex < 0 || dg.CurrentCell.ColumnIndex < 0)
            {
                return;
            }
            var view = dg.CurrentCell.Value as ItemDataView;
            view.Qty = view.Qty == "" ? "1" : (Convert.ToInt32(view.Qty) + 1).ToString();
        }
        /// <summary>
        /// Goes down by one, e.g. "3" to "2". Reaching "0", for instance from "1", or starting
        /// empty resets the card to unchecked with blank marks and quantity.
        /// </summary>
        private void Sub()
        {
            if (dg.CurrentCell.RowIndex < 0 || dg.CurrentCell.ColumnIndex < 0)
            {
                return;
            }
            var view = dg.CurrentCell.Value as ItemDataView;
            view.Qty = view.Qty == "" ? "0" : (Convert.ToInt32(view.Qty) - 1).ToString();
            if (view.Qty == "0" || view.Qty == "")
            {
                view.AuxState.Checked = "0";
                view.Add = "";
                view.Sub = "";
                view.Qty = "";
            }
        }
        /// <summary>
        /// Leaves the dialog open when nothing is checked or the total is wrong; on success it
        /// raises sparameter, clears the cards and closes with OK.
        /// </summary>
        private void Save()
        {
            if (!ValidateData())
            {
                return;
            }
            //总数量
            int presentQty = 0;
            int mulriple = 1;
            // With an earlier choice, the user must keep the same total; the multiple is that
            // total divided by ReduceAmount in whole numbers, e.g. 4 / 2 = 2.
            if (m_ListPresentItems != null && m_ListPresentItems.Count > 0)
            {
                presentQty = m_ListPresentItems.Sum(x => Convert.ToInt32(x.Qty));
                mulriple = presentQty / Convert.ToInt32(m_regularData.ReduceAmount);
            }
            else
            {
                // Quantity-based rules: the checked order quantity divided by FullAmount,
                // truncated and at least 1, times ReduceAmount; e.g. 7 items with FullAmount 3 and
                // ReduceAmount 1 need 2 gifts.
                if (m_regularData.FullReductionType == FullReductionType.RabotSubItem || m_regularData.FullReductionType == FullReductionType.NorbotSubItem)
                {
                    decimal qty = this.frmSales.m_saleOrder.ItemList.Where(x => x.ischeck == "1").Sum(y => y.SaleQuantity);
                    presentQty = Convert.ToInt32(m_regularData.ReduceAmount);
                    mulriple = Math.Max(1, (int)(qty / m_regularData.FullAmount));
                    presentQty *= mulriple == 0 ? 1 : mulriple;
                }
                else
                {
                    // Amount-based rules work the same on the checked lines' original real plus
                    // spec amounts; e.g. 250 / 100 gives 2, while 80 / 100 gives 0, which Math.Max
                    // raises to 1.
                    decimal money = this.frmSales.m_saleOrder.ItemList.Where(x => x.ischeck == "1").Sum(y => y.OriginalRealAmount + y.OriginalSpecAmount);
                    presentQty = Convert.ToInt32(m_regularData.ReduceAmount);
                    mulriple = Math.Max(1, (int)(money / m_regularData.FullAmount));
                    presentQty *= mulriple == 0 ? 1 : mulriple;
                }
            }
            //选中总和
            int itemQty = m_ListItems.Where(x => x.AuxState.Checked == "1").Sum(x => Convert.ToInt32(x.Qty));
            // On a mismatch the error is shown and the selection stays, so the user can adjust it
            // and confirm again.
            if (itemQty != presentQty)
            {
                MessageBox.Show("赠送菜品数量为[" + presentQty.ToString() + "]与选择数量[" + itemQty.ToString() + "]不一致!,请重新选择!", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            List<ItemDataView> ItemViewList = m_ListItems.Where(x => x.AuxState.Checked == "1").ToList();
            List<SaleItemData> saleOrderData = new List<SaleItemData>();
            // Cards whose item is no longer in the master list are skipped without a message. Each
            // line starts at quantity 1 and then takes the card's quantity.
            foreach (ItemDataView item in ItemViewList)
            {
                var itemData = SystemParmProxy.itemDataList.Where(x => x.ItemId == item.ItemId).FirstOrDefault();
                if (itemData != null)
                {
                    SQLResult<SaleItemData> resultData = CreateSaleItem(itemData);
                    SaleItemData newSaleItemData = new SaleItemData();
                    newSaleItemData = SetSpec(resultData.Data, item);
                    // Set after SetSpec, so the spec's OriginalPrice assignment is replaced and
                    // every gift line is priced 0 here.
                    newSaleItemData.SalePrice = 0;
                    newSaleItemData.DiscountReason = DiscountReason.Present;
                    newSaleItemData.DiscountType = DiscountType.Normal;
                    newSaleItemData.ischeck = "1";
                    newSaleItemData.SaleQuantity = Convert.ToDecimal(item.Qty);
                    saleOrderData.Add(newSaleItemData);
                }
            }
            if (m_regularData.DiscountType == DiscountType.FiexdAmount)
            {
                if (m_regularData.FullReductionType == FullReductionType.MulSampleSum || m_regularData.FullReductionType == FullReductionType.NorbotSubItem)
                {
                    var saleSumOri = saleOrderData.Sum(f => f.OriginalRealAmount + f.OriginalSpecAmount);
                    var addprice = m_regularData.AddPrice * mulriple;
                    decimal salePrice = 0;
                    var items = saleOrderData.OrderBy(f => f.OriginalAmount + f.OriginalSpecAmount).ToList();
                    for (int i = 0; i < items.Count; i++)
                    {
                        var item = items[i];
                        if (item.SaleQuantity == 0)
                        {
                            continue;
                        }
                        int prop = (int)((item.OriginalRealAmount + item.SpecAmount) / saleSumOri * 100);
                        if (i < items.Count - 1)
                        {
                            item.DiscountRate = (item.OriginalSpecPrice + item.OriginalPrice - addprice * prop / item.SaleQuantity / 100) / (item.OriginalSpecPrice + item.OriginalPrice) * 100;
                            item.SalePrice = addprice * prop / item.SaleQuantity / 100;
                        }
                        else
                        {
                            item.DiscountRate = (item.OriginalSpecPrice + item.OriginalPrice - (addprice - salePrice) / item.SaleQuantity) / (item.OriginalSpecPrice + item.OriginalPrice) * 100;
                            item.SalePrice = (addprice - salePrice) / item.SaleQuantity;
                        }
                        salePrice += item.SalePrice * item.SaleQuantity;

                    }
                }
            }

            // The handler runs before CheckAll clears the cards, so it receives the lines while
            // the selection still exists.
            if (sparameter != null)
            {
                sparameter(saleOrderData);
            }
            CheckAll("0");
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Creates a sale line for quantity 1 with the master retail price as OriginalPrice,
        /// wrapped in an SQLResult whose Data holds the line.
        /// </summary>
        public SQLResult<SaleItemData> CreateSaleItem(ItemData _itemData)
        {
            var saleItem = SaleOrderTool.CreateSaleItemData(_itemData, 1);
            saleItem.OriginalPrice = _itemData.PriceData.RetailPrice;
            var s = new SQLResult<SaleItemData> { Data = saleItem };
            return s;
        }
        /// <summary>
        /// Returns the line unchanged when the item has no "spec" property or the card's Specid is
        /// not found there; otherwise it adds that spec entry and sets SalePrice to OriginalPrice.
        /// </summary>
        public SaleItemData SetSpec(SaleItemData _saleItemData, ItemDataView _itemDataView)
        {
            if (_saleItemData.ItemData.AttachPropertyList == null || _saleItemData.ItemData.AttachPropertyList.Where(f => f.PropertyCode == "spec").Count() == 0)
            {
                return _saleItemData;
            }
            var properyItemData = _saleItemData.ItemData.AttachPropertyList.Where(f => f.PropertyCode == "spec").FirstOrDefault().Items.Where(x => x.PropertyItemId == _itemDataView.Specid).FirstOrDefault();
            if (properyItemData == null)
            {
                return _saleItemData;
            }
            _saleItemData.AttachPropertyItemList.Add(properyItemData);
            _saleItemData.SalePrice = _saleItemData.OriginalPrice;
            return _saleItemData;
        }
        /// <summary>
        /// True when at least one card is checked; Confirm is disabled otherwise, but Enter still
        /// reaches Save, which then returns silently.
        /// </summary>
        private bool ValidateData()
        {
            return this.m_ListItems.GetChildList<ItemDataView>("AuxState.Checked", "1", "=").Count > 0;
        }

        /// <summary>
        /// The default "1" checks every card with quantity 1; any other value clears the flag,
        /// marks and quantity. Clear and Save both pass "0".
        /// </summary>
        private void CheckAll(string _value = "1")
        {
            foreach (var item in m_ListItems)
            {
                item.AuxState.Checked = _value;

                if (_value == "1")
                {
                    item.Add = "+";
                    item.Sub = "-";
                    item.Qty = "1";
                }
                else
                {
                    item.Add = "";
                    item.Sub = "";
                    item.Qty = "";
                }
            }
            dg.Refresh();
            SetEnabled();
            dg.ClearSelection();
        }

        /// <summary>
        /// With no rows, only paging is turned off and the method returns early, so Confirm and
        /// Clear keep their last state. Otherwise paging follows the visible row indices, and
        /// Confirm and Clear need at least one checked card.
        /// </summary>
        public void SetEnabled()
        {
            DataGridViewEx grid = dg;

            if (this.dg.Rows.Count == 0)
            {
                btnPrevious.Enabled = false;
                btnNext.Enabled = false;
                return;
            }
            btnPrevious.Enabled = grid.FirstVisibleRowIndex > 0;
            btnNext.Enabled = grid.EndVisibleRowIndex < this.dg.Rows.Count - 1;

            int cnt = m_ListItems.GetChildList<ItemDataView>("AuxState.Checked", "1", "=").Count;
            btnConfirm.Enabled = cnt > 0;
            btnClear.Enabled = cnt > 0;


        }
        #endregion

        #region 类和接口的定义
        public delegate void Sparameter(List<SaleItemData> saleOrderData);
        #endregion
    }
}
