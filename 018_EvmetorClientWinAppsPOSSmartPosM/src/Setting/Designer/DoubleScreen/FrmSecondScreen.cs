/*
 * Runs the customer-facing second screen of a sale: the left panel plays images or media, or shows
 * the picture of the item just focused, and the right panel shows the order grid, totals, member
 * details, a QR code picture and a remark. OnLoad calls InitFace, which lays out the split and
 * rebuilds the grid from the DoubleScreenProxy settings, and then RefreshUI(null), which zeroes
 * the totals. Callers then push orders through RefreshUI, focus rows through ItemFocus and report
 * cash payment through CheckOut. ItemFocus and picTimer_Tick share the picPath queue. RefreshUI
 * and CheckOut share _delay and _delayOrderData, so totals stay frozen while paid and change
 * amounts are on screen.
 */
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.DoubleScreen;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.ListView;
using System.Threading;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.DoubleScreen
{
    /// <summary>
    /// 副屏幕
    /// </summary>
    public partial class FrmSecondScreen : FrmBaseChild
    {
        /// <summary>
        /// Supplies every display setting read here: QR code path, layout model, media or image
        /// playlist, remark text and the pause length after checkout.
        /// </summary>
        private DoubleScreenProxy _doubleScreenProxy;
        /// <summary>
        /// Set by CheckOut and cleared by its background task after the pause; while true,
        /// RefreshUI rebinds the grid but leaves the member and total labels alone.
        /// </summary>
        private bool _delay = false;//副屏刷新 支付时延时设置
        /// <summary>
        /// The latest order RefreshUI received during the pause, replayed once the pause ends;
        /// CheckOut resets it to null at the start of each pause.
        /// </summary>
        private SaleOrderData _delayOrderData = null;

        public static FrmSecondScreen Frm;
        public FrmSecondScreen()
        {
            InitializeComponent();
            _doubleScreenProxy = new DoubleScreenProxy();
            // Created here so that InitFace, ItemFocus and the timer can use the list without null
            // checks.
            picPath = new List<string>();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
            // A null order resets the totals to 0.00 and blanks the paid and change amounts before
            // any real order arrives.
            RefreshUI(null);
        }

        /// <summary>
        /// 初始化副屏幕
        /// </summary>
        public void InitFace()
        {
            // Resets the picture side to the playlist and drops any queued item pictures, so a
            // stale tick cannot replace the playlist after re-initialisation.
            ucPicPlay.Visible = true;
            picTimer.Stop();
            picPath.Clear();

            InitdgSaleFlow();
            // Loading the file into a new Bitmap and disposing the loaded image releases the file
            // handle that Image.FromFile keeps, so the QR code file can be replaced on disk while
            // it is shown.
            if (!string.IsNullOrEmpty(_doubleScreenProxy.TwoDimeCodePath)&&System.IO.File.Exists(_doubleScreenProxy.TwoDimeCodePath))
            {
                Image oldQr = pitBoxTwoDimeCode.Image;
                using (Image qr = Image.FromFile(_doubleScreenProxy.TwoDimeCodePath))
                {
                    pitBoxTwoDimeCode.Image = new Bitmap(qr);
                }
                // The old image is disposed only after the new one is assigned, so the PictureBox
                // never paints a disposed image.
                if (oldQr != null) oldQr.Dispose();
            }
           
            // With the only-dishes model the splitter is pushed to the right edge, leaving Panel2
            // zero wide (the designer allows this with Panel2MinSize = 0). At a 997 px width that
            // gives 997 - 1 = 996.
            if (_doubleScreenProxy.Model == DoubleScreenModel.只有菜品)
            {
                splitContainer.SplitterDistance = splitContainer.Width - splitContainer.SplitterWidth;
            }
            else
            {
                // Otherwise Panel2 gets the rest of the width: 997 - 420 = 577 for the splitter,
                // leaving 997 - 577 - 1 = 419 px for the totals and grid.
                splitContainer.SplitterDistance = splitContainer.Width - 420;
            }

            // The media path and the image path with its play interval are mutually exclusive; the
            // flag chooses which one the player reloads.
            if (_doubleScreenProxy.MedioEnable)
            {
                this.ucPicPlay.Reload(true, _doubleScreenProxy.MediaPath);
            }
            else
            {
                this.ucPicPlay.Reload(false, _doubleScreenProxy.ImgPath, _doubleScreenProxy.PlayTimeSpan);
            }            

            lblRemarks.Text = _doubleScreenProxy.Remarks;
        }

        /// <summary>
        /// Rebuilds the grid from scratch, clearing Columns and CrossColumns first, so calling it
        /// again through InitFace does not duplicate columns.
        /// </summary>
        public void InitdgSaleFlow()
        {
            #region 设置基本属性
            // Both MinRowHeight and RowTemplate.Height use this value, so every row is 55 px,
            // replacing the designer's 40.
            int dgRowHeight = 55;

            DataGridViewEx dg = this.dg;
            dg.Columns.Clear();
            dg.CrossColumns.Clear();
            dg.ViewMode = GridViewMode.TreeListView;
            dg.VirtualMode = true;
            // With no scroll bars the grid is moved only by code: RefreshUI scrolls it to the
            // bottom and ItemFocus steps it up or down.
            dg.ScrollBars = ScrollBars.None;
            dg.SuppressKeyPress = true;
            dg.IsIgnoreHalfRow = true;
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
            dg.TextQuality = TextRenderingHint.AntiAlias;
            // Set before any column is built, because the column fonts below, and the attachment
            // text size in SetCellItems (11 - 2 = 9), derive from this font.
            dg.Font = new Font("微软雅黑", 11);

            dg.BackgroundColor = Color.White;
            dg.ColumnHeadersVisible = true;
            dg.ColumnHeadersHeight = 25;
            dg.ColumnHeaderRowCount = 1;
            dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dg.ColumnHeadersDefaultCellStyle.Font = new Font(dg.Font.FontFamily, 10);
            dg.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(200, 0, 0, 0);
            dg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dg.CustomCellBorderVisible = true;
            dg.IsDrawCellOutBorder = false;

            dg.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;

            dg.HeaderHorizontalBorderColor = dg.HeaderVerticalBorderColor = dg.CellBorderColor = dg.GridColor = Color.FromArgb(210, 210, 210);
            dg.RowsDefaultCellStyle.ForeColor = dg.DefaultCellStyle.ForeColor = Color.FromArgb(40, 40, 40);
            dg.RowsDefaultCellStyle.SelectionForeColor = dg.DefaultCellStyle.SelectionForeColor = Color.FromArgb(40, 40, 40);
            dg.RowsDefaultCellStyle.SelectionBackColor = dg.DefaultCellStyle.SelectionBackColor = Color.FromArgb(40, 255, 195, 0);

            dg.MinRowHeight =dgRowHeight;
            dg.RowTemplate.Height =dgRowHeight;
            dg.ListViewItemParameters.Space = 0;
            // These property names must match members of the bound SaleItemData rows; the tree
            // view reads parent, children and collapsed state through them.
            dg.TreeConfig.ParentPropertyName = "Owner";
            dg.TreeConfig.ChildListName = "ChildItems";
            dg.TreeConfig.StatusPropertyName = "IsCollapsed";
            dg.TreeConfig.EcIconPropertyName = "RecNo";
            dg.TreeConfig.RowSpanPropertyName = "RecNo";
            dg.TreeConfig.CollapsedValue = false;
            dg.TreeConfig.ExpandedValue = true;
            dg.TreeConfig.Indent = 0;
            // These callbacks supply the text of the SaleAmount cells and of the rich-label parts
            // of the name column at paint time, instead of the bound values.
            dg.GetDefaultCellContentHandler = GetDefaultCellContent;
            dg.GetCellItemContentHandler = GetCellItemContent;
            #endregion

            DataGridViewTextBoxColumn col;
            DataGridViewRichLabelColumnEx colRich;

            #region 行
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "行";
            col.Name = "RecNo";
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col.Width = 45;
            col.MinimumWidth = 45;
            col.DefaultCellStyle.Font = new Font(dg.Font.FontFamily, 10);
            col.ValueType = typeof(string);
            col.DataPropertyName = "RecNo";
            col.ReadOnly = true;
            col.SetOffset(1, 0);
            col.SetEcIconOffset(-15, -2);
            dg.CrossColumns.Add(col);
            #endregion

            #region 名称
            colRich = new DataGridViewRichLabelColumnEx();
            colRich.HeaderText = "菜品";
            colRich.Name = "ItemName";
            colRich.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colRich.MinimumWidth = 100;
            colRich.CellPadding = new Padding(5, 0, 5, 2);
            colRich.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // An empty data property leaves the column unbound; each rich-label item below reads
            // its own value through its DisplayMember or through GetCellItemContent.
            colRich.DataPropertyName = "";
            colRich.ReadOnly = true;
            SetCellItems(colRich);
            dg.CrossColumns.Add(colRich);
            #endregion

            #region 销售数量
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "数量";
            col.Name = "SaleQuantity";
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.Width = 30;
            col.MinimumWidth = 3;
            col.ValueType = typeof(string);
            col.DataPropertyName = "SaleQuantity";
            col.ReadOnly = true;
            col.SetOffset(0, -2);
            dg.CrossColumns.Add(col);
            #endregion

            #region 销售金额
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "金额";
            col.Name = "SaleAmount";
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            col.Width = 65;
            col.MinimumWidth = 60;
            col.ValueType = typeof(string);
            col.DataPropertyName = "SaleAmount";
            // The "0.##" format drops trailing zeros, so 12.50 is shown as "12.5" and 12.00 as
            // "12".
            col.DefaultCellStyle.Format = "0.##";
            col.SetOffset(-3, -3);

            // The footer draws the pre-discount amount under the sale amount in red struck-through
            // text; GetCellFooterContent returns empty text when the price is unchanged.
            col.SetFooter(new CellFooterData()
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


            col.ReadOnly = true;
            dg.CrossColumns.Add(col);
            #endregion

            // Called last, once every column has been added to CrossColumns.
            dg.CreateStyleColumns();
        }

        /// <summary>
        /// Sums the four original amount components only when the original real amount differs from
        /// the sale real amount. For example, original 30, sale 25, original attachment 2 and no
        /// child amounts give "32"; equal amounts give "" and no footer.
        /// </summary>
        private string GetCellFooterContent(object _data, string _defaultText, object _cfg, DataGridViewCellPaintingEventArgs e)
        {
            SaleItemData item = _data as SaleItemData;
            if (item.OriginalRealAmount != item.SaleRealAmount)
            {
                return (item.OriginalRealAmount + item.OriginalAttcahAmount + item.OriginalChildAttcahAmount + item.OriginalChildddPriceAmount).ToString("0.##");
            }
            return "";
        }

        /// <summary>
        /// Adds three rich-label items to the name column: the item name, the attachment and memo
        /// line, and a round discount icon. Their Name values select the branch in
        /// GetCellItemContent.
        /// </summary>
        private void SetCellItems(DataGridViewRichLabelColumnEx _col)
        {
            RichLabelItem item = new RichLabelItem();

            item = new RichLabelItem();
            item.Name = "ItemName";
            item.Dock = ContentItemDockStyle.Fill;
            item.Quality = TextRenderingHint.AntiAlias;
            item.Font = new Font(dg.Font.FontFamily, 13f);
            item.ForeColor = Color.FromArgb(220, 0, 0, 0);
            // The dotted member is read from the row's ItemData; GetCellItemContent then returns
            // that default text and only adjusts the vertical offset.
            item.DisplayMember = "ItemData.ItemName";
            item.IsFillLine = true;
            item.OffsetY = 0;
            item.IsDefaultContent = false;
            _col.Items.Add(item);
            #region 做法信息

            // This item has no Name, so GetCellItemContent sends it to its default branch, which
            // builds the attachment summary and memo text.
            item = new RichLabelItem();
            item.Dock = ContentItemDockStyle.Left;
            item.LabelType = RichLabelType.FormatItem;
            item.Quality = TextRenderingHint.AntiAlias;
            item.Font = new Font(dg.Font.FontFamily, dg.Font.Size - 2);
            item.ForeColor = Color.Red;
            item.SelectedForeColor = Color.Red;
            item.DisplayMember = "AttachItems";

            item.IsFillLine = true;
            item.OffsetY = 0;
            item.IsDefaultContent = false;
            _col.Items.Add(item);
            #endregion

            #region  单品优惠标签
            // The name must stay "AdjustPriceReson" to match the case in GetCellItemContent that
            // asks SaleOrderTool for the discount icon text.
            item = new RichLabelItem();
            item.Name = "AdjustPriceReson";
            item.Dock = ContentItemDockStyle.Top;
            item.LabelType = RichLabelType.RoundIconText;
            item.Quality = TextRenderingHint.AntiAlias;
            item.Font = new Font(dg.Font.FontFamily, 10, FontStyle.Bold);
            item.BorderColor = item.SelectedBorderColor = Color.Red;
            item.Width = 17;
            item.Height = 17;
            item.Radius = 6;

            item.ForeColor = item.SelectedForeColor = Color.White;
            item.BackColor = item.SelectedBackColor = item.BackColor = Color.Red;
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
        /// For the SaleAmount column it returns the line subtotal. Other columns keep the value the
        /// grid supplied.
        /// </summary>
        private object GetDefaultCellContent(object _rowData, DataGridViewCellPaintingEventArgs _e, object _defaultValue)
        {
            SaleItemData rowData = _rowData as SaleItemData;
            DataGridViewColumn col = this.dg.Columns[_e.ColumnIndex];
            object value = _defaultValue;

            bool isExistsAttachInfo = rowData.AttachPropertyItemList == null || rowData.AttachPropertyItemList.Count == 0;
            switch (col.Name)
            {
                #region 加载不同列数据
                case "SaleAmount":      //销售小计=销售净额+做法金额+套餐附加价
                    // Adds the net amount, the attachment amount and the two child amounts. For
                    // example, 25 + 2 + 0 + 0.5 becomes "27.5".
                    value = (rowData.SaleRealAmount + rowData.AttachAmount + rowData.ChildAttachAmount + rowData.ChildddPriceAmount).ToString("0.##");
                    break;
                    #endregion
            }
            return value;
        }

        /// <summary>
        /// Returns the text for one rich-label item of a row, chosen by the item's Name, and moves
        /// the name item down when that row has no second line of attachment or memo text.
        /// </summary>
        private object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item, object _rowData, object _cellData, object _defaultData,
                      int _defaultRowCount, Rectangle _referBounds)
        {
            SaleItemData itemData = _rowData as SaleItemData;
            // A row counts as having a second line when it has attachment properties or a
            // non-empty memo.
            bool isExistsAttachInfo = itemData.AttachPropertyItemList != null && itemData.AttachPropertyItemList.Count > 0;
            isExistsAttachInfo = isExistsAttachInfo || !string.IsNullOrEmpty(itemData.Memo);

            string text = "";
            switch (_item.Name)
            {
                case "ProgressState":       //菜品操作状态
                    text = SaleOrderTool.GetItemProgressStateText(itemData.ProgressState);
                    _item.OffsetY = (!isExistsAttachInfo && _defaultRowCount == 1 ? 15 : 3);
                    break;
                case "ItemName":        //菜品名称及状态
                    text = _defaultData.ToString();
                    // When no second line exists and the default text fits on one row, the name is
                    // moved down 12 px within the 55 px row; otherwise it stays at the top.
                    _item.OffsetY = (!isExistsAttachInfo && _defaultRowCount == 1 ? 12 : 0);
                    break;
                case "AdjustPriceReson":    //单品优惠（折扣，折让，单品促销）
                    text = SaleOrderTool.SetDisocuntIcon(_item, itemData);
                    break;
                default:    //做法信息
                    // The memo is appended in parentheses, unless it is exactly "Premium". For
                    // example, summary "Spicy" with memo "No onion" gives "Spicy,(No onion)", and
                    // an empty summary gives "(No onion)".
                    text = SaleOrderTool.GetAttachPropertySummary(itemData.AttachPropertyItemList);
                    if (!string.IsNullOrEmpty(itemData.Memo) && itemData.Memo != "Premium")
                    {
                        if (string.IsNullOrEmpty(text))
                        {
                            text = "(" + itemData.Memo + ")";
                        }
                        else
                        {
                            text += ",(" + itemData.Memo + ")";
                        }

                    }
                    break;
            }
            return text;
        }

        /// <summary>
        /// 更新显示信息
        /// </summary>
        /// <param name="orderData"></param>
        public void RefreshUI(SaleOrderData orderData,bool ib_bool=false)
        {
            // Both start at zero, so a null order, or an order without an item list, shows 0.00 as
            // the receivable amount.
            decimal receivableAmount = 0;//应收金额
            decimal originalAmount = 0;//原始金额
            // The null path returns before touching the grid or the member labels, so those keep
            // whatever the last order put there.
            if (orderData == null)
            {
                lblSaleAmount.Text = receivableAmount.ToString("0.00");
                lblDiscount.Text = (originalAmount - receivableAmount).ToString("0.00");
                lblPay.Text = "";
                lblChange.Text = "";
                ucPicPlay.Visible = true;
                return;
            }
            else
            {
                // Passing true for ib_bool leaves the player's visibility unchanged, so an item
                // picture already on screen stays up.
                if (!ib_bool)
                {
                    ucPicPlay.Visible = true;
                }
                
            }
            // The grid is rebound and scrolled to the bottom even during the checkout pause, so
            // new items still appear; only the labels wait.
            this.dg.SetBindSource(orderData.ItemList);
            dg.ScrollRowIntoBottom(dg.Height);
            // During the pause only the newest order is kept; each call overwrites the one parked
            // before it.
            if (_delay)
            {
                _delayOrderData = orderData;
                return;
            }
            
            if (orderData != null && orderData.ItemList != null)
            {
                // Member details appear only when a member with a non-zero id is attached;
                // otherwise the labels revert to their bare captions.
                if (orderData.MemberInfo != null && orderData.MemberInfo.MemberId != 0)
                {
                    string memberInfoText = "会员:";
                    string amountInfoText = "余额:";
                    string consumeText = "";
                    string scoreStr = "可用积分:";
                    var shownScore = orderData.MemberInfo.RemainScore;

                    if (!string.IsNullOrEmpty(orderData.MemberInfo.MemberCode))
                    {
                        // The print-ticket settings decide whether the member code is shown in
                        // full here, so the screen follows the receipt setting.
                        PrintTicketProxy printTicketProxy = new PrintTicketProxy(null);
                        //根据开关控制是否隐藏会员号中间四位
                        if (printTicketProxy.ReceiptDetailModel.IsBillPrintMemberCode)
                        {
                            memberInfoText = "会员:" + orderData.MemberInfo.MemberCode + "  " + orderData.MemberInfo.MemberName;
                        }
                        else
                        {
                                memberInfoText = "会员:" + PrintTemplate.HideStr(orderData.MemberInfo.MemberCode) + "  " + orderData.MemberInfo.MemberName;
                        }
                    }

                    // A balance is shown only for stored-value member types, where IsSaving is the
                    // string "1"; other members keep the bare balance caption.
                    if (orderData.MemberInfo.MemberTypeData != null && orderData.MemberInfo.MemberTypeData.IsSaving == "1")
                    {
                        decimal remainAmount = orderData.MemberInfo.RemainAmount;
                        // A positive consume amount is taken off the balance, so the screen shows
                        // what is left after this sale. For example, 200 - 35 shows "165".
                        if (orderData.MemberInfo.ConsumeAmount > 0)
                        {
                            remainAmount = remainAmount - orderData.MemberInfo.ConsumeAmount;
                        }

                        amountInfoText = "余额：" + Math.Round(Convert.ToDecimal(remainAmount), 2).ToString("0.##");

                    }

                    if (orderData.MemberInfo.MemberTypeData != null && orderData.MemberInfo.CurrentConsumeInfoData != null && orderData.MemberInfo.CurrentConsumeInfoData.ConsumeScore != 0)
                    {
                        // This works on a local copy, so the order's own member data is left as it is.
                        shownScore = shownScore - orderData.MemberInfo.CurrentConsumeInfoData.ConsumeScore;
                        consumeText ="本次消费积分:" + orderData.MemberInfo.CurrentConsumeInfoData.ConsumeScore;
                    }

                    // Points earned by this sale are added only while the displayed score is above
                    // zero after this sale's spent points are removed; otherwise the caption shows
                    // no number.
                    if (orderData.MemberInfo.MemberTypeData != null && shownScore > 0)
                    {
                        int addScore = 0;
                        decimal remainscore;
                        //只有堂食时减去菜品金额
                        if (orderData.SaleType != OrderType.WaiMai)
                        {
                            int score = 0;
                            // ScoreCardinal is the amount of sale per point. A value of zero or
                            // less earns nothing, so addScore stays 0.
                            score = int.Parse(SQLiteSystemParmProxy.GetValue("ScoreCardinal", "0"));
                            if (score > 0)
                            {
                                string scorePayNotAdd = SQLiteSystemParmProxy.GetValue("IsScorePayingNoScoring", "N");
                                string isScorePaying = SQLiteSystemParmProxy.GetValue("IsAllowScorePaying", "N");
                                string isGiftActivityScore = SQLiteSystemParmProxy.GetValue("IsPromotionItemScoring", "Y"); //促销品积分

                                // Only when paying by points is allowed and marked as non-earning
                                // is the amount paid with the "SCO" pay mode removed from the
                                // earning base.
                                if (isScorePaying == "Y" && scorePayNotAdd == "Y")  //积分抵现金不算积分
                                {
                                    //已经选择积分交易
                                    PayItemData pay = orderData.PayList.Find(p => p.PayMode.PayModeCode == "SCO");

                                    decimal scorePayAmount = 0;
                                    if (pay != null)
                                    { scorePayAmount = pay.PayAmount; }

                                    // For example, sale 125 with 25 paid by points leaves a base
                                    // of 100.
                                    remainscore = orderData.SaleAmount - scorePayAmount;
                                }
                                else
                                {
                                    remainscore = orderData.SaleAmount;
                                }
                                
                                // Unless promotion items earn points, the subtotals of items with
                                // any of the listed discount types are taken off the base, using
                                // the same four-part sum as the SaleAmount column.
                                if (isGiftActivityScore != "Y") //不积分 菜品 折让 整单打折 单品打折
                                {
                                    decimal discountSaleAmount = 0;//参与积分打折总金额
                                    List<SaleItemData> itemList = orderData.ItemList.FindAll(p => p.DiscountType == DiscountType.WholeGift || p.DiscountType == DiscountType.WholeItemAmount
                                            || p.DiscountType == DiscountType.ItemGift || p.DiscountType == DiscountType.Gift || p.DiscountType == DiscountType.AmountDiscount
                                             || p.DiscountType == DiscountType.DiscountRate || p.DiscountType == DiscountType.OneItemDiscountRate || p.DiscountType == DiscountType.Item1withN);

                                    if (itemList != null)
                                    {
                                        foreach (SaleItemData item in itemList)
                                        {
                                            discountSaleAmount += item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount;
                                        }
                                    }

                                    remainscore -= discountSaleAmount;

                                }


                                // The cast truncates toward zero: a base of 100 with a cardinal of
                                // 10 earns 10 points, and a base of 99 earns 9.
                                addScore = (int)(remainscore / (decimal)score);
                            }
                        }

                        {
                            // The earned points are added to the shown score only for display; the
                            // member's RemainScore is not changed.
                            shownScore = shownScore + addScore;
                            scoreStr = "可用积分：" + shownScore;
                        }
                    }

                    lblMemberInfo.Text = string.Format("{0}      {1}", memberInfoText, amountInfoText);
                    lblMemberAmount.Text = string.Format("{0}      {1}", scoreStr, consumeText);
                }
                else
                {
                    lblMemberInfo.Text = "会员:";
                    lblMemberAmount.Text = "积分:";
                }

                // Receivable is what is still owed: sale 100 with 30 already paid shows "70.00".
                receivableAmount = orderData.SaleAmount - orderData.PayAmount;
                originalAmount = orderData.OriginalAmount;
            }
            lblSaleAmount.Text = receivableAmount.ToString("0.00");
            // The discount label shows the order's own DiscountAmount, not the difference from the
            // original amount.
            lblDiscount.Text = orderData.DiscountAmount.ToString("0.00");
            lblPay.Text = "";
            lblChange.Text = "";
        }

        /// <summary>
        /// 焦点行
        /// </summary>
        /// <param name="saleData"></param>
        /// <param name="RowIndex"></param>
        public void ItemFocus(SaleItemData saleData, int RowIndex)
        {
            // Each missing link in the picture chain ends the call before the picture queue or the
            // grid is touched.
            if (saleData == null) return;

            if (saleData.ItemData == null) return;

            if (saleData.ItemData.PictureData == null) return;

            if (saleData.ItemData.PictureData.FileName == null)
            {
                return;
            }
            if (string.IsNullOrWhiteSpace(saleData.ItemData.PictureData.FileName.ToString()))
            {
                return;
            }
            // Remote picture names are mapped to a local cache: a name ending in "/img/a.jpg"
            // becomes "a.jpg" under Uploads in the startup folder.
            if (string.IsNullOrEmpty(saleData.ItemData.PictureData.FileName) || saleData.ItemData.PictureData.FileName.Contains("http"))
            {
                string fileName = saleData.ItemData.PictureData.FileName;
                fileName = fileName.Substring(fileName.LastIndexOf("/") + 1);
                // The mapped path is written back into the item, so later calls for the same item
                // see a local path and skip this mapping.
                saleData.ItemData.PictureData.FileName = Application.StartupPath + "\\Uploads\\" + fileName;
                //菜品图片问题
                if (System.IO.File.Exists(saleData.ItemData.PictureData.FileName) == false)
                {
                    // A picture missing from the cache falls back to default.png, which
                    // picTimer_Tick treats as "show the playlist".
                    saleData.ItemData.PictureData.FileName = System.IO.Path.Combine(AppTool.GetRunPath(), @"Resources\ItemPictures", "default.png");
                }
            }

            string picpath = saleData.ItemData.PictureData.FileName.ToString();

            // Every focus adds a path; the timer only ever shows the last one, so quick focus
            // changes skip straight to the newest picture.
            picPath.Add(picpath);

            // The timer is started only when the first path is queued after a clear; InitFace and
            // CheckOut stop it and empty the list.
            if (picPath.Count == 1)
            {
                picTimer.Start();
            }

            // Out-of-range row indexes skip selection and scrolling but leave the picture queued.
            if ((this.dg.RowCount) > RowIndex && RowIndex >= 0)
            {
                if (dg.FirstVisibleRowIndex <= RowIndex && dg.GetLastVisibleRowIndex() >= RowIndex)
                {
                    //如果当前行可见，则设置选中行
                    this.dg.CurrentCell = this.dg[0, RowIndex];
                }
                else if (dg.FirstVisibleRowIndex > RowIndex)
                {
                    //表格向下滚动
                    do
                    {
                        // Steps up by the picture panel's height until the target row is at or
                        // below the first visible row; this branch does not select the row.
                        dg.SkipUp(this.panelItemPict.Height);
                    }
                    while (dg.FirstVisibleRowIndex > RowIndex);
                }
                else if (dg.GetLastVisibleRowIndex() < RowIndex)
                {
                    //表格向上滚动
                    int lastFirst;
                    do
                    {
                        lastFirst = dg.FirstVisibleRowIndex;
                        // Steps down by the same amount; the loop also stops when the first
                        // visible row stops changing, which means the grid cannot scroll any
                        // further.
                        dg.SkipDown(this.panelItemPict.Height);
                    }
                    while (dg.GetLastVisibleRowIndex() < RowIndex && dg.FirstVisibleRowIndex != lastFirst);
                }
            }
        }

        /// <summary>
        /// 现金付款时同步明细信息
        /// </summary>
        /// <param name="payMoney"></param>
        /// <param name="changeMoney"></param>
        public void CheckOut(decimal payMoney, decimal changeMoney)
        {
            // Starting the pause makes RefreshUI park orders instead of overwriting the paid and
            // change amounts set below.
            _delay = true;
            _delayOrderData = null;
            // Default decimal formatting is used here, so the scale the caller passes decides the
            // digits shown, unlike the fixed "0.00" totals.
            lblPay.Text = payMoney.ToString();
            lblChange.Text = changeMoney.ToString();
            ucPicPlay.Visible = true;
            picTimer.Stop();
            picPath.Clear();

            // Under the only-dishes model the totals panel is normally collapsed, so it is opened
            // to 420 px to show the payment.
            if (_doubleScreenProxy.Model == DoubleScreenModel.只有菜品)
            {
                splitContainer.SplitterDistance = splitContainer.Width - 420;
            }

            Task.Factory.StartNew(() =>
            {
                // NotOperateTime is in seconds: 5 gives a 5000 ms sleep on a pool thread, keeping
                // the UI responsive during the pause.
                Thread.Sleep((_doubleScreenProxy.NotOperateTime * 1000));
                // _delay is cleared before the UI work is queued, so a RefreshUI that runs in
                // between updates the labels directly.
                _delay = false;
                // Invoke marshals the layout change and the replay onto the form's thread, which
                // owns the controls.
                this.Invoke(new Action(() =>
                {
                    if (_doubleScreenProxy.Model == DoubleScreenModel.只有菜品)
                    {
                        splitContainer.SplitterDistance = splitContainer.Width - splitContainer.SplitterWidth;
                    }
                    else
                    {
                        splitContainer.SplitterDistance = splitContainer.Width - 420;
                    }
                    // Replays the last order parked during the pause. If none arrived, this is
                    // null, which resets the totals to 0.00.
                    RefreshUI(_delayOrderData);
                }));
            });

        }

        /// <summary>
        /// Queue of item picture paths filled by ItemFocus and read by picTimer_Tick; cleared only
        /// by InitFace and CheckOut.
        /// </summary>
        public List<string> picPath;
        /// <summary>
        /// Fires every 10 ms while running and shows only the newest queued picture.
        /// </summary>
        private void picTimer_Tick(object sender, EventArgs e)
        {
            if (picPath != null && picPath.Count > 0)
            {
                string newpicpath = picPath[picPath.Count - 1];
                //滚动时图片闪动
                if (panelItemPict.Tag != null && panelItemPict.Tag.ToString() == newpicpath.ToString())
                {
                    return;
                }

                // The timer is disabled while the picture loads, so a slow load is not re-entered
                // by the next tick.
                picTimer.Enabled = false;

                // The path is stored before loading, so a file that fails to load is not retried
                // on every tick.
                panelItemPict.Tag = newpicpath;

                // An empty path or the default picture brings the playlist back instead of showing
                // a placeholder image.
                if (string.IsNullOrEmpty(newpicpath) || newpicpath.Contains(@"\default."))
                {
                    ucPicPlay.Visible = true;
                }
                else
                {
                    ucPicPlay.Visible = false;
                    try
                    {
                        // The previous background is disposed only after the new one is assigned;
                        // if the load throws, the old image stays in place.
                        Image oldPict = panelItemPict.BackgroundImage;
                        panelItemPict.BackgroundImage = Image.FromFile(newpicpath);
                        if (oldPict != null) oldPict.Dispose();
                    }
                    catch
                    {
                        ucPicPlay.Visible = true;
                    }
                }
                // Re-enabled after both branches, including a failed load, so later focus changes
                // are still picked up.
                picTimer.Enabled = true;
            }

        }
    }
}
