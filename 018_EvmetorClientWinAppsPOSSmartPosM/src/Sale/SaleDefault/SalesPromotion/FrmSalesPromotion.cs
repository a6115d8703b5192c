/*
 * Lets a cashier attach an order-level promotion to chosen lines of the current sale order before
 * the order is handed back. The left grid (dgleft) shows SaleOrder.ItemList, with each line's tick
 * state kept in the string field ischeck. The right grid (dgright) shows rule cards from
 * SystemParmProxy.regularDataList that match the bill's date, time, weekday and member, and
 * selecting a card recalculates which lines may be ticked. Joining (F6 or btnadd) validates the
 * ticked lines, reprices them or collects gifts through PrmPresentItem, inserts a header line with
 * ItemId -1 and regroups ItemList in place. Confirming (Enter, F5 or btnConfirm) raises sparameter
 * with the edited order and returns OK; cancel ends the dialog without raising it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

using Microsoft.WinControls;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.ListView;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;


using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Microsoft.WinControls.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.SalesPromotion
{
    public partial class FrmSalesPromotion : FlatDialogBase
    {
        /// <summary>
        /// 会员资料
        /// </summary>
        private MemberData m_memberInfo;
        /// <summary>
        /// OnShown assigns this from the order's own MemberInfo, so a value set before the form is
        /// shown is replaced. initrightData filters rules by it, and ShowRegulation passes it on to
        /// the rule dialog.
        /// </summary>
        public MemberData MemberInfo
        {
            get { return m_memberInfo; }
            set { m_memberInfo = value; }
        }

        /// <summary>
        /// 用于退货活动查询等得到过去订单
        /// </summary>
        private List<SaleOrderData> m_orderList;
        public List<SaleOrderData>  OrderList
        {
            get { return m_orderList; }
            set { m_orderList = value; }
        }

        
        /// <summary>
        /// 销售订单
        /// </summary>
        public SaleOrderData m_saleOrder = new SaleOrderData();
        /// <summary>
        /// The form edits this order's ItemList in place: lines are repriced, re-ticked, inserted
        /// and removed, and Save hands the same object to sparameter. The property and the public
        /// field m_saleOrder refer to one instance, so callers must set it before the form is
        /// shown.
        /// </summary>
        public SaleOrderData SaleOrder
        {
            get { return m_saleOrder; }
            set { m_saleOrder = value; }
        }

        /// <summary>
        /// 销售订单代理
        /// </summary>
        SaleOrderProxy orderProxy = new SaleOrderProxy();

        /// <summary>
        /// 符合条件的方案
        /// </summary>
        private List<RegularData> m_regular;

        /// <summary>
        /// Row index of the last valid click on the left grid, recorded by
        /// dg_afterCellMouseDownClick. frm_changdish uses it to find the gift lines to replace. It
        /// stays 0 until such a click happens.
        /// </summary>
        private int m_CurRow;

        /// <summary>
        /// 显示列数
        /// </summary>
        private int m_columnCount = 1;
        /// <summary>
        /// 显示列数
        /// </summary>
        protected int ColumnCount
        {
            // Number of card columns that SetRightGridStyle creates; it is also used as the right
            // grid's ColumnHeaderRowCount. dgleftDishEnabled pairs each right-grid row with one
            // entry of m_regular, and that pairing holds while this stays 1.
            get { return m_columnCount; }
            set { m_columnCount = value; }
        }


        /// <summary>
        /// Keeps the size and position set in the designer. The FrmMain overload instead fits the
        /// dialog to the main window.
        /// </summary>
        public FrmSalesPromotion()
        {
            InitializeComponent();
        }
        FrmMain mainForm;
        /// <summary>
        /// Sizes and places the dialog over the main form's right-hand area. When that area is at
        /// most 800 pixels wide, the form spans the whole main window and starts 58 pixels from the
        /// left. In that case the content panel is also shifted right by half of the chooseView
        /// width above 900. Otherwise the form takes the area's width and starts 58 pixels into it.
        /// The content panel is capped at 880 wide, or is the form width minus 20 below that.
        /// </summary>
        public FrmSalesPromotion(FrmMain _frmMain)
        {
            this.mainForm = _frmMain;
            InitializeComponent();
            int x = 0;            
            if (mainForm.chooseView.areaRight.Width <= 800)
            {
                x = 58;
                if (mainForm.Width > 900)
                {
                    this.contentPanel.Location = new Point(this.contentPanel.Location.X + ((mainForm.chooseView.Width - 900) / 2), this.contentPanel.Location.Y);
                }
                this.Width = mainForm.Width;
            }
            else
            {
                // Example: for an area 1000 wide at X 300, x becomes 358 and Width 1000, so the
                // content panel is set to 880 wide.
                x = mainForm.chooseView.areaRight.Location.X + 58;
                this.Width = mainForm.chooseView.areaRight.Width;
            }
            if (this.Width > 900)
            {
                contentPanel.Width = 880;
            }
            else
            {
                contentPanel.Width = this.Width - 20; 
            }

            // Height follows the area, with the content panel 20 pixels shorter. The dialog's top
            // sits 50 pixels below the area's top.
            this.Height = mainForm.chooseView.areaRight.Height;
            contentPanel.Height = this.Height - 20;
            this.Location = new Point(x , mainForm.chooseView.areaRight.Location.Y + 50);
        }

        /// <summary>
        /// 验收页面活动参与
        /// </summary>
        public string Caller { get; set; }

        /// <summary>
        /// Repaints each time the dialog becomes active again, for example after FrmPromotionRule
        /// or PrmPresentItem closes.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            this.Refresh();
        }
        /// <summary>
        /// Column layouts and paint hooks are installed here, before OnShown binds data to either
        /// grid. KeyPreview lets form_keyUp receive keys while a grid holds focus.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetLeftGridStyle();
            SetRightGridStyle();
            this.KeyPreview = true;
            this.KeyUp += new KeyEventHandler(form_keyUp);
       
        }

        /// <summary>
        /// Keyboard shortcuts that mirror the footer buttons. Enter and F5 confirm like btnConfirm,
        /// and F6 joins the selected rule like btnadd. Escape returns Cancel but, unlike btnCancel,
        /// leaves the lines' ischeck values as they are.
        /// </summary>
        private void form_keyUp(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            switch (key)
            {
                case Keys.Enter:
                case Keys.F5:
                    Save();
                    break;
                case Keys.F6:
                    // F6 does nothing when no card is current or when the current cell lies on a
                    // header row (RowIndex below 0).
                    if (dgright.CurrentCell == null)
                    {
                        return;
                    }
                    // The card's position is captured before the join and assigned back
                    // afterwards. dgleftDishEnabled then works from that same card.
                    int height = dgright.CurrentCell.RowIndex;
                    int width = dgright.CurrentCell.ColumnIndex;
                    if (height < 0)
                    {

                        return;
                    }

                    // Only a successful join rebuilds the left grid here. dgleftDishEnabled runs
                    // in both cases, and it replaces every line's tick with the selectable or
                    // locked state for the still-current rule, so earlier ticks are cleared.
                    if (Jion_project())
                    {
                        initLeftData();
                    }
                    dgright.CurrentCell = dgright[width, height];
                    dgleftDishEnabled();
                    break;
                case Keys.Escape:
                    DialogResult = DialogResult.Cancel;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Raised by Save with the edited order just before the dialog returns OK. Handlers receive
        /// the same SaleOrderData object this form edited.
        /// </summary>
        public event Sparameter sparameter;
        /// <summary>
        /// The order of these calls matters. MemberInfo must be copied from the order before
        /// initrightData filters rules by member type. dgleftDishEnabled iterates m_regular, which
        /// initrightData creates.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            MemberInfo = m_saleOrder.MemberInfo;
            initLeftData();
            initrightData();
            dgleftDishEnabled();
        }        
        /// <summary>
        /// 初始化左边菜品数据
        /// </summary>
        private void initLeftData()
        {
            // Walks ItemList backwards and resets every plain line to its original price,
            // SaleAmount 0, no promotion, DiscountRate 100 and unticked. Lines that already carry
            // an order or menu promotion, a Premium marker or child items are skipped. As a
            // result, header rows and lines joined earlier keep their prices and grouping.
            for (int i = this.SaleOrder.ItemList.Count - 1; i >= 0; i--)
            {
                if (
                    (this.SaleOrder.ItemList[i].DiscountType == DiscountType.OrderAmtPromotion) ||
                    (this.SaleOrder.ItemList[i].DiscountType == DiscountType.OrderDiscountAmtPromotion) ||
                    (this.SaleOrder.ItemList[i].DiscountType == DiscountType.HalfGift) ||
                    (this.SaleOrder.ItemList[i].DiscountType == DiscountType.MenuPromotion) ||
                    (this.SaleOrder.ItemList[i].DiscountType == DiscountType.DiscountPromotion) ||
                    (this.SaleOrder.ItemList[i].DiscountType == DiscountType.Premium) ||
                    (this.SaleOrder.ItemList[i].Memo == "Premium") ||
                    (this.SaleOrder.ItemList[i].ChildItems.Count > 0) ||
                    (this.SaleOrder.ItemList[i].DiscountType == DiscountType.DiscountDiscount)
                    )
                {
                    continue;
                }
                this.SaleOrder.ItemList[i].SalePrice = this.SaleOrder.ItemList[i].OriginalPrice;
                this.SaleOrder.ItemList[i].ischeck = "0";
                this.SaleOrder.ItemList[i].PromotionID =0;
                this.SaleOrder.ItemList[i].SaleAmount=0;
                this.SaleOrder.ItemList[i].PromotionName = "";
                this.SaleOrder.ItemList[i].DiscountReason = DiscountReason.None;
                this.SaleOrder.ItemList[i].DiscountType = DiscountType.None;
                this.SaleOrder.ItemList[i].DiscountRate = 100;
            }
            //初始化左边菜品数据
            dgleft.SetBindSource<SaleItemData>(this.SaleOrder.ItemList);
            // Jion_project places the newly joined group at the end of ItemList, and
            // frm_sparameter appends gift lines there too, so scrolling to the bottom brings them
            // into view.
            dgleft.ScrollRowIntoBottom(dgleft.Height);
        }


        /// <summary>
        /// 初始化右边促销数据
        /// </summary>
        private void initrightData()
        {
            // Both the bill date and the bill time (as HHmmss text) come from parsing BillDate. A
            // BillDate that DateTime.Parse cannot read throws an exception here.
            DateTime date = DateTime.Parse(m_saleOrder.BillDate).Date;
            string time = DateTime.Parse(m_saleOrder.BillDate).ToString("HHmmss");
            // A rule passes when the bill date lies in FromDate..ToDate inclusive and the bill
            // time lies in FromTime..ToTime, compared as six-digit strings. ValidateWeek must also
            // accept it. The member type must fit: -1 for everyone, -2 only without a member, 0
            // for any member, otherwise the member's own type. Finally, it must be one of the two
            // order-level promotion types.
            var _temp = SystemParmProxy.regularDataList.Where(x =>
                {
                    if (date >= DateTime.Parse(x.FromDate).Date
                        && date <= DateTime.Parse(x.ToDate).Date
                        && string.Compare(time, FormatTime(x.FromTime)) >= 0
                        && string.Compare(time, FormatTime(x.ToTime)) <= 0
                        && ValidateWeek(x.Week)
                        && (x.MemberTypeId == -1
                            || (MemberInfo == null && x.MemberTypeId == -2)
                            || (MemberInfo != null && x.MemberTypeId == 0)
                            || (MemberInfo != null && x.MemberTypeId == MemberInfo.MemberTypeId))
                        && ( x.DiscountType == DiscountType.OrderAmtPromotion || x.DiscountType == DiscountType.OrderDiscountAmtPromotion))
                    {
                        return true;
                    }
                    return false;
                }
            ).Select(f =>
                {
                    // Each matching rule is rebuilt as a new RegularData carrying the listed
                    // fields, and the card list is built from these new objects.
                    RegularData data = new RegularData()
                    {
                        Name = f.Name,
                        FullAmount =f.FullAmount,                       
                        DiscountType = f.DiscountType,
                        ApplyType = f.ApplyType,
                        AddPrice = f.AddPrice
                    };
                    data.AuxData = f.AuxData;
                    data.AuxState = f.AuxState;
                    data.BranchCode = f.BranchCode;
                    data.BranchId = f.BranchId;
                    data.CategoryId = f.CategoryId;
                    data.CreateTime = f.CreateTime;
                    data.DisabledCategoryId = f.DisabledCategoryId;
                    data.DisabledItemId = f.DisabledItemId;
                    data.ReduceAmount =f.ReduceAmount;
                    data.Discount = f.Discount;
                    data.EnabledCategoryId = f.EnabledCategoryId;
                    data.EnabledItemId = f.EnabledItemId;
                    data.FromDate = f.FromDate;
                    data.ToDate = f.ToDate;
                    data.FromTime = f.FromTime;
                    data.ToTime = f.ToTime;
                    data.Week =f.Week;
                    data.MemberTypeId = f.MemberTypeId;
                    data.ScopeType = f.ScopeType;
                    data.FullReductionType = f.FullReductionType;
                    data.IsDisabled = f.IsDisabled;
                    data.IsMultiple = f.IsMultiple;
                    data.OrignalPrice = f.OrignalPrice;
                    data.ProId = f.ProId;
                    data.PromotionItemId = f.PromotionItemId;
                    data.SheetNo = f.SheetNo;
                    // Distinct with ListDistinct treats cards with the same SheetNo as duplicates.
                    // The per-item rows that share a SheetNo are looked up again from
                    // regularDataList in dgleftDishEnabled.
                    return data;
                }).Distinct(new ListDistinct()).ToList();
            
            // When Caller is "pay", cards whose FullReductionType opens the gift picker (the four
            // gift types) are dropped. Every other caller gets all matching cards.
            if (Caller == "pay")
            {
                m_regular = _temp.Where(x =>
                    x.FullReductionType != FullReductionType.ManLiangZengSong &&
                    x.FullReductionType != FullReductionType.ManEZengSong &&
                    x.FullReductionType != FullReductionType.ManLiangZengSong1 &&
                    x.FullReductionType != FullReductionType.ManLiangZengSong2).ToList();
                // Cards fill dgright's columns in list order. With one column, card n sits on row
                // n, which is what dgleftDishEnabled relies on when it matches rows to m_regular.
                dgright.SetListViewSource<RegularData>(m_regular, dgright.Columns.Count);
            }
            else
            {
                m_regular = _temp;
                dgright.SetListViewSource<RegularData>(m_regular, dgright.Columns.Count);
            }
        }
        /// <summary>
        /// 格式化时间
        /// </summary>
        /// <param name="oritime">原始时间</param>
        /// <returns>格式化时间</returns>
        private string FormatTime(string oritime)
        {
            // Normalises a rule time to HHmmss so it can be compared as text with the bill time.
            // Dashes and colons are removed, and a value of four characters or fewer gets "00"
            // seconds appended. The result is then left-padded with zeros and cut to its last six
            // characters. Example: "9:30" becomes "930", then "93000", then "093000". Null or
            // empty input gives "000000".
            string time = "000000";
            if (string.IsNullOrEmpty(oritime))
            {
                return time;
            }
            time = oritime.Replace("-", "").Replace(":", "").Trim();
            if (time.Length <= 4)
            {
                time += "00";
            }
            time = ("000000" + time);
            time = time.Substring(time.Length - 6);
            return time;
        }

        /// <summary>
        /// Checks the rule's weekday mask against today's date from DateTime.Now. The rule passes
        /// when its mask equals WeekEnum.All or contains today's bit.
        /// </summary>
        private bool ValidateWeek(int _week)
        {
            DateTime now = DateTime.Now;
            // Each day maps to one bit, 1 shifted by DayOfWeek: Sunday 1, Monday 2, up to Saturday
            // 64. Example: on a Wednesday nowWeek is 8, so a mask of 62 passes because 62 & 8
            // equals 8.
            WeekEnum nowWeek = (WeekEnum)(byte)(1 << (int)now.DayOfWeek);
            WeekEnum rule = (WeekEnum)(byte)_week;
            if (rule == WeekEnum.All)
            {
                return true;
            }
            return (rule & nowWeek) == nowWeek;
        }        
        #region  右边列表
        /// <summary>
        /// 设置列表控件右侧样式
        /// </summary>
        private void SetRightGridStyle()
        {
            // Rebuilds dgright as a card list. Existing columns are cleared, then ColumnCount
            // rich-label columns are created and filled by SetCellItems. CreateStyleColumns is
            // called once all of them are added.
            int itemHeight = ItemHeight;
            int columnCount = ColumnCount;

            DataGridViewEx dg = dgright;

            dg.Columns.Clear();
            dg.CrossColumns.Clear();

            //设置为列表显示模式
            dg.ViewMode = GridViewMode.List;

            //设置虚拟模式
            dg.VirtualMode = true;

            //不显示滚动条
            dg.ScrollBars = ScrollBars.None;
            dg.SuppressKeyPress = true;

            //重新绘制单元格边框
            dg.IsRepairBorder = true;

            //设置样式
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
            // Row template, list item and minimum row height all get the same value. That is why
            // ScrollPage's Height / MinRowHeight equals the number of whole cards that fit at the
            // size from OnLoad.
            dg.RowTemplate.Height = dg.ListViewItemParameters.Height = dg.MinRowHeight = itemHeight;
            dg.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            dg.Font = new Font("微软雅黑", 12.0f);
            dg.BackgroundColor = Color.White;
            dg.CellBorderColor = Color.Black;
            dg.RowsDefaultCellStyle.BackColor = Color.White;
            dg.CellBorderWidth = 1;
            dg.SelectedCellBorderColor = Color.FromArgb(223, 171, 0);
            dg.SelectedCellBorderWidth = 2;
            dg.IsIgnoreCurrentCellBackground = true;

            //列表头
            dg.ColumnHeadersVisible = false;
            dg.ColumnHeadersHeight = 22;
            dg.ColumnHeaderRowCount = ColumnCount;

            //跨行多列模式
            dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            dg.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dg.ListViewItemParameters.Space = 8;
            dg.ListViewItemParameters.Radius = 12;
            dg.DisableForeColor = Color.Gray;
            dg.DisableBackColor = Color.White;
            dg.DisableBorderWidth = 5;
            dg.DisableCircleScale = 5;
            dg.DisableFont = new System.Drawing.Font("微软雅黑", 24, FontStyle.Bold);
            dg.IsRepairBorder = true;
            dg.RepairBottomLineColor = Color.Empty;
            dg.RepairBottomLineOffsetY = -43;
            //绑定资源信息
            dg.BeforeButtonClick = dg_buttonClick;

            //可根据需要设置自定义绘制委托事件
            dg.GetCellItemContentHandler = GetCellItemContent;
            // Paint-time hooks: GetCellItemContent supplies each card part's text.
            // AfterCellMouseDownClick recomputes the left lines' selectable states whenever a card
            // is clicked.
            dg.CellFormatting += new DataGridViewCellFormattingEventHandler(dg_cellFormatting);
            dg.GetCellBorderColorHandler = GetCellBorderColor;
            dg.AfterCellMouseDownClick += dg_afterCellRightMouseDownClick;
            // Each column binds to C0, C1 and so on. The cell value the grid supplies is the
            // RegularData shown in that slot, which GetCellItemContent and dgleftDishEnabled cast
            // from.
            for (int i = 0; i < columnCount; i++)
            {
                var wfCol = new DataGridViewRichLabelColumnEx();
                wfCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                wfCol.CellPadding = new Padding(6);
                wfCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                wfCol.DataPropertyName = "C" + i.ToString();
                wfCol.ReadOnly = true;
                dg.CrossColumns.Add(wfCol);
                this.SetCellItems(wfCol);
            }
            dg.CreateStyleColumns();
        }

        /// <summary>
        /// Card height is the grid height split into as many whole 120-pixel rows as fit, then
        /// shared evenly. Example: a 647-pixel grid holds 5 rows, so each is 647 / 5 = 129. A grid
        /// under 120 pixels gives a single row as tall as the grid.
        /// </summary>
        private int ItemHeight
        {
            get
            {
                int itemWidth = 120;
                if (itemWidth < 60)
                {
                    itemWidth = 120;
                }
                int rowCount = dgright.Height / itemWidth;
                itemWidth = dgright.Height / (rowCount == 0 ? 1 : rowCount);
                return itemWidth;
            }
        }


        /// <summary>
        /// Supplies the text for each named part of a rule card. _cellData is the card's
        /// RegularData, and the part name set in SetCellItems chooses which field is shown. Parts
        /// not listed keep the grid's default value.
        /// </summary>
        private object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item, object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
        {
            var data = _cellData as RegularData;
            object newData = _defaultData;
            var value = (_defaultData == null ? null : _defaultData.ToString());
            switch (_item.Name)
            {
                case "DiscountTypeName":
                    // The badge text is chosen by FullReductionType. The three quantity and amount
                    // gift variants share one label, and any type not listed falls back to the
                    // last label.
                    if (data.FullReductionType == FullReductionType.ManLiangZheKou)
                    {
                        newData = "满量折扣";
                    }
                    else if (data.FullReductionType == FullReductionType.YiKouJia)
                    {
                        newData = "一口价";
                    }
                    else if (data.FullReductionType == FullReductionType.ManLiangZengSong)
                    {
                        newData = "满量赠送";
                    }
                    else if (data.FullReductionType == FullReductionType.ManLiangZengSong2)
                    {
                        newData = "满量赠送";
                    }
                    else if (data.FullReductionType == FullReductionType.ManLiangJianRang)
                    {
                        newData = "满量减让";
                    }
                    else if (data.FullReductionType == FullReductionType.ManEZengSong)
                    {
                        newData = "满额赠送";
                    }
                    else if (data.FullReductionType == FullReductionType.ManLiangZengSong1)
                    {
                        newData = "满量赠送";
                    }
                    else
                    {
                        newData = "菜品促销";
                    }

                    break;
                case "Name":
                    newData = data.Name;
                    break;
                case "Checked":
                    // Shows a tick only on the card that dgleftDishEnabled marked as current.
                    newData = data.AuxState.Checked == "1" ? "√" : "";
                    break;
                case "MiniConsume":
                    // States the threshold and benefit using FullAmount, ReduceAmount and, for the
                    // two add-price gift types, AddPrice. For ManLiangZheKou, ReduceAmount is the
                    // percent applied to the price, as JionNumber uses it. The format ".00" writes
                    // 3 as "3.00" and 0.5 as ".50".
                    if (data.FullReductionType == FullReductionType.ManLiangZheKou)
                    {
                        newData = string.Format("消费满{0}份,{1}%折", data.FullAmount.ToString(".00"), data.ReduceAmount.ToString(".00"));
                    }
                    else if (data.FullReductionType == FullReductionType.YiKouJia)
                    {
                        newData = string.Format("消费满{0}份,一口价{1}", data.FullAmount.ToString(".00"), data.ReduceAmount.ToString(".00"));
                    }
                    else if (data.FullReductionType == FullReductionType.ManLiangZengSong)
                    {
                        newData = string.Format("消费满{0}份,赠送{1}份", data.FullAmount.ToString(".00"), data.ReduceAmount.ToString(".00"));
                    }
                    else if (data.FullReductionType == FullReductionType.ManLiangZengSong2)
                    {
                        newData = string.Format("消费满{0}份,加价{1}元,赠送{2}份", data.FullAmount.ToString(".00"), data.AddPrice.ToString(".00"), data.ReduceAmount.ToString(".00"));
                    }
                    else if (data.FullReductionType == FullReductionType.ManLiangJianRang)
                    {
                        newData = string.Format("消费满{0}份,减让{1}元", data.FullAmount.ToString(".00"), data.ReduceAmount.ToString(".00"));
                    }
                    else if (data.FullReductionType == FullReductionType.ManEZengSong)
                    {
                        newData = string.Format("消费满{0}元,赠送{1}份", data.FullAmount.ToString(".00"), data.ReduceAmount.ToString(".00"));
                    }
                    else if (data.FullReductionType == FullReductionType.ManLiangZengSong1)
                    {
                        newData = string.Format("消费满{0}元,加价{1}元,赠送{2}份", data.FullAmount.ToString(".00"), data.AddPrice.ToString(".00"), data.ReduceAmount.ToString(".00"));
                    }
                    else
                    {
                        newData = "菜品促销";
                    }
                    break;
                case "ApplyTypeName":
                    // Three ApplyType values map to labels. For any other value, the default
                    // content is kept.
                    if (data.ApplyType == ApplyType.QuanBu)
                    {
                        newData = "全部菜品适用";
                    }
                    else if(data.ApplyType == ApplyType.BuShiYong)
                    {
                        newData = "部分菜品不适用";
                    }
                    else if (data.ApplyType == ApplyType.BuFenShiYong)
                    {
                        newData = "部分菜品适用";
                    }
                    break;
                case "Line":
                    newData = "------------------------------------------------------------";
                    break;
                case "TermValidity":
                    // ToDate is converted with Convert.ToDateTime and shown as a date only.
                    newData = "截止日期为:" + Convert.ToDateTime(data.ToDate).ToString("yyyy-MM-dd");
                    break;
                case "buttons":
                    // The details button shows the text given to CreateCellButtonItem.
                    newData = _item.Text;
                    break;
            }

            return newData;
        }

        private void SetCellItems(DataGridViewRichLabelColumnEx _col)
        {
            // Adds the parts of one card to a column. Each part is bound through DisplayMember to
            // the column's data property plus the part name, for example C0.Name. Insertion order
            // and Dock values set the layout: a badge on the left sized to the card height less
            // 16, the name at the top, a tick at bottom centre, the threshold text, the scope, a
            // separator, the end date and the details button.
            var black = Color.FromArgb(40, 40, 40);
            int fontWidth = 10;
            var nameItem = new RichLabelItem();
            nameItem.Name = "DiscountTypeName";
            nameItem.Dock = ContentItemDockStyle.Left;
            nameItem.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            nameItem.Font = new System.Drawing.Font(dgright.Font.FontFamily, 14.0f, FontStyle.Bold);
            nameItem.ForeColor = nameItem.SelectedForeColor = black;
            nameItem.IsFillLine = false;
            nameItem.OffsetX = -6;
            nameItem.OffsetY = -6;
            nameItem.BackColor = Color.FromArgb(255, 232, 158);
            nameItem.SelectedBackColor = Color.FromArgb(223, 171, 0);
            nameItem.DisplayMember = _col.DataPropertyName + ".DiscountTypeName";
            nameItem.IsDefaultContent = false;
            nameItem.Width = 40;
            nameItem.Height = ItemHeight - 16;
            nameItem.RightMargin = 5;
            nameItem.Radius = 7;
            nameItem.TextVerticalAlign = TextVerticalAlign.Middle;
            nameItem.TextHorizontalAlign = TextHorizontalAlign.Middle;
            _col.Items.Add(nameItem);

            //促销名称
            nameItem = new RichLabelItem();
            nameItem.Name = "Name";
            nameItem.Dock = ContentItemDockStyle.Top;
            nameItem.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            nameItem.Font = new System.Drawing.Font(dgright.Font.FontFamily, 13.0f, FontStyle.Regular);
            nameItem.ForeColor = nameItem.SelectedForeColor = black;
            nameItem.IsFillLine = false;
            nameItem.OffsetX = 40;
            nameItem.OffsetY = 2;
            nameItem.DisplayMember = _col.DataPropertyName + ".Name";
            nameItem.IsDefaultContent = false;
            nameItem.Width = 200;
            nameItem.Height = 30;
            nameItem.RightMargin = 5;
            nameItem.TextHorizontalAlign = TextHorizontalAlign.Left;
            _col.Items.Add(nameItem);



            //是否选中
            nameItem = new RichLabelItem();
            nameItem.Name = "Checked";
            nameItem.LabelType = RichLabelType.Default;
            nameItem.Dock = ContentItemDockStyle.BottomCenter;
            nameItem.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            nameItem.Font = new Font("微软雅黑", 16.0f, FontStyle.Bold);
            nameItem.ForeColor = nameItem.SelectedForeColor = Color.Orange;
            nameItem.DisplayMember = _col.DataPropertyName + ".Checked";
            nameItem.IsFillLine = true;
            nameItem.OffsetX = 0;
            nameItem.OffsetY = -15;
            nameItem.Width = 30;
            nameItem.Height = 30;
            nameItem.IsDefaultContent = false;
            nameItem.TextHorizontalAlign = TextHorizontalAlign.Left;
            _col.Items.Add(nameItem);

            //最低消费
            nameItem = new RichLabelItem();
            nameItem.Name = "MiniConsume";
            nameItem.Dock = ContentItemDockStyle.Bottom;
            nameItem.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            nameItem.Font = new Font(dgright.Font.FontFamily, fontWidth, FontStyle.Regular);
            nameItem.ForeColor = nameItem.SelectedForeColor = black;
            nameItem.IsFillLine = false;
            nameItem.OffsetX = 40;
            nameItem.OffsetY = 1;
            nameItem.Width = 180;
            nameItem.DisplayMember = _col.DataPropertyName + ".MiniConsume";
            nameItem.IsDefaultContent = false;
            _col.Items.Add(nameItem);

            //可适用商品菜品
            nameItem = new RichLabelItem();
            nameItem.Name = "ApplyTypeName";
            nameItem.LabelType = RichLabelType.Default;
            nameItem.Dock = ContentItemDockStyle.BottomLeft;
            nameItem.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            nameItem.Font = new Font("微软雅黑", fontWidth, FontStyle.Bold);
            nameItem.ForeColor = nameItem.SelectedForeColor = black;
            nameItem.DisplayMember = _col.DataPropertyName + ".ApplyTypeName";
            nameItem.IsFillLine = true;
            nameItem.OffsetX = -20;
            nameItem.OffsetY = 1;
            nameItem.IsDefaultContent = false;
            _col.Items.Add(nameItem);

            //分隔符
            nameItem = new RichLabelItem();
            nameItem.Name = "Line";
            nameItem.LabelType = RichLabelType.Default;
            nameItem.Dock = ContentItemDockStyle.Bottom;
            nameItem.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            nameItem.Font = new Font("微软雅黑", fontWidth, FontStyle.Bold);
            nameItem.ForeColor = Color.Black;
            nameItem.SelectedForeColor = Color.FromArgb(223, 170, 0);
            nameItem.DisplayMember = _col.DataPropertyName + ".Line";
            nameItem.TextHorizontalAlign = TextHorizontalAlign.Left;
            nameItem.IsFillLine = true;
            nameItem.OffsetX = 40;
            nameItem.OffsetY = 16;
            // The separator's width follows dgright's width at the moment OnLoad runs.
            nameItem.Width = dgright.Width - 10;
            nameItem.IsDefaultContent = false;
            _col.Items.Add(nameItem);

            //促销有效截至时间
            nameItem = new RichLabelItem();
            // This part has no DisplayMember; its text comes only from GetCellItemContent.
            nameItem.Name = "TermValidity";
            nameItem.LabelType = RichLabelType.Default;
            nameItem.Dock = ContentItemDockStyle.RightBottom;
            nameItem.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            nameItem.Font = new Font("微软雅黑", fontWidth, FontStyle.Regular);
            nameItem.ForeColor = nameItem.SelectedForeColor = black;
            nameItem.IsFillLine = true;
            nameItem.OffsetX = 40;
            nameItem.OffsetY = -4;
            nameItem.IsDefaultContent = false;
            _col.Items.Add(nameItem);

            //点击按钮
            RichLabelItem buttonsItem = CreateCellButtonItem("ViewRegulation", "促销详情∨", 1);
            // The button's Action is ViewRegulation, which is the name dg_buttonClick handles to
            // open the rule details.
            _col.Items.Add(buttonsItem);
        }       

        /// <summary>
        /// 创建单元格按钮Item
        /// </summary>
        /// <param name="_action"></param>
        /// <param name="_text"></param>
        /// <param name="_index"></param>
        /// <returns></returns>
        private RichLabelItem CreateCellButtonItem(string _action, string _text, int _index)
        {
            // Builds a clickable hot area at the card's bottom right. Its Name "buttons" routes
            // its text through GetCellItemContent, and its Action identifies it when clicked.
            RichLabelItem item = new RichLabelItem()
            {
                Name = "buttons",
                Action = _action,
                Dock = ContentItemDockStyle.BottomRight,
                LabelType = Microsoft.WinControls.Common.RichLabelType.Default,
                Radius = 8,
                SelectedForeColor = Color.Gray,
                MouseOverForeColor = Color.Gray,
                ForeColor = Color.Gray,
                DisplayMember = "",
                Font = new System.Drawing.Font("微软雅黑", 10.0f, FontStyle.Bold),
                Text = _text,
                OffsetX = -10,
                OffsetY = -4,
                TextHorizontalAlign = TextHorizontalAlign.Middle,
                IsFillLine = false,
                ClickOffsetX = 0,
                ClickOffsetY = 0,
                IsDefaultContent = false,
                IsHotArea = true
            };
            return item;
        }



        /// <summary>
        /// Returns the grid's colour unchanged for every cell.
        /// </summary>
        private Color GetCellBorderColor(DataGridViewCell _cell, object _cellData, Color _color)
        {
            return _color;
        }

        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        /// <summary>
        /// 自定义的按钮控件点击
        /// </summary>
        /// <param name="_cell">单元格控件</param>
        /// <param name="_button">按钮控件</param>
        /// <param name="_lastCurrentIndex">原始的当前单元格</param>
        private void dg_buttonClick(DataGridViewCell _cell, Button _button, int _lastCurrentIndex)
        {
            // Logs the click, then dispatches on the button name. ViewRegulation opens the rule
            // dialog for the current card; other names are ignored.
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "FrmSalesPromotion.dg_buttonClick", _button.Name, _button.Text), GLogEnum.Info);
            switch (_button.Name)
            {
                case "ViewRegulation":
                    ShowRegulation();
                    break;
            }
        }

        /// <summary>
        /// 每次鼠标点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="_button"></param>
        private void dg_afterCellRightMouseDownClick(object sender, DataGridViewCellMouseEventArgs e, Button _button)
        {
            // Clicks on header cells are ignored. Any other click on the card list recomputes the
            // current rule and the left lines' states.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            dgleftDishEnabled();
        }

        private void CheckRightAll(string _check = "1")
        {
            // Sets the tick flag on every card. dgleftDishEnabled calls this with "0" when no card
            // is current.
            foreach (RegularData rdata in m_regular)
            {
                rdata.AuxState.Checked = _check;
            }
        }

        private void dgleftDishEnabled()
        {
            // Makes the current card the only ticked one, then sets each left line's ischeck for
            // that rule: "0" selectable, "2" locked, "3" locked header (ItemId -1). Any "1" tick
            // is replaced, so the cashier reselects lines after changing rules. With no usable
            // current card, every card is unticked and the left lines are left unchanged.
            if (dgright.CurrentCell == null)
            {
                CheckRightAll("0");
                return;
            }
            if (dgright.CurrentCell.RowIndex < 0 || dgright.CurrentCell.ColumnIndex < 0)
            {
                CheckRightAll("0");
                return;
            }
            var newCurrentRegular = dgright.CurrentCell.Value as RegularData;
            if (newCurrentRegular == null)
            {
                CheckRightAll("0");
                return;
            }
            // A card's position in m_regular is compared with the current row index. The two match
            // while each row holds exactly one card.
            int commfcurrentRow = 0;
            foreach (RegularData rdata in m_regular)
            {
                if (dgright.CurrentCell.RowIndex == commfcurrentRow)
                {
                    rdata.AuxState.Checked = "1";
                }
                else
                {
                    rdata.AuxState.Checked = "0";
                }
                commfcurrentRow++;
            }
            string sheetno = newCurrentRegular.SheetNo;
            // ApplyType QuanBu: every plain line may be chosen. Lines already in a promotion,
            // Premium lines and lines with child items are locked.
            if (newCurrentRegular.ApplyType == ApplyType.QuanBu)
            {
                m_saleOrder.ItemList.ForEach(x =>
                    {
                        if (x.DiscountType == DiscountType.HalfGift ||
                            x.DiscountType == DiscountType.MenuPromotion ||
                            x.DiscountType == DiscountType.DiscountPromotion ||
                            x.DiscountType == DiscountType.DiscountDiscount ||
                            x.DiscountType == DiscountType.Premium ||
                            x.Memo == "Premium" ||
                            x.ChildItems.Count > 0 || x.DiscountType == DiscountType.OrderAmtPromotion
                            || x.DiscountType == DiscountType.OrderDiscountAmtPromotion)
                        {
                            if (x.ItemId == -1)
                            {
                                x.ischeck = "3";
                            }
                            else
                            {
                                x.ischeck = "2";
                            }
                        }
                        else
                        {
                            x.ischeck = "0";
                        }
                    });
            }
            else if (newCurrentRegular.ApplyType == ApplyType.BuShiYong)
            {
                // BuShiYong: a line is locked when regularDataList has a CanJoin row with this
                // rule's SheetNo that matches it. The match is by item and spec for ProUnit scope,
                // or by category for ProCategory scope. Unmatched plain lines stay selectable.
                // Unlike QuanBu, the Premium memo and child items are not checked here.
                m_saleOrder.ItemList.ForEach(x =>
                {
                    if (x.DiscountType == DiscountType.HalfGift ||
                        x.DiscountType == DiscountType.MenuPromotion ||
                        x.DiscountType == DiscountType.DiscountPromotion ||
                        x.DiscountType == DiscountType.DiscountDiscount ||
                        x.DiscountType == DiscountType.OrderAmtPromotion ||
                        x.DiscountType == DiscountType.Premium ||
                        x.DiscountType == DiscountType.OrderDiscountAmtPromotion)
                    {
                        if (x.ItemId == -1)
                        {
                            x.ischeck = "3";
                        }
                        else
                        {
                            x.ischeck = "2";
                        }
                    }
                    else
                    {
                        if (SystemParmProxy.regularDataList.FirstOrDefault(f => f.SheetNo == sheetno
                        && (newCurrentRegular.ScopeType == ScopeType.ProUnit && f.ItemId == x.ItemId && f.SpecId == x.SpecId
                        || newCurrentRegular.ScopeType == ScopeType.ProCategory && f.CategoryId == x.ItemCategoryId)
                        && f.ItemApplyMode == PromotionItemApplyMode.CanJoin) != null)
                        {
                            x.ischeck = "2";
                        }
                        else
                        {
                            x.ischeck = "0";
                        }
                    }
                });
            }
            else if (newCurrentRegular.ApplyType == ApplyType.BuFenShiYong)
            {
                // BuFenShiYong is the reverse of BuShiYong: only lines with a matching CanJoin row
                // stay selectable, and every other plain line is locked.
                m_saleOrder.ItemList.ForEach(x =>
                {
                    if (x.DiscountType == DiscountType.HalfGift ||
                        x.DiscountType == DiscountType.MenuPromotion ||
                        x.DiscountType == DiscountType.DiscountPromotion ||
                        x.DiscountType == DiscountType.DiscountDiscount ||
                        x.DiscountType == DiscountType.OrderAmtPromotion ||
                        x.DiscountType == DiscountType.Premium ||
                        x.DiscountType == DiscountType.OrderDiscountAmtPromotion
                        )
                    {
                        if (x.ItemId == -1)
                        {
                            x.ischeck = "3";
                        }
                        else
                        {
                            x.ischeck = "2";
                        }
                    }
                    else
                    {
                        if (SystemParmProxy.regularDataList.FirstOrDefault(f => f.SheetNo == sheetno
                       && (newCurrentRegular.ScopeType == ScopeType.ProUnit && f.ItemId == x.ItemId && f.SpecId == x.SpecId
                       || newCurrentRegular.ScopeType == ScopeType.ProCategory && f.CategoryId == x.ItemCategoryId)
                       && f.ItemApplyMode == PromotionItemApplyMode.CanJoin) != null)
                        {
                            x.ischeck = "0";
                        }
                        else
                        {
                            x.ischeck = "2";
                        }
                    }
                });
            }
            // Repaints so that SetLeftCellIcon draws the new states.
            dgleft.Refresh();
        }

        /// <summary>
        /// 显示规则
        /// </summary>
        private void ShowRegulation()
        {
            // Opens FrmPromotionRule modally for the current card and member, and disposes it once
            // closed. dgright must have a current cell; a header row is ignored.
            if (dgright.CurrentCell.RowIndex < 0)
            {
                return;
            }
            FrmPromotionRule ruleCheck = new FrmPromotionRule()
            {
                IsShowCloseButton = true,
                m_regularData = dgright.CurrentCell.Value as RegularData,
                MemberInfo = MemberInfo
            };
            ruleCheck.ShowDialog();            
            ruleCheck.Dispose();
        }
                
        #endregion

        #region 列表控件左侧
        /// <summary>
        /// 设置表格控件左侧样式
        /// </summary>
        private void SetLeftGridStyle()
        {
            #region 基本参数
            // Rebuilds dgleft as a table with fixed 50-pixel rows and four columns: tick icon,
            // item rich label, quantity and amount. Paint hooks supply the icons, colours and
            // computed texts, because several cells show values other than the bound ones.
            int itemHeight = 50;
            DataGridViewEx dg = dgleft;

            dg.Columns.Clear();
            dg.CrossColumns.Clear();

            //设置为表格显示模式
            dg.ViewMode = GridViewMode.Style;

            //设置虚拟模式
            dg.VirtualMode = true;

            //不显示滚动条
            dg.ScrollBars = ScrollBars.None;
            //是否延时重复操作
            dg.SuppressKeyPress = true;
            //是否忽略半行屏绘制
            dg.IsIgnoreHalfRow = true;

            //设置样式
            dg.RowHeadersVisible = false;
            dg.AutoGenerateColumns = false;
            dg.AllowUserToAddRows = false;
            dg.AllowUserToResizeColumns = false;
            dg.AllowUserToResizeRows = false;
            dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dg.ClickSpeedSpan = 0;
            dg.MultiSelect = false;
            dg.HideSelection = false;
            dg.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dg.TextQuality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            dg.Font = new Font("微软雅黑", 11.0f);
            dg.BackgroundColor = Color.White;
            dg.ColumnHeadersVisible = true;
            dg.ColumnHeadersHeight = 32;
            dg.ColumnHeaderRowCount = 1;
            dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dg.ColumnHeadersDefaultCellStyle.Font = new Font(dg.Font.FontFamily, 11);
            dg.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(200, 0, 0, 0);
            dg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dg.CustomCellBorderVisible = true;
            dg.IsDrawCellOutBorder = false;
            dg.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dg.HeaderHorizontalBorderColor = dg.HeaderVerticalBorderColor = dg.GridColor = dg.CellBorderColor = Color.FromArgb(210, 210, 210);
            dg.DefaultCellStyle.ForeColor = dg.RowsDefaultCellStyle.ForeColor = Color.FromArgb(40, 40, 40);
            dg.DefaultCellStyle.SelectionForeColor = dg.RowsDefaultCellStyle.SelectionForeColor = Color.FromArgb(40, 40, 40);
            dg.DefaultCellStyle.SelectionBackColor = dg.RowsDefaultCellStyle.SelectionBackColor = Color.FromArgb(40, 255, 195, 0);
            // MinRowHeight also sets how far btnPrevious and btnNext page.
            dg.MinRowHeight = itemHeight;
            dg.RowTemplate.Height = itemHeight;
            dg.ListViewItemParameters.Space = 0;

            dg.TreeConfig.CollapsedValue = false;
            dg.TreeConfig.ExpandedValue = false;
            dg.TreeConfig.Indent = 0;

            dg.GetDefaultCellContentHandler = GetDefaultCellContent;

            //可根据需要设置自定义绘制委托事件
            dg.GetCellItemContentHandler = GetCellleftItemContent;
            dg.AfterCellMouseDownClick += dg_afterCellMouseDownClick;
            dg.CellFormatting += dg_cellLeftFormatting;

            dg.AfterEc = dg_afterEc;
            // Grid data errors are swallowed, so a value that fails to format does not bring up
            // the grid's default error dialog.
            dg.DataError += delegate(object sender, DataGridViewDataErrorEventArgs e)
            {
                return;
            };
            #endregion
            #region 列定义

            //选择列

            var col = new DataGridViewTextBoxColumnEx();
            // This column shows no text, because GetDefaultCellContent returns "" for it.
            // dg_cellLeftFormatting draws the tick icon, and a click here toggles ischeck.
            col.HeaderText = "选择";
            col.Name = "isselect";
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.Width = 40;
            col.MinimumWidth = 40;
            col.DefaultCellStyle.Font = new Font(dg.Font.FontFamily, 20);
            col.DataPropertyName = "isselect";
            col.ReadOnly = true;
            col.SetOffset(1, 0);
            col.SetEcIconOffset(-15, -2);
            dg.CrossColumns.Add(col);



            // The item cell is drawn entirely from the parts that SetLeftCellItems adds.
            var col2 = new DataGridViewRichLabelColumnEx();
            col2.HeaderText = "菜品";
            col2.Name = "ItemName";
            col2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            col2.MinimumWidth = 100;
            col2.CellPadding = new Padding(5, 0, 5, 2);
            col2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col2.DataPropertyName = ""; //这里要设置为"", 解决行为不绑定"Text"，这里其实是当前要显示的数据的MemberName，是与具体数据结构相关的
            col2.ReadOnly = true;
            SetLeftCellItems(col2);
            dg.CrossColumns.Add(col2);

            //数量列

            var col3 = new DataGridViewTextBoxColumn();
            // Bound to SaleQuantity. On promotion header rows, GetDefaultCellContent replaces it
            // with the group's total saving.
            col3.HeaderText = "数量";
            col3.Name = "SaleQuantity";
            col3.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            col3.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col3.Width = 30;
            col3.MinimumWidth = 3;
            col3.ValueType = typeof(string);
            col3.DataPropertyName = "SaleQuantity";
            col3.ReadOnly = true;
            col3.SetOffset(0, -2);
            dg.CrossColumns.Add(col3);


            //金额
            var col4 = new DataGridViewTextBoxColumn();
            // The amount text comes from GetDefaultCellContent. The footer draws the original
            // amount struck out in red underneath whenever GetCellFooterContent returns text.
            col4.HeaderText = "金额";
            col4.Name = "SaleAmount";
            col4.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            col4.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col4.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            col4.Width = 65;
            col4.MinimumWidth = 60;
            col4.ValueType = typeof(string);
            col4.DataPropertyName = "SaleAmount";
            col4.DefaultCellStyle.Format = "0.##";
            col4.SetOffset(-3, -3);
            col4.SetFooter(new CellFooterData
            {
                DisplayMember = "OriginalAmount",
                Format = "0.##",
                Font = new Font(dg.Font.FontFamily, 11, FontStyle.Strikeout),
                ForeColor = Color.Red,
                OffsetX = -3,
                OffsetY = 15,
                DecimalPlaces = 1,
                Align = DataGridViewContentAlignment.MiddleRight,
                GetContentHandler = GetCellFooterContent
            });
            col4.ReadOnly = true;
            dg.CrossColumns.Add(col4);
            #endregion
            dg.CreateStyleColumns();
        }       
        /// <summary>
        /// 设置菜品表格单元格样式，只能在这里设置颜色，GetCellItemContent方法中设置颜色不生效
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dg_cellLeftFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells and row indexes past the end of ItemList are skipped.
            int rowIndex = e.RowIndex;
            int colIndex = e.ColumnIndex;
            if (rowIndex < 0 || colIndex < 0)
            {
                return;
            }

            if (rowIndex > SaleOrder.ItemList.Count - 1)
            {
                return;
            }
            DataGridViewColumn col = dgleft.Columns[colIndex];
            DataGridViewCell cell = dgleft.Rows[rowIndex].Cells[colIndex];
            SaleItemData data = dgleft.Rows[rowIndex].DataBoundItem as SaleItemData;

            switch (col.Name)
            {
                case "isselect":
                    SetLeftCellIcon(cell, data);
                    break;
                case "SaleAmount":
                    // Amount icons: index 4 for promotion header rows (ItemId -1) and index 5 for
                    // MenuPuls lines of the same promotion types. GetDefaultCellContent leaves the
                    // amount text blank for both.
                    if ((data.DiscountType == DiscountType.OrderDiscountAmtPromotion ||
                        data.DiscountType == DiscountType.OrderAmtPromotion) && data.ItemId == -1)
                    {
                        SetSaleAmtCellIcon(cell, data, 4);
                    }
                    else if ((data.DiscountType == DiscountType.OrderDiscountAmtPromotion ||
                        data.DiscountType == DiscountType.OrderAmtPromotion) && data.DiscountReason == DiscountReason.MenuPuls)
                    {
                        SetSaleAmtCellIcon(cell, data, 5);
                    }
                    break;
                case "SaleQuantity":
                    // Because && binds tighter than ||, every line of the two order promotion
                    // types gets red quantity text, while FullAmountDiscount lines turn red only
                    // on header rows.
                    if (data.DiscountType == DiscountType.OrderAmtPromotion || 
                            data.DiscountType == DiscountType.OrderDiscountAmtPromotion ||
                            data.DiscountType == DiscountType.FullAmountDiscount && data.ItemId == -1)
                    {
                        e.CellStyle.ForeColor = Color.Red;
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 设置菜品表格第一列显示样式
        /// </summary>
        /// <param name="_cell"></param>
        /// <param name="_data"></param>
        private void SetLeftCellIcon(DataGridViewCell _cell, SaleItemData _data)
        {
            // Maps ischeck to an icon from imageList1: "1" uses selected.png and "2" uses
            // stop.png. Any other value uses select.png, except promotion header rows, which use
            // promotionold2.png. Headers carry "3", so they always reach this last branch.
            Image image = null;
            if (_data.ischeck == "1")//已选择
            {
                image = imageList1.Images[1];
            }
            else if (_data.ischeck == "2")//不可选择
            {
                image = imageList1.Images[2];
            }
            else
            {
                if ((_data.DiscountType == DiscountType.OrderAmtPromotion || _data.DiscountType == DiscountType.OrderDiscountAmtPromotion) && _data.ItemId == -1)
                {
                    image = imageList1.Images[3];
                }
                else
                {
                    image = imageList1.Images[0];
                }
            }
            image = Microsoft.WinControls.Common.GraphicsTool.GetTransparentBackgroundImage(image as Bitmap);
            _cell.SetIcon(image);
        }

        private void SetSaleAmtCellIcon(DataGridViewCell _cell, SaleItemData _data, int _index)
        {
            // Same conversion as SetLeftCellIcon, but with an explicit image index chosen by
            // dg_cellLeftFormatting.
            Image image = null;
            image = imageList1.Images[_index];
            image = Microsoft.WinControls.Common.GraphicsTool.GetTransparentBackgroundImage(image as Bitmap);

            _cell.SetIcon(image);
        }
        /// <summary>
        /// 金额列计算
        /// </summary>
        /// <param name="_data"></param>
        /// <param name="_defaultText"></param>
        /// <param name="_cfg"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private string GetCellFooterContent(object _data, string _defaultText, object _cfg, DataGridViewCellPaintingEventArgs e)
        {
            // Text drawn under the amount. It is empty when OriginalRealAmount equals
            // SaleRealAmount; otherwise it is the original total including attach, child attach
            // and child add-price amounts. Example: a line reduced from 25 to 20 shows 25 struck
            // out beneath 20.
            SaleItemData data = _data as SaleItemData;
            if (data.OriginalRealAmount == data.SaleRealAmount)
            {
                return "";
            }
            return (data.OriginalRealAmount + data.OriginalAttcahAmount + data.OriginalChildAttcahAmount + data.OriginalChildddPriceAmount).ToString("0.##");
        }

        /// <summary>
        /// 设置值类型的金额情况
        /// </summary>
        /// <remarks>
        /// 虚拟模式的时候：_defaultValue如果没有单元格值编辑的地方会取不到对应的值，
        /// 所以这里不能根据_defaultValue来进行判断
        /// 应该根据具体的列(即DataPropertyName)判断当前对象里对应的值是否为空
        /// </remarks>
        /// <param name="_rowData"></param>
        /// <param name="_e"></param>
        /// <param name="_defaultValue"></param>
        /// <returns></returns>
        private object GetDefaultCellContent(object _rowData, DataGridViewCellPaintingEventArgs _e, object _defaultValue)
        {
            // Replaces the bound value for three columns. Rows past the end of ItemList keep the
            // default.
            SaleItemData _item = _rowData as SaleItemData;
            DataGridViewColumn col = dgleft.Columns[_e.ColumnIndex];

            object newValue = _defaultValue;
            if (_e.RowIndex > SaleOrder.ItemList.Count - 1)
            {
                return newValue;
            }
            bool attFlag;
            if (_item.AttachPropertyItemList != null)
            {
                attFlag = _item.AttachPropertyItemList.Count == 0;
            }
            else
            {
                attFlag = true;
            }

            switch (col.Name)
            {
                case "SaleAmount":
                    // Header rows and their MenuPuls lines show no amount. Other lines show the
                    // sale amount plus attach, child attach and child add-price amounts; with
                    // format "0.##", 12.50 plus 3 prints "15.5".
                    if ((_item.DiscountType == DiscountType.OrderAmtPromotion || _item.DiscountType == DiscountType.OrderDiscountAmtPromotion) && _item.ItemId == -1)
                    {
                        newValue = "";
                    }
                    else if ((_item.DiscountType== DiscountType.OrderAmtPromotion || _item.DiscountType == DiscountType.OrderDiscountAmtPromotion)&&_item.DiscountReason== DiscountReason.MenuPuls)
                    {
                        newValue = "";
                    }
                    else
                    {
                        decimal amt = _item.SaleRealAmount + _item.AttachAmount + _item.ChildAttachAmount + _item.ChildddPriceAmount;
                        newValue = amt.ToString("0.##");
                    }
                    break;
                case "SaleQuantity":
                    if ((_item.DiscountType == DiscountType.OrderAmtPromotion || _item.DiscountType == DiscountType.OrderDiscountAmtPromotion) && _item.ItemId == -1)
                    {
                        // For a header row, sums the saving of the following lines of the same
                        // promotion, stopping at a different PromotionID or the next header. Each
                        // line's saving is original amount plus original spec amount minus
                        // SalePrice times quantity. Example: two following lines of 25 sold at 20,
                        // one unit each, give 10 after "-¥". A header on the last row shows
                        // nothing.
                        long pid = _item.PromotionID;
                        decimal salemount = 0;
                        if (_e.RowIndex + 1 >= SaleOrder.ItemList.Count)
                        {
                            newValue = "";
                            break;
                        }
                        for (int i = _e.RowIndex + 1; i < SaleOrder.ItemList.Count; i++)
                        {
                            if (SaleOrder.ItemList[i].PromotionID != pid)
                            {
                                break;
                            }
                            if (SaleOrder.ItemList[i].ItemId == -1)
                            {
                                break;
                            }
                            salemount += SaleOrder.ItemList[i].OriginalRealAmount
                                + SaleOrder.ItemList[i].OriginalSpecAmount
                                - SaleOrder.ItemList[i].SalePrice * SaleOrder.ItemList[i].SaleQuantity;

                        }
                        newValue = "-¥"+salemount.ToString();
                    }
                    break;
                case "isselect":
                    newValue = "";
                    break;
                default:
                    break;
            }
            return newValue;
        }

        /// <summary>
        /// 每次鼠标点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="_button"></param>
        private void dg_afterCellMouseDownClick(object sender, DataGridViewCellMouseEventArgs e, Button _button)
        {
            // Handles clicks on the left grid. The tick column toggles a line between "0" and "1".
            // The amount column undoes the join on a header row and reopens the gift picker on a
            // MenuPuls line. The row and column checks keep header and blank rows out.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            //不包含空的item
            if (e.RowIndex > SaleOrder.ItemList.Count - 1)
            {
                return;
            }
            // Recorded before any branch runs, so frm_changdish knows which line opened
            // PrmPresentItem.
            m_CurRow = e.RowIndex;
            SaleItemData item = dgleft.Rows[e.RowIndex].DataBoundItem as SaleItemData;
            //点击选择
            if (e.ColumnIndex >= 0 && dgleft.Columns[e.ColumnIndex].Name == "isselect")
            {
                #region
                // Only lines in state "0" or "1" toggle. Locked lines ("2", "3") and rows without
                // a bound item ignore the click.
                if (item == null || (item.ischeck != "0" && item.ischeck != "1"))
                {
                    return;
                }
                item.ischeck = item.ischeck == "0" ? "1" : "0";
                #endregion
            }
            else if (e.ColumnIndex >= 0 && dgleft.Columns[e.ColumnIndex].Name == "SaleAmount")
            {
                #region 单个菜品已选择活动可以取消
                // Clicking the amount on a header row undoes that join. Each following line of the
                // same promotion, up to the next header, returns to its original price and
                // DiscountRate 100 and loses its promotion, but keeps a MenuPuls reason.
                if (item.DiscountType == DiscountType.OrderAmtPromotion || item.DiscountType == DiscountType.OrderDiscountAmtPromotion)
                {
                    if (item.ItemId == -1)
                    {
                        long pid = item.PromotionID;
                        int position = 0;
                        // A header on the last row has no member lines, so the click does nothing.
                        if (e.RowIndex + 1 >= SaleOrder.ItemList.Count)
                        {
                            return;
                        }
                        for (int i = e.RowIndex + 1; i < SaleOrder.ItemList.Count; i++)
                        {
                            if (SaleOrder.ItemList[i].PromotionID != pid)
                            {
                                break;
                            }
                            if (SaleOrder.ItemList[i].ItemId == -1)
                            {
                                break;
                            }
                            SaleOrder.ItemList[i].SaleAmount = SaleOrder.ItemList[i].OriginalPrice * SaleOrder.ItemList[i].SaleQuantity;
                            SaleOrder.ItemList[i].ischeck = "0";
                            SaleOrder.ItemList[i].PromotionID = 0;
                            SaleOrder.ItemList[i].PromotionName = "";
                            if (SaleOrder.ItemList[i].DiscountReason != DiscountReason.MenuPuls)
                            {
                                SaleOrder.ItemList[i].DiscountReason = DiscountReason.None;
                            }
                            SaleOrder.ItemList[i].DiscountType = DiscountType.None;
                            SaleOrder.ItemList[i].DiscountRate = 100;
                            SaleOrder.ItemList[i].SalePrice = SaleOrder.ItemList[i].OriginalPrice;
                            position = i;
                        }

                        int topIndex = dgleft.GetFirstVisibleRowIndex();
                        int selectIndex = dgleft.CurrentCell.RowIndex;
                        if (position < e.RowIndex)
                        {
                            return;
                        }
                        // Walks the group backwards, from its last line to the header, removing
                        // gift lines (MenuPuls) and the header itself. The reset plain lines stay
                        // where they were.
                        for (int i = position; i >= e.RowIndex; i--)
                        {
                            if (SaleOrder.ItemList[i].DiscountReason == DiscountReason.MenuPuls || SaleOrder.ItemList[i].ItemId == -1)
                            {
                                SaleOrder.ItemList.Remove(SaleOrder.ItemList[i]);
                            }
                        }
                        // Rebinds the grid, moves the current cell to the third column of the row
                        // that was first visible, and recomputes states for the current card.
                        dgleft.SetBindSource<SaleItemData>(SaleOrder.ItemList);
                        dgleft.CurrentCell = dgleft.Rows[topIndex].Cells[2];
                        dgleft.Refresh();
                        dgright.CurrentCell = dgright.CurrentCell;//添加颜色使用
                        dgleftDishEnabled();
                        return;
                    }
                }
                #endregion

                #region 参与加菜活动
                if (item.DiscountType == DiscountType.OrderAmtPromotion || item.DiscountType == DiscountType.OrderDiscountAmtPromotion)
                {
                    // On a MenuPuls line, the rule's Present row is looked up by PromotionID. If
                    // none is found, nothing happens.
                    if (item.DiscountReason == DiscountReason.MenuPuls)
                    {
                        RegularData promotionItem = SystemParmProxy.regularDataList.Find(x => x.ProId == item.PromotionID && x.ItemApplyMode == PromotionItemApplyMode.Present);
                        if (promotionItem == null)
                        {
                            return;
                        }
                        // Collects the clicked gift and the neighbouring MenuPuls lines of the
                        // same promotion, above and below. Each entry records item, first attach
                        // property id as spec, and quantity. The list is passed to PrmPresentItem
                        // as m_ListPresentItems.
                        List<ItemDataView> PresentItems = new List<ItemDataView>();
                        PresentItems.Add(new ItemDataView()
                        {
                            ItemId = item.ItemId,
                            Specid = item.AttachPropertyItemList != null && item.AttachPropertyItemList.Count > 0 ? item.AttachPropertyItemList[0].PropertyItemId : 0,
                            Qty = item.SaleQuantity.ToString()
                        });
                        //找到子菜
                        for (int i = e.RowIndex - 1; i >= 0; i--)
                        {
                            // The walk stops at the first neighbour that is not a MenuPuls line of
                            // the same PromotionID.
                            SaleItemData listItem = dgleft.Rows[i].DataBoundItem as SaleItemData;
                            if (listItem.PromotionID != item.PromotionID || listItem.DiscountReason != DiscountReason.MenuPuls)
                            {
                                break;
                            }
                            PresentItems.Add(new ItemDataView()
                            {
                                ItemId = listItem.ItemId,
                                Specid = listItem.AttachPropertyItemList != null && listItem.AttachPropertyItemList.Count > 0 ? listItem.AttachPropertyItemList[0].PropertyItemId : 0,
                                Qty = listItem.SaleQuantity.ToString()
                            });
                        }
                        for (int i = e.RowIndex + 1; i < SaleOrder.ItemList.Count; i++)
                        {
                            SaleItemData listItem = dgleft.Rows[i].DataBoundItem as SaleItemData;
                            if (listItem.PromotionID != item.PromotionID || listItem.DiscountReason != DiscountReason.MenuPuls)
                            {
                                break;
                            }
                            PresentItems.Add(new ItemDataView()
                            {
                                ItemId = listItem.ItemId,
                                Specid = listItem.AttachPropertyItemList != null && listItem.AttachPropertyItemList.Count > 0 ? listItem.AttachPropertyItemList[0].PropertyItemId : 0,
                                Qty = listItem.SaleQuantity.ToString()
                            });
                        }
                        // frm_changdish receives the replacement lines. The form is disabled while
                        // the picker is open, and on OK the left states are recomputed.
                        PrmPresentItem frm = new PrmPresentItem(promotionItem, this);
                        frm.m_ListPresentItems = PresentItems;
                        frm.sparameter += new PrmPresentItem.Sparameter(frm_changdish);
                        SetEnabled(false);
                        if (frm.ShowDialog() != DialogResult.OK)
                        {
                            SetEnabled(true);
                            return;
                        }
                        dgleftDishEnabled();
                        SetEnabled(true);
                    }
                }
                #endregion
            }
        }
        /// <summary>
        /// 表格内呼叫事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dg_afterEc(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="_col"></param>
        private void SetLeftCellItems(DataGridViewRichLabelColumnEx _col)
        {
            #region 状态
            // Defines the parts of the item cell. When Caller is set, an orange 16-pixel
            // ProgressState badge is added first and the item name moves 20 pixels right to make
            // room.
            var item = new RichLabelItem();
            if (Caller != null)
            {
                item.LabelType = RichLabelType.Default;
                item.Name = "ProgressState";
                item.DisplayMember = "ProgressState";

                item.Dock = ContentItemDockStyle.Top;

                item.BorderWidth = 1;
                item.BorderColor = Color.FromArgb(255, 102, 0);
                item.ForeColor = Color.White;

                item.BackColor = Color.FromArgb(255, 102, 0);

                item.SelectedForeColor = Color.White;
                item.SelectedBorderColor = Color.FromArgb(255, 102, 0);
                item.SelectedBackColor = Color.FromArgb(255, 102, 0);
                item.Font = new Font(dgleft.Font.FontFamily, 10, FontStyle.Bold);
                item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
                item.TextHorizontalAlign = TextHorizontalAlign.Middle;
                item.TextVerticalAlign = TextVerticalAlign.Middle;
                item.Width = 16;
                item.Height = 16;
                item.OffsetX = 2;
                item.OffsetY = 12;
                item.TextOffsetX = 0;
                item.TextOffsetY = -1;
                item.Radius = 4;
                item.IsDefaultContent = false;
                item.IsDrawWhenEmpty = true;
                _col.Items.Add(item);
            }
            #endregion
            //菜品名
            item = new RichLabelItem();
            item.Name = "ItemName";
            item.Dock = ContentItemDockStyle.TopLeft;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new System.Drawing.Font(dgleft.Font.FontFamily, 12.0f);
            item.ForeColor = Color.FromArgb(220, 0, 0, 0);
            item.DisplayMember = "ItemData.ItemName";
            item.IsFillLine = true;
            item.OffsetY = 0;
            item.IsDefaultContent = false;
            if (Caller != null)
            {
                item.OffsetX = 20;
            }
            _col.Items.Add(item);



            //菜品属性
            item = new RichLabelItem();
            // Attach summary and memo, in red and multi-line. It has no Name, so the default
            // branch of GetCellleftItemContent fills it.
            item.Dock = ContentItemDockStyle.Left;
            item.LabelType = RichLabelType.MultipleLines;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new System.Drawing.Font(dgleft.Font.FontFamily, dgleft.Font.Size - 2);
            item.ForeColor = System.Drawing.Color.Red;
            item.SelectedForeColor = System.Drawing.Color.Red;
            item.DisplayMember = "AttachItems";
            item.IsFillLine = true;
            item.OffsetY = 0;
            item.IsDefaultContent = false;
            _col.Items.Add(item);

            #region 调价原因图标
            // A small red badge whose text comes from SaleOrderTool.SetDisocuntIcon.
            item = new RichLabelItem();
            item.Name = "AdjustPriceReson";
            item.Dock = ContentItemDockStyle.BottomCenter;
            item.LabelType = RichLabelType.Default;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(dgleft.Font.FontFamily, 10.0f, FontStyle.Bold);
            item.BorderColor = item.SelectedBorderColor = Color.Red;
            item.Width = 17;
            item.Height = 17;
            item.Radius = 6;
            item.ForeColor = item.SelectedForeColor = Color.White;
            item.BackColor = item.SelectedBackColor = Color.Red;
            item.DisplayMember = "";
            item.IsFillLine = false;
            item.OffsetX = 1;
            item.OffsetY = 1;
            item.TextOffsetX = 1;
            item.IsDefaultContent = false;
            _col.Items.Add(item);
            #endregion
        }
        /// <summary>
        /// 设置菜品表格单元格内容，当菜品套餐的子菜品不足两个的时候将“+”移动到菜品第一个字前面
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
        private object GetCellleftItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item, object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)        
        {
            // flag is true when the line has attach properties or a memo, meaning a second text
            // line is drawn. OffsetY is set on every call because one RichLabelItem is shared by
            // all rows. Single-line cells without that second line are pushed lower within the
            // 50-pixel row.
            SaleItemData data = _rowData as SaleItemData;
            string returnstr = "";
            bool flag = (data.AttachPropertyItemList != null && data.AttachPropertyItemList.Count > 0) || !string.IsNullOrEmpty(data.Memo);

            switch (_item.Name)
            {
                
                case "ProgressState":
                    returnstr = SaleOrderTool.GetItemProgressStateText(data.ProgressState);
                    _item.OffsetY = (flag == false && _defaultRowCount == 1) ? 15 : 3;

                    break;
                case "ItemName":
                    // Member lines of an order promotion group, but not the header, are indented
                    // by two spaces beneath their header.
                    returnstr = _defaultData.ToString();
                    if (data.DiscountType == DiscountType.OrderAmtPromotion && data.ItemId != -1
                        || data.DiscountType == DiscountType.OrderDiscountAmtPromotion && data.ItemId != -1)
                    {
                        returnstr = "  " + returnstr;
                    }

                    _item.OffsetY = (flag == false && _defaultRowCount == 1) ? 12 : 0;
                    break;
                case "AdjustPriceReson":
                    //添加赠品名称添加赠品标志和多种讨价原因
                    if (data.DiscountType == DiscountType.OrderAmtPromotion || data.DiscountType == DiscountType.OrderDiscountAmtPromotion)
                    {
                        // Header rows get no badge.
                        if (data.ItemId == -1)
                        {
                            returnstr = "";
                            break;
                        }
                    }
                    returnstr = SaleOrderTool.SetDisocuntIcon(_item, data);
                    break;
                default:
                    // The unnamed attach part shows the attach property summary, then the memo in
                    // parentheses. The Premium marker memo is not shown.
                    returnstr = SaleOrderTool.GetAttachPropertySummary(data.AttachPropertyItemList);
                    //增加备注
                    if (!string.IsNullOrEmpty(data.Memo) && data.Memo != "Premium")
                    {
                        if (string.IsNullOrEmpty(returnstr))
                        {
                            returnstr = "(" + data.Memo + ")";
                        }
                        else
                        {
                            returnstr = returnstr + ",(" + data.Memo + ")";
                        }
                    }
                    break;
            }
            return returnstr;
        }
        #endregion
        #region button 点击
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Clears every line's tick state to "0" before returning Cancel. Prices and groups
            // already changed by joins stay in ItemList.
            CheckAll("0");
            DialogResult = DialogResult.Cancel;
        }

        private void CheckAll(string check = "1")
        {
            // Sets ischeck on every line, including headers and locked lines.
            foreach (SaleItemData data in m_saleOrder.ItemList)
            {
                data.ischeck = check;
            }
        }

        private void buttons_click(object sender, EventArgs e)
        {
            // Footer buttons are routed by control name.
            Control control = sender as Control;
            switch (control.Name)
            {
                case "btnP":
                    ScrollPage("previous");
                    break;
                case "btnN":
                    ScrollPage("next");
                    break;
                case "btnPrevious":
                    // Left paging moves one row less than fits, so the last visible line stays on
                    // screen. Example: a 647-pixel grid with 50-pixel rows pages by 647 / 50 - 1 =
                    // 11 rows.
                    dgleft.FixPageUp(dgleft.Height / (dgleft.MinRowHeight) - 1);
                    break;
                case "btnNext":
                    dgleft.FixPageDown(dgleft.Height / (dgleft.MinRowHeight) - 1);
                    break;
                case "btnadd":
                    // Same flow as F6 in form_keyUp: join, rebuild on success, restore the current
                    // card, recompute states.
                    if (dgright.CurrentCell == null)
                    {
                        return;
                    }
                    int height = dgright.CurrentCell.RowIndex;
                    int width = dgright.CurrentCell.ColumnIndex;
                    if (height < 0)
                    {

                        return;
                    }

                    if (Jion_project())
                    {
                        initLeftData();
                    }
                    dgright.CurrentCell = dgright[width, height];
                    dgleftDishEnabled();
                    break;
                case "btnConfirm":
                    Save();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 滚动
        /// </summary>
        /// <param name="_action"></param>
        private void ScrollPage(string _action)
        {
            // The right grid pages by the full number of cards that fit, Height / MinRowHeight.
            // Example: a 647-pixel grid with 129-pixel cards pages by 5.
            switch (_action)
            {
                case "previous":
                    dgright.FixPageUp(dgright.Height / (dgright.MinRowHeight));
                    break;
                case "next":
                    dgright.FixPageDown(dgright.Height / (dgright.MinRowHeight));
                    break;
            }
        }
        #endregion
        #region 加入活动
        /// <summary>
        /// 参与活动
        /// </summary>
        private bool Jion_project()
        {
            // Joins the ticked lines to the current card's rule. Quantity rules go through
            // JionNumber and gift-by-amount rules through JionAmount; any other type returns
            // false. A header line is then created through CreateSaleItem. ItemList is rebuilt as
            // the untouched lines renumbered from 1, then the header, then the joined lines locked
            // as "2". Returns true only when the list was rebuilt.
            if (dgright.CurrentCell == null)
            {
                return false;
            }
            if (dgright.CurrentCell.RowIndex < 0)
            {
                return false;
            }
            var regularData = dgright.CurrentCell.Value as RegularData;
            // ValidateData shows its own message when the ticked total is too low.
            if (ValidateData(regularData) == false)
            {
                return false;
            }
            // Lines present before the join; gift lines added by it are the new ticked ones.
            List<SaleItemData> _itemsBefore = new List<SaleItemData>(m_saleOrder.ItemList);

            //满量折扣，满量赠送
            if (regularData.DiscountType == DiscountType.OrderAmtPromotion ||
                (regularData.DiscountType == DiscountType.OrderDiscountAmtPromotion && regularData.FullReductionType == FullReductionType.ManLiangZengSong) ||
                (regularData.DiscountType == DiscountType.OrderDiscountAmtPromotion && regularData.FullReductionType == FullReductionType.ManLiangZengSong2)
                )
            {
                // JionNumber may split the last line so that exactly the needed quantity stays
                // ticked, and it may open the gift picker. Cancelling the picker aborts the join.
                if (JionNumber(regularData) == false)
                {
                    return false;
                }
            }
            //满额折扣，满额赠送
            else if ((regularData.DiscountType == DiscountType.OrderDiscountAmtPromotion && regularData.FullReductionType == FullReductionType.ManEZengSong) ||
                ((regularData.DiscountType == DiscountType.OrderDiscountAmtPromotion && regularData.FullReductionType == FullReductionType.ManLiangZengSong1))
                )
            {
                if (JionAmount(regularData) == false)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            // The header is a zero-priced temporary item with ItemId -1. That id is how the grids
            // and dgleftDishEnabled recognise promotion header rows.
            ItemData i_pro = new ItemData();
            SaleOrderData older = new SaleOrderData(); 
            i_pro.ItemCode = "-1";
            i_pro.ItemId = -1;
            i_pro.IsTempItem = "1";
            i_pro.CategoryId = -1;
            i_pro.CategoryName = "临时菜";
            i_pro.ItemName = regularData.Name;
            i_pro.PriceData = new ItemPriceData()
            {
                RetailPrice = 0.0M
            };
            i_pro.PrintOptionData = new ItemOptionPrintData();
            i_pro.VipPrice = 0.0M;
            i_pro.LimitQuantity = -1;
            i_pro.AttachPropertyList = new List<SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyData>();
            
            // If CreateSaleItem reports an error, the method returns before the item list is
            // rebuilt. Gift lines just added are removed, and prices already changed by JionNumber or
            // JionAmount are reset by initLeftData.
            Microsoft.Common.SQLResult<SaleItemData> resu =  orderProxy.CreateSaleItem(m_saleOrder, i_pro);
            //添加临时菜
            if (!string.IsNullOrEmpty(resu.ErrMessage))
            {
                MessageBox.Show(resu.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_saleOrder.ItemList.RemoveAll(x => x.ischeck == "1" && !_itemsBefore.Contains(x));
                initLeftData();
                return false;
            }
             SaleItemData tempItem = resu.Data;
             tempItem.DiscountType = regularData.DiscountType;
             tempItem.PromotionID = regularData.ProId;
             tempItem.PromotionName = regularData.Name;
             //将临时菜放在参与活动的菜品前一行
                tempItem.PrinterNo = "0";



                // State "3" marks the header as locked, so it cannot be ticked.
                tempItem.ischeck = "3";
                int RowNo = 0;

                // The first pass keeps every line that was not ticked, renumbers RecNo from 1, and
                // clears each line's Tag result list.
                foreach (SaleItemData item in m_saleOrder.ItemList )
                {
                    if (item.ischeck != "1")
                    {
                        RowNo++;
                        if (item.Tag == null)
                        {
                            item.Tag = new List<Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion.ApplyResultData>();
                        }
                        (item.Tag as List<Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion.ApplyResultData>).Clear();
                        item.RecNo = RowNo.ToString();
                        older.ItemList.Add(item);
                    }

                }
                // The header takes the next RecNo and is placed right after those lines.
                RowNo++;
                tempItem.RecNo = RowNo.ToString();
                older.ItemList.Add(tempItem);
                decimal mount = 0;
                foreach (SaleItemData item in m_saleOrder.ItemList)
                {
                    // The second pass moves ticked lines after the header. It locks them as "2",
                    // stamps the rule's type, id and name, and keeps a MenuPuls reason. It also
                    // adds up their saving: original amount plus spec amount minus SalePrice times
                    // quantity. Example: two lines of 25 each repriced to 20 give FavAmount 10.
                    if (item.ischeck == "1")
                    {
                        RowNo++;
                        item.RecNo = RowNo.ToString();
                        item.ischeck = "2";
                        item.DiscountType = regularData.DiscountType;
                        if (item.DiscountReason != DiscountReason.MenuPuls)
                        {
                            item.DiscountReason = DiscountReason.None;
                        }
                        if (item.Tag == null)
                        {
                            item.Tag = new List<Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion.ApplyResultData>();
                        }
                        (item.Tag as List<Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion.ApplyResultData>).Clear();
                        item.PromotionID = regularData.ProId;
                        item.PromotionName = regularData.Name;
                        older.ItemList.Add(item);
                        mount += item.OriginalRealAmount + item.OriginalSpecAmount - item.SalePrice * item.SaleQuantity;
                    }
                }
                tempItem.FavAmount = mount;
                // ItemList is refilled in place rather than replaced, so SaleOrder and the grid
                // binding keep the same list object.
                m_saleOrder.ItemList.Clear();
                m_saleOrder.ItemList.AddRange(older.ItemList);

                return true;
        }

        /// <summary>
        /// Quantity rules need the ticked quantity to reach FullAmount. Amount rules need the
        /// ticked original plus spec amount to reach it. Example: FullAmount 3 with 2 units ticked
        /// shows the error and returns false. Any other rule type passes.
        /// </summary>
        private bool ValidateData(RegularData _regularData)
        {
            
            //满量折扣，满量赠送
            if (_regularData.DiscountType == DiscountType.OrderAmtPromotion ||
                (_regularData.DiscountType == DiscountType.OrderDiscountAmtPromotion && _regularData.FullReductionType == FullReductionType.ManLiangZengSong) ||
                (_regularData.DiscountType == DiscountType.OrderDiscountAmtPromotion && _regularData.FullReductionType == FullReductionType.ManLiangZengSong2)
                )
            {
                var ca =m_saleOrder.ItemList.Where(x => x.ischeck == "1").Sum(y => y.SaleQuantity);
                if (ca < _regularData.FullAmount)
                {
                    MessageBox.Show("选择的数量没有达到满量的方案要求，请重新选择!", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            //满额折扣，满额赠送
            else if (_regularData.DiscountType == DiscountType.FullAmountDiscount ||
                (_regularData.DiscountType == DiscountType.OrderDiscountAmtPromotion && _regularData.FullReductionType == FullReductionType.ManEZengSong) ||
                (_regularData.DiscountType == DiscountType.OrderDiscountAmtPromotion && _regularData.FullReductionType == FullReductionType.ManLiangZengSong1)
                )
            {
                var ca = m_saleOrder.ItemList.Where(x => x.ischeck == "1").Sum(y => y.OriginalRealAmount + y.OriginalSpecAmount);

                if (ca < _regularData.FullAmount)
                {
                    MessageBox.Show("选择的菜品金额没有达到[满额]的方案要求，请重新选择!", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Splits a line so it keeps _Qty units and a copy takes the rest. Amounts are prorated and
        /// rounded to two decimals, and the copy gets the remainder: 3 units for 10.00 split at 1
        /// give 3.33 and 6.67. The copy gets RowNo, RowIndex and ServerRowNo one past the list
        /// maximum, is unticked, and is appended at the end. If copying fails, the line is left
        /// unchanged.
        /// </summary>
        private void SaleItemDatasplit(List<SaleItemData> _itemlist, SaleItemData _item, decimal _Qty)
        {
            SaleItemData splititem = Microsoft.Common.Serial.Copy(_item) as SaleItemData;
            if (splititem == null)
            {
                return;
            }


            _item.SaleAmount = Math.Round(_item.SaleAmount * (_Qty / _item.SaleQuantity), 2);
            _item.OriginalAmount = Math.Round(_item.OriginalAmount * (_Qty / _item.SaleQuantity), 2);
            _item.SaleQuantity = _Qty;

            splititem.SaleQuantity = (splititem.SaleQuantity -= _Qty);
            splititem.SaleAmount = Math.Round(splititem.SaleAmount - _item.SaleAmount, 2);
            splititem.OriginalAmount = Math.Round((splititem.OriginalAmount - _item.OriginalAmount), 2);
            splititem.RowNo = _itemlist.Select(f => f.RowNo).Max() + 1;
            splititem.RowIndex = _itemlist.Select(f => f.RowIndex).Max() + 1;
            splititem.ServerRowNo = _itemlist.Select(f => f.ServerRowNo).Max() + 1;
            splititem.ischeck = "0";

            _itemlist.Add(splititem);
        }
        /// <summary>
        /// 按数量平等分配
        /// </summary>
        /// <param name="_regularData"></param>
        private bool JionNumber(RegularData _regularData)
        {

            // total is the ticked quantity. With IsMultiple 1, the requirement becomes the largest
            // whole multiple of FullAmount that total covers; for example, 7 ticked with
            // FullAmount 3 gives 6.
            decimal total = m_saleOrder.ItemList.Where(x => x.ischeck == "1").Sum(f => f.SaleQuantity);
            decimal full = _regularData.FullAmount;
            if (_regularData.IsMultiple == 1)
            {
                int key = (int)(total / full);
                full = full * key;
            }

            // Ticked lines are taken cheapest first, then by RecNo, and cha counts the units still
            // needed. Lines after the requirement is met are unticked. The line that crosses it is
            // split so only the missing units stay ticked. Example: needing 6 with lines of 2, 3
            // and 2 units keeps the first two lines and splits the last into 1 ticked plus 1
            // unticked.
            var pitems = m_saleOrder.ItemList.Where(x => x.ischeck == "1").OrderBy(y => y.SalePrice).ThenBy(z => z.RecNo);
            decimal cha = full;
            foreach (var item in pitems)
            {
                if (_regularData.DiscountType == DiscountType.OrderAmtPromotion ||
                    _regularData.FullReductionType == FullReductionType.ManLiangZengSong ||
                    _regularData.FullReductionType == FullReductionType.ManLiangZengSong2)
                {
                    if (cha <= 0)
                    {
                        item.ischeck = "0";
                    }
                    else if (cha - item.SaleQuantity < 0)
                    {
                        SaleItemDatasplit(m_saleOrder.ItemList, item, cha);
                    }
                    cha -= item.SaleQuantity;
                }
            }
            // ManLiangZheKou: ReduceAmount is a percent of the original plus spec price. Example:
            // 20 plus 5 at 80 gives SalePrice 20 and DiscountRate 80.
            if (_regularData.FullReductionType == FullReductionType.ManLiangZheKou)
            {                
                foreach (SaleItemData it in m_saleOrder.ItemList)
                {
                    if (it.ischeck != "1")
                    {
                        continue;
                    }
                    it.DiscountRate = _regularData.ReduceAmount;
                    it.SalePrice = ((it.OriginalPrice + it.OriginalSpecPrice) * _regularData.ReduceAmount) / 100;
                    it.PromotionID = _regularData.ProId;
                    it.PromotionName = _regularData.Name;
                }
            }
            else if (_regularData.FullReductionType == FullReductionType.ManLiangZengSong ||
                _regularData.FullReductionType == FullReductionType.ManLiangZengSong2
                )
            {
                //窗口执行赠品功能
                PrmPresentItem frm = new PrmPresentItem(_regularData, this);

                // PrmPresentItem's chosen gift lines are appended to ItemList by frm_sparameter.
                // Any result other than OK makes the join fail.
                frm.sparameter += new PrmPresentItem.Sparameter(frm_sparameter);
                SetEnabled(false);
                DialogResult presentResult = frm.ShowDialog();
                frm.Dispose();
                if (presentResult != DialogResult.OK)
                {
                    SetEnabled(true);
                    return false;
                }
                SetEnabled(true);
            }
            else if (_regularData.FullReductionType == FullReductionType.ManLiangJianRang ||
                _regularData.FullReductionType == FullReductionType.YiKouJia)
            {
                //选中
                //下单菜品
                List<SaleItemData> item = m_saleOrder.ItemList.Where(x => x.ischeck == "1").ToList();

                // ManLiangJianRang and YiKouJia spread one amount over the ticked lines. _amount
                // is their original plus spec total, and amount is the money to take off. For
                // ManLiangJianRang that is ReduceAmount; for YiKouJia it is _amount minus
                // ReduceAmount. When IsMultiple is 1, ReduceAmount is first multiplied by the
                // whole number of FullAmount multiples in the ticked quantity.
                decimal _amount = item.Sum(f => f.OriginalRealAmount + f.OriginalSpecAmount);
                //原品数量
                decimal _qty = item.Sum(f => f.SaleQuantity);
                //规则菜品满足的数量                
                decimal fullamount = _regularData.FullAmount;
         
                //减去的价格
                decimal amount = 0;
                //因为金额是四舍五入的处理但是折扣与单价没有四舍五入所以会出现一些误差固给最后一个菜处理不偏差过大
                decimal MiddleRecoven = 0.00M;
                if (_regularData.FullReductionType == FullReductionType.ManLiangJianRang)
                {
                    amount = _regularData.ReduceAmount;
                    if (_regularData.IsMultiple == 1)
                    {
                        int key = (int)(_qty / fullamount);
                        amount = _regularData.ReduceAmount * key;
                    }
                }
                else if (_regularData.FullReductionType == FullReductionType.YiKouJia)
                {
                    amount = _regularData.ReduceAmount;
                    if (_regularData.IsMultiple == 1)
                    {
                        int key = (int)(_qty / fullamount);
                        amount = _regularData.ReduceAmount * key;
                    }
                    amount = _amount - amount;
                }

                // Lines are ordered by original amount, ascending. Each line except the last loses
                // a share of amount in proportion to its own amount, rounded down to cents. The
                // last line takes whatever is left, so the total saving equals amount. Example:
                // lines of 30 and 70 with 10 off become 27 and 63; a YiKouJia price of 80 on them
                // gives 24 and 56.
                List<SaleItemData> nitems = item.OrderBy(f => f.OriginalAmount + f.OriginalSpecAmount).ToList();

                for (int i = 0; i < nitems.Count; i++)
                {
                    // Zero-quantity and zero-price lines are skipped and keep their price.
                    if (nitems[i].SaleQuantity == 0 || nitems[i].OriginalSpecPrice + nitems[i].OriginalPrice == 0)
                    {                       
                        continue;
                    }

                    decimal percent = ((nitems[i].OriginalRealAmount + nitems[i].SpecAmount) / _amount) * 100;
                    if (i < nitems.Count - 1)
                    {
                        nitems[i].DiscountRate = 100 - ((amount * percent) / nitems[i].SaleQuantity / 100) / (nitems[i].OriginalSpecPrice + nitems[i].OriginalPrice) * 100;
                        nitems[i].SalePrice = (Math.Floor((nitems[i].OriginalSpecPrice + nitems[i].OriginalPrice - ((amount * percent) / nitems[i].SaleQuantity / 100)) * 100)) / 100;
                    }
                    else
                    {
                        nitems[i].DiscountRate = 100 - ((amount - MiddleRecoven) / nitems[i].SaleQuantity) / (nitems[i].OriginalSpecPrice + nitems[i].OriginalPrice) * 100;
                        nitems[i].SalePrice = (nitems[i].OriginalSpecPrice + nitems[i].OriginalPrice) - ((amount - MiddleRecoven) / nitems[i].SaleQuantity);
                    }
                    nitems[i].PromotionID = _regularData.ProId;
                    nitems[i].PromotionName = _regularData.Name;

                    // MiddleRecoven tracks the saving already given, so the last line absorbs the
                    // cent differences left by rounding down.
                    MiddleRecoven += ((nitems[i].OriginalPrice + nitems[i].OriginalSpecPrice) - nitems[i].SalePrice) * nitems[i].SaleQuantity;
                }
            }
            return true;
        }
        /// <summary>
        /// 满额折扣满额赠送加入
        /// </summary>
        /// <param name="_regularData"></param>
        private bool JionAmount(RegularData _regularData)
        {
            // Gift-by-amount rules open PrmPresentItem. The lines chosen there are appended by
            // frm_sparameter, and only OK lets the join continue.
            if (_regularData.FullReductionType == FullReductionType.ManEZengSong ||
                _regularData.FullReductionType == FullReductionType.ManLiangZengSong1)
            {
                PrmPresentItem frm = new PrmPresentItem(_regularData, this);

                frm.sparameter += new PrmPresentItem.Sparameter(frm_sparameter);
                SetEnabled(false);
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    SetEnabled(true);
                    return false;
                }
                SetEnabled(true);
            }
            else if (_regularData.FullReductionType == FullReductionType.YiKouJia)
            {

                //选中
                //下单菜品
                List<SaleItemData> item = m_saleOrder.ItemList.Where(x => x.ischeck == "1").ToList();

                decimal _amount = item.Sum(f => f.OriginalRealAmount + f.OriginalSpecAmount);
                //规则菜品满足的数量                
                decimal fullamount = _regularData.FullAmount;


                //减去的价格
                decimal amount = 0;
                decimal MiddleRecoven = 0.00M;
                if (_regularData.FullReductionType == FullReductionType.YiKouJia)
                {
                    amount = _regularData.ReduceAmount;
                    if (_regularData.IsMultiple == 1)
                    {
                        int key = (int)(_amount / fullamount);
                        amount = _regularData.ReduceAmount * key;
                    }
                    amount = _amount - amount;
                }

                List<SaleItemData> nitems = item.OrderBy(f => f.OriginalAmount + f.OriginalSpecAmount).ToList();

                for (int i = 0; i < nitems.Count; i++)
                {
                    if (nitems[i].SaleQuantity == 0)
                    {
                        continue;
                    }
                    int percent = (int)(((nitems[i].OriginalRealAmount + nitems[i].SpecAmount) / _amount) * 100);
                    if (i < nitems.Count - 1)
                    {
                        nitems[i].DiscountRate = 100 - ((amount * percent) / nitems[i].SaleQuantity / 100) / (nitems[i].OriginalSpecPrice + nitems[i].OriginalPrice) * 100;
                        nitems[i].SalePrice = nitems[i].OriginalSpecPrice + nitems[i].OriginalPrice - ((amount * percent) / nitems[i].SaleQuantity / 100);
                    }
                    else
                    {
                        nitems[i].DiscountRate = 100 - ((amount - MiddleRecoven) / nitems[i].SaleQuantity) / (nitems[i].OriginalSpecPrice + nitems[i].OriginalPrice) * 100;
                        nitems[i].SalePrice = (nitems[i].OriginalSpecPrice + nitems[i].OriginalPrice) - ((amount - MiddleRecoven) / nitems[i].SaleQuantity);
                    }
                    nitems[i].PromotionID = _regularData.ProId;
                    nitems[i].PromotionName = _regularData.Name;
                    MiddleRecoven += ((nitems[i].OriginalPrice + nitems[i].OriginalSpecPrice) - nitems[i].SalePrice) * nitems[i].SaleQuantity;
                }

            }
            return true;
        }
        /// <summary>
        /// 设置窗体的属性
        /// </summary>
        /// <param name="_enabled"></param>
        private void SetEnabled(bool _enabled = true)
        {
            // Disables the whole dialog while a child picker is open, so the grids and buttons
            // cannot change the order in the meantime.
            this.Enabled = _enabled;
        }
        /// <summary>
        /// 替换临时菜
        /// </summary>
        /// <param name="saleOrderData"></param>
        private void frm_changdish(List<SaleItemData> saleOrderData)
        {
            // Replaces the gift lines around m_CurRow with the ones returned by PrmPresentItem.
            // The new lines are locked as "2" under the rule's type, id and name, with their Tag
            // results cleared. The old run of MenuPuls lines of the same promotion is found by
            // walking up and down from m_CurRow. It is removed, and the new lines are inserted
            // where it began.
            if (m_CurRow < 0)
            {
                return;
            }
            SaleItemData tempItem = dgleft.Rows[m_CurRow].DataBoundItem as SaleItemData;
            RegularData regular = SystemParmProxy.regularDataList.Find(x => x.ProId == tempItem.PromotionID && x.ItemApplyMode == PromotionItemApplyMode.Present);
            if (regular == null)
            {
                return;
            }
            saleOrderData.ForEach(x =>
                {
                    x.ischeck = "2";
                    x.DiscountType = regular.DiscountType;
                    if (x.DiscountReason != DiscountReason.MenuPuls)
                    {
                        x.DiscountReason = DiscountReason.None;
                    }
                    x.PromotionID = regular.ProId;
                    x.PromotionName = regular.Name;
                    if (x.Tag == null)
                    {
                        x.Tag = new List<Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion.ApplyResultData>();
                    }
                    (x.Tag as List<Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion.ApplyResultData>).Clear();
                });
            //删除以前的加菜
            int startRowIndex = 0;
            int endRowIndex = 0;
            startRowIndex = m_CurRow;
            endRowIndex = m_CurRow;

            for (int i = m_CurRow - 1; i >= 0; i--)
            {
                SaleItemData listItem = dgleft.Rows[i].DataBoundItem as SaleItemData;
                if (listItem.PromotionID != tempItem.PromotionID || listItem.DiscountReason != DiscountReason.MenuPuls)
                {
                    break;
                }
                startRowIndex = i;
            }
            for (int i = m_CurRow + 1; i < m_saleOrder.ItemList.Count; i++)
            {
                SaleItemData listItem = dgleft.Rows[i].DataBoundItem as SaleItemData;
                if (listItem.PromotionID != tempItem.PromotionID || listItem.DiscountReason != DiscountReason.MenuPuls)
                {
                    break;
                }
                endRowIndex = i;
            }

            // Removal runs from the end of the run back to its start, so indexes not yet visited
            // stay valid.
            for (int i = endRowIndex; i >= startRowIndex; i--)
            {
                m_saleOrder.ItemList.Remove(m_saleOrder.ItemList[i]);
            }
            m_saleOrder.ItemList.InsertRange(startRowIndex, saleOrderData);

            // Rebinds so the grid picks up the inserted and removed lines.
            dgleft.SetBindSource<SaleItemData>(m_saleOrder.ItemList);
            dgleft.Refresh();
        }
        private void frm_sparameter(List<SaleItemData> saleOrderData)
        {
            // Gift lines picked in PrmPresentItem are appended to the end of ItemList. JionNumber
            // and JionAmount register this callback.
            m_saleOrder.ItemList.AddRange(saleOrderData);
        }
        #endregion
        #region 保存
        private void Save()
        {
            // Listeners receive the edited order before DialogResult is set to OK, and setting it
            // ends the modal dialog.
            if (sparameter != null)
            {
                sparameter(m_saleOrder);
            }
            DialogResult = DialogResult.OK;

        }
        /// <summary>
        /// Equality used by initrightData's Distinct: two cards count as the same when their
        /// SheetNo values match.
        /// </summary>
        public class ListDistinct : IEqualityComparer<RegularData>
        {
            public bool Equals(RegularData s1, RegularData s2)
            {
                return s1.SheetNo == s2.SheetNo;
            }

            public int GetHashCode(RegularData s)
            {
                if (s != null)
                {
                    // The hash comes from the card's ToString text; null hashes to 0.
                    return s.ToString().GetHashCode();
                }
                return 0;
            }
        }

        /// <summary>
        /// Signature of the sparameter event. The handler receives the same SaleOrderData the form
        /// edited.
        /// </summary>
        public delegate void Sparameter(SaleOrderData saleOrderData);
        #endregion
    }
}
