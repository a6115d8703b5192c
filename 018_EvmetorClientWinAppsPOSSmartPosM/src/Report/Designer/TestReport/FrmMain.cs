/*
 * Order-list screen: the user filters sale orders by checkout date, source, pay mode, sale type
 * and order number, and the matching SaleOrderData rows appear in a paged, read-only grid. Loading
 * is left to FrmMainProcessor, which is handed the form when it is built. OnLoad and ReloadData
 * queue its SelectInit through UIAssistor.AsyncCall, while Enter in the order-number box, Search
 * and Reset call its Select directly. The shared PaginationResult holds the page index that paging
 * moves and that Search and Reset set back to zero. dg_cellFormatting turns each bound row into
 * display text and icons, and the row's button opens FrmDetail for the current row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

using Microsoft.Common;
using Microsoft.WinControls;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.Buttons;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.ListView;
using Microsoft.WinControls.Default.SelectControl;
using Microsoft.WinControls.Default.TabHeader;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.Detail;
using Evmetor.Client.WinApps.POS.SysBase.Com;


namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Designer.TestReport
{
    /// <summary>
    /// Screen class built on FrmSetBase. It overrides ReloadData so callers of the base type can
    /// trigger a fresh SelectInit.
    /// </summary>
    public class FrmMain : Modules.Report.Common.FrmSetBase
    {
        /// <summary>
        /// Paging state shared with the processor through PageResult. ScrollPage steps PageIndex by
        /// one, and the Search and Reset buttons set it back to 0 before querying.
        /// </summary>
        private PaginationResult<List<SaleOrderData>> m_pageResult = new PaginationResult<List<SaleOrderData>>();
        private FrmMainProcessor processor;
        /// <summary>
        /// Font cache for long pay-mode cells. It is created on the first cell that needs wrapping,
        /// reused for every later cell, and released in Dispose.
        /// </summary>
        private Font m_payModeFont;
        /// <summary>
        /// Font caches for SetCellIcon: bold for icon text, then bold and regular for the upload
        /// badges. Each is built on first use so formatting does not allocate a font per cell, and
        /// each is disposed with the form.
        /// </summary>
        private Font m_iconFont;
        private Font m_tipBoldFont;
        private Font m_tipRegularFont;

        public FrmMain()
        {
            InitializeComponent();
            // This is a static switch, so it turns off the cross-thread control-access check for
            // every control in the process, not just this form.
            Control.CheckForIllegalCrossThreadCalls = false;
            // The processor is created after InitializeComponent and gets this form. The public
            // control fields and PageResult are the members it can reach.
            processor = new FrmMainProcessor(this);
        }

        public PaginationResult<List<SaleOrderData>> PageResult
        {
            get { return m_pageResult; }
            set { m_pageResult = value; }
        }


        /// <summary>
        /// 加载时初始化界面
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // InitFace runs first so the grid columns and combo bindings exist before the queued
            // SelectInit fills them.
            InitFace();
            UIAssistor.AsyncCall(processor, "SelectInit", null, 250);
        }

        #region override method
        /// <summary>
        /// 处理回车
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Up and Down move the grid by one grid height. PageUp and PageDown go through
            // ScrollPage so PageIndex follows the grid. Enter searches only while the order-number
            // text box has focus.
            switch (e.KeyCode)
            {
                case Keys.Up: // 往前跳
                    this.dg.SkipUp(this.dg.Height); break;
                case Keys.Down: // 跳到下一个
                    this.dg.SkipDown(this.dg.Height); break;
                case Keys.PageUp:  // 上一页
                    ScrollPage("up"); break;
                case Keys.PageDown: // 下一页
                    ScrollPage("down"); break;
                case Keys.Enter:
                    if (this.txtOrderNo.TextBox.Focused)
                    {
                        processor.Select();
                    }
                    break;
            }
            // Runs after every key, handled or not, so the paging buttons always match the grid's
            // current position.
            SetEnabled();
        }
        #endregion

        #region 事件处理
        /// <summary>
        /// Grid button callback registered as BeforeButtonClick in SetGridStyle. It opens the
        /// detail dialog when the clicked button's Name is "detail", which is the action given to
        /// the only item in SetCellItems.
        /// </summary>
        private void dg_buttonClick(DataGridViewCell _cell, Button _button, int _lastCurrentIndex)
        {
            string action = _button.Name;
            switch (action)
            {
                case "detail": this.ShowDetail(); break;
            }
        }

        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // A negative row or column index means a header cell, which has no bound order to
            // format.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return; //标题栏返回

            DataGridViewColumn _col = dg.Columns[e.ColumnIndex];
            DataGridViewCell _cell = dg.Rows[e.RowIndex].Cells[e.ColumnIndex];

            // Rows not bound to a SaleOrderData are left with their raw value.
            SaleOrderData _saleOrderData = dg.Rows[e.RowIndex].DataBoundItem as SaleOrderData;
            if (_saleOrderData == null)
                return;

            switch (_col.Name)
            {
                case "RowNo":
                    // Numbers come from the grid row index, so the first grid row shows 1,
                    // whatever the page.
                    e.Value = e.RowIndex + 1;
                    SetCellIcon("RowNo", _cell, _saleOrderData);
                    break;
                case "OrderNo":
                    SetCellIcon("OrderNo", _cell, _saleOrderData);
                    break;
                case "FromType":
                    e.Value = SaleOrderTool.GetFromTypeText(_saleOrderData.FromType);
                    // When the lookup gives empty text, the label is chosen from the order-number
                    // prefix. "MB" gives the scan-to-order label, "TF" the dine-in label, and
                    // anything else, including a null number, the fast-food label.
                    if (!(e.Value.ToString().Length > 0))
                    {
                        if (_saleOrderData.OrderNo != null && (_saleOrderData.OrderNo.StartsWith("MB")))
                        {
                            e.Value = "扫码点餐";
                        }
                        else if (_saleOrderData.OrderNo != null && (_saleOrderData.OrderNo.StartsWith("TF")))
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
                    e.Value = SaleOrderTool.GetOrderTypeName(_saleOrderData.SaleType);
                    break;
                case "PayModeList":
                    string _payMode = string.Empty;
                    // Only entries whose PayAction is Pay are listed. Each name is followed by
                    // ';'.
                    foreach (PayItemData item in _saleOrderData.PayList)
                    {
                        if (item.PayAction == PayAction.Pay)
                        {
                            _payMode += item.PayMode.PayModeName + ";";
                        }
                    }
                    // Drops the trailing separator. For example, "Cash;Card;" becomes "Cash;Card".
                    if (_payMode.IndexOf(';') > 0)
                    {
                        _payMode = _payMode.Substring(0, _payMode.LastIndexOf(';'));
                    }

                    // Caps the text at 20 characters plus an ellipsis. A 25-character list becomes
                    // its first 20 characters plus "…", 21 characters in all.
                    if (_payMode.Length > 20)
                    {
                        _payMode = _payMode.Substring(0, 20) + "…";
                    }

                    // Text over 10 characters is broken after the tenth character and drawn in the
                    // smaller cached font. The 21-character example becomes 10 characters, a line
                    // break, then the remaining 11.
                    if (_payMode.Length > 10)
                    {
                        _payMode = _payMode.Substring(0, 10) + "\r\n" + _payMode.Substring(10);
                        if (m_payModeFont == null)
                            m_payModeFont = new Font(e.CellStyle.Font.Name, 10);
                        e.CellStyle.Font = m_payModeFont;
                    }
                    e.Value = _payMode;
                    break;
                case "BillDate":
                    // Empty or null dates keep their raw value. Others are parsed with the current
                    // culture and shown as year-month-day hour:minute, dropping the seconds.
                    if (!string.IsNullOrEmpty(_saleOrderData.BillDate))
                    {
                        e.Value = DateTime.Parse(_saleOrderData.BillDate).ToString("yyyy-MM-dd HH:mm");
                    }
                    break;
            }
        }


        /// <summary>
        /// Shared Click handler for the Search, Reset and both paging buttons. It dispatches on the
        /// button's Name, so renaming a button in the designer breaks its action.
        /// </summary>
        private void buttons_click(object sender, EventArgs e)
        {
            ButtonEx _butt = sender as ButtonEx;
            if (_butt == null)
                return;

            switch (_butt.Name)
            {
                case "btnReset":
                    // Reset and Search both go back to the first page before new rows are
                    // requested.
                    this.m_pageResult.PageIndex = 0;
                    ResetFilter(); 
                    break;
                case "btnSearch":
                    this.m_pageResult.PageIndex = 0;
                    processor.Select(); 
                    break;
                case "btnPageUp": ScrollPage("up"); break;
                case "btnPageDown": ScrollPage("down"); break;
            }
        }

        #region TabHeaderControl Event
        /// <summary>
        /// TabHeaderControl Event
        /// </summary>
        private void dtp_itemClick(object sender, EventArgs e)
        {
            // Quick date range picker. "nearWeek" spans seven days ago to now, and any other item
            // name falls back to today. Only the two pickers change; no query is started here.
            TabHeaderBar bar = sender as TabHeaderBar;
            if (bar == null) return;
           
            switch (bar.Name)
            {
                case "today":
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
        }
        #endregion
        #endregion

        #region public method
        /// <summary>
        /// Same queued SelectInit call as OnLoad, so reloading repeats the initial load path.
        /// </summary>
        public override void ReloadData()
        {
            UIAssistor.AsyncCall(processor, "SelectInit", null, 250);
        }
        #endregion

      
        #region private  method

        private void InitFace()
        {
            // Each picker's own InitFace is called before its Value is set.
            this.dtpFrom.InitFace();
            this.dtpTo.InitFace();

            this.dtpFrom.Value = DateTime.Now;
            this.dtpTo.Value = DateTime.Now;
            // Selects the first range tab ("today") without raising its click, matching the dates
            // set just above.
            this.dtpRange.SetCurrentItem(0, false);
            this.txtOrderNo.button.Enabled = false;
            // The source and order-type combos expect items with Text and Value properties, and
            // the pay-mode combo expects items with PayModeName and PayModeId. DropDownList
            // prevents free typing, so only listed values can be chosen.
            this.cmbSource.comboBox.DisplayMember = "Text";
            this.cmbSource.comboBox.ValueMember = "Value";
            this.cmbSource.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;

            this.cmbPayMode.comboBox.DisplayMember = "PayModeName";
            this.cmbPayMode.comboBox.ValueMember = "PayModeId";
            this.cmbPayMode.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;

            this.cmbOrderType.comboBox.DisplayMember = "Text";
            this.cmbOrderType.comboBox.ValueMember = "Value";
            this.cmbOrderType.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.txtOrderNo.TextBox.IsShowZero = true;

            this.txtOrderNo.TextBox.InputPrompt = "输入单号进行查询";

            // Runs after InitializeComponent, so the grid values set here replace the designer's.
            // For example, headers become visible, rows grow from 40 to 50, and selection becomes
            // full-row.
            SetGridStyle();
        }

        private void SetGridStyle()
        {
            int _rowHeight = 50;

            DataGridViewEx datagrid = this.dg;
            // Both column sets are cleared first, so calling this again rebuilds the columns
            // instead of duplicating them.
            datagrid.Columns.Clear();
            datagrid.CrossColumns.Clear();

            datagrid.ViewMode = GridViewMode.Normal;
            datagrid.VirtualMode = true;
            datagrid.ScrollBars = ScrollBars.None;
            datagrid.SuppressKeyPress = false;
            datagrid.ReadOnly = true;
            datagrid.IsIgnoreHalfRow = true;

            //Option
            datagrid.RowHeadersVisible = false;
            datagrid.AutoGenerateColumns = false;
            datagrid.AllowUserToAddRows = false;
            datagrid.AllowUserToResizeRows = false;
            datagrid.AllowUserToResizeColumns = false;
            datagrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            datagrid.MultiSelect = false;
            datagrid.HideSelection = false;
            datagrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;


            #region 全局样式设置
            datagrid.TextQuality = TextRenderingHint.AntiAlias;
            datagrid.Font = new Font("微软雅黑",11);

            datagrid.BackgroundColor = Color.White;
            datagrid.CurrentRowOffsetHeight = 0;

            // 标题栏设置
            datagrid.ColumnHeadersVisible = true;
            datagrid.ColumnHeadersHeight = 45;
            datagrid.ColumnHeaderRowCount = 1;
            datagrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            datagrid.ColumnHeadersDefaultCellStyle.Font = new Font(datagrid.Font.FontFamily, 11);
            datagrid.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(200, 0, 0, 0);
            datagrid.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(247, 248, 248);
            datagrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;

            datagrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            datagrid.CustomCellBorderVisible = true;
            datagrid.IsDrawCellOutBorder = false;

            datagrid.CellBorderPattern = new float[] { 2, 2 };
            datagrid.CellBorderIndent = 0;
            datagrid.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            datagrid.GridColor = datagrid.CellBorderColor = datagrid.HeaderHorizontalBorderColor = datagrid.HeaderVerticalBorderColor = Color.Silver;

            datagrid.DefaultCellStyle.ForeColor = datagrid.RowsDefaultCellStyle.ForeColor = Color.FromArgb((int)250, 75, 75, 75);
            datagrid.DefaultCellStyle.SelectionBackColor = datagrid.RowsDefaultCellStyle.SelectionBackColor = Color.FromArgb((int)255, 232, 230);


            // Row设置
            datagrid.MinRowHeight = _rowHeight;
            datagrid.RowTemplate.Height = _rowHeight;
            datagrid.ListViewItemParameters.Space = 0;
            #endregion

            // delegate设置
            datagrid.BeforeButtonClick = new CellButtonClickHandler(dg_buttonClick);
            // The content handler supplies the text for rich-label items such as the row button;
            // see GetCellItemContent.
            datagrid.GetCellItemContentHandler = new GetCellItemContentHandler(GetCellItemContent);

            DataGridViewTextBoxColumn col;

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "序号";
            // These column Names must match the cases in dg_cellFormatting and SetCellIcon. A
            // column whose name has no case there, such as CardNo or SaleAmount, shows its bound
            // value unchanged.
            col.Name = "RowNo"; // 特殊效果处理字段
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            col.MinimumWidth = 50;
            col.ValueType = typeof(string);
            col.DataPropertyName = "RowNo";
            col.DefaultCellStyle.Format = "";
            col.ReadOnly = true;

            col.SetIconOffset(0, 0);
            datagrid.CrossColumns.Add(col);


            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "          订单号";
            col.Name = "OrderNo";
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            col.MinimumWidth = 300;
            col.ValueType = typeof(string);
            col.DataPropertyName = "OrderNo";
            col.DefaultCellStyle.Format = "";
            col.ReadOnly = true;

            col.SetOffset(0, 0);
            datagrid.CrossColumns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "桌牌号";
            col.Name = "CardNo";
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            col.MinimumWidth = 80;
            col.ValueType = typeof(string);
            col.DataPropertyName = "CardNo";
            col.DefaultCellStyle.Format = "";
            col.ReadOnly = true;

            col.SetOffset(5, 0);
            datagrid.CrossColumns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "来源";
            col.Name = "FromType";
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            col.MinimumWidth = 80;
            col.ValueType = typeof(string);
            col.DataPropertyName = "FromType";
            col.DefaultCellStyle.Format = "";
            col.ReadOnly = true;

            col.SetOffset(5, 0);
            datagrid.CrossColumns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "结帐时间";
            col.Name = "BillDate";
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            col.MinimumWidth = 160;
            col.ValueType = typeof(string);
            col.DataPropertyName = "BillDate";
            col.DefaultCellStyle.Format = "";
            col.ReadOnly = true;

            datagrid.CrossColumns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "支付方式";
            col.Name = "PayModeList";
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            col.MinimumWidth = 165;
            col.ValueType = typeof(string);
            col.DataPropertyName = "PayModeList";
            col.DefaultCellStyle.Format = "";
            col.ReadOnly = true;

            datagrid.CrossColumns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = " 单据金额";
            col.Name = "SaleAmount";
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            col.MinimumWidth = 90;
            col.ValueType = typeof(string);
            col.DataPropertyName = "SaleAmount";
            // The "0.##" format drops trailing zeros and rounds to two places, so 12.50 shows as
            // 12.5, 8.00 as 8, and 3.456 as 3.46.
            col.DefaultCellStyle.Format = "0.##";
            col.ReadOnly = true;

            col.SetOffset(-15, 0);
            datagrid.CrossColumns.Add(col);


            // Action column. Fill sizing gives it the width left over after the other columns, and
            // its empty DataPropertyName leaves it unbound.
            DataGridViewRichLabelColumnEx col2 = new DataGridViewRichLabelColumnEx();
            col2.HeaderText = "  操作";
            col2.Name = "ItemName";
            col2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            col2.MinimumWidth = 40;
            col2.CellPadding = new Padding(0, 0, 0, 2);
            col2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col2.DataPropertyName = "";
            col2.ReadOnly = true;

            SetCellItems(col2);

            datagrid.CrossColumns.Add(col2);
            // Called only after every column is in CrossColumns. Columns added after this call
            // would not be part of the styled set.
            datagrid.CreateStyleColumns();
        }

        private void SetCellItems(DataGridViewRichLabelColumnEx _col)
        {
            RichLabelItem _item = CreateCellButtonItem("detail", "查看", 0);
            _col.Items.Add(_item);
        }

        private RichLabelItem CreateCellButtonItem(string _action, string _text, int _index)
        {
            RichLabelItem _item = new RichLabelItem();
            // The Name "buttons" is what GetCellItemContent switches on to return the label text.
            _item.Name = "buttons";
            _item.Action = _action;
            _item.Dock = ContentItemDockStyle.Width40_Right;
            _item.LabelType = RichLabelType.Button;
            _item.BackColor = Color.White;
            _item.ParentColor = Color.White;
            _item.ForeColor = _item.MouseOverForeColor = _item.SelectedForeColor = Color.FromArgb(255, 100, 89);
            _item.SelectedForeColor = Color.FromArgb(255, 100, 89);
            _item.SelectedBackColor = Color.FromArgb(255, 232, 230);
            _item.DisplayMember = "";
            _item.Font = new Font("微软雅黑", 12, FontStyle.Bold);
            _item.Action = _action;
            _item.Text = _text;
            _item.Width = 50;
            _item.Height = 35;
            _item.OffsetX = 0;
            _item.OffsetY = 9;//修改底部按钮的位置
            _item.TextHorizontalAlign = TextHorizontalAlign.Width40_Center;
            _item.IsFillLine = false;
            _item.ClickOffsetX = 5;
            _item.ClickOffsetY = 5;
            _item.IsDefaultContent = false;
            _item.IsHotArea = true;

            return _item;
        }


        /// <summary>
        /// For items named "buttons" this returns their Text. Any other item gets an empty string.
        /// </summary>
        private object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell,
            RichLabelItem _item, object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
        {
            string _text = "";

            switch (_item.Name)
            {
                case "buttons":
                    _text = _item.Text;
                    break;
            }

            return _text;

        }

        /// <summary>
        /// Attaches a per-cell icon. RowNo gets an upload-state badge, and OrderNo gets a return
        /// marker. Other column names leave _img null, so SetIcon receives null.
        /// </summary>
        private void SetCellIcon(string _colName, DataGridViewCell _cell, SaleOrderData _data)
        {
            if (m_iconFont == null)
                m_iconFont = new Font("微软雅黑", 12, FontStyle.Bold);
            Font _f = m_iconFont;
            Image _img = null;

            switch (_colName)
            {
                case "RowNo":
                    RichLabelItem info = new RichLabelItem();
                    info.BorderWidth = 1;
                    info.Quality = TextRenderingHint.AntiAlias;
                    info.TextHorizontalAlign = TextHorizontalAlign.Width40_Center;
                    info.TextVerticalAlign = TextVerticalAlign.VerticalCenter;
                    info.Width = 40;
                    info.Height = 20;
                    info.TextOffsetX = 0;
                    info.TextOffsetY = -1;
                    info.Radius = 8;

                    // Orders not yet uploaded get an orange "未传" badge in the bold font. Every
                    // other upload state gets a grey "已传" badge in the regular font.
                    if (_data.UploadStatus == UploadState.NotUploaded)
                    {
                        if (m_tipBoldFont == null)
                            m_tipBoldFont = new Font(dg.Font.FontFamily, 10, FontStyle.Bold);
                        info.Font = m_tipBoldFont;

                        info.BorderColor = Color.FromArgb(255, 102, 0);
                        info.ForeColor = Color.White;
                        info.BackColor = Color.FromArgb(255, 102, 0);
                        info.Text = "未传";
                    }
                    else
                    {
                        if (m_tipRegularFont == null)
                            m_tipRegularFont = new Font(dg.Font.FontFamily, 10, FontStyle.Regular);
                        info.Font = m_tipRegularFont;
                        info.BorderColor = Color.Silver;
                        info.ForeColor = Color.Gray;
                        info.BackColor = Color.FromArgb(225, 225, 225);
                        info.Text = "已传";
                    }
                    _img = IconProvider.GetRichTip(info, false);
                    break;
                case "OrderNo":
                    // Orders that are not returns still get a circle with the same size arguments,
                    // drawn transparent with a blank label. This way every order-number cell
                    // carries an icon of equal footprint.
                    if (this.IsExistReturnItem(_data))
                    {
                        _img = IconProvider.GetCircleTip(15, 2, Color.Red, Color.Red, Color.White, _f, "退", false, 0, 0);
                    }
                    else
                    {
                        _img = IconProvider.GetCircleTip(15, 2, Color.Transparent, Color.Transparent, Color.Transparent, _f," ", false, 0, 0);
                    }
                    break;
            }

            _cell.SetIcon(_img);
        }

        private void ShowDetail()
        {
            // The dialog is owned by this form and receives the SaleOrderData bound to the grid's
            // current row.
            FrmDetail frm = new FrmDetail();
            frm.Owner = this;
            frm.SaleData = dg.CurrentRow.DataBoundItem as SaleOrderData;
            SysUIAssistor.ShowMaskFlatDialog(frm, false, null, true);
        }

        /// <summary>
        /// Puts every combo back on its first entry, sets both dates to now and clears the order
        /// number, then queries again. The caller has already reset PageIndex.
        /// </summary>
        private void ResetFilter()
        {
            this.cmbSource.comboBox.SelectedIndex = 0;
            this.cmbPayMode.comboBox.SelectedIndex = 0;
            this.cmbOrderType.comboBox.SelectedIndex = 0;

            this.dtpFrom.Value = DateTime.Now;
            this.dtpTo.Value =DateTime.Now;
            this.txtOrderNo.Text = "";

            processor.Select();
        }
        /// <summary>
        /// 向上下翻页
        /// </summary>
        /// <param name="_action"></param>
        private void ScrollPage(string _action)
        {
            // PageIndex moves only when the grid reports that it actually scrolled. At the first
            // or last page the index therefore stays put.
            var pageData = this.m_pageResult;
            switch (_action)
            {
                case "up":
                    if (this.dg.FixPageUp(pageData.PageSize))
                        pageData.PageIndex--;
                    break;
                case "down":
                    if (this.dg.FixPageDown(pageData.PageSize))
                        pageData.PageIndex++;
                    break;
            }
            SetEnabled();
            // Focus goes back to the grid after a button click so keyboard paging continues from
            // there.
            this.dg.Focus();
        }
       
        /// <summary>
        /// Public so other code can refresh the paging buttons after it changes the grid's rows.
        /// Each button's state comes straight from the grid's IsCanPageUp and IsCanPageDown.
        /// </summary>
        public void SetEnabled()
        {
            this.btnPageUp.Enabled = this.dg.IsCanPageUp();
            this.btnPageDown.Enabled = this.dg.IsCanPageDown();
		}

        private bool IsExistReturnItem(SaleOrderData _saleOrderData)
        {
            // A null order or null ItemList gives false before the type or status is checked, so
            // no return marker is drawn.
            if (_saleOrderData == null || _saleOrderData.ItemList == null)
            {
                return false;
            }

            //是否退货单
            if (_saleOrderData.SaleType == OrderType.Return)
            {
                return true;
            }
            // A SaleStatus of "1" also counts as a return, even for non-return sale types.
            if (_saleOrderData.SaleStatus == "1")
            {
                return true;
            }
            return false; 
        }

        #endregion
      
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The cached fonts are created lazily by this form, so they are released here, and
            // only on the disposing path.
            if (disposing)
            {
                if (m_payModeFont != null) m_payModeFont.Dispose();
                if (m_iconFont != null) m_iconFont.Dispose();
                if (m_tipBoldFont != null) m_tipBoldFont.Dispose();
                if (m_tipRegularFont != null) m_tipRegularFont.Dispose();
            }
            base.Dispose(disposing);
        }

       
        /// <summary>
        /// Designer layout. Many grid settings here are overwritten at load by SetGridStyle, so
        /// grid changes belong there.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters gridListViewItemParameters1 = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Common.ListTreeViewConfig treeConfig1 = new Microsoft.WinControls.Common.ListTreeViewConfig();
            Microsoft.WinControls.Common.MarkSign markSign1 = new Microsoft.WinControls.Common.MarkSign();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData itemData1 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData itemData2 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData itemData3 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData tabHeaderMarkData1 = new Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData();
            this.bannerReportBody = new System.Windows.Forms.Panel();
            this.dgcc = new Microsoft.WinControls.Default.PanelEx();
            this.dg = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.bannerTop = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.txtOrderNo = new Microsoft.WinControls.Default.SelectControl.WinSelect();
            this.panelEx1 = new Microsoft.WinControls.Default.PanelEx();
            this.btnSearch = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.lblOrderState = new System.Windows.Forms.Label();
            this.cmbOrderType = new Microsoft.WinControls.Default.ComboBoxUC();
            this.btnReset = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.lblPayMode = new System.Windows.Forms.Label();
            this.cmbPayMode = new Microsoft.WinControls.Default.ComboBoxUC();
            this.lblSource = new System.Windows.Forms.Label();
            this.cmbSource = new Microsoft.WinControls.Default.ComboBoxUC();
            this.dtpRange = new Microsoft.WinControls.Default.TabHeader.TabHeaderControl();
            this.lblDate = new System.Windows.Forms.Label();
            this.dtpFrom = new Microsoft.WinControls.Default.DateTimePickerEx();
            this.dtpTo = new Microsoft.WinControls.Default.DateTimePickerEx();
            this.bannerBottom = new System.Windows.Forms.Panel();
            this.pnlPage = new System.Windows.Forms.Panel();
            this.lblRowCount = new System.Windows.Forms.Label();
            this.lblupdatadate = new System.Windows.Forms.Label();
            this.btnPageUp = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnPageDown = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.lbBreakNetwork = new System.Windows.Forms.Label();
            this.bannerReportBody.SuspendLayout();
            this.dgcc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.bannerTop.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.bannerBottom.SuspendLayout();
            this.pnlPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerReportBody
            // 
            this.bannerReportBody.Controls.Add(this.dgcc);
            this.bannerReportBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerReportBody.Location = new System.Drawing.Point(0, 53);
            this.bannerReportBody.Name = "bannerReportBody";
            this.bannerReportBody.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.bannerReportBody.Size = new System.Drawing.Size(950, 447);
            this.bannerReportBody.TabIndex = 3;
            // 
            // dgcc
            // 
            this.dgcc.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgcc.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.dgcc.ArrowHeight = 0;
            this.dgcc.ArrowOffset = 50;
            this.dgcc.ArrowWidth = 0;
            this.dgcc.BackColor = System.Drawing.Color.White;
            this.dgcc.BorderColor = System.Drawing.Color.Gainsboro;
            this.dgcc.BottomBorderIndent = 0;
            this.dgcc.Controls.Add(this.dg);
            this.dgcc.Controls.Add(this.bannerTop);
            this.dgcc.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.TopBottomLeftRight;
            this.dgcc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgcc.HeaderBackColor = System.Drawing.Color.Empty;
            this.dgcc.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.dgcc.HeaderBottomLineOffsetWidth = 0;
            this.dgcc.HeaderBottomLineOffsetX = 0;
            this.dgcc.HeaderBottomLineOffsetY = 0;
            this.dgcc.HeaderBottomLineVisible = false;
            this.dgcc.HeaderHeight = 0;
            this.dgcc.HeaderWidth = 0;
            this.dgcc.IsHideBottomBorder = false;
            this.dgcc.IsHideLeftBorder = false;
            this.dgcc.IsHideRightBorder = false;
            this.dgcc.IsHideTopBorder = false;
            this.dgcc.IsIgnoreBorder = false;
            this.dgcc.IsIgnoreFillHeaderBackColor = false;
            this.dgcc.LeftBorderIndent = 0;
            this.dgcc.Location = new System.Drawing.Point(10, 5);
            this.dgcc.Margin = new System.Windows.Forms.Padding(0);
            this.dgcc.Name = "dgcc";
            this.dgcc.Padding = new System.Windows.Forms.Padding(2);
            this.dgcc.Radius = 12;
            this.dgcc.RightBorderIndent = 0;
            this.dgcc.ShadowColor = System.Drawing.Color.Empty;
            this.dgcc.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.dgcc.ShadowWidth = 0;
            this.dgcc.Size = new System.Drawing.Size(930, 437);
            this.dgcc.TabIndex = 168;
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
            this.dg.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dg.CellBorderWidth = 1;
            this.dg.CellOffsetHeight = 0;
            this.dg.CheckColumnName = null;
            this.dg.ClickSpeedSpan = 0;
            this.dg.ColumnHeaderRowCount = 2;
            this.dg.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dg.ColumnHeadersHeight = 40;
            this.dg.ColumnHeadersVisible = false;
            this.dg.CurrentRowOffsetHeight = 0;
            this.dg.CurrentRowOffsetHeightVisible = true;
            this.dg.CustomCellBorderVisible = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dg.DefaultCellStyle = dataGridViewCellStyle2;
            this.dg.DisableBackColor = System.Drawing.Color.WhiteSmoke;
            this.dg.DisableBorderWidth = 5;
            this.dg.DisableCircleScale = 6;
            this.dg.DisableFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dg.DisableForeColor = System.Drawing.Color.Gray;
            this.dg.DisableMode = Microsoft.WinControls.Default.DataGrid.CellDisableMode.Cancel;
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
            this.dg.Location = new System.Drawing.Point(2, 136);
            this.dg.MinRowHeight = 0;
            this.dg.MultiSelect = false;
            this.dg.Name = "dg";
            this.dg.PrimaryKeyField = null;
            this.dg.RepairBottomLineColor = System.Drawing.Color.Empty;
            this.dg.RepairBottomLineOffsetY = -25;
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
            this.dg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dg.Size = new System.Drawing.Size(926, 299);
            this.dg.SuppressKeyPress = false;
            this.dg.SuspendFirstVisibleIndex = 0;
            this.dg.TabIndex = 3;
            this.dg.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            treeConfig1.ChildListName = null;
            treeConfig1.CollapsedValue = null;
            treeConfig1.EcIconPropertyName = null;
            treeConfig1.ExpandedValue = null;
            treeConfig1.Indent = 12;
            markSign1.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            markSign1.OffstX = 14;
            markSign1.OffstY = 3;
            markSign1.Size = new System.Drawing.Size(9, 9);
            markSign1.Type = Microsoft.WinControls.Common.MarkSignType.Rectangle;
            treeConfig1.MarkSign = markSign1;
            treeConfig1.ParentPropertyName = null;
            treeConfig1.RowSpanPropertyName = null;
            treeConfig1.StatusPropertyName = null;
            this.dg.TreeConfig = treeConfig1;
            this.dg.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.Normal;
            this.dg.VirtualMode = true;
            this.dg.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dg_cellFormatting);
            // 
            // bannerTop
            // 
            this.bannerTop.Controls.Add(this.label2);
            this.bannerTop.Controls.Add(this.txtOrderNo);
            this.bannerTop.Controls.Add(this.panelEx1);
            this.bannerTop.Controls.Add(this.dtpRange);
            this.bannerTop.Controls.Add(this.lblDate);
            this.bannerTop.Controls.Add(this.dtpFrom);
            this.bannerTop.Controls.Add(this.dtpTo);
            this.bannerTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerTop.Location = new System.Drawing.Point(2, 2);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Size = new System.Drawing.Size(926, 134);
            this.bannerTop.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.label2.Location = new System.Drawing.Point(234, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 22);
            this.label2.TabIndex = 169;
            this.label2.Text = "至";
            // 
            // txtOrderNo
            // 
            this.txtOrderNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOrderNo.BackColor = System.Drawing.Color.White;
            this.txtOrderNo.Binder.DisplayMember = null;
            this.txtOrderNo.Binder.ListName = null;
            this.txtOrderNo.Binder.TailMemeber = null;
            this.txtOrderNo.Binder.ValueMemeber = null;
            this.txtOrderNo.BorderColor = System.Drawing.Color.Silver;
            this.txtOrderNo.Config = null;
            this.txtOrderNo.Data = null;
            this.txtOrderNo.DelaySearchSpan = 250;
            this.txtOrderNo.DialogPresentPosition = Microsoft.WinControls.Default.SelectControl.DialogPresentPosition.DownLeft;
            this.txtOrderNo.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.txtOrderNo.DisabledBorderColor = System.Drawing.Color.Silver;
            this.txtOrderNo.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.txtOrderNo.EnterText = "";
            this.txtOrderNo.EnterValue = "";
            this.txtOrderNo.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.txtOrderNo.FocusBorderColor = System.Drawing.Color.Empty;
            this.txtOrderNo.FocusForeColor = System.Drawing.Color.White;
            this.txtOrderNo.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtOrderNo.IsClearTextWhenEnter = false;
            this.txtOrderNo.IsClearTextWhenEsc = true;
            this.txtOrderNo.IsManualPopupFrom = true;
            this.txtOrderNo.IsSelectTextWhenEnter = true;
            this.txtOrderNo.IsSendTabWhenEnter = true;
            this.txtOrderNo.Location = new System.Drawing.Point(697, 18);
            this.txtOrderNo.Margin = new System.Windows.Forms.Padding(0);
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.NoFoundPrompt = null;
            this.txtOrderNo.Padding = new System.Windows.Forms.Padding(10, 0, 6, 0);
            this.txtOrderNo.PreviousText = "";
            this.txtOrderNo.PreviousValue = "";
            this.txtOrderNo.Prompt = "单号";
            this.txtOrderNo.Radius = 26;
            this.txtOrderNo.ReadOnly = false;
            this.txtOrderNo.SearchHandler = null;
            this.txtOrderNo.SearchMode = Microsoft.WinControls.Default.SelectControl.SearchDialogPresentMode.ByContent;
            this.txtOrderNo.SelectButtonStyle = Microsoft.WinControls.Default.DropDownIcon.SelectButtonStyle.Ellipsis;
            this.txtOrderNo.SelectForm = null;
            this.txtOrderNo.Size = new System.Drawing.Size(230, 36);
            this.txtOrderNo.TabIndex = 168;
            this.txtOrderNo.tag = null;
            this.txtOrderNo.Value = "";
            // 
            // panelEx1
            // 
            this.panelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx1.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx1.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.panelEx1.ArrowHeight = 0;
            this.panelEx1.ArrowOffset = 50;
            this.panelEx1.ArrowWidth = 0;
            this.panelEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.panelEx1.BorderColor = System.Drawing.Color.Gainsboro;
            this.panelEx1.BottomBorderIndent = 0;
            this.panelEx1.Controls.Add(this.btnSearch);
            this.panelEx1.Controls.Add(this.lblOrderState);
            this.panelEx1.Controls.Add(this.cmbOrderType);
            this.panelEx1.Controls.Add(this.btnReset);
            this.panelEx1.Controls.Add(this.lblPayMode);
            this.panelEx1.Controls.Add(this.cmbPayMode);
            this.panelEx1.Controls.Add(this.lblSource);
            this.panelEx1.Controls.Add(this.cmbSource);
            this.panelEx1.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.TopBottomLeftRight;
            this.panelEx1.HeaderBackColor = System.Drawing.Color.Empty;
            this.panelEx1.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.panelEx1.HeaderBottomLineOffsetWidth = 0;
            this.panelEx1.HeaderBottomLineOffsetX = 0;
            this.panelEx1.HeaderBottomLineOffsetY = 0;
            this.panelEx1.HeaderBottomLineVisible = false;
            this.panelEx1.HeaderHeight = 0;
            this.panelEx1.HeaderWidth = 0;
            this.panelEx1.IsHideBottomBorder = false;
            this.panelEx1.IsHideLeftBorder = false;
            this.panelEx1.IsHideRightBorder = false;
            this.panelEx1.IsHideTopBorder = false;
            this.panelEx1.IsIgnoreBorder = false;
            this.panelEx1.IsIgnoreFillHeaderBackColor = false;
            this.panelEx1.LeftBorderIndent = 0;
            this.panelEx1.Location = new System.Drawing.Point(12, 72);
            this.panelEx1.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.panelEx1.Radius = 12;
            this.panelEx1.RightBorderIndent = 0;
            this.panelEx1.ShadowColor = System.Drawing.Color.Empty;
            this.panelEx1.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.panelEx1.ShadowWidth = 0;
            this.panelEx1.Size = new System.Drawing.Size(903, 56);
            this.panelEx1.TabIndex = 167;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.BackColor = System.Drawing.Color.White;
            this.btnSearch.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(100)))), ((int)(((byte)(88)))));
            this.btnSearch.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSearch.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnSearch.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnSearch.CornerTip.Height = 20;
            this.btnSearch.CornerTip.MinValue = 99;
            this.btnSearch.CornerTip.OffsetY = 0;
            this.btnSearch.CornerTip.OffseX = 0;
            this.btnSearch.CornerTip.Value = 0;
            this.btnSearch.CornerTip.Width = 25;
            this.btnSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSearch.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnSearch.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnSearch.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnSearch.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(245)))), ((int)(((byte)(244)))));
            this.btnSearch.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(100)))), ((int)(((byte)(88)))));
            this.btnSearch.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(100)))), ((int)(((byte)(88)))));
            this.btnSearch.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSearch.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.btnSearch.IgnoreFocused = false;
            this.btnSearch.IgnoreMouseOver = true;
            this.btnSearch.IgnoreMouseOverOffset = false;
            this.btnSearch.Image = null;
            this.btnSearch.ImageGrayLevelWhenDisable = 60;
            this.btnSearch.ImageOffsetX = 6;
            this.btnSearch.ImageOffsetY = 3;
            this.btnSearch.IsAloneLayoutImage = false;
            this.btnSearch.IsCallMouseDownWhenEnter = true;
            this.btnSearch.IsHideVriticalBorder = false;
            this.btnSearch.IsIgnoreBrushBorder = false;
            this.btnSearch.IsIgnoreEnter = false;
            this.btnSearch.IsProcessImageWhenDisable = true;
            this.btnSearch.IsProcessTransparentBackground = true;
            this.btnSearch.IsShowTip = false;
            this.btnSearch.Location = new System.Drawing.Point(728, 9);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnSearch.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnSearch.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnSearch.MouseOverForeColor = System.Drawing.Color.White;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Radius = 8;
            this.btnSearch.Size = new System.Drawing.Size(78, 39);
            this.btnSearch.TabIndex = 172;
            this.btnSearch.Text = "查询";
            this.btnSearch.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSearch.TextOffsetX = 0;
            this.btnSearch.TextOffsetY = 0;
            this.btnSearch.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnSearch.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSearch.Tip.Count = 0;
            this.btnSearch.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSearch.Tip.ForeColor = System.Drawing.Color.White;
            this.btnSearch.Tip.OffsetY = 0;
            this.btnSearch.Tip.OffseX = 0;
            this.btnSearch.Tip.Radius = 8;
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.buttons_click);
            // 
            // lblOrderState
            // 
            this.lblOrderState.AutoSize = true;
            this.lblOrderState.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOrderState.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblOrderState.Location = new System.Drawing.Point(235, 17);
            this.lblOrderState.Name = "lblOrderState";
            this.lblOrderState.Size = new System.Drawing.Size(74, 22);
            this.lblOrderState.TabIndex = 171;
            this.lblOrderState.Text = "销售类型";
            // 
            // cmbOrderType
            // 
            this.cmbOrderType.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.Bold;
            this.cmbOrderType.BackColor = System.Drawing.Color.White;
            this.cmbOrderType.BorderColor = System.Drawing.Color.Silver;
            this.cmbOrderType.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbOrderType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.cmbOrderType.Location = new System.Drawing.Point(309, 10);
            this.cmbOrderType.Margin = new System.Windows.Forms.Padding(4);
            this.cmbOrderType.Name = "cmbOrderType";
            this.cmbOrderType.OffsetY = 2;
            this.cmbOrderType.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.cmbOrderType.Radius = 12;
            this.cmbOrderType.Size = new System.Drawing.Size(133, 36);
            this.cmbOrderType.TabIndex = 170;
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReset.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(245)))), ((int)(((byte)(244)))));
            this.btnReset.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(100)))), ((int)(((byte)(88)))));
            this.btnReset.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnReset.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnReset.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnReset.CornerTip.Height = 20;
            this.btnReset.CornerTip.MinValue = 99;
            this.btnReset.CornerTip.OffsetY = 0;
            this.btnReset.CornerTip.OffseX = 0;
            this.btnReset.CornerTip.Value = 0;
            this.btnReset.CornerTip.Width = 25;
            this.btnReset.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReset.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnReset.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnReset.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnReset.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReset.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(245)))), ((int)(((byte)(244)))));
            this.btnReset.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(100)))), ((int)(((byte)(88)))));
            this.btnReset.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(100)))), ((int)(((byte)(88)))));
            this.btnReset.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReset.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.btnReset.IgnoreFocused = false;
            this.btnReset.IgnoreMouseOver = true;
            this.btnReset.IgnoreMouseOverOffset = false;
            this.btnReset.Image = null;
            this.btnReset.ImageGrayLevelWhenDisable = 60;
            this.btnReset.ImageOffsetX = 6;
            this.btnReset.ImageOffsetY = 3;
            this.btnReset.IsAloneLayoutImage = false;
            this.btnReset.IsCallMouseDownWhenEnter = true;
            this.btnReset.IsHideVriticalBorder = false;
            this.btnReset.IsIgnoreBrushBorder = false;
            this.btnReset.IsIgnoreEnter = false;
            this.btnReset.IsProcessImageWhenDisable = true;
            this.btnReset.IsProcessTransparentBackground = true;
            this.btnReset.IsShowTip = false;
            this.btnReset.Location = new System.Drawing.Point(814, 9);
            this.btnReset.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnReset.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnReset.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnReset.MouseOverForeColor = System.Drawing.Color.White;
            this.btnReset.Name = "btnReset";
            this.btnReset.Radius = 8;
            this.btnReset.Size = new System.Drawing.Size(78, 39);
            this.btnReset.TabIndex = 168;
            this.btnReset.Text = "重置";
            this.btnReset.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnReset.TextOffsetX = 0;
            this.btnReset.TextOffsetY = 0;
            this.btnReset.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnReset.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnReset.Tip.Count = 0;
            this.btnReset.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnReset.Tip.ForeColor = System.Drawing.Color.White;
            this.btnReset.Tip.OffsetY = 0;
            this.btnReset.Tip.OffseX = 0;
            this.btnReset.Tip.Radius = 8;
            this.btnReset.UseVisualStyleBackColor = false;
            this.btnReset.Click += new System.EventHandler(this.buttons_click);
            // 
            // lblPayMode
            // 
            this.lblPayMode.AutoSize = true;
            this.lblPayMode.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblPayMode.Location = new System.Drawing.Point(464, 17);
            this.lblPayMode.Name = "lblPayMode";
            this.lblPayMode.Size = new System.Drawing.Size(74, 22);
            this.lblPayMode.TabIndex = 167;
            this.lblPayMode.Text = "支付方式";
            // 
            // cmbPayMode
            // 
            this.cmbPayMode.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.Bold;
            this.cmbPayMode.BackColor = System.Drawing.Color.White;
            this.cmbPayMode.BorderColor = System.Drawing.Color.Silver;
            this.cmbPayMode.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbPayMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.cmbPayMode.Location = new System.Drawing.Point(538, 10);
            this.cmbPayMode.Margin = new System.Windows.Forms.Padding(4);
            this.cmbPayMode.Name = "cmbPayMode";
            this.cmbPayMode.OffsetY = 2;
            this.cmbPayMode.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.cmbPayMode.Radius = 12;
            this.cmbPayMode.Size = new System.Drawing.Size(133, 36);
            this.cmbPayMode.TabIndex = 166;
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSource.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblSource.Location = new System.Drawing.Point(6, 17);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(74, 22);
            this.lblSource.TabIndex = 165;
            this.lblSource.Text = "订单来源";
            // 
            // cmbSource
            // 
            this.cmbSource.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.Bold;
            this.cmbSource.BackColor = System.Drawing.Color.White;
            this.cmbSource.BorderColor = System.Drawing.Color.Silver;
            this.cmbSource.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbSource.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.cmbSource.Location = new System.Drawing.Point(80, 10);
            this.cmbSource.Margin = new System.Windows.Forms.Padding(4);
            this.cmbSource.Name = "cmbSource";
            this.cmbSource.OffsetY = 2;
            this.cmbSource.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.cmbSource.Radius = 12;
            this.cmbSource.Size = new System.Drawing.Size(133, 36);
            this.cmbSource.TabIndex = 2;
            // 
            // dtpRange
            // 
            this.dtpRange.BackColor = System.Drawing.Color.White;
            this.dtpRange.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.dtpRange.CurBar = null;
            this.dtpRange.DefaultIndex = 0;
            this.dtpRange.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtpRange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.dtpRange.ItemFillMode = Microsoft.WinControls.Default.TabHeader.ItemFillMode.EqualDivision;
            itemData1.Data = null;
            itemData1.Form = null;
            itemData1.Icon = null;
            itemData1.IsCanClose = true;
            itemData1.LinkCtrl = null;
            itemData1.LinkNode = null;
            itemData1.LinkParentNode = null;
            itemData1.Name = "today";
            itemData1.Tag = null;
            itemData1.Text = "今天";
            itemData2.Data = null;
            itemData2.Form = null;
            itemData2.Icon = null;
            itemData2.IsCanClose = true;
            itemData2.LinkCtrl = null;
            itemData2.LinkNode = null;
            itemData2.LinkParentNode = null;
            itemData2.Name = "lastday";
            itemData2.Tag = null;
            itemData2.Text = "昨天";
            itemData3.Data = null;
            itemData3.Form = null;
            itemData3.Icon = null;
            itemData3.IsCanClose = true;
            itemData3.LinkCtrl = null;
            itemData3.LinkNode = null;
            itemData3.LinkParentNode = null;
            itemData3.Name = "nearWeek";
            itemData3.Tag = null;
            itemData3.Text = "近一周";
            this.dtpRange.Items.Add(itemData1);
            this.dtpRange.Items.Add(itemData2);
            this.dtpRange.Items.Add(itemData3);
            this.dtpRange.ItemWidth = 100;
            this.dtpRange.LastIndex = -100;
            this.dtpRange.Location = new System.Drawing.Point(428, 19);
            this.dtpRange.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tabHeaderMarkData1.BackColor = System.Drawing.Color.Green;
            tabHeaderMarkData1.Font = new System.Drawing.Font("Arial", 9F);
            tabHeaderMarkData1.ForeColor = System.Drawing.Color.White;
            tabHeaderMarkData1.IndentX = 30;
            tabHeaderMarkData1.IndentY = 30;
            tabHeaderMarkData1.LinkCtrl = null;
            tabHeaderMarkData1.TextOffsetX = 12;
            tabHeaderMarkData1.TextOffsetY = 3;
            this.dtpRange.MarkData = tabHeaderMarkData1;
            this.dtpRange.Name = "dtpRange";
            this.dtpRange.Padding = new System.Windows.Forms.Padding(1);
            this.dtpRange.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.dtpRange.SelectedForeColor = System.Drawing.Color.White;
            this.dtpRange.Size = new System.Drawing.Size(263, 38);
            this.dtpRange.TabIndex = 165;
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblDate.Location = new System.Drawing.Point(16, 27);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(74, 22);
            this.lblDate.TabIndex = 164;
            this.lblDate.Text = "结帐时间";
            // 
            // dtpFrom
            // 
            this.dtpFrom.BackColor = System.Drawing.Color.White;
            this.dtpFrom.CustomBorderColor = System.Drawing.Color.Silver;
            this.dtpFrom.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtpFrom.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.dtpFrom.Format = "yyyy/MM/dd 00:00:00";
            this.dtpFrom.IconPosition = Microsoft.WinControls.Default.ControlIconPosition.Right;
            this.dtpFrom.IconStyle = Microsoft.WinControls.Default.DateIconStyle.DoubleArrow;
            this.dtpFrom.IsCanSelect = true;
            this.dtpFrom.IsDrawBorder = true;
            this.dtpFrom.Location = new System.Drawing.Point(92, 20);
            this.dtpFrom.Margin = new System.Windows.Forms.Padding(4);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Radius = 8;
            this.dtpFrom.ReadOnly = false;
            this.dtpFrom.Size = new System.Drawing.Size(135, 36);
            this.dtpFrom.StyleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.dtpFrom.StyleForeColor = System.Drawing.Color.White;
            this.dtpFrom.StyleSelectForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.dtpFrom.TabIndex = 162;
            this.dtpFrom.Value = new System.DateTime(2018, 3, 16, 8, 53, 22, 585);
            // 
            // dtpTo
            // 
            this.dtpTo.BackColor = System.Drawing.Color.White;
            this.dtpTo.CustomBorderColor = System.Drawing.Color.Silver;
            this.dtpTo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtpTo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.dtpTo.Format = "yyyy/MM/dd 23:59:59";
            this.dtpTo.IconPosition = Microsoft.WinControls.Default.ControlIconPosition.Right;
            this.dtpTo.IconStyle = Microsoft.WinControls.Default.DateIconStyle.DoubleArrow;
            this.dtpTo.IsCanSelect = true;
            this.dtpTo.IsDrawBorder = true;
            this.dtpTo.Location = new System.Drawing.Point(268, 20);
            this.dtpTo.Margin = new System.Windows.Forms.Padding(4);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Radius = 8;
            this.dtpTo.ReadOnly = false;
            this.dtpTo.Size = new System.Drawing.Size(135, 36);
            this.dtpTo.StyleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.dtpTo.StyleForeColor = System.Drawing.Color.White;
            this.dtpTo.StyleSelectForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.dtpTo.TabIndex = 163;
            this.dtpTo.Value = new System.DateTime(2018, 3, 16, 8, 53, 22, 585);
            // 
            // bannerBottom
            // 
            this.bannerBottom.Controls.Add(this.pnlPage);
            this.bannerBottom.Controls.Add(this.lblupdatadate);
            this.bannerBottom.Controls.Add(this.btnPageUp);
            this.bannerBottom.Controls.Add(this.btnPageDown);
            this.bannerBottom.Controls.Add(this.lbBreakNetwork);
            this.bannerBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bannerBottom.Location = new System.Drawing.Point(0, 500);
            this.bannerBottom.Name = "bannerBottom";
            this.bannerBottom.Size = new System.Drawing.Size(950, 70);
            this.bannerBottom.TabIndex = 2;
            // 
            // pnlPage
            // 
            this.pnlPage.Controls.Add(this.lblRowCount);
            this.pnlPage.Location = new System.Drawing.Point(205, 28);
            this.pnlPage.Name = "pnlPage";
            this.pnlPage.Size = new System.Drawing.Size(342, 24);
            this.pnlPage.TabIndex = 173;
            // 
            // lblRowCount
            // 
            this.lblRowCount.AutoSize = true;
            this.lblRowCount.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblRowCount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRowCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblRowCount.Location = new System.Drawing.Point(0, 0);
            this.lblRowCount.Name = "lblRowCount";
            this.lblRowCount.Size = new System.Drawing.Size(61, 21);
            this.lblRowCount.TabIndex = 170;
            this.lblRowCount.Text = "共 0 条";
            // 
            // lblupdatadate
            // 
            this.lblupdatadate.AutoSize = true;
            this.lblupdatadate.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.lblupdatadate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(100)))), ((int)(((byte)(88)))));
            this.lblupdatadate.Location = new System.Drawing.Point(13, 32);
            this.lblupdatadate.Name = "lblupdatadate";
            this.lblupdatadate.Size = new System.Drawing.Size(134, 17);
            this.lblupdatadate.TabIndex = 172;
            this.lblupdatadate.Text = "更新时间：2019-12-12";
            // 
            // btnPageUp
            // 
            this.btnPageUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPageUp.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPageUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.btnPageUp.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnPageUp.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnPageUp.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnPageUp.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnPageUp.CornerTip.Height = 20;
            this.btnPageUp.CornerTip.MinValue = 99;
            this.btnPageUp.CornerTip.OffsetY = 0;
            this.btnPageUp.CornerTip.OffseX = 0;
            this.btnPageUp.CornerTip.Value = 0;
            this.btnPageUp.CornerTip.Width = 25;
            this.btnPageUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPageUp.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnPageUp.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnPageUp.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnPageUp.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPageUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPageUp.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnPageUp.FocusBorderColor = System.Drawing.Color.Silver;
            this.btnPageUp.FocusForeColor = System.Drawing.Color.Silver;
            this.btnPageUp.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPageUp.ForeColor = System.Drawing.Color.White;
            this.btnPageUp.IgnoreFocused = false;
            this.btnPageUp.IgnoreMouseOver = true;
            this.btnPageUp.IgnoreMouseOverOffset = false;
            this.btnPageUp.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.arrow_s0_up;
            this.btnPageUp.ImageGrayLevelWhenDisable = 60;
            this.btnPageUp.ImageOffsetX = 0;
            this.btnPageUp.ImageOffsetY = 3;
            this.btnPageUp.IsAloneLayoutImage = false;
            this.btnPageUp.IsCallMouseDownWhenEnter = true;
            this.btnPageUp.IsHideVriticalBorder = false;
            this.btnPageUp.IsIgnoreBrushBorder = false;
            this.btnPageUp.IsIgnoreEnter = false;
            this.btnPageUp.IsProcessImageWhenDisable = true;
            this.btnPageUp.IsProcessTransparentBackground = true;
            this.btnPageUp.IsShowTip = false;
            this.btnPageUp.Location = new System.Drawing.Point(705, 12);
            this.btnPageUp.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnPageUp.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnPageUp.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnPageUp.MouseOverForeColor = System.Drawing.Color.White;
            this.btnPageUp.Name = "btnPageUp";
            this.btnPageUp.Radius = 8;
            this.btnPageUp.Size = new System.Drawing.Size(105, 47);
            this.btnPageUp.TabIndex = 27;
            this.btnPageUp.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPageUp.TextOffsetX = 0;
            this.btnPageUp.TextOffsetY = 1;
            this.btnPageUp.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnPageUp.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnPageUp.Tip.Count = 0;
            this.btnPageUp.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnPageUp.Tip.ForeColor = System.Drawing.Color.White;
            this.btnPageUp.Tip.OffsetY = 0;
            this.btnPageUp.Tip.OffseX = 0;
            this.btnPageUp.Tip.Radius = 8;
            this.btnPageUp.UseVisualStyleBackColor = false;
            this.btnPageUp.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnPageDown
            // 
            this.btnPageDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPageDown.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPageDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.btnPageDown.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnPageDown.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnPageDown.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnPageDown.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnPageDown.CornerTip.Height = 20;
            this.btnPageDown.CornerTip.MinValue = 99;
            this.btnPageDown.CornerTip.OffsetY = 0;
            this.btnPageDown.CornerTip.OffseX = 0;
            this.btnPageDown.CornerTip.Value = 0;
            this.btnPageDown.CornerTip.Width = 25;
            this.btnPageDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPageDown.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnPageDown.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnPageDown.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnPageDown.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPageDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPageDown.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnPageDown.FocusBorderColor = System.Drawing.Color.Silver;
            this.btnPageDown.FocusForeColor = System.Drawing.Color.Silver;
            this.btnPageDown.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPageDown.ForeColor = System.Drawing.Color.White;
            this.btnPageDown.IgnoreFocused = false;
            this.btnPageDown.IgnoreMouseOver = true;
            this.btnPageDown.IgnoreMouseOverOffset = false;
            this.btnPageDown.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.arrow_s0_down;
            this.btnPageDown.ImageGrayLevelWhenDisable = 60;
            this.btnPageDown.ImageOffsetX = 0;
            this.btnPageDown.ImageOffsetY = 3;
            this.btnPageDown.IsAloneLayoutImage = false;
            this.btnPageDown.IsCallMouseDownWhenEnter = true;
            this.btnPageDown.IsHideVriticalBorder = false;
            this.btnPageDown.IsIgnoreBrushBorder = false;
            this.btnPageDown.IsIgnoreEnter = false;
            this.btnPageDown.IsProcessImageWhenDisable = true;
            this.btnPageDown.IsProcessTransparentBackground = true;
            this.btnPageDown.IsShowTip = false;
            this.btnPageDown.Location = new System.Drawing.Point(825, 12);
            this.btnPageDown.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnPageDown.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnPageDown.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnPageDown.MouseOverForeColor = System.Drawing.Color.White;
            this.btnPageDown.Name = "btnPageDown";
            this.btnPageDown.Radius = 8;
            this.btnPageDown.Size = new System.Drawing.Size(105, 47);
            this.btnPageDown.TabIndex = 28;
            this.btnPageDown.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPageDown.TextOffsetX = 2;
            this.btnPageDown.TextOffsetY = 1;
            this.btnPageDown.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnPageDown.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnPageDown.Tip.Count = 0;
            this.btnPageDown.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnPageDown.Tip.ForeColor = System.Drawing.Color.White;
            this.btnPageDown.Tip.OffsetY = 0;
            this.btnPageDown.Tip.OffseX = 0;
            this.btnPageDown.Tip.Radius = 8;
            this.btnPageDown.UseVisualStyleBackColor = false;
            this.btnPageDown.Click += new System.EventHandler(this.buttons_click);
            // 
            // lbBreakNetwork
            // 
            this.lbBreakNetwork.AutoSize = true;
            this.lbBreakNetwork.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lbBreakNetwork.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.lbBreakNetwork.Location = new System.Drawing.Point(12, 12);
            this.lbBreakNetwork.Name = "lbBreakNetwork";
            this.lbBreakNetwork.Size = new System.Drawing.Size(121, 20);
            this.lbBreakNetwork.TabIndex = 169;
            this.lbBreakNetwork.Text = "断网查询本地数据";
            this.lbBreakNetwork.Visible = false;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(950, 570);
            this.Controls.Add(this.bannerReportBody);
            this.Controls.Add(this.bannerBottom);
            this.Name = "FrmMain";
            this.Text = "点菜";
            this.Controls.SetChildIndex(this.bannerBottom, 0);
            this.Controls.SetChildIndex(this.bannerReportBody, 0);
            this.bannerReportBody.ResumeLayout(false);
            this.dgcc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.bannerTop.ResumeLayout(false);
            this.bannerTop.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.bannerBottom.ResumeLayout(false);
            this.bannerBottom.PerformLayout();
            this.pnlPage.ResumeLayout(false);
            this.pnlPage.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel bannerBottom;
        /// <summary>
        /// Public so the processor and other callers can bind rows to it. Paging and button state
        /// are read from this grid.
        /// </summary>
        public DataGridViewEx dg;
        private ButtonEx btnPageUp;
        private ButtonEx btnPageDown;
        private Microsoft.WinControls.Default.PanelEx dgcc;
        private IContainer components;
        public System.Windows.Forms.Label lbBreakNetwork;
        public System.Windows.Forms.Panel bannerReportBody;
        public System.Windows.Forms.Label lblRowCount;
        public System.Windows.Forms.Label lblupdatadate;
        private System.Windows.Forms.Panel pnlPage;
        private System.Windows.Forms.Panel bannerTop;
        private System.Windows.Forms.Label label2;
        public WinSelect txtOrderNo;
        private PanelEx panelEx1;
        private ButtonEx btnSearch;
        private System.Windows.Forms.Label lblOrderState;
        public ComboBoxUC cmbOrderType;
        private ButtonEx btnReset;
        private System.Windows.Forms.Label lblPayMode;
        public ComboBoxUC cmbPayMode;
        private System.Windows.Forms.Label lblSource;
        public ComboBoxUC cmbSource;
        private TabHeaderControl dtpRange;
        private System.Windows.Forms.Label lblDate;
        /// <summary>
        /// The date pickers are public filter inputs. InitFace, ResetFilter and dtp_itemClick reset
        /// them to now or to a relative day.
        /// </summary>
        public DateTimePickerEx dtpFrom;
        public DateTimePickerEx dtpTo;
    }
}
