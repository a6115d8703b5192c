/*
 * Shows sale orders in a read-only grid, with filters for checkout date, order source, payment
 * mode and sale type, and a search by order number or table number. OnLoad runs InitFace, which
 * sets up the pickers and combo boxes and then builds the grid columns in SetGridStyle. After
 * that, the Shown event and ReloadData call processor.SelectInit, and the search, reset and
 * date-range tab actions call processor.Select. Paging works through the shared m_pageResult: its
 * PageIndex is reset to 0 before a new query and moved by ScrollPage only when the grid really
 * scrolls. Cell formatting turns each bound SaleOrderData into display text and icons, using fonts
 * that are created on first use and disposed when the form is disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPos.Properties;
using Microsoft.WinControls;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.ListView;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.Buttons;
using Microsoft.WinControls.Default.TabHeader;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System.Linq.Expressions;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.Detail;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using System.Drawing.Text;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

using Evmetor.Client.WinApps.POS.SmartLog;





using Evmetor.Client.WinApps.POS.PrintDriver;


namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade
{
    public partial class FrmMain : FrmBaseChild
    {
        /// <summary>
        /// 分页数据据
        /// </summary>
        private PaginationResult<List<SaleOrderData>> m_pageResult = new PaginationResult<List<SaleOrderData>>();

        /// <summary>
        /// Created in the constructor with this form passed in; every query here (Select,
        /// SelectInit) goes through it.
        /// </summary>
        FrmMainProcessor processor = null;
        /// <summary>
        /// These four fonts are created lazily the first time a cell needs them and then reused for
        /// every later cell; the Disposed handler in the constructor frees whichever ones were
        /// created.
        /// </summary>
        private Font m_smallFont = null;
        private Font m_iconFont = null;
        private Font m_tipBoldFont = null;
        private Font m_tipRegularFont = null;

        public FrmMain()
        {
            // InitializeComponent must run first so the controls exist before the processor
            // receives this form.
            InitializeComponent();
            // This is a static setting, so it turns off cross-thread access checks for every
            // control in the process, not only this form.
            Control.CheckForIllegalCrossThreadCalls = false;
            this.processor = new FrmMainProcessor(this);
            // Each font is checked for null because a font is created only if a cell that needs it
            // was actually formatted.
            this.Disposed += (s, ev) =>
            {
                if (m_smallFont != null) m_smallFont.Dispose();
                if (m_iconFont != null) m_iconFont.Dispose();
                if (m_tipBoldFont != null) m_tipBoldFont.Dispose();
                if (m_tipRegularFont != null) m_tipRegularFont.Dispose();
            };
        }

        #region 属性
        /// <summary>
        /// 分页数据据
        /// </summary>
        public PaginationResult<List<SaleOrderData>> PageResult
        {
            // Returns the same object that ScrollPage and the button handlers change, so if the
            // setter replaces it, those later changes go to the new object.
            get { return m_pageResult; }
            set { m_pageResult = value; }
        }
        #endregion

        #region 重载方法
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // Runs before the Shown event, so the combo boxes and grid columns are set up before
            // FrmMain_Shown starts the first SelectInit.
            this.InitFace();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Up and Down scroll the grid by its own height, PageUp and PageDown go through
            // ScrollPage so PageIndex stays in step, and Enter starts a query only while the
            // search text box has focus.
            switch (e.KeyCode)
            {
                case Keys.Up:
                    dg.SkipUp(this.dg.Height);
                    break;
                case Keys.Down:
                    dg.SkipDown(this.dg.Height);
                    break;
                case Keys.PageUp:
                    this.ScrollPage("up");
                    break;
                case Keys.PageDown:
                    this.ScrollPage("down");
                    break;
                case Keys.Enter:
                    if (this.txtSeachContent.TextBox.Focused)
                    {
                        processor.Select();
                    }
                    break;

                default: break;
            }
            // Runs after every key, including keys not handled above, so the paging buttons always
            // match the grid's current visible range.
            this.SetEnabled();
        }
        #endregion

        #region 表格事件

        private void dg_buttonClick(System.Windows.Forms.DataGridViewCell _cell, System.Windows.Forms.Button _button, int _lastCurrentIndex)
        {
            // Only "detail" is handled; it is also the only action string SetCellItems creates for
            // the operations column.
            string t = _button.Name;
            switch (t)
            {
                case "detail":
                    this.ShowDetail();
                    break;
                default:
                    break;
            }

        }

        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells (index -1) and rows with no bound SaleOrderData are left to default
            // formatting.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            DataGridViewColumn column = this.dg.Columns[e.ColumnIndex];
            DataGridViewCell cell = this.dg.Rows[e.RowIndex].Cells[e.ColumnIndex];
            SaleOrderData row = dg.Rows[e.RowIndex].DataBoundItem as SaleOrderData;
            if (row == null) return;

            string columnName = column.Name;
            // The case labels must match the column Name values set in SetGridStyle, not the
            // header text; renaming a column there without changing it here stops its formatting.
            switch (columnName)
            {
                case "RowNo":
                    // The row number is 1-based, so the first row (index 0) shows 1.
                    e.Value = e.RowIndex + 1;
                    SetCellIcon("RowNo", cell, row);
                    break;
                case "OrderNo":
                    SetCellIcon("OrderNo", cell, row);
                    break;
                case "FromType":
                    // When the source type gives no text, the order number prefix decides: "MB…"
                    // shows 扫码点餐, "TF…" shows 正餐, and anything else, including a null order
                    // number, shows 快餐.
                    e.Value = SaleOrderTool.GetFromTypeText(row.FromType);
                    if (string.IsNullOrEmpty(e.Value.ToString()))
                    {
                        if (row.OrderNo != null && row.OrderNo.StartsWith("MB"))
                        {
                            e.Value = "扫码点餐";
                        }
                        else if (row.OrderNo != null && row.OrderNo.StartsWith("TF"))
                        {
                            e.Value = "正餐";
                        }

                        else
                        {
                            e.Value = "快餐";
                        }
                    }
                    break;
                case "SaleType":
                    //由于通过单据来源更改，故需使用订单类型进行判断，异常退货单的机制是更改源单，而不是生成redeem单
                    e.Value = SaleOrderTool.GetOrderTypeName(row.SaleType);
                    break;
                case "PayModeList":
                    string payMode = string.Empty;
                    // Only payments whose action is Collect are listed. Their names are joined
                    // with ';', the trailing ';' is then removed, and the result is cut to 20
                    // characters plus "…" and wrapped after 10 characters.
                    foreach (var _payMent in row.PayList)
                    {
                        if (_payMent.PayAction == PayAction.Collect)
                        {
                            payMode += _payMent.PayMode.PayModeName + ";";
                        }
                    }
                    if (payMode.IndexOf(';') > 0)
                    {
                        payMode = payMode.Substring(0, payMode.LastIndexOf(';'));
                    }

                    if (payMode.Length > 20)
                    {
                        payMode = payMode.Substring(0, 20) + "…";
                    }

                    // Example: Collect entries "Cash" and "WeChat" give "Cash;WeChat;", then
                    // "Cash;WeChat" (11 characters), which becomes "Cash;WeCha\r\nt" shown in the
                    // smaller size-10 font.
                    if (payMode.Length > 10)
                    {
                        payMode = payMode.Substring(0, 10) + "\r\n" + payMode.Substring(10);
                        // The small font takes its family name from the first cell that needs it
                        // and is then reused for all later cells.
                        e.CellStyle.Font = m_smallFont ?? (m_smallFont = new Font(e.CellStyle.Font.Name, 10));//缩小字体
                    }
                    e.Value = payMode;
                    break;
                case "BillDate":
                    if (!string.IsNullOrEmpty(row.BillDate))
                    {
                        // The bill date string is parsed and shown to the minute, so seconds are
                        // dropped; an empty or null date is left as it is.
                        e.Value = DateTime.Parse(row.BillDate).ToString("yyyy-MM-dd HH:mm");
                    }
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region 按钮事件

        private void buttons_click(object sender, EventArgs e)
        {
            //记录日志
            //操作[界面名称]操作了[按钮名称]：具体数据
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", ".Modules.Trade.FrmMain", (sender as Control).Name, (sender as Control).Text), GLogEnum.Info);
           
            ButtonEx wsButton = sender as ButtonEx;
            if (wsButton == null) return;
            string n = wsButton.Name;
            switch (n)
            {
                case "btnReset":
                    // Reset and Search both go back to the first page before querying, so a new
                    // filter never starts on a later page.
                    this.m_pageResult.PageIndex = 0;
                    this.ResetFilter();
                    break;
                case "btnSearch":
                    this.m_pageResult.PageIndex = 0;
                    processor.Select();
                    break;
                case "btnPageUp":
                    this.ScrollPage("up");
                    break;
                case "btnPageDown":
                    this.ScrollPage("down");
                    break;
                default:
                    break;
            }
        }

        private void lblbuttons_click(object sender, EventArgs e)
        {
            //记录日志
            //操作[界面名称]操作了[按钮名称]：具体数据
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", ".Modules.Trade.FrmMain", (sender as Control).Name, (sender as Control).Text), GLogEnum.Info);
            // Handles plain Label controls used as buttons, which the ButtonEx handler above would
            // ignore.
            string n = (sender as Control).Name;
            switch (n)
            {
                case "btnCleanTextBox":
                    this.ClearSearchText();
                    break;
                default:
                    break;
            }
        }

        private void dtp_itemClick(object sender, EventArgs e)
        {
            TabHeaderBar item = sender as TabHeaderBar;
            if (item == null) return;
            string n = item.Name;
            // Each tab sets both pickers from the current time and then queries again. The time
            // part stays as the current time; the designer formats display the two pickers as
            // 00:00:00 and 23:59:59.
            switch (n)
            {
                case "today":
                    // Any unknown tab name falls through to the same range as "today".
                    this.dtpFrom.Value = DateTime.Now;
                    this.dtpTo.Value = DateTime.Now;
                    break;
                case "lastday":
                    this.dtpFrom.Value = DateTime.Now.AddDays(-1);
                    this.dtpTo.Value = DateTime.Now.AddDays(-1);
                    break;
                case "nearWeek":
                    this.dtpFrom.Value = DateTime.Now.AddDays(-7);
                    this.dtpTo.Value = DateTime.Now;
                    break;
                default:
                    this.dtpFrom.Value = DateTime.Now;
                    this.dtpTo.Value = DateTime.Now;
                    break;
            }
            processor.Select();
        }

        private void wsSearch_textChanged(object sender, object _data)
        {
            // The clear button appears only while the search box holds text.
            if (string.IsNullOrEmpty(this.txtSeachContent.TextBox.Text))
            {
                this.btnCleanTextBox.Visible = false;
            }
            else
            {
                this.btnCleanTextBox.Visible = true;
            }
        } 
        #endregion

        public override void ReloadData()
        {
            // Runs the same initial query as the Shown event, so another module can refresh this
            // page.
            processor.SelectInit();
        }

        #region 私有方法
        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitFace()
        {
            this.dtpFrom.InitFace();
            this.dtpTo.InitFace();
            // Both pickers start at the current time, matching tab 0 ("today") selected next.
            this.dtpFrom.Value = DateTime.Now;
            this.dtpTo.Value = DateTime.Now;
            this.dtpRange.SetCurrentItem(0, false);
            // Turns off the search button built into the search box.
            this.txtSeachContent.button.Enabled = false;

            // Items bound to cmbSource and cmbOrderType must expose Text and Value properties, and
            // items bound to cmbPayMode must expose PayModeName and PayModeId; DropDownList stops
            // free text being typed into any of them.
            this.cmbSource.comboBox.DisplayMember = "Text";
            this.cmbSource.comboBox.ValueMember = "Value";
            this.cmbSource.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;

            this.cmbPayMode.comboBox.DisplayMember = "PayModeName";
            this.cmbPayMode.comboBox.ValueMember = "PayModeId";
            this.cmbPayMode.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;

            this.cmbOrderType.comboBox.DisplayMember = "Text";
            this.cmbOrderType.comboBox.ValueMember = "Value";
            this.cmbOrderType.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;

            this.cmbSeachType.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            // A fixed list, so index 0 is 按订单号 (by order number) and index 1 is 按桌牌号 (by table
            // number).
            this.cmbSeachType.comboBox.DataSource = new List<string>() { "按订单号", "按桌牌号" };

            this.txtSeachContent.TextBox.IsShowZero = true;
            this.txtSeachContent.TextBox.InputPrompt = "请输入订单号或桌牌号";
            this.SetGridStyle();

        }

        /// <summary>
        /// 设置表格样式
        /// </summary>
        private void SetGridStyle()
        {
            int baseRowHeight = 50;
            var grid = this.dg;
            //解绑数据
            grid.Columns.Clear();
            grid.CrossColumns.Clear();
            grid.ViewMode = GridViewMode.CrossColumn;
            // Virtual mode with scrollbars hidden: users move through rows only with SkipUp,
            // SkipDown, FixPageUp and FixPageDown, driven by keys and the page buttons.
            grid.VirtualMode = true;
            grid.ScrollBars = ScrollBars.None;
            //表格
            grid.SuppressKeyPress = false;
            grid.ReadOnly = true;//只读
            // Together with the fixed 50-pixel rows set below, this keeps the visible rows whole,
            // which SetEnabled relies on when it compares visible row indexes.
            grid.IsIgnoreHalfRow = true;
            grid.RowHeadersVisible = false;
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = false;//增加新行
            grid.AllowUserToResizeRows = false;//允许拖动改变行高
            grid.AllowUserToResizeColumns = false;//允许拖动改变列宽度
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.MultiSelect = false;
            grid.HideSelection = false;//失去焦点文本显示选中颜色
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.TextQuality = TextRenderingHint.AntiAlias;
            //行高与列头高
            grid.Font = new Font("微软雅黑", 11);
            grid.BackgroundColor = Color.White;
            grid.CurrentRowOffsetHeight = 0;
            grid.ColumnHeadersVisible = true;
            grid.ColumnHeadersHeight = 45;
            grid.ColumnHeaderRowCount = 1;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.ColumnHeadersDefaultCellStyle.Font = new Font(grid.Font.FontFamily, 11);
            grid.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(40, 40, 40);
            grid.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(238, 238, 238);
            grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;

            grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            grid.CustomCellBorderVisible = true;
            grid.IsDrawCellOutBorder = false;
            // Draws only horizontal row borders, as dashed lines (2 pixels on, 2 off).
            grid.CellBorderPattern = new float[] { 2, 2 };
            grid.CellBorderIndent = 0;
            grid.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            //内容颜色
            grid.CellBorderColor = grid.HeaderHorizontalBorderColor = grid.HeaderVerticalBorderColor = grid.GridColor = Color.Silver;
            grid.RowsDefaultCellStyle.ForeColor = grid.DefaultCellStyle.ForeColor = Color.FromArgb(40, 40, 40);
            grid.RowsDefaultCellStyle.SelectionBackColor = grid.DefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 252, 225);
            //行高
            grid.MinRowHeight = baseRowHeight;
            grid.RowTemplate.Height = baseRowHeight;

            grid.ListViewItemParameters.Space = 0;
            // Connects the operations column's clickable items to dg_buttonClick and its item text
            // to GetCellItemContent.
            grid.BeforeButtonClick = new CellButtonClickHandler(this.dg_buttonClick);
            grid.GetCellItemContentHandler = new GetCellItemContentHandler(this.GetCellItemContent);

            // Columns are added in display order: row number, order number, table number, source,
            // bill time, payments, amount, operations. Each Name is the key dg_cellFormatting
            // switches on.
            DataGridViewTextBoxColumn rowNo = new DataGridViewTextBoxColumn();
            rowNo.HeaderText = "序号";
            rowNo.Name = "RowNo";
            rowNo.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            rowNo.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            rowNo.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowNo.MinimumWidth = 50;
            rowNo.ValueType = typeof(string);
            rowNo.DataPropertyName = "RowNo";
            rowNo.DefaultCellStyle.Format = "";
            rowNo.ReadOnly = true;
            DataGridViewColumnExtension.SetIconOffset(rowNo, 0, 0);//下标
            grid.CrossColumns.Add(rowNo);

            DataGridViewTextBoxColumn orderNo = new DataGridViewTextBoxColumn();
            // The leading spaces move the header text right, past the icon drawn at the start of
            // each order number cell.
            orderNo.HeaderText = "          订单号";
            orderNo.Name = "OrderNo";
            orderNo.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            orderNo.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            orderNo.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            orderNo.MinimumWidth = 250;
            orderNo.ValueType = typeof(string);
            orderNo.DataPropertyName = "OrderNo";
            orderNo.DefaultCellStyle.Format = "";
            orderNo.ReadOnly = true;
            DataGridViewColumnExtension.SetOffset(orderNo, 0, 0);//下标
            grid.CrossColumns.Add(orderNo);

            DataGridViewTextBoxColumn deskCard = new DataGridViewTextBoxColumn();
            deskCard.HeaderText = "桌牌号";
            deskCard.Name = "CardNo";
            deskCard.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            deskCard.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            deskCard.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            deskCard.MinimumWidth = 80;
            deskCard.ValueType = typeof(string);
            deskCard.DataPropertyName = "CardNo";
            deskCard.DefaultCellStyle.Format = "";
            deskCard.ReadOnly = true;
            DataGridViewColumnExtension.SetOffset(deskCard, 5, 0);//下标
            grid.CrossColumns.Add(deskCard);

            DataGridViewTextBoxColumn fromType = new DataGridViewTextBoxColumn();
            fromType.HeaderText = "来源";
            fromType.Name = "FromType";
            fromType.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            fromType.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            fromType.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            fromType.MinimumWidth = 80;
            fromType.ValueType = typeof(string);
            fromType.DataPropertyName = "FromType";
            fromType.DefaultCellStyle.Format = "";
            fromType.ReadOnly = true;
            DataGridViewColumnExtension.SetOffset(fromType, 5, 0);//下标
            grid.CrossColumns.Add(fromType);

            DataGridViewTextBoxColumn saleTime = new DataGridViewTextBoxColumn();
            saleTime.HeaderText = "结帐时间";
            saleTime.Name = "BillDate";
            saleTime.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            saleTime.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            saleTime.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            saleTime.MinimumWidth = 160;
            saleTime.ValueType = typeof(string);
            saleTime.DataPropertyName = "BillDate";
            saleTime.DefaultCellStyle.Format = "";
            saleTime.ReadOnly = true;
            grid.CrossColumns.Add(saleTime);

            DataGridViewTextBoxColumn collects = new DataGridViewTextBoxColumn();
            collects.HeaderText = "支付方式";
            collects.Name = "PayModeList";
            // Autosize is off here so the column stays at its minimum width, and longer payment
            // text wraps inside it, as dg_cellFormatting arranges.
            collects.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            collects.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            collects.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            collects.MinimumWidth = 165;
            collects.ValueType = typeof(string);
            collects.DataPropertyName = "PayModeList";
            collects.DefaultCellStyle.Format = "";
            collects.ReadOnly = true;
            grid.CrossColumns.Add(collects);

            DataGridViewTextBoxColumn appTotalAmount = new DataGridViewTextBoxColumn();
            appTotalAmount.HeaderText = " 单据金额";
            appTotalAmount.Name = "SaleAmount";
            appTotalAmount.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            appTotalAmount.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            appTotalAmount.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            appTotalAmount.MinimumWidth = 90;
            appTotalAmount.ValueType = typeof(string);
            appTotalAmount.DataPropertyName = "SaleAmount";
            // If the bound value is numeric, "0.##" drops trailing zeros: 12.50 shows as 12.5 and
            // 12.00 as 12.
            appTotalAmount.DefaultCellStyle.Format = "0.##";
            appTotalAmount.ReadOnly = true;
            DataGridViewColumnExtension.SetOffset(appTotalAmount, -15, 0);//下标
            grid.CrossColumns.Add(appTotalAmount);

            DataGridViewRichLabelColumnEx btns = new DataGridViewRichLabelColumnEx();
            btns.HeaderText = "  操作";
            btns.Name = "ItemName";
            // Fill makes this last column take whatever width is left; its minimum is
            // baseRowHeight - 10 = 40 pixels.
            btns.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            btns.MinimumWidth = baseRowHeight - 10;
            btns.CellPadding = new Padding(0, 0, 0, 2);
            //header
            btns.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            btns.DataPropertyName = "";
            btns.ReadOnly = true;
            this.SetCellItems(btns);
            grid.CrossColumns.Add(btns);

            // Called only after all cross columns have been added, so every column is included.
            grid.CreateStyleColumns();
        }

        private void SetCellItems(DataGridViewRichLabelColumnEx _col)
        {
            // Adds a single clickable word item 查看 (view), whose action is "detail".
            RichLabelItem detail = this.CreateCellButtonItem("detail", "查看", 0);
            _col.Items.Add(detail);
        }

        private RichLabelItem CreateCellButtonItem(string _action, string _text, int _index)
        {
            // Every item gets the Name "buttons", which GetCellItemContent checks, while the
            // Action carries the specific command. The 5-pixel click offsets and IsHotArea make
            // the area around the word clickable.
            RichLabelItem btn = new RichLabelItem()
            {
                Name = "buttons",
                Action = _action,
                Dock = ContentItemDockStyle.Left,
                LabelType = RichLabelType.Word,
                MouseOverForeColor = Color.FromArgb(255, 100, 89),
                ForeColor = Color.FromArgb(255, 100, 89),
                ParentColor = Color.White,
                BackColor = Color.White,
                SelectedForeColor = Color.FromArgb(255, 100, 89),
                DisplayMember = "",
                Font = new Font("微软雅黑", 12, FontStyle.Bold),
                Text = _text,
                Width = 50,
                Height = 35,
                OffsetX = 0,
                OffsetY = 9,
                TextHorizontalAlign = TextHorizontalAlign.Center,
                IsFillLine = false,
                ClickOffsetX = 5,
                ClickOffsetY = 5,
                IsDefaultContent = false,
                IsHotArea = true,
            };
            return btn;
        }

        private object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item, object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
        {
            // Items named "buttons" show their own Text, and any other item shows an empty string.
            string content = "";
            string name = _item.Name;
            switch (name)
            {
                case "buttons":
                    content = _item.Text;
                    break;
            }
            return content;
        }

        private void SetCellIcon(string _colName, DataGridViewCell _cell, SaleOrderData _data)
        {
            // The bold icon font is shared by every order number cell and created only once.
            var font = m_iconFont ?? (m_iconFont = new Font("微软雅黑", 12, FontStyle.Bold));
            Image img = null;
            switch (_colName)
            {
                case "RowNo":
                    RichLabelItem item = new RichLabelItem();
                    item.BorderWidth = 1;
                    item.Quality = TextRenderingHint.AntiAlias;
                    item.TextHorizontalAlign = TextHorizontalAlign.Center;
                    item.TextVerticalAlign = TextVerticalAlign.Center;
                    item.Width = 40;
                    item.Height = 20;
                    item.TextOffsetX = 0;
                    item.TextOffsetY = -1;
                    item.Radius = 8;
                    // The row number cell gets a 40×20 rounded tag: orange with bold "未传" (not
                    // uploaded) when UploadStatus is NoUpload, and grey with regular "已传"
                    // (uploaded) for any other status.
                    if (_data.UploadStatus == UploadState.NoUpload)
                    {
                        item.Font = m_tipBoldFont ?? (m_tipBoldFont = new Font(this.dg.Font.FontFamily, 10, FontStyle.Bold));
                        item.BorderColor = Color.FromArgb(255, 102, 0);
                        item.ForeColor = Color.White;
                        item.BackColor = Color.FromArgb(255, 102, 0);
                        item.Text = "未传";
                    }
                    else
                    {
                        item.Font = m_tipRegularFont ?? (m_tipRegularFont = new Font(this.dg.Font.FontFamily, 10, FontStyle.Regular));
                        item.BorderColor = Color.Silver;
                        item.ForeColor = Color.Gray;
                        item.BackColor = Color.FromArgb(225, 225, 225);
                        item.Text = "已传";
                    }
                    img = IconProvider.GetRichTip(item, false);
                    break;
                case "OrderNo":
                    if (this.IsExistReturnItem(_data))
                    {
                        // Orders that count as returns get a red circle marked 退 (return).
                        img = IconProvider.GetCircleTip(15, 2, Color.Red, Color.Red, Color.White, font, "退", false, 0, 0);
                    }
                    else
                    {
                        // Other orders get a circle of the same size that is fully transparent, so
                        // every order number cell carries an icon of the same size.
                        img = IconProvider.GetCircleTip(15, 2, Color.Transparent, Color.Transparent, Color.Transparent, font, " ", false, 0, 0);
                    }
                    break;
                default:
                    break;
            }
            // Columns other than RowNo and OrderNo end up with a null image.
            _cell.SetIcon(img);
        }

        /// <summary>
        /// 查看订单详情
        /// </summary>
        private void ShowDetail()
        {
            // Opens the detail form for the grid's current row, with this form as its owner.
            var detail = new FrmDetail
            {
                Owner = this,
                SaleData = dg.CurrentRow.DataBoundItem as SaleOrderData
            };
            SysUIAssistor.ShowMaskFlatDialog(detail, false, null, false);
        }

        /// <summary>
        /// 重置条件
        /// </summary>
        private void ResetFilter()
        {
            // Each combo box must already hold at least one item, because setting SelectedIndex to
            // 0 on an empty combo box throws.
            this.cmbSource.comboBox.SelectedIndex = 0;
            this.cmbPayMode.comboBox.SelectedIndex = 0;
            this.cmbOrderType.comboBox.SelectedIndex = 0;
            this.dtpFrom.Value = DateTime.Now;
            this.dtpTo.Value = DateTime.Now;
            this.dtpRange.SetCurrentItem(0, false);
            this.txtSeachContent.Text = "";
            // Queries once, after all filters are reset; callers set PageIndex to 0 before calling
            // this.
            processor.Select();
        }

        /// <summary>
        /// 翻页
        /// </summary>
        /// <param name="_action"></param>
        private void ScrollPage(string _action)
        {
            var pr = m_pageResult;
            switch (_action)
            {
                case "up":
                    // PageIndex moves only when the grid reports that it really paged, so it
                    // cannot go past the first or last page the grid holds.
                    if (dg.FixPageUp(pr.PageSize))
                    {
                        pr.PageIndex--;
                    }
                    break;
                case "down":
                    if (dg.FixPageDown(pr.PageSize))
                    {
                        pr.PageIndex++;
                    }
                    break;
            }
            SetEnabled();
            // Puts focus back on the grid after a button click, so key navigation continues from
            // the grid.
            dg.Focus();
        }

        /// <summary>
        /// Example: with 30 rows, rows 0 to 9 visible gives Up disabled and Down enabled, and rows
        /// 20 to 29 visible gives Up enabled and Down disabled (29 is not less than 29).
        /// </summary>
        public void SetEnabled()
        {
            //可视范围起始索引大于零时可向上翻页
            this.btnPageUp.Enabled = dg.FirstVisibleRowIndex > 0;
            //可视范围最后行的索引小于最大索引时可向下翻页
            this.btnPageDown.Enabled = (dg.EndVisibleRowIndex < dg.Rows.Count - 1);
        }

        /// <summary>
        /// 单据是否存在退货明细
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        private bool IsExistReturnItem(SaleOrderData _saleOrderData)
        {
            // A null order, or an order whose ItemList is null, counts as not returned even if its
            // type is ReturnOrder.
            if (_saleOrderData == null || _saleOrderData.ItemList == null)
            {
                return false;
            }
            //退单
            if (_saleOrderData.SaleType == OrderType.ReturnOrder)
            {
                return true;
            }
            //单据状态为异常退货单
            if (_saleOrderData.SaleStatus == "1")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 清空关键字
        /// </summary>
        public void ClearSearchText()
        {
            // Empties the inner text box and puts focus back in the search box so a new keyword
            // can be typed straight away.
            this.txtSeachContent.TextBox.Text = "";
            this.txtSeachContent.Focus();
        }

        #endregion


        private void FrmMain_Shown(object sender, EventArgs e)
        {
            // Starts the first load only after the form is shown, by which time OnLoad has already
            // set up the grid and filters.
            this.processor.SelectInit();
        }

    }
}
