/*
 * Shows the tenant's payment modes as a paged grid of tiles, and turns a tile click or a shortcut
 * code into the matching payment dialog. LoadData filters the shared pay-mode list by Action into
 * PayModeList and m_PaymodeList. InitFace builds ColumnCount tile columns; paymodeView then fixes
 * the page size, and PaymodeView binds one page, adding sentinel tiles with PayModeId -99 and -100
 * for paging. Clicks and QuickPayByCode route by PayModeCode to a Show method, and most of those
 * end in a ShowDialog overload. These raise BeforeShowDialog, where a handler may set IsCancel,
 * and then AfterShowDialog or AfterCancelDialog, with the payment form as sender.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.ListView;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Microsoft.Common;
using Microsoft.WinControls.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.ShortcutKey;
using System.IO;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.UnionPay;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using EVMETOR.UnionPay;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.ShortcutKey;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Odd;
using MobilePayReturnResult = Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment.MobilePayReturnResult;
using GLog = Evmetor.Client.WinApps.POS.SmartLog.GLog;
using LinqKit;

namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment
{
    public partial class PayListNewView : UserControl
    {
        /// <summary>
        /// Owner window given by the constructor. It is passed to PaymentTool.MobilePay, and when
        /// it is a Base.FrmBase, dg_cellMouseEnter borrows its MainToolTip instead of creating one.
        /// </summary>
        IWin32Window m_mainFrom;//主界面
        public bool ib_refresh;

        /// <summary>
        /// Resolved lazily on the first mouse-enter over a tile: either the MainToolTip property's
        /// value, the main form's tooltip, or a new ToolTip owned by components.
        /// </summary>
        private ToolTip m_mainToolTip;

        /// <summary>
        /// Member used only when SaleOrder has no member of its own; see MemberInfo.
        /// </summary>
        private MemberData m_merberInfo;

        /// <summary>
        /// When true, PaymodeView binds the whole list with no paging tiles, and ScrollPage moves
        /// one row at a time.
        /// </summary>
        bool m_oneRowMode;

        Padding m_itemMargin = new Padding(5);

        /// <summary>
        /// 备用自定义模式--保存所有的数据
        /// </summary>
        public List<PayModeData> m_PaymodeList;
        /// <summary>
        /// 备用自定义模式--这个用来真正显示数据
        /// </summary>
        public List<PayModeData> m_CopyPaymodeList;

        /// <summary>
        /// BeforeShowDialog is raised with the payment form as sender before any dialog or terminal
        /// call; a handler can set the form's IsCancel to stop the payment there. AfterShowDialog
        /// is raised with the form after an OK result, AfterCancelDialog after a non-OK result, and
        /// ItemClick with this control when cash is chosen.
        /// </summary>
        public EventHandler BeforeShowDialog;
        public EventHandler AfterShowDialog;
        public EventHandler ItemClick;
        public EventHandler AfterCancelDialog;

        /// <summary>
        /// Paging state for PaymodeView. PageIndex is 1-based once paymodeView has run; while it
        /// stays 0, PaymodeView returns without binding. PageSize excludes the two cells kept for
        /// paging tiles.
        /// </summary>
        PaginationResult<List<PayModeData>> m_pageData = new PaginationResult<List<PayModeData>>() { PageIndex = 0 };

        /// <summary>
        /// Tiles per row. SetGridStyle creates this many columns, and GetPageSize multiplies the
        /// row count by it.
        /// </summary>
        int m_columnCount = 4;

        /// <summary>
        /// 营销版快捷键组合类型
        /// </summary>
        string m_shortCutKeyType = EasyConfig.EasyConfigCy.Instance?.Config?.environmentConfig?.ShortCutKeyType ?? "1";

        /// <summary>
        /// Only builds the designer grid; the pay modes, columns and paging are set up later by
        /// LoadData, InitFace and paymodeView.
        /// </summary>
        public PayListNewView(IWin32Window _mainForm)
        {
            InitializeComponent();
            m_mainFrom = _mainForm;
        }

        #region 属性定义

        /// <summary>
        /// Chooses the filter in SelectData and GetPaymentlist: "sale-pay" (also used when this is
        /// null or empty), "recharge" or "deposit". Any other value keeps only the visibility and
        /// excluded-code filter.
        /// </summary>
        public string Action { get; set; }

        /// <summary>
        /// Read by SetGridStyle and SetCellItems_Picture to draw tile borders transparent, so it
        /// must be set before InitFace to take effect.
        /// </summary>
        public bool IsMemberSaving { get; set; }
        /// <summary>
        /// 调用方 Pay - 付款页；Charge - 充值页
        /// </summary>

        public string Call { get; set; }

        public ToolTip MainToolTip
        {
            get
            {
                return m_mainToolTip;
            }
            set
            {
                m_mainToolTip = value;
            }
        }

        /// <summary>
        /// Filled by SelectData or GetPaymentlist. It still holds the codes that ShowData drops,
        /// such as CAS. GetPayMode reads it, so LoadData has to run before GetPayMode.
        /// </summary>
        protected List<PayModeData> PayModeList { get; set; }

        /// <summary>
        /// Set this before InitFace and paymodeView: it fixes both the column count and, through
        /// GetPageSize, the number of tiles on a page.
        /// </summary>
        public int ColumnCount
        {
            get
            {
                return this.m_columnCount;
            }
            set
            {
                this.m_columnCount = value;
            }
        }

        /// <summary>
        /// Read in ScrollPage and PaymodeView.
        /// </summary>
        public bool OneRowMode
        {
            get { return m_oneRowMode; }
            set { m_oneRowMode = value; }
        }

        public Padding ItemMargin
        {
            get { return m_itemMargin; }
            set { m_itemMargin = value; }
        }

        /// <summary>
        /// The order being paid. Most payment paths read it without a null check, so it must be set
        /// before a tile is clicked; the FrmNewCustom and FrmSelfTicker paths return silently
        /// without it.
        /// </summary>
        public SaleOrderData SaleOrder { get; set; }

        /// <summary>
        /// Only its sign matters here: in SelectData a negative recharge limits the list to cash.
        /// </summary>
        public decimal RechargeAmount { get; set; }

        /// <summary>
        /// Prefers the member attached to SaleOrder. The stored m_merberInfo is returned only when
        /// there is no order or the order has no member.
        /// </summary>
        public MemberData MemberInfo
        {
            get
            {
                if (SaleOrder != null && SaleOrder.MemberInfo != null)
                {
                    return SaleOrder.MemberInfo;
                }
                else
                {
                    return m_merberInfo;
                }
            }
            set
            {
                m_merberInfo = value;
            }
        }

        /// <summary>
        /// 是否可以向前翻页
        /// </summary>
        public bool IsCanPageUp
        {
            // Asks the grid's own scroll position. It is separate from the tile paging held in
            // m_pageData.
            get { return dg.IsCanPageUp(); }
        }

        /// <summary>
        /// 是否可以向后翻页
        /// </summary>
        public bool IsCanPageDown
        {
            get
            {
                return dg.IsCanPageDown();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// Fills PayModeList and m_PaymodeList but does not bind the grid; paymodeView has to
        /// follow to show tiles.
        /// </summary>
        public void LoadData()
        {
            SelectData();
        }

        /// <summary>
        /// 获取即选即结模式
        /// </summary>
        /// <param name="_code">模式代码</param>
        public PayModeData GetPayMode(string _code)
        {
            // Looks first in the filtered PayModeList. If the code is not there, it queries the
            // proxy for this tenant and code. On an error message it shows the error and returns
            // an empty PayModeData; if the query finds nothing it returns null.
            PayModeData payModeData = PayModeList.Where(f => f.PayModeCode == _code).FirstOrDefault();

            if (payModeData == null)
            {
                PayModeQuery query = new PayModeQuery();
                query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                query.PayModeCode = _code;
                SQLResult<List<PayModeData>> result = new PayModeProxy().Select(query);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    SysUIAssistor.ShowErrorMessage(result.ErrMessage);
                    return new PayModeData();
                }
                return result.Data.FirstOrDefault();
            }
            return payModeData;
        }

        /// <summary>
        /// 快捷键调用单一支付模式
        /// </summary>
        /// <param name="_code"></param>
        public void QuickPayByCode(string _code)
        {
            // Searches the global unfiltered list, so a code hidden from the tiles can still be
            // paid by shortcut. An unknown code becomes a bare PayModeData carrying only the code,
            // which DispatchAction sends on by code alone.
            PayModeData payModeData = Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.payModeDataList.Where(x => x.PayModeCode == _code).FirstOrDefault();
            if (payModeData == null)
            {
                payModeData = new PayModeData();
                payModeData.PayModeCode = _code;
            }
            DispatchAction(payModeData);
        }

        /// <summary>
        /// 向上翻页和向下翻页
        /// </summary>
        /// <param name="_action">up和down</param>
        public void ScrollPage(string _action)
        {
            // Visible rows = grid height / ItemHeight; for example, 340 / 84 gives 4 rows. The
            // ternary guards against a zero item height. OneRowMode or a grid shorter than one
            // item scrolls by a single row. An action other than "up" or "down" scrolls nothing
            // but still focuses the grid.
            int rowCount = dg.Height / (ItemHeight == 0 ? 1 : ItemHeight);
            if (rowCount <= 0 || OneRowMode)
            {
                rowCount = 1;
            }
            switch (_action)
            {
                case "up":
                    dg.FixPageUp(rowCount);
                    break;
                case "down":
                    dg.FixPageDown(rowCount);
                    break;
            }
            dg.Focus();
        }
        #endregion
        #region 界面初始化
        /// <summary>
        /// 初始化外观
        /// </summary>
        public void InitFace()
        {
            // Must run before paymodeView, because it creates the columns and hooks the click,
            // hover and content handlers that the page relies on.
            SetGridStyle();
        }
        private void SetGridStyle()
        {
            // Clears old columns and turns the grid into a list view of fixed tiles with no scroll
            // bars; paging is done with the -99 and -100 tiles instead. It also takes the tile
            // width from the grid's current width.
            int colCount = this.ColumnCount;
            dg.Columns.Clear();
            dg.CrossColumns.Clear();

            dg.ViewMode = GridViewMode.ListView;
            dg.VirtualMode = true;
            dg.ScrollBars = ScrollBars.None;
            dg.SuppressKeyPress = true;
            dg.ClickSpeedSpan = 0;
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

            // Row height and tile height are both ItemHeight (84), so GetRowCount and ScrollPage,
            // which divide by ItemHeight, match the drawn rows.
            dg.RowTemplate.Height = dg.ListViewItemParameters.Height = ItemHeight;
            dg.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            dg.Font = new Font("微软雅黑", 12F);
            dg.BackgroundColor = Color.White;

            // Borders default to white; when IsMemberSaving is set, the next lines make them
            // transparent.
            dg.CellBorderColor = dg.SelectedCellBorderColor = Color.White;
            if (IsMemberSaving)//续储值不显示边框
            {
                dg.CellBorderColor = dg.SelectedCellBorderColor = Color.Transparent;
            }
            dg.CellBorderWidth = 1;
            dg.Cursor = Cursors.Hand;
            dg.IsIgnoreCurrentCellBackground = true;

            dg.ColumnHeadersVisible = false;
            dg.ColumnHeadersHeight = 4;
            dg.ColumnHeaderRowCount = 1;
            dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            dg.CellBorderStyle = DataGridViewCellBorderStyle.None;

            dg.ListViewItemParameters.Space = 4;
            dg.ListViewItemParameters.Radius = 12;

            dg.DisableBackColor = Color.WhiteSmoke;
            dg.DisableForeColor = Color.White;
            dg.DisableBorderWidth = 1;
            dg.DisableCircleScale = 4;
            dg.DisableFont = new Font("微软雅黑", 20F, FontStyle.Bold);


            // The grid calls this for each rich-label item of each tile while drawing, which is
            // how the Picture item gets its image and the name item its height.
            dg.GetCellItemContentHandler = GetCellItemContent;
            // These handlers are added on every call.
            this.dg.AfterCellMouseDownClick += dg_afterCellMouseDownClick;
            this.dg.CellMouseEnter += dg_cellMouseEnter;

            // Column i gets DataPropertyName "C" + i ("C0", "C1", ...). SetCellItems_Picture
            // prefixes every item's DisplayMember with it, as in "C0.Way".
            for (int i = 0; i < colCount; i++)
            {
                DataGridViewRichLabelColumnEx col = new DataGridViewRichLabelColumnEx();
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                col.CellPadding = new Padding(3);
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.DataPropertyName = "C" + i.ToString();
                col.ReadOnly = true;
                this.dg.CrossColumns.Add(col);
                SetCellItems_Picture(col);
            }
            dg.CreateStyleColumns();
        }

        /// <summary>
        /// 单项高度
        /// </summary>
        public int ItemHeight
        {
            get
            {
                return 84;
            }
        }

        /// <summary>
        /// Stacks four items in each column's tiles: a rounded background filling the cell, a
        /// 30-pixel image at the top whose content comes from GetCellItemContent, a bold
        /// right-aligned "Way" text, and the centred pay-mode name cut to 24 characters.
        /// </summary>
        private void SetCellItems_Picture(DataGridViewRichLabelColumnEx _col)
        {
            Color cText = Color.FromArgb(040, 040, 040);
            RichLabelItem item = new RichLabelItem();
            item.Name = "BottomBackground";
            item.Dock = ContentItemDockStyle.Fill;
            item.BorderColor = item.SelectedBorderColor = Color.FromArgb(210, 210, 210);
            if (IsMemberSaving)//续储值不显示边框
            {
                item.BorderColor = item.SelectedBorderColor = Color.Transparent;
            }
            item.ForeColor = item.SelectedForeColor = Color.FromArgb(100, 100, 100);
            item.BackColor = item.SelectedBackColor = Color.White;
            item.DisplayMember = _col.DataPropertyName + ".BottomBackground";
            // With ItemHeight 84, the background is 74 high, leaving room for the 4-pixel item
            // spacing set in SetGridStyle.
            item.Height = ItemHeight - 10;
            // Integer division on the grid width at the time of the call: a 499-wide grid with 4
            // columns gives 124 - 19 = 105. The tiles are not resized if the grid width changes
            // later.
            item.Width = dg.Width / ColumnCount - 19;

            item.OffsetX = -1;
            item.OffsetY = -1;
            item.OffsetWidth = 6;
            item.IsFillLine = true;
            // Equal 8-pixel arcs give all four corners of the background the same rounding.
            item.ArcArgs = new ArcArgsData()
            {
                LeftTop = 8,
                RightTop = 8,
                LeftBottom = 8,
                RightBottom = 8
            };
            _col.Items.Add(item);

            item = new RichLabelItem();
            item.Name = "Picture";
            item.Dock = ContentItemDockStyle.Top;
            item.LabelType = RichLabelType.Image;
            // No DisplayMember is set, and IsDefaultContent is false, so the image comes only from
            // the content handler.
            item.Font = new System.Drawing.Font(dg.Font.FontFamily, 9F);
            item.ForeColor = Color.FromArgb(050, 050, 050);
            item.IsFillLine = true;
            item.OffsetY = 2;
            item.Height = 30;
            item.IsDefaultContent = false;
            _col.Items.Add(item);

            item = new RichLabelItem();
            item.Name = "Way";
            item.Dock = ContentItemDockStyle.Top;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new System.Drawing.Font(dg.Font.FontFamily, 18F, FontStyle.Bold);
            item.ForeColor = item.SelectedForeColor = cText;
            item.IsFillLine = false;
            item.OffsetX = 0;
            item.OffsetY = -1;
            item.DisplayMember = _col.DataPropertyName + ".Way";
            item.Height = 30;
            item.RightMargin = 5;
            item.TextHorizontalAlign = TextHorizontalAlign.Right;
            _col.Items.Add(item);

            item = new RichLabelItem();
            item.Name = "PayModeName";
            item.Dock = ContentItemDockStyle.Fill;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new System.Drawing.Font("微软雅黑", 11F);
            item.TextHorizontalAlign = TextHorizontalAlign.Center;
            item.ForeColor = Color.FromArgb(050, 050, 050);
            item.IsFillLine = true;
            item.IsDefaultContent = false;
            item.OffsetY = -3;
            //设置最大长度
            item.MaxLength = 24;
            item.DisplayMember = _col.DataPropertyName + ".PayModeName";
            _col.Items.Add(item);
        }

        //点击
        void dg_afterCellMouseDownClick(object sender, DataGridViewCellMouseEventArgs e, Button _button)
        {
            // The guards run in order: no current row, a negative click position, and a cell that
            // does not hold a PayModeData (such as an empty cell) all end the click.
            if (dg.CurrentCell.RowIndex < 0)
            {
                return;
            }
            PayModeData payModeData = dg.CurrentCell.Value as PayModeData;
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            if (payModeData == null)
            {
                return;
            }

            // This refund check comes before the paging check, so on a GoodsRefund order even the
            // paging tiles show this prompt instead of turning the page.
            if (SaleOrder != null && SaleOrder.SaleType == OrderType.GoodsRefund)
            {
                SysUIAssistor.ShowPrompt("退项状态不能使用[" + payModeData.PayModeName + "]支付");
                return;
            }

            // The -100 tile moves forward one page. PaymodeView clamps an index past the last page
            // back to the last page.
            if (payModeData.PayModeId == -100)//翻页
            {
                //首先让当前页数+1
                m_pageData.PageIndex += 1;
                PaymodeView();
                return;
            }
            else if (payModeData.PayModeId == -99)//翻页
            {
                //当前页数-1
                m_pageData.PageIndex -= 1;
                if (m_pageData.PageIndex < 1)
                {
                    m_pageData.PageIndex = 1;
                }
                PaymodeView();
                return;
            }

            // Same routing as DispatchAction, but without its Group 4 shortcut, so a click on a
            // group-4 tile with another code goes to ShowCustom.
            switch (payModeData.PayModeCode)
            {
                case "WX":
                case "ZFB":
                case "SXP":
                case "EF"://一支付
                case "CITICIB":
                case "CCB":// 建行龙支付
                    ShowMobilePay(payModeData.PayModeCode);
                    break;
                case "SXYLP":// 银联支付
                    // UnionPayStatus must equal 1 for SXYLP; any other value only prompts.
                    if (SysEnvironment.TenantData.UnionPayStatus != 1)
                    {
                        SysUIAssistor.ShowPrompt("银联支付此电脑没启用,请核实！");
                        break;
                    }
                    ShowMobilePay(payModeData.PayModeCode);
                    break;
                case "CRD":
                    // With UnionPayProxy registered, CRD charges through the card terminal in
                    // OpenUnionPay; otherwise the FrmBank dialog is shown for manual entry.
                    if (SmartPosPro.Proxy.UnionPay.UnionPayProxy.IsAllowUnionPay)//银联
                    {
                        OpenUnionPay();
                    }
                    else
                    {
                        ShowBank();
                    }
                    break;
                case "SCO":
                    ShowScore();
                    break;
                case "SAV":
                    ShowStoreCard();
                    break;
                case "SXYKT":
                    ShowYKT();
                    break;
                case "SXYKTQ":
                    ShowYKTQ();
                    break;
                case "CAS":
                    ShowCash();
                    break;
                case "IPMS_GZ":
                    ShowIPMSRoom();
                    break;
                case "COU":
                    ShowCouponPayment();
                    break;
                case "GZK":
                    ShowBookupCard();
                    break;
                case "MTQ"://请美团券
                    ShowMTQ();
                    break;
                case "ZDYDYQ":
                case "ZDYDYQA":
                    ShowDYQCASH(payModeData.PayModeCode);
                    break;
                default:
                    ShowCustom(payModeData);
                    break;
            }
        }


        private object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item, object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
        {
            // Starts from the grid's default content and only overrides two items. For "Picture"
            // it returns a bundled image chosen by code (an empty string for the paging and -98
            // tiles), and it copies the mode's Tag, which holds its shortcut keys, into the cell
            // for the tooltip. For "PayModeName" it changes the item's height.
            PayModeData payMode = _cellData as PayModeData;
            object v = _defaultData;
            string itemName = _item.Name;
            switch (itemName)
            {
                case "Picture":
                    if (payMode.PayModeId == -98 || payMode.PayModeId == -99 || payMode.PayModeId == -100)
                    {
                        v = "";
                    }
                    else
                    {
                        switch (payMode.PayModeCode)
                        {
                            case "CRD":
                                v = Properties.Resources.pay_bank;
                                break;
                            case "CAS":
                                v = Properties.Resources.pay_cash;
                                break;
                            case "ZFB":
                                v = Properties.Resources.pay_zifubao;
                                break;
                            case "SAV":
                                v = Properties.Resources.pay_storecard;
                                break;
                            case "WX":
                                v = Properties.Resources.pay_weixin;
                                break;
                            case "SCO":
                                v = Properties.Resources.pay_score;
                                break;
                            case "SXP":
                            case "SXP_ALI":
                            case "SXP_WX":
                                v = Properties.Resources.pay_evmetor;
                                break;
                            case "CCB":
                                v = Properties.Resources.pay_jianghanglong;
                                break;
                            case "CITICIB":
                                v = Properties.Resources.pay_zhongxinzhifu;
                                break;
                            case "SXYLP":
                                v = Properties.Resources.pay_unionBank;
                                break;
                            case "EF":
                                v = Properties.Resources.pay_yizhifu; break;
                            case "ZDY":
                                if (SysEnvironment.IsBaked)
                                {
                                    v = Properties.Resources.pay_baked;
                                }
                                else
                                {
                                    v = Properties.Resources.pay_custom;
                                }
                                break;
                            default:
                                if (SysEnvironment.IsBaked)
                                {
                                    v = Properties.Resources.pay_baked;
                                }
                                else
                                {
                                    v = Properties.Resources.pay_custom;
                                }
                                break;
                        }
                    }
                    // The cell Tag is set only for a non-empty Tag, and dg_cellMouseEnter reads it
                    // back as the tooltip text.
                    if (!string.IsNullOrEmpty(payMode.Tag?.ToString()))
                    {
                        _cell.Tag = payMode.Tag;
                    }
                    break;
                case "PayModeName":
                    // Names over 12 bytes under Encoding.Default get two lines (48 pixels) and
                    // shorter names get one (24). For example, "Cash" is 4 bytes and keeps 24.
                    if (Encoding.Default.GetByteCount(payMode.PayModeName) > 12)
                    {
                        _item.Height = 48;
                    }
                    else
                    {
                        _item.Height = 24;
                    }
                    break;
            }
            return v;
        }

        void dg_cellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Shows the hovered cell's Tag, meaning its shortcut keys, as the grid's tooltip.
            // Out-of-range indices leave the text empty.
            DataGridViewEx dataGridViewEx = (DataGridViewEx)sender;
            if (dataGridViewEx != null)
            {
                string text = "";
                if (dataGridViewEx.Rows.Count > e.RowIndex && dataGridViewEx.Columns.Count > e.ColumnIndex)
                {
                    text = ((DataGridViewEx)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].Tag?.ToString();
                }
                if (m_mainToolTip == null)
                {
                    if (m_mainFrom is Base.FrmBase)
                    {
                        m_mainToolTip = (m_mainFrom as Base.FrmBase).MainToolTip;
                    }
                    //兼容旧收银
                    if (m_mainToolTip == null)
                    {
                        // The fallback ToolTip is owned by components, so the Dispose override in
                        // the designer part releases it together with the control.
                        if (components == null)
                        {
                            components = new System.ComponentModel.Container();
                        }
                        m_mainToolTip = new ToolTip(components);
                    }
                }
                // One tooltip covers the whole grid; only its text changes as the mouse moves
                // between cells.
                m_mainToolTip.SetToolTip(dg, text);
            }
        }

        /// <summary>
        /// 截取字符串(去指定长度)
        /// </summary>
        /// <param name="_oriString">原字符串(必须)</param>
        /// <param name="_byteLength">长度(字节长)(必须)</param>
        /// <param name="_fitChar">填充字符,长度不够时使用(默认空格) </param>
        /// <returns></returns>
        public string LeftByte(string _oriString, int _byteLength, char _fitChar = ' ')
        {
            // Measures and cuts by GB2312 bytes rather than characters, so one Chinese character
            // counts as 2.
            Encoding codeType = Encoding.GetEncoding("GB2312");
            // These steps run before the try block, so an error from the encoding lookup or from
            // GetBytes reaches the caller instead of being logged.
            byte[] allByte = codeType.GetBytes(_oriString);
            StringBuilder result = new StringBuilder();
            try
            {
                if (_byteLength <= allByte.Length)
                {
                    byte[] useByte = new byte[_byteLength];
                    Array.Copy(allByte, useByte, _byteLength);
                    string getString = codeType.GetString(useByte);
                    // A cut can land inside a two-byte character. The last decoded character is
                    // then dropped. For example, "ab" followed by one Chinese
                    // character is 4 bytes; cutting at 3 gives "ab".
                    if (!_oriString.StartsWith(getString, StringComparison.Ordinal))
                    {
                        getString = getString.Substring(0, getString.Length - 1);
                    }
                    result.Append(getString);
                }
                else
                {
                    result.Append(_oriString);
                    // Pads to the byte length with _fitChar; for example, "ab" with length 5
                    // becomes "ab" plus three spaces.
                    for (int i = 0; i < _byteLength - allByte.Length; i++)
                    {
                        result.Append(_fitChar);
                    }
                }
            }
            catch (Exception e)
            {
                // A negative length makes the byte array throw. That error is logged here and an
                // empty string is returned.
                GLog.Instance.WriteLog(string.Format("error from PrinterDriver.RightByte,参数oriString[{0}],Length[{1}];原因{2}", _oriString, _byteLength.ToString(), e.Message));
            }

            return result.ToString();
        }


        public void SetItemContent_ckList()
        {

        }

        private object GetItemContent_ckList(Graphics _g, object _caller,  RichLabelItem _item , object _odata, object _defaultValue, int _lineCount)
        {
            Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx caller = _caller as Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx;
            PayModeData payMode = _odata as PayModeData;
            object v = _defaultValue;
            if (_item.Name == "Icon")
            {
                switch (payMode.PayModeCode)
                {
                    case "CRD":
                        v = Evmetor.Client.WinApps.POS.SysBase.Properties.Resources.pay_bank;
                        break;
                    case "ZFB":
                        v = Evmetor.Client.WinApps.POS.SysBase.Properties.Resources.pay_zifubao;
                        break;
                    case "SAV":
                        v = Evmetor.Client.WinApps.POS.SysBase.Properties.Resources.pay_storecard;
                        break;
                    case "WX":
                        v = Evmetor.Client.WinApps.POS.SysBase.Properties.Resources.pay_weixin;
                        break;
                    case "SCO":
                        v = Evmetor.Client.WinApps.POS.SysBase.Properties.Resources.pay_score;
                        break;
                    case "SXP":
                    case "SXP_ALI":
                    case "SXP_WX":
                        v = Evmetor.Client.WinApps.POS.SysBase.Properties.Resources.pay_evmetor;
                        break;
                    case "CCB":
                        v = Evmetor.Client.WinApps.POS.SysBase.Properties.Resources.pay_jianghanglong;
                        break;
                    case "CITICIB":
                        v = Evmetor.Client.WinApps.POS.SysBase.Properties.Resources.pay_zhongxinzhifu;
                        break;
                    case "SXYLP":
                        v = Evmetor.Client.WinApps.POS.SysBase.Properties.Resources.pay_unionBank;
                        break;
                    case "EF":
                        v = Evmetor.Client.WinApps.POS.SysBase.Properties.Resources.pay_yizhifu; break;
                    case "COU":
                        v = Evmetor.Client.WinApps.POS.SysBase.Properties.Resources.pay_coupon;
                        break;
                    case "GZK":
                        v = Evmetor.Client.WinApps.POS.SysBase.Properties.Resources.pay_gzk;
                        break;
                    default:
                        if (SysEnvironment.IsBaked)
                        {
                            v = Evmetor.Client.WinApps.POS.SysBase.Properties.Resources.pay_baked;
                        }
                        else
                        {
                            v = Evmetor.Client.WinApps.POS.SysBase.Properties.Resources.pay_custom;
                        }
                        break;
                }
                if (!caller.Enabled)
                {
                    v = GraphicsTool.GetDisableImage(v as Bitmap);
                }
            }

            return v;
        }

        #endregion


        #region 支付方式模式

        /// <summary>
        /// 三方支付调用对方支付工具
        /// </summary>
        /// <param name="_payMode"></param>
        void DispatchAction(PayModeData _payMode)
        {
            // Logs the group and code at the advanced log level before routing.
            GLog.Instance.WriteLog($"支付方式分组[{_payMode.Group}]代号[{_payMode.PayModeCode}]:{"Payment.PayListView"}", GLogEnum.advlog);

            // Shortcut path: Group 4 goes to mobile pay by group alone, except SXYKT, SXYKTQ and
            // SXYLP, which keep their own handling.
            if (_payMode.Group == 4 && _payMode.PayModeCode != "SXYKT" && _payMode.PayModeCode != "SXYKTQ" && _payMode.PayModeCode != "SXYLP")
            {
                // The group rule is checked before the code switch, so a group-4 mode reaches
                // mobile pay even when its code has no case of its own.
                ShowMobilePay(_payMode.PayModeCode);
            }
            else
            {
                switch (_payMode.PayModeCode)
                {
                    case "WX":
                    case "ZFB":
                    case "SXP":
                    case "EF":
                    case "CITICIB":
                    case "CCB":
                        // These codes share one FrmPayBase flow; the code itself picks the gateway
                        // inside PaymentTool.MobilePay.
                        ShowMobilePay(_payMode.PayModeCode);
                        break;
                    case "CRD":
                        if (SmartPosPro.Proxy.UnionPay.UnionPayProxy.IsAllowUnionPay)//银联
                        {
                            OpenUnionPay();
                        }
                        else
                        {
                            ShowBank();
                        }
                        break;
                    case "SCO":
                        ShowScore();
                        break;
                    case "SAV":
                        ShowStoreCard();
                        break;
                    case "SXYKT":
                        ShowYKT();
                        break;
                    case "SXYKTQ":
                        ShowYKTQ();
                        break;
                    case "CAS":
                        ShowCash();
                        break;
                    case "IPMS_GZ":
                        ShowIPMSRoom();
                        break;
                    case "COU":
                        ShowCouponPayment();
                        break;
                    case "GZK":
                        ShowBookupCard();
                        break;
                    case "MTQ"://请美团券
                        ShowMTQ();
                        break;
                    case "ZDYDYQ":
                    case "ZDYDYQA":
                        ShowDYQCASH(_payMode.PayModeCode);
                        break;
                    case "SXYLP":// 银联支付
                        // Same gate as in the click handler: SXYLP needs tenant UnionPayStatus 1.
                        if (SysEnvironment.TenantData.UnionPayStatus != 1)
                        {
                            SysUIAssistor.ShowPrompt("银联支付此电脑没启用,请核实！");
                            break;
                        }
                        ShowMobilePay(_payMode.PayModeCode);
                        break;
                    default:
                        ShowCustom(_payMode);
                        break;
                }
            }
        }

        #region 移动支付

        void ShowMobilePay(string _payModeCode)
        {
            // The FrmPayBase is never shown. It only carries the code, order, amount and result to
            // the BeforeShowDialog and AfterShowDialog handlers.
            FrmPayBase frm = new FrmPayBase();
            frm.PayModeCode = _payModeCode;
            frm.SaleOrder = this.SaleOrder;
            BeforeShowDialog?.Invoke(frm, null);
            // A BeforeShowDialog handler can stop the payment here, before the order is touched.
            if (frm.IsCancel)
            {
                return;
            }

            //系统参数启用小额抹分 && 小额抹分支付权限启用
            if (Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.TryGetValue(Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.Npgsysparm, "IsMobilePayRound", "N") != "Y")
            {
                // When mobile pay is not allowed to keep a rounding (IsMobilePayRound is not "Y")
                // and SmallChangeRound is 3, 4 or 5, a rounding row is removed, but only if every
                // pay row is a rounding row.
                string smallChangeRoundStatus = Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.TryGetValue(Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.Npgsysparm, "SmallChangeRound", "0");
                if (smallChangeRoundStatus == "3" || smallChangeRoundStatus == "4" || smallChangeRoundStatus == "5")
                {
                    //删除已存在的抹分
                    var hasChange = this.SaleOrder.PayList?.FirstOrDefault(f => f.PayAction == PayAction.ODD);
                    var noChange = this.SaleOrder.PayList?.FirstOrDefault(f => f.PayAction != PayAction.ODD);//其余支付不等于抹分情况移除抹分信息

                    // For example, if PayList holds only one ODD row, that row is removed and
                    // SaleAmount is rebuilt from the item lines, so mobile pay charges the
                    // unrounded total. Any other payment keeps the rounding.
                    if (hasChange != null && noChange == null)
                    {
                        SaleOrder.PayList.Remove(hasChange);
                        this.SaleOrder.SaleAmount = 0.00m;
                        foreach (var c in SaleOrder.ItemList)
                        {
                            //---餐饮版---单品详情金额=口味加价+规格加价
                            this.SaleOrder.SaleAmount += c.SaleRealAmount + c.AttachAmount + c.ChildAttachAmount + c.ChildddPriceAmount;
                        }
                    }
                }
            }

            decimal amount;
            decimal priceTotal = 0;
            decimal discountTotal = 0;
            if (this.SaleOrder.ItemList != null)
            {
                // The sale amount is checked against the items only when some line carries a
                // discount.
                if (this.SaleOrder.ItemList.Any(c => c.DiscountType != 0))
                {
                    if (SaleOrder.PayList != null && this.SaleOrder.PayList.Any())
                    {
                        // Rounding, member and coupon payments count as discounts already taken
                        // from SaleAmount.
                        discountTotal = this.SaleOrder.PayList.Where(f => f.PayAction == PayAction.ODD || f.PayAction == PayAction.Member || f.PayAction == PayAction.Coupon).Sum(c => c.PayAmount);
                    }
                    foreach (var c in SaleOrder.ItemList)
                    {
                        //---餐饮版---单品详情金额=口味加价+规格加价
                        priceTotal += c.SaleRealAmount + c.AttachAmount + c.ChildAttachAmount + c.ChildddPriceAmount;
                    }
                    priceTotal = Math.Round(priceTotal, 2);
                    // For example, with items summing to 100.00, SaleAmount 95 and a 5.00 coupon
                    // row, 95 + 5 equals 100 and nothing changes. With SaleAmount 90 and the same
                    // coupon, 95 differs from 100, so SaleAmount is reset to 100 and the mismatch
                    // is logged.
                    if (this.SaleOrder.SaleAmount + discountTotal != priceTotal)
                    {
                        GLog.Instance.WriteLog($"PayListNewView_存在活动下，并且订单金额和销售流水金额对不上:重置前：{this.SaleOrder.SaleAmount}+{discountTotal}，重置后：{priceTotal}", GLogEnum.advlog);
                        this.SaleOrder.SaleAmount = priceTotal;
                    }
                }

            }

            // Amount due = SaleAmount - PayAmount, rounded to two places; parsing its own string
            // gives back the same value. For example, 100 - 40 = 60.00.
            amount = decimal.Parse(Math.Round((this.SaleOrder.SaleAmount - this.SaleOrder.PayAmount), 2).ToString());
            frm.PayAmount = amount;

            // Runs the gateway dialog with the owner window. An error message is shown and ends
            // the flow; any result other than OK ends it silently.
            SQLResult<MobilePayReturnResult> result = PaymentTool.MobilePay(_payModeCode, amount, this.SaleOrder.OrderNo, m_mainFrom);

            if (!string.IsNullOrWhiteSpace( result.ErrMessage))
            {
                SysUIAssistor.ShowPrompt(result.ErrMessage);
                return;
            }
            if (result.Data.DialogResult != DialogResult.OK)//付款ok才处理
            {
                return;
            }
            // After OK, the gateway's trade number and actual pay way replace the form's code, so
            // AfterShowDialog handlers see the way the gateway reports.
            frm.TradeNo = result.Data.OutTenantRealBillNo;
            frm.PayModeCode = result.Data.OutPayWay;
            AfterShowDialog?.Invoke(frm, null);
        }
        #endregion

        #region 银行卡

        /// <summary>
        /// 银行卡支付
        /// </summary>
        void ShowBank()
        {
            // Shown through the FrmPayBase overload with the masked flat dialog.
            FrmBank frm = new FrmBank();
            ShowDialog(frm, false);
        }

        #endregion

        #region 预存款支付

        public void ShowStoreCard(bool isafter = false)
        {
            // Offline mode blocks stored-value payment before any check on the order.
            if (SysEnvironment.IsBreakNetwork)
            {
                SysUIAssistor.ShowPromptWithOffset("【断网状态】不能使用！");
                return;
            }

            //计算存在不允许储值卡支付的商品
            var errorItems = this.SaleOrder.ItemList.Where(item => item.SaleQuantity > 0 && item.ItemData != null && item.ItemData.DefaultOptionData != null && item.ItemData.DefaultOptionData.IsAllowMemberPay == "N").ToList();
            if (errorItems.Any())
            {
                var errorItemIds = errorItems.Select(item => item.ItemId).Distinct().ToArray();
                // The total sums every line with those item ids, including lines that the quantity
                // filter above left out.
                var errorItemTotal = this.SaleOrder.ItemList.Where(x => errorItemIds.Contains(x.ItemId)).Sum(c => c.SaleRealAmount);//不允许储值卡支付的商品，实际收款总额

                // Stored value is refused only when the barred items cover the whole sale. For
                // example, with SaleAmount 50 and barred items worth 50, it is refused; with
                // barred items worth 30, the dialog still opens. The prompt names at most two
                // items.
                if (errorItemTotal >= this.SaleOrder.SaleAmount)
                {
                    var errorNames = string.Join(",", errorItems.Select(item => item.ItemName).Distinct().Take(2).ToArray());
                    SysUIAssistor.ShowPromptWithOffset($"【{errorNames}】等品项不能使用储值卡支付");
                    return;
                }
            }

            FrmStoreCard frm = new FrmStoreCard();
            frm.PayListNewView = this;
            // The form is laid exactly over the parent form when there is one; otherwise it is
            // centred on the screen.
            frm.StartPosition = FormStartPosition.Manual;
            if (this.ParentForm != null)
            {
                frm.Top = this.ParentForm.Top;
                frm.Left = this.ParentForm.Left;
                frm.Width = this.ParentForm.Width;
                frm.Height = this.ParentForm.Height;
            }
            else
            {
                frm.StartPosition = FormStartPosition.CenterScreen;
            }
            frm.PayModeCode = "SAV";
            frm.IsAutoPay = true;
            // With isafter, the form's own AfterShowDialog hook saves automatically. The handler
            // clears itself first, so it runs at most once for this form, and then marks the data
            // as saved.
            if (isafter)
            {
                frm.AfterShowDialog = (send, ev) =>
                {
                    frm.AfterShowDialog = null;
                    frm.Save(true);
                    frm.m_isSaveData = true;
                };
            }
            // true selects SysUIAssistor.ShowDialog instead of the masked flat dialog.
            ShowDialog(frm, true);
        }
        #endregion

        #region 医卡通

        /// <summary>
        /// Same layout and isafter hook as ShowStoreCard, but with no offline check and no item
        /// restriction.
        /// </summary>
        public void ShowYKT(bool isafter = false)
        {
            FrmOctPay frm = new FrmOctPay();
            frm.PayListNewView = this;
            frm.StartPosition = FormStartPosition.Manual;
            if (this.ParentForm != null)
            {
                frm.Top = this.ParentForm.Top;
                frm.Left = this.ParentForm.Left;
                frm.Width = this.ParentForm.Width;
                frm.Height = this.ParentForm.Height;
            }
            else
            {
                frm.StartPosition = FormStartPosition.CenterScreen;
            }
            frm.PayModeCode = "SXYKT";
            frm.IsAutoPay = true;
            if (isafter)
            {
                frm.AfterShowDialog = (send, ev) =>
                {
                    frm.AfterShowDialog = null;

                    frm.Save(true);
                    frm.m_isSaveData = true;
                };
            }
            ShowDialog(frm, true);
        }
        #endregion

        #region 挂账卡

        void ShowBookupCard()
        {
            // Like the other network-backed modes, it is blocked while IsBreakNetwork is set.
            if (SysEnvironment.IsBreakNetwork)
            {
                SysUIAssistor.ShowPromptWithOffset("【断网状态】不能使用！");
                return;
            }

            FrmBookupCard frm = new FrmBookupCard();
            frm.StartPosition = FormStartPosition.Manual;
            if (this.ParentForm != null)
            {
                frm.Top = this.ParentForm.Top;
                frm.Left = this.ParentForm.Left;
                frm.Width = this.ParentForm.Width;
                frm.Height = this.ParentForm.Height;

            }
            else
            {
                frm.StartPosition = FormStartPosition.CenterScreen;
            }

            frm.PayModeCode = "GZK";
            ShowDialog(frm, true);
        }
        #endregion

        #region 积分支付

        /// <summary>
        /// 积分支付
        /// </summary>
        void ShowScore()
        {
            if (SysEnvironment.IsBreakNetwork)
            {
                SysUIAssistor.ShowPromptWithOffset("【断网状态】不能使用！");
                return;
            }

            // Points reuse FrmStoreCard with code SCO and a points title. Unlike SAV, no per-item
            // restriction is checked.
            FrmStoreCard frm = new FrmStoreCard();
            frm.PayListNewView = this;
            frm.StartPosition = FormStartPosition.Manual;
            if (this.ParentForm != null)
            {
                frm.Top = this.ParentForm.Top;
                frm.Left = this.ParentForm.Left;
                frm.Width = this.ParentForm.Width;
                frm.Height = this.ParentForm.Height;
            }
            else
            {
                frm.StartPosition = FormStartPosition.CenterScreen;
            }
            frm.title = "积分付款";
            frm.PayModeCode = "SCO";
            ShowDialog(frm, true);
        }



        #endregion


        #region 自定义支付

        /// <summary>
        /// 自定义支付
        /// </summary>
        /// <param name="_payMode"></param>
        void ShowCustom(PayModeData _payMode)
        {
            // Adds a rounding row if the order has none. The FrmNewCustom and FrmSelfTicker
            // overloads of ShowDialog do not do this themselves, so these paths get their rounding
            // only here. For FrmCustom the FrmPayBase overload checks again, but it then finds the
            // ODD row and adds nothing.
            if (SaleOrder != null && SaleOrder.PayList != null)
            {
                if (!SaleOrder.PayList.Any(c => c.PayAction == PayAction.ODD))
                {
                    decimal vSquareOff = OddFace.TrimOdd(SaleOrder);

                    if (vSquareOff != 0)
                    {
                        CreatPayItem_Odd(vSquareOff, SaleOrder);
                    }
                }
            }

            // Group 5 modes open the ticket form. Otherwise the "Pay" caller gets FrmNewCustom,
            // and every other caller, such as "Charge", gets FrmCustom.
            if (_payMode.Group == 5)
            {
                FrmSelfTicker frmSelfTicker;
                frmSelfTicker = new FrmSelfTicker();
                frmSelfTicker.payMode = _payMode;
                frmSelfTicker.PayModeCode = _payMode.PayModeCode;
                ShowDialog(frmSelfTicker, false);
                return;
            }

            if (Call == "Pay")
            {
                FrmNewCustom frmCustom;
                frmCustom = new FrmNewCustom();
                frmCustom.PayModeCode = _payMode.PayModeCode;
                ShowDialog(frmCustom, false);
                return;
            }
            FrmCustom frm = new FrmCustom();
            frm.PayModeCode = _payMode.PayModeCode;
            ShowDialog(frm, false);
        }
        #endregion

        #region 美团券支付

        /// <summary>
        /// 美团券支付
        /// </summary>
        void ShowMTQ()
        {
            if (SysEnvironment.IsBreakNetwork)
            {
                SysUIAssistor.ShowPromptWithOffset("【断网状态】不能使用！");
                return;
            }

            // The code-entry dialog must return OK. Its MtqData then seeds the selection form,
            // which is shown with code MTQ.
            FrmMeiTuanQNoInput frmMeiTuanQNoInput = new FrmMeiTuanQNoInput();
            if (SysUIAssistor.ShowMaskFlatDialog(frmMeiTuanQNoInput) != DialogResult.OK)
            {
                return;
            }

            FrmMeiTuanQSelect frmMeiTuanQSelect = new FrmMeiTuanQSelect(frmMeiTuanQNoInput.MtqData);
            frmMeiTuanQSelect.SaleOrder = this.SaleOrder;
            frmMeiTuanQSelect.PayModeCode = "MTQ";
            ShowDialog(frmMeiTuanQSelect, false);
        }

        #endregion

        /// <summary>
        /// 抖音现金券查询数据
        /// </summary>
        /// <param name="payModeCode"></param>
        void ShowDYQCASH(string payModeCode)
        {
            if (SysEnvironment.IsBreakNetwork)
            {
                SysUIAssistor.ShowPromptWithOffset("【断网状态】不能使用！");
                return;
            }

            // The code-entry dialog must return OK and must find at least one ticket. The typed
            // code is passed on as QRCode, together with the caller's code, ZDYDYQ or ZDYDYQA.
            FrmTikTokCashNoInput frmTikTokCashNoInput = new FrmTikTokCashNoInput();
            if (SysUIAssistor.ShowMaskFlatDialog(frmTikTokCashNoInput) != DialogResult.OK)
            {
                return;
            }

            var ticketDatas = frmTikTokCashNoInput.TicketDatas;
            if (ticketDatas == null || !ticketDatas.Any())
            {
                SysUIAssistor.ShowPromptWithOffset("券码查询结果为空！");
                return;
            }

            FrmTikTokCashSelect frmTikTokCashSelect = new FrmTikTokCashSelect(ticketDatas);
            frmTikTokCashSelect.SaleOrder = this.SaleOrder;
            frmTikTokCashSelect.PayModeCode = payModeCode;
            frmTikTokCashSelect.QRCode = frmTikTokCashNoInput.InputCode;
            frmTikTokCashSelect.Memo = "抖音现金券";
            ShowDialog(frmTikTokCashSelect, false);
        }


        #region 客房挂账
        /// <summary>
        /// 客房挂账支付
        /// </summary>
        void ShowIPMSRoom()
        {
            if (SysEnvironment.IsBreakNetwork)
            {
                SysUIAssistor.ShowPromptWithOffset("【断网状态】不能使用！");
                return;
            }

            // Room charge must be the first payment: any amount already paid blocks it.
            if (SaleOrder.PayAmount != 0)
            {
                SysUIAssistor.ShowPromptWithOffset("已使用了其他支付方式，不能再挂账！");
                return;
            }

            FrmIPMSRoom frm;
            frm = new FrmIPMSRoom();
            frm.PayModeCode = "IPMS_GZ";
            ShowDialog(frm, true);
        }
        #endregion

        #region 现金支付
        /// <summary>
        /// 现金支付
        /// </summary>
        void ShowCash()
        {
            // Cash opens no dialog here; the host handles it through ItemClick, with this control
            // as sender.
            ItemClick?.Invoke(this, null);
            return;
        }
        #endregion

        #region 优惠券支付
        /// <summary>
        /// 优惠券支付
        /// </summary>
        /// <param name="isafter">是否异步调用</param>
        public void ShowCouponPayment(bool isafter = false)
        {
            if (SysEnvironment.IsBreakNetwork)
            {
                SysUIAssistor.ShowPromptWithOffset("【断网状态】不能使用！");
                return;
            }

            FrmCouponPayment frm = new FrmCouponPayment();
            frm.StartPosition = FormStartPosition.Manual;
            if (this.ParentForm != null)
            {
                frm.Top = this.ParentForm.Top;
                frm.Left = this.ParentForm.Left;
                frm.Width = this.ParentForm.Width;
                frm.Height = this.ParentForm.Height;
            }
            else
            {
                frm.StartPosition = FormStartPosition.CenterScreen;
            }
            frm.PayModeCode = "COU";

            // With isafter, the hook runs once and saves only when SetCurrentCoupon returns true.
            if (isafter)
            {
                frm.AfterShowDialog = (send, ev) =>
                {
                    frm.AfterShowDialog = null;
                    if (frm.SetCurrentCoupon())
                    {
                        frm.Save();
                        frm.m_isSaveData = true;
                    }
                };
            }
            ShowDialog(frm, true);
        }

        #endregion
        #region 医卡通优惠券
        /// <summary>
        /// 医卡通优惠券
        /// </summary>
        /// <param name="isafter">是否异步调用</param>
        public void ShowYKTQ(bool isafter = false)
        {
            // Same layout as the other full-window forms, with no offline check.
            FrmOCTCoupon frm = new FrmOCTCoupon();
            frm.StartPosition = FormStartPosition.Manual;
            if (this.ParentForm != null)
            {
                frm.Top = this.ParentForm.Top;
                frm.Left = this.ParentForm.Left;
                frm.Width = this.ParentForm.Width;
                frm.Height = this.ParentForm.Height;
            }
            else
            {
                frm.StartPosition = FormStartPosition.CenterScreen;
            }
            frm.PayModeCode = "SXYKTQ";
            ShowDialog(frm, true);
        }
        #endregion

        /// <summary>
        /// Fetches a mode by code for the rounding row. On an error it shows the message and
        /// returns a minimal PayModeData with the given code and name, so the row still carries a
        /// mode.
        /// </summary>
        PayModeData SelectPayMode(string _code, string _name)
        {
            PayModeQuery q = new PayModeQuery();
            q.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            q.PayModeCode = _code;
            PayModeProxy proxy = new PayModeProxy();
            SQLResult<PayModeData> result = proxy.SelectById(q);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(result.ErrMessage);
                return new PayModeData() { PayModeCode = _code, PayModeName = _name };
            }
            return result.Data;
        }

        /// <summary>
        /// Appends an ODD pay row whose mode is looked up as SSWR each time it is called. The
        /// amount is kept as given, sign included. Callers must make sure PayList is not null.
        /// </summary>
        public void CreatPayItem_Odd(decimal _odd, SaleOrderData _order)
        {
            PayItemData o = new PayItemData();

            o.OrderId = _order.OrderId;
            o.OrderNo = _order.OrderNo;
            o.PayCardNo = "";
            o.TenantId = SysEnvironment.TenantData.TenantId;
            o.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;

            o.PayAction = PayAction.ODD;
            o.PayMode = SelectPayMode("SSWR", "四舍五入");

            o.PayAmount = _odd;
            o.Memo = "";
            _order.PayList.Add(o);
        }

        /// <summary>
        /// Fixed order of steps: bind the order and member, set MaxAmount to the rounded remaining
        /// due, add a rounding row if there is none, raise BeforeShowDialog, apply the baked-goods
        /// checks, show the dialog, raise the result event and dispose the form. MaxAmount is
        /// computed before the rounding row is added.
        /// </summary>
        void ShowDialog(FrmPayBase _frm, bool _isDefaultDialog = false)
        {
            _frm.SaleOrder = SaleOrder;
            _frm.MemberInfo = MemberInfo;

            if (_frm.SaleOrder != null)
            {
                _frm.SaleOrder = SaleOrder;
                // For example, with SaleAmount 120 and PayAmount 20.004, MaxAmount is 99.996
                // rounded, which is 100.00.
                _frm.MaxAmount = decimal.Parse(Math.Round(SaleOrder.SaleAmount - SaleOrder.PayAmount, 2).ToString());
                if (_frm.SaleOrder.PayList != null)
                {
                    if (!_frm.SaleOrder.PayList.Any(c => c.PayAction == PayAction.ODD))
                    {
                        // Rounding is added at most once per order: the Any check skips orders
                        // that already have an ODD row.
                        decimal vSquareOff = OddFace.TrimOdd(_frm.SaleOrder);

                        if (vSquareOff != 0)
                        {
                            CreatPayItem_Odd(vSquareOff, _frm.SaleOrder);
                        }
                    }
                }
            }

            this.BeforeShowDialog?.Invoke(_frm, null);
            // A cancel from BeforeShowDialog returns without any later event.
            if (_frm.IsCancel)
            {
                return;
            }
            
            #region 烘焙逻辑---start
            // In baked mode, a scheduled cake order needs a member on the order.
            if (SysEnvironment.IsBaked && SaleOrder?.CakeScheduledData != null)
            {
                if ((SaleOrder?.MemberInfo == null))
                {
                    SysUIAssistor.ShowPromptWithOffset("请到点单页面输入会员");
                    return;
                }
            }

            if (SysEnvironment.IsBaked)
            {
                // In baked mode every dialog needs the deposit to equal the scheduled amount. When
                // there is no schedule, both sides are null and the check passes; a deposit of 50
                // against an amount of 100 is refused.
                if (SaleOrder?.CakeScheduledData?.Deposit != SaleOrder?.CakeScheduledData?.Amount)
                {
                    SysUIAssistor.ShowPromptWithOffset("储值卡支付请全额预订");
                    return;
                }
            }

            // In baked mode, stored value cannot pay the balance of a booked order.
            if (SysEnvironment.IsBaked && SaleOrder?.BakingBookOrder != null && _frm.PayModeCode == "SAV")
            {
                SysUIAssistor.ShowPromptWithOffset("不支持储值卡支付尾款");
                return;
            }
            #endregion

            // The default dialog is chosen by _isDefaultDialog; otherwise a masked flat dialog is
            // shown over the parent form.
            if ((_isDefaultDialog ? SysUIAssistor.ShowDialog(_frm) : SysUIAssistor.ShowMaskFlatDialog(_frm, false, this.ParentForm)) != DialogResult.OK)
            {
                this.AfterCancelDialog?.Invoke(_frm, null);
                _frm.Dispose();
                return;
            }
            if (this.AfterShowDialog != null)
            {
                //优惠券支付后重新赋值，由于反生了改变
                if (_frm is FrmCouponPayment && _frm.SaleOrder != null)
                {
                    this.SaleOrder = _frm.SaleOrder;
                }
                this.AfterShowDialog.Invoke(_frm, null);
            }
            // The form is disposed only after the handlers have read its results.
            _frm.Dispose();
        }

        /// <summary>
        /// Simpler than the FrmPayBase overload: no member, no rounding and no baked checks, and
        /// the form opens with its own ShowDialog. Without an order it returns without raising any
        /// event.
        /// </summary>
        void ShowDialog(FrmNewCustom _frm, bool _isDefaultDialog = false)
        {
            if (SaleOrder == null)
            {
                return;
            }
            _frm.MaxAmount = decimal.Parse(Math.Round(SaleOrder.SaleAmount - SaleOrder.PayAmount, 2).ToString());

            this.BeforeShowDialog?.Invoke(_frm, null);
            if (_frm.IsCancel)
            {
                return;
            }
            if (_frm.ShowDialog() != DialogResult.OK)
            {
                this.AfterCancelDialog?.Invoke(_frm, null);
                _frm.Dispose();
                return;
            }
            if (this.AfterShowDialog != null)
            {
                this.AfterShowDialog.Invoke(_frm, null);
            }
            _frm.Dispose();
        }

        /// <summary>
        /// Same flow as the FrmNewCustom overload, for the ticket form.
        /// </summary>
        void ShowDialog(FrmSelfTicker _frm, bool _isDefaultDialog = false)
        {
            if (SaleOrder == null)
            {
                return;
            }
            _frm.MaxAmount = decimal.Parse(Math.Round(SaleOrder.SaleAmount - SaleOrder.PayAmount, 2).ToString());

            this.BeforeShowDialog?.Invoke(_frm, null);
            if (_frm.IsCancel)
            {
                return;
            }
            if (_frm.ShowDialog() != DialogResult.OK)
            {
                this.AfterCancelDialog?.Invoke(_frm, null);
                _frm.Dispose();
                return;
            }
            if (this.AfterShowDialog != null)
            {
                this.AfterShowDialog.Invoke(_frm, null);
            }
            _frm.Dispose();
        }

        /// <summary>
        /// Charges a card through the UnionPayProxy terminal. The FrmBank is never shown; it only
        /// carries the request and result to the event handlers.
        /// </summary>
        void OpenUnionPay()
        {
            FrmBank _frm = new FrmBank();
            _frm.SaleOrder = SaleOrder;
            _frm.MemberInfo = MemberInfo;
            _frm.PayModeCode = "CRD";

            if (_frm.SaleOrder != null)
            {
                _frm.MaxAmount = decimal.Parse(Math.Round(SaleOrder.SaleAmount - SaleOrder.PayAmount, 2).ToString());
                // Refuses when nothing is left to pay. For example, SaleAmount 50 with PayAmount
                // 50 gives 0.
                if (_frm.MaxAmount <= 0)
                {
                    SysUIAssistor.ShowPrompt("已付款完毕,已付款金额不能大于应付金额！");
                    return;
                }
                // Only one CRD payment is allowed per order.
                if (_frm.SaleOrder.PayList != null && _frm.SaleOrder.PayList.Count > 0 && _frm.SaleOrder.PayList.Exists(a => a.PayMode.PayModeCode == _frm.PayModeCode))
                {
                    SysUIAssistor.ShowPrompt("本单已存在银联支付付款，不能再使用银联支付付款！");
                    return;
                }
            }

            if (!SmartPosPro.Proxy.UnionPay.UnionPayProxy.IsAllowUnionPay)
            {
                SysUIAssistor.ShowPrompt("银联支付功能未注册，无法使用！");
                return;
            }

            BeforeShowDialog?.Invoke(_frm, null);
            if (_frm.IsCancel)
            {
                return;
            }
            UnionPayProxy unionpayProxy = new UnionPayProxy();

            // Settles the full remaining amount; with IsInputAmount false the amount is taken from
            // here.
            BankParm param = new BankParm()
            {
                TransType = TransType.Settle,
                Amount = _frm.MaxAmount,
                PosID = SysEnvironment.LoginData.OperatorData.ClientCode,
                OperID = SysEnvironment.LoginData.OperatorData.UserId.ToString(),
                IsInputAmount = false
            };

            BankParm result = unionpayProxy.Request(param);

            // Response 0 is a failure. If the message contains the cancel text, AfterCancelDialog
            // is raised; any other failure shows the terminal's message.
            if (result.Response == 0 && result.MessageText.Contains("取消交易"))
            {
                AfterCancelDialog?.Invoke(_frm, null);
                return;
            }
            if (result.Response == 0)
            {
                SysUIAssistor.ShowPrompt(result.MessageText);
                return;
            }
            //消费已完成打印签购单
            if (!string.IsNullOrEmpty(result.PrintFile))
            {
                if (unionpayProxy.UnionBank.printNum > 0)
                {
                    PrintTemplate printTemplate = new PrintTemplate();

                    string[] s = System.IO.File.ReadAllLines(result.PrintFile, System.Text.Encoding.Default);

                    List<string> messageList = new List<string>();

                    // Finds where the receipt body starts: the line after the first CUTPAPER line
                    // that is not the first line, or after a line where MINGXI appears past its
                    // first character. For example, lines [head, CUTPAPER, a, b] give ipos 2, so a
                    // and b are printed. With no match, the whole file is printed.
                    int ipos = 0;
                    for (int x = 0; x < s.Length; x++)
                    {
                        if (((s[x].ToUpper() == "CUTPAPER") && x != 0) || ((s[x].ToUpper() == "CUTPAPER") && x != 0) || (s[x].ToUpper().IndexOf("MINGXI") > 0))
                        {
                            ipos = x + 1;
                            break;
                        }
                    }
                    for (int i = ipos; i < s.Length; i++)
                    {
                        messageList.Add(s[i]);
                    }

                    // Prints the slip printNum times; a count of 0 or less skips reading the file
                    // at all.
                    for (int j = 0; j < unionpayProxy.UnionBank.printNum; j++)
                    {
                        printTemplate.UnionPaySaleReceipt(_frm.SaleOrder.OrderNo, messageList);
                    }
                }
            }

            // The charged amount comes from the terminal result, not from MaxAmount, together with
            // the trade, reference, terminal and scan refund numbers the listener records.
            _frm.PayAmount = result.Amount;
            _frm.TradeNo = result.FlowNo;
            _frm.QRCode = result.ScanRefundNo;
            _frm.ReferenceNo = result.ReferenceNo;
            _frm.TerminalNo = result.TerminalNo;
            _frm.Memo = result.Memo;
            //付款完毕
            AfterShowDialog?.Invoke(_frm, null);
        }

        #endregion

        #region 数据方法
        private void SelectData()
        {
            // The base filter keeps visible modes (IsVisible "true" in any case) and drops five
            // internal codes, before the action adds its rules through LinqKit's And.
            string _action = String.IsNullOrEmpty(Action) ? "sale-pay" : this.Action;

            #region
            List<PayModeData> result_data = null;
            string[] _filterCodeArr = new string[] { "SXP_ALI", "SXP_WX", "MEITUAN", "SXP_UNIONPAY", "ELEMEORDER" };


            System.Linq.Expressions.Expression<Func<PayModeData, bool>> exp;
            exp = x => x.IsVisible.ToLower() == "true"  && !_filterCodeArr.Contains(x.PayModeCode);

            switch (_action)
            {
                case "sale-pay":
                    // When the Va25 parameter is empty or "0", the Unionpay group is hidden from
                    // sale. CRD is hidden too unless UnionPayProxy is registered.
                    if (string.IsNullOrEmpty(Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.parmResult.Va25) || Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.parmResult.Va25 == "0")
                    {
                        //银联
                        if (SmartPosPro.Proxy.UnionPay.UnionPayProxy.IsAllowUnionPay)
                        {
                            exp = exp.And(x => x.Group != (int)PaymentType.Unionpay);
                        }
                        else
                        {
                            exp = exp.And(x => x.Group != (int)PaymentType.Unionpay && x.PayModeCode != "CRD");
                        }

                    }
                    // Sale only lists modes with TenantId 0.
                    exp = exp.And(x => x.TenantId == 0);
                    break;
                case "recharge":
                    // A negative recharge (money paid back) allows only cash that permits
                    // recharge. A positive one drops SAV, SCO and group 5 modes, and needs
                    // IsCanApplyRecharge "Y".
                    if (RechargeAmount < 0)//负数充值返回现金
                    {
                        exp = exp.And(x => x.PayModeCode == "CAS" && x.IsCanApplyRecharge == "Y");
                    }
                    else//充值时不允许使用储值卡支付 
                    {
                        exp = exp.And(x => x.PayModeCode != "SAV" && x.Group != 5 && x.PayModeCode != "SCO" && x.IsCanApplyRecharge == "Y");
                    }
                    break;
                case "deposit":
                    exp = exp.And(x => x.IsCanApplyDeposit == "Y");
                    break;
            }

            // The expression is run in memory over the shared payModeDataList.
            result_data = SmartPosPro.Proxy.SystemParm.SystemParmProxy.payModeDataList.AsQueryable().Where(exp).ToList();
            // With OnlyZalreNo, outside clique mode, a recharge list of two or more modes is
            // cut down to SXP.
            if (SmartPosPro.Proxy.SystemParm.SystemParmProxy.OnlyZalreNo && _action == "recharge" && result_data.Count > 1 && !SysEnvironment.IsClique)
            {
                result_data = result_data.Where(x => x.PayModeCode == "SXP").ToList(); //只允许使用'移动支付'作为充值支付方式
            }
     

            #endregion


            // PayModeList keeps every filtered mode; ShowData removes the internal codes only from
            // m_PaymodeList.
            PayModeList = result_data;


            #region
            ShowData(result_data, _action);

            #endregion
        }

        /// <summary>
        /// Refreshes PayModeList only. It does not apply the UnionPay and OnlyZalreNo rules and
        /// leaves m_PaymodeList and the grid unchanged.
        /// </summary>
        public void GetPaymentlist()
        {
            string _action = String.IsNullOrEmpty(Action) ? "sale-pay" : this.Action;

            #region
            List<PayModeData> result_data1 = null;
            string[] _filterCodeArr = new string[] { "SXP_ALI", "SXP_WX", "MEITUAN", "SXP_UNIONPAY", "ELEMEORDER" };

            System.Linq.Expressions.Expression<Func<PayModeData, bool>> exp;
            exp = x => x.IsVisible.ToLower() == "true" && !_filterCodeArr.Contains(x.PayModeCode);

            switch (_action)
            {
                case "sale-pay":
                    exp = exp.And(x => x.TenantId == 0);
                    break;
                case "recharge":
                    // This recharge rule ignores the RechargeAmount sign and group 5, unlike
                    // SelectData.
                    exp = exp.And(x => x.PayModeCode != "SAV" && x.PayModeCode != "SCO" && x.IsCanApplyRecharge == "Y");
                    break;
                case "deposit":
                    exp = exp.And(x => x.IsCanApplyDeposit == "Y");
                    break;
            }
            result_data1 = Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.payModeDataList.AsQueryable().Where(exp).ToList();

            PayModeList = result_data1;
            #endregion
        }

        #endregion

        #region 数据展示
        /// <summary>
        /// Drops the internal codes ODD, SYT, SSWR, MIANDAN and BT, and in sale-pay also CAS. The
        /// result becomes m_PaymodeList, which PaymodeView pages; the grid is not touched here.
        /// </summary>
        private void ShowData(List<PayModeData> _payModeList, string _action)
        {
            List<string> _arr = new List<string>() { "ODD", "SYT", "SSWR", "MIANDAN", "BT" };
            if (_action.Equals("sale-pay"))
            {
                _arr.Add("CAS");
            }
            m_PaymodeList = _payModeList.Where(f => !_arr.Contains(f.PayModeCode)).ToList();
        }




        /// <summary>
        /// 分页数据展示
        /// </summary>
        public void paymodeView()
        {
            // Keeps two cells for the paging tiles. For example, a 340-high grid gives 340 / 84 =
            // 4 rows, capped to 3; with 4 columns that is 12 cells, so PageSize is 10. The page
            // index is reset to 1, so the grid must already have its final height.
            m_pageData.PageSize = GetPageSize() - 2;//多放2个翻页的图标，如果不够放就减
            m_pageData.PageIndex = 1;
            PaymodeView();
        }

        private int GetPageSize()
        {
            return GetRowCount() * ColumnCount;
        }

        /// <summary>
        /// At most 3 rows; a grid shorter than one item still counts as 1.
        /// </summary>
        private int GetRowCount()
        {
            int rowCount = dg.Height / (ItemHeight == 0 ? 1 : ItemHeight);
            if (rowCount <= 3)
            {
                return rowCount > 0 ? rowCount : 1;
            }
            return 3;
        }
        /// <summary>
        /// Binds one page. Page 1 holds PageSize + 1 modes, because it has no back tile; later
        /// pages start at (page - 1) * PageSize + 2. For example, 25 modes with PageSize 10 give
        /// page 1 = modes 1-11 plus a next tile, page 2 = 12-21 with both tiles, and page 3 = 22-25
        /// with a back tile.
        /// </summary>
        public void PaymodeView()
        {
            if (m_PaymodeList == null)
            {
                return;
            }
            if (m_PaymodeList.Count < 1)
            {
                return;
            }
            if (m_pageData.PageIndex <= 0)
            {
                return;
            }
            if (m_pageData.PageSize == 0)
            {
                return;
            }
            int _count = m_PaymodeList.Count();
            //计算总页数(向上取整 )
            int _pageAmount;

            // When the list exactly fills all cells (PageSize + 2, e.g. 12 modes for PageSize 10),
            // everything fits on one page and no paging tile is needed.
            if (m_pageData.PageSize + 2 == _count)
            {
                _pageAmount = 1;
            }
            else
            {
                _pageAmount = Convert.ToInt32(Math.Ceiling(_count / Convert.ToDecimal(m_pageData.PageSize)));
            }

            //如果当前页数超过了总页数，让当前页数为总页数

            if (m_pageData.PageIndex > _pageAmount)
            {
                m_pageData.PageIndex = _pageAmount;
            }

            int _min;
            int _max;

            if (_pageAmount == 1 && (m_pageData.PageSize + 2) == _count)
            {
                _min = 1;
                _max = m_pageData.PageSize + 2;
            }
            else
            {
                //计算出当页数里面的最小数和最大数

                _min = (m_pageData.PageIndex - 1) * m_pageData.PageSize + (m_pageData.PageIndex > 1 ? 2 : 1);
                _max = _min + m_pageData.PageSize - 1;
                if (1 == m_pageData.PageIndex)
                {
                    _max++;
                }
                if (_max > _count)
                {
                    _max = _count;
                }
            }

            //当前数据等于数组里面的范围值

            if (OneRowMode)
            {
                // OneRowMode takes the whole list, so the range worked out above is not used.
                m_CopyPaymodeList = Microsoft.Common.Serial.Copy(m_PaymodeList) as List<PayModeData>;
            }
            else
            {
                m_CopyPaymodeList = Microsoft.Common.Serial.Copy(m_PaymodeList.GetRange(_min - 1, _max - _min + 1)) as List<PayModeData>;
            }


            // Shortcut type "1" (also the default when no configuration is found) puts keys from
            // the shortcut table into Tag for the tooltip. Any other type appends fixed F-key
            // names to the labels.
            if (m_shortCutKeyType == "1")
            {
                SetPayModeNameNew(m_CopyPaymodeList);
            }
            else
            {
                SetPayModeName(m_CopyPaymodeList);
            }

            if (m_pageData.PageIndex > 1 && !OneRowMode)
            {
                // Paging tiles go after the modes, back tile first. The click handler and
                // GetCellItemContent recognise them by their negative ids.
                m_CopyPaymodeList.Add(new PayModeData() { PayModeId = -99, PayModeName = "", });//向前翻页
            }
            // A next tile is added only while modes remain beyond the last one shown.
            if (_count > _max && !OneRowMode)
            {
                m_CopyPaymodeList.Add(new PayModeData() { PayModeId = -100, PayModeName = "", });//向后翻页
            }
            dg.SetListViewSource(m_CopyPaymodeList, ColumnCount);
        }

        /// <summary>
        /// Appends a fixed function-key label to seven known codes; other names are left unchanged.
        /// </summary>
        static void SetPayModeName(List<PayModeData> _list)
        {
            foreach (PayModeData item in _list)
            {
                switch (item.PayModeCode)
                {
                    case "COU":
                        item.PayModeName += " F1";
                        break;
                    case "SAV":
                        item.PayModeName += " F2";
                        break;
                    case "SCO":
                        item.PayModeName += " F3";
                        break;
                    case "GZK":
                        item.PayModeName += " F4";
                        break;
                    case "SXP":
                        item.PayModeName += " F11";
                        break;
                    case "WX":
                        item.PayModeName += " F6";
                        break;
                    case "ZFB":
                        item.PayModeName += " F7";
                        break;
                }
            }
        }

        /// <summary>
        /// CAS is relabelled and looked up under the shortcut code XJF; every other mode is looked
        /// up under its own code. Tag is set only when a match with keys is found.
        /// </summary>
        static void SetPayModeNameNew(List<PayModeData> _list)
        {
            ShortcutKeyNewProxy shortcutKeyNewProxy = ShortcutKeyNewProxy.Instance;
            ShortcutKeyData s = null;
            foreach (var item in _list)
            {
                if (item.PayModeCode == "CAS")
                {
                    item.PayModeName = "现金满付";
                    s = shortcutKeyNewProxy.ShortcutKeyDatasCommon.Find(f => f.Code.Equals("XJF"));
                    if (s?.Keys != null)
                    {
                        item.Tag = s.Keys;
                    }
                }
                else
                {
                    s = shortcutKeyNewProxy.ShortcutKeyDatasCommon.Find(f => f.Code.Equals(item.PayModeCode));
                    if (s?.Keys != null)
                    {
                        item.Tag = s.Keys;
                    }
                }
            }
        }
        #endregion
    }
}
