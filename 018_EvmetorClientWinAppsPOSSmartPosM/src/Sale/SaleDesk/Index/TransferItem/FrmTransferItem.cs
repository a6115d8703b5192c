/*
 * Shows a sale order's items as a grid of cards, lets the user tick several of them, and returns
 * the ticked ones in SelectItemData with an OK dialog result. OnLoad runs InitFace, which builds
 * the columns and drawing handlers, then binds the filtered item list, then sets the button
 * states. The state shared by every step is the string flag AuxState.Checked on each item. Clicks
 * toggle it, the drawing handlers render it, and ValidateData, Save and SetEnabled read it through
 * the same "AuxState.Checked = 1" filter. Save collects the ticked items before it clears every
 * flag.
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
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.TransferItem
{
    public class FrmTransferItem : FlatDialogBase
    {
        /// <summary>
        /// Read once through ColumnCount during OnLoad by SetGridStyle and InitData, so set it
        /// before the form is shown; the setter alone does not rebuild the grid.
        /// </summary>
        int m_columnCount = 5;

        PaginationResult<List<SaleItemData>> m_pageData = new PaginationResult<List<SaleItemData>>() { PageIndex = 0 };
        /// <summary>
        /// 菜品操作页主单数据
        /// </summary>
        public SaleOrderData SaleOrderData { get; set; }
        /// <summary>
        /// 确认选择数据
        /// </summary>
        public List<SaleItemData> SelectItemData { get; set; }

        public EventHandler AfterSelect;

        public int ColumnCount
        {
            get
            {
                return m_columnCount;
            }

            set
            {
                m_columnCount = value;
            }
        }

        public FrmTransferItem()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 获取当前页可显示最大行数
        /// </summary>
        /// <returns></returns>
        private int GetPageSize()
        {
            return 6;
        }
        /// <summary>
        /// base.OnLoad runs first, then InitFace; SaleOrderData must already be assigned because
        /// InitData dereferences it.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
        }
        /// <summary>
        /// The override does not call base.OnActivated, so handlers attached to this form's
        /// Activated event are not raised.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {            
            // Appends to the designer text of lblTip, so each extra call adds the desk name again.
            lblTip.Text += SaleOrderData.DeskData.DeskName;
            // Drops items with ItemCategoryId 0 or Memo "Premium" and writes the result back into
            // SaleOrderData.ItemList, so the caller's order object also sees the shortened list,
            // and every later Checked lookup covers only these items.
            SaleOrderData.ItemList = SaleOrderData.ItemList.Where(w => w.ItemCategoryId != 0 && w.Memo != "Premium").ToList();
            // Binds with the same ColumnCount that SetGridStyle used to create the C0..Cn columns,
            // so the data layout and the column set match.
            dg.SetListViewSource(SaleOrderData.ItemList, this.ColumnCount);
            dg.ResetVisibleRange(dg.Height, dg.SuspendFirstVisibleIndex, false, true);
        }
        /// <summary>
        /// Raised for the whole form because InitFace sets KeyPreview first; setting DialogResult
        /// on a modal form closes it.
        /// </summary>
        private void form_keyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    Save();
                    break;
                case Keys.Escape:
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
        }
        /// <summary>
        /// Toggles one item: a value of "1" becomes "0", and any other value, including null,
        /// becomes "1".
        /// </summary>
        private void dg_cellClick(object sender, DataGridViewCellEventArgs e)
        {
           
            SaleItemData dest = (dg.CurrentCell.Value as SaleItemData);
            // A clicked cell whose value is not a SaleItemData is ignored.
            if (dest == null) return;
            if (dest.AuxState.Checked != "1")
            {
                dest.AuxState.Checked = "1";
            }
            else
            {
                dest.AuxState.Checked = "0";
            }
            // Refresh re-runs dg_cellFormatting and GetCellItemContent so the tint and tick match
            // the new flag; SetEnabled then updates Confirm and Clear.
            this.dg.Refresh();
            SetEnabled();
        }

        /// <summary>
        /// Dispatches on the control Name, so a renamed button falls through and only SetEnabled
        /// runs.
        /// </summary>
        private void buttons_click(object sender, EventArgs e)
        {
            GLog.Instance.WriteLog(string.Format("点击[{0}]按钮[{1}]", (sender as Control).Name, (sender as Control).Text), GLogEnum.User);
            switch ((sender as Control).Name)
            {
                case "btnPrevious":
                    // The page step is the number of whole rows that fit: at the designer height
                    // of 548 with MinRowHeight 100, 548 / 100 gives 5 rows.
                    dg.FixPageUp(this.dg.Height / dg.MinRowHeight);
                    break;
                case "btnNext":
                    dg.FixPageDown(this.dg.Height / dg.MinRowHeight);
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
            }
            // Runs after every button, including cancel, so the paging buttons follow the new
            // scroll position.
            SetEnabled();
        }
        /// <summary>
        /// The order matters: columns and handlers must exist before InitData binds the rows, and
        /// SetEnabled needs the bound rows to compute the visible range.
        /// </summary>
        private void InitFace()
        {
            this.KeyPreview = true;
            this.KeyUp += form_keyUp;
            SetGridStyle();
            InitData();
            SetEnabled();
        }
        /// <summary>
        /// Replaces many designer settings on dg, for example ViewMode GridStyle becomes ListStyle
        /// and the row height of 40 becomes 100.
        /// </summary>
        private void SetGridStyle()
        {
            int columnCount = this.ColumnCount;

            #region 表格

            DataGridViewEx dg = this.dg;

            dg.Columns.Clear();
            dg.CrossColumns.Clear();

            dg.ViewMode = GridViewMode.ListStyle;

            dg.VirtualMode = true;

            dg.ScrollBars = ScrollBars.None;

            dg.SuppressKeyPress = true; //禁止除键盘导航外的其它方向键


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
            dg.BorderStyle = System.Windows.Forms.BorderStyle.None;

            dg.IsDrawCellOutBorder = true;

            dg.ShowCellToolTips = false; //不显示工具提示

            #endregion

            #region 列样式

            // The row and card height of 100 equals the designer MinRowHeight, which buttons_click
            // divides into the grid height for paging.
            dg.RowTemplate.Height = dg.ListViewItemParameters.Height = 100;
            dg.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            dg.Font = new Font("微软雅黑", 12f);

            dg.BackgroundColor = Color.White; 
            dg.CellBorderColor = Color.FromArgb(157,157,157);

            dg.RowsDefaultCellStyle.BackColor = Color.White;
            dg.CellBorderWidth = 1;
            dg.SelectedCellBorderColor = Color.FromArgb(255,168,162);
            dg.SelectedCellBorderWidth = 1;
            dg.IsIgnoreCurrentCellBackground = true;

            dg.ColumnHeadersVisible = false;
            dg.ColumnHeadersHeight = 22;
            dg.ColumnHeaderRowCount = 1;
            dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dg.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dg.ListViewItemParameters.Space = 8;
            dg.ListViewItemParameters.Radius = 8;

            dg.DisableForeColor = Color.Gray;
            dg.DisableBackColor = Color.White;
            dg.DisableBorderWidth = 5;
            dg.DisableCircleScale = 5;
            dg.DisableFont = new Font("微软雅黑", 24, FontStyle.Bold);

            dg.IsRepairBorder = true;
            dg.RepairBottomLineColor = Color.Empty;
            dg.RepairBottomLineOffsetY = -43;

            #endregion

            // Content for each RichLabelItem comes from GetCellItemContent, and the background
            // tint comes from dg_cellFormatting.
            dg.GetCellItemContentHandler = this.GetCellItemContent;
            dg.CellFormatting += dg_cellFormatting;

            dg.GetCellBorderColorHandler = GetCellBorderColor;

            DataGridViewRichLabelColumnEx cToAdd;

            // With the default ColumnCount of 5 this creates columns C0 to C4, each with the name
            // and tick items from SetCellItems; CreateStyleColumns then builds the grid from
            // CrossColumns.
            for (int i = 0; i < columnCount; i++)
            {
                cToAdd = new DataGridViewRichLabelColumnEx();
                cToAdd.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                cToAdd.CellPadding = new Padding(6);
                cToAdd.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                cToAdd.DataPropertyName = "C" + i.ToString();
                cToAdd.ReadOnly = true;
                dg.CrossColumns.Add(cToAdd);

                SetCellItems(cToAdd);
            }

            dg.CreateStyleColumns();
        }
        /// <summary>
        /// Chooses the text by item name from SetCellItems; any other name returns the default data
        /// unchanged.
        /// </summary>
        private object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item, object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
        {

            var dataCell = _cellData as SaleItemData;

            object obj = _defaultData;
            var strValue = _defaultData?.ToString();

            // The Checked and ItemName branches dereference dataCell, so they rely on the cell
            // holding a SaleItemData.
            switch (_item.Name)
            {
                case "Checked":
                    // Shows "√" only when the flag is exactly "1"; otherwise the mark is empty.
                    obj = dataCell.AuxState.Checked == "1" ? "√" : "";
                    _item.BorderColor = Color.FromArgb(255, 168, 162);
                    break;
                case "ItemName":
                    obj = dataCell.ItemName;
                    break;
            }
            return obj;
        }

        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {      
            // Header cells have negative indexes and are skipped.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

            var col = this.dg.Columns[e.ColumnIndex];

            //获取当前行的 当前列 的单元格
            var cell = this.dg.Rows[e.RowIndex].Cells[e.ColumnIndex];

            var newData = cell.Value as SaleItemData;

            if (newData == null) return;

            // Only exactly "0" gives a white background; any other value, including null, gets the
            // pale tint.
            if (newData.AuxState.Checked == "0")
            {
                cell.Style.BackColor = Color.White;
            }
            else
            {
                cell.Style.BackColor = Color.FromArgb(255, 245, 244);
            }
        }

        /// <summary>
        /// Returns the supplied color, so borders keep the grid's own colors.
        /// </summary>
        private Color GetCellBorderColor(System.Windows.Forms.DataGridViewCell _cell, Object _cellData, System.Drawing.Color _color)
        {
            return _color;
        }

        /// <summary>
        /// Gives every column two items: the centred item name and a green tick mark in the
        /// top-right corner, matched by Name in GetCellItemContent.
        /// </summary>
        private void SetCellItems(DataGridViewRichLabelColumnEx _col)
        {
            #region 文字颜色

            Color writeColor = Color.FromArgb(40, 40, 40);

            #endregion

            #region 字体大小

            int contentFontSize = 11;
            #endregion

            #region 菜品名称

            {
                var item = new RichLabelItem();
                item.Name = "ItemName"; 
                item.Dock = ContentItemDockStyle.Center; //居中显示
                item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias; //抗锯齿，清晰

                item.Font = new Font(this.dg.Font.FontFamily, contentFontSize, FontStyle.Regular);
                item.ForeColor = writeColor; //40,40,40
                item.SelectedBorderColor = item.SelectedForeColor = Color.FromArgb(255, 168, 162);
                item.IsFillLine = false;
                // Binds through the column's property name, for example "C2.ItemName" for the
                // third column.
                item.DisplayMember = _col.DataPropertyName + ".ItemName";
                item.IsDefaultContent = false;

                _col.Items.Add(item);
            }
            #endregion

            #region 角标           

            #region 已选择数量

            {
                var item = new RichLabelItem();

                item.Name = "Checked";
                item.LabelType = RichLabelType.Mark;
                item.Dock = ContentItemDockStyle.RightTop;
                item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;//抗锯齿，清晰
                item.Font = new Font("微软雅黑", 25f, FontStyle.Bold);
                item.ForeColor = item.SelectedForeColor = Color.Green;
                item.IsFillLine = true;
                item.OffsetX = 0;
                item.OffsetY = -5;
                item.IsDefaultContent = false;

                _col.Items.Add(item);
            }

            #endregion

            #endregion
        }
        #region 方法
        /// <summary>
        /// 保存
        /// </summary>
        private void Save()
        {
            if (!ValidateData()) return;
            SelectItemData = SaleOrderData.ItemList.GetChildList<SaleItemData>("AuxState.Checked", "1", "=");
            CheckAll("0");           
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 数据验证
        /// </summary>
        /// <returns></returns>
        private bool ValidateData()
        {
            // Uses the same filter as Save and SetEnabled; an empty or fully unticked list fails
            // validation.
            var list = SaleOrderData.ItemList.GetChildList<SaleItemData>("AuxState.Checked", "1", "=");
            if (list.Count <= 0) return false;

            return true;
        }
        /// <summary>
        /// 全选checkbox
        /// </summary>
        private void CheckAll(string _value= "1")
        {
            foreach (var item in this.SaleOrderData.ItemList)
            {
                item.AuxState.Checked = _value;
            }
            dg.ClearSelection();
        }

     
        #endregion
        /// <summary>
        /// Paging buttons follow the visible range. Confirm and Clear are enabled only when at
        /// least one item is ticked, and on an empty grid they keep their previous state because of
        /// the early return.
        /// </summary>
        public void SetEnabled()
        {
            if (dg.Rows.Count == 0)
            {
                btnPrevious.Enabled = false;
                btnNext.Enabled = false;
                return;
            }
            // Example: with 8 rows and rows 0 to 4 visible, Previous is off because 0 > 0 is
            // false, and Next is on because 4 < 7.
            btnPrevious.Enabled = dg.FirstVisibleRowIndex > 0;
            btnNext.Enabled = dg.EndVisibleRowIndex < dg.Rows.Count - 1;
            var cnt = SaleOrderData.ItemList.GetChildList<SaleItemData>("AuxState.Checked", "1", "=").Count;
            btnConfirm.Enabled = cnt > 0;
            btnClear.Enabled = cnt > 0;
            GC.Collect();
        }

        #region 自动生成代码
        /// <summary>
        /// Disposes the designer container before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnCancel;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnConfirm;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPrevious;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnNext;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnClear;
        private System.Windows.Forms.Panel bannerBottom;
        public Panel bannerWork;
        public DataGridViewEx dg;       
        public Label lblCheckedSummary;
        public Panel plTip;
        public Label lblTip;
        private TitlePanel windowTitle;
        private SysLabel lblTitle;

        /// <summary>
        /// Sets the designer layout; SetGridStyle overrides many of the dg values set here when the
        /// form loads.
        /// </summary>
        private void InitializeComponent()
        {
            BorderParameters borderParameters1 = new BorderParameters();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            GridListViewItemParameters gridListViewItemParameters2 = new GridListViewItemParameters();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            ListTreeViewConfig listTreeViewConfig1 = new ListTreeViewConfig();
            MarkSign markSign1 = new MarkSign();
            this.lblTitle = new Microsoft.WinControls.Base.SysLabel();
            this.bannerWork = new System.Windows.Forms.Panel();
            this.dg = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.plTip = new System.Windows.Forms.Panel();
            this.lblTip = new System.Windows.Forms.Label();
            this.lblCheckedSummary = new System.Windows.Forms.Label();
            this.bannerBottom = new System.Windows.Forms.Panel();
            this.btnNext = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnConfirm = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnCancel = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnClear = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnPrevious = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.windowTitle = new Microsoft.WinControls.Default.TitlePanel();
            this.contentPanel.SuspendLayout();
            this.bannerWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.plTip.SuspendLayout();
            this.bannerBottom.SuspendLayout();
            this.windowTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.bannerWork);
            this.contentPanel.Controls.Add(this.plTip);
            this.contentPanel.Controls.Add(this.bannerBottom);
            this.contentPanel.Controls.Add(this.windowTitle);
            this.contentPanel.Location = new System.Drawing.Point(10, 10);
            this.contentPanel.Size = new System.Drawing.Size(1004, 748);
            this.contentPanel.Visible = true;
            this.contentPanel.Controls.SetChildIndex(this.windowTitle, 0);
            this.contentPanel.Controls.SetChildIndex(this.bannerBottom, 0);
            this.contentPanel.Controls.SetChildIndex(this.plTip, 0);
            this.contentPanel.Controls.SetChildIndex(this.bannerWork, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            borderParameters1.BackColor = System.Drawing.Color.White;
            borderParameters1.Color = System.Drawing.Color.Silver;
            borderParameters1.Height = 0;
            borderParameters1.OffsetX = 0;
            borderParameters1.OffsetY = 0;
            borderParameters1.Radius = 8;
            borderParameters1.Visible = false;
            borderParameters1.Width = 0;
            this.lblTitle.BorderParameters = borderParameters1;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 20.25F);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.lblTitle.Format = null;
            this.lblTitle.Index = 0;
            this.lblTitle.IsCanMoveForm = true;
            this.lblTitle.Location = new System.Drawing.Point(200, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(578, 40);
            this.lblTitle.TabIndex = 157;
            this.lblTitle.Text = "转菜清单";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // bannerWork
            // 
            this.bannerWork.Controls.Add(this.dg);
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerWork.Location = new System.Drawing.Point(0, 121);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Padding = new System.Windows.Forms.Padding(30, 0, 30, 0);
            this.bannerWork.Size = new System.Drawing.Size(1004, 548);
            this.bannerWork.TabIndex = 137;
            // 
            // dg
            // 
            this.dg.AllowUserToAddRows = false;
            this.dg.AllowUserToResizeColumns = false;
            this.dg.AllowUserToResizeRows = false;
            this.dg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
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
            this.dg.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dg.ColumnHeadersHeight = 40;
            this.dg.ColumnHeadersVisible = false;
            this.dg.CurrentRowOffsetHeight = 0;
            this.dg.CurrentRowOffsetHeightVisible = true;
            this.dg.CustomCellBorderVisible = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dg.DefaultCellStyle = dataGridViewCellStyle3;
            this.dg.DisableBackColor = System.Drawing.Color.WhiteSmoke;
            this.dg.DisableBorderWidth = 5;
            this.dg.DisableCircleScale = 6;
            this.dg.DisableFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dg.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.dg.DisableMode = Microsoft.WinControls.Default.DataGrid.CellDisableMode.None;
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
            gridListViewItemParameters2.Height = 143;
            gridListViewItemParameters2.Radius = 0;
            gridListViewItemParameters2.Space = 0;
            gridListViewItemParameters2.Width = 180;
            this.dg.ListViewItemParameters = gridListViewItemParameters2;
            this.dg.Location = new System.Drawing.Point(20, 0);
            this.dg.MinRowHeight = 100;
            this.dg.MultiSelect = false;
            this.dg.Name = "dg";
            this.dg.PrimaryKeyField = null;
            this.dg.RepairBottomLineColor = System.Drawing.Color.Empty;
            this.dg.RepairBottomLineOffsetY = -25;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.Black;
            this.dg.RowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dg.RowStateIconFieldName = null;
            this.dg.RowStateIconList = null;
            this.dg.RowStateIconOffsetX = 0;
            this.dg.RowStateIconOffsetY = 0;
            this.dg.RowTemplate.Height = 40;
            this.dg.SelectedCellBorderColor = System.Drawing.Color.Empty;
            this.dg.SelectedCellBorderWidth = 1;
            this.dg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dg.Size = new System.Drawing.Size(964, 548);
            this.dg.SuppressKeyPress = false;
            this.dg.SuspendFirstVisibleIndex = 0;
            this.dg.TabIndex = 84;
            this.dg.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            listTreeViewConfig1.ChildListName = null;
            listTreeViewConfig1.CollapsedValue = null;
            listTreeViewConfig1.EcIconPropertyName = null;
            listTreeViewConfig1.ExpandedValue = null;
            listTreeViewConfig1.Indent = 12;
            markSign1.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            markSign1.OffstX = 14;
            markSign1.OffstY = 3;
            markSign1.Size = new System.Drawing.Size(9, 9);
            markSign1.Type = Microsoft.WinControls.Common.MarkSignType.None;
            listTreeViewConfig1.MarkSign = markSign1;
            listTreeViewConfig1.ParentPropertyName = null;
            listTreeViewConfig1.RowSpanPropertyName = null;
            listTreeViewConfig1.StatusPropertyName = null;
            this.dg.TreeConfig = listTreeViewConfig1;
            this.dg.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.GridStyle;
            this.dg.VirtualMode = true;
            this.dg.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dg_cellClick);
            // 
            // plTip
            // 
            this.plTip.Controls.Add(this.lblTip);
            this.plTip.Controls.Add(this.lblCheckedSummary);
            this.plTip.Dock = System.Windows.Forms.DockStyle.Top;
            this.plTip.Location = new System.Drawing.Point(0, 61);
            this.plTip.Name = "plTip";
            this.plTip.Size = new System.Drawing.Size(1004, 60);
            this.plTip.TabIndex = 155;
            // 
            // lblTip
            // 
            this.lblTip.BackColor = System.Drawing.Color.White;
            this.lblTip.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTip.Font = new System.Drawing.Font("微软雅黑", 11.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTip.ForeColor = System.Drawing.Color.Gray;
            this.lblTip.Location = new System.Drawing.Point(0, 0);
            this.lblTip.Name = "lblTip";
            this.lblTip.Padding = new System.Windows.Forms.Padding(30, 0, 0, 0);
            this.lblTip.Size = new System.Drawing.Size(208, 60);
            this.lblTip.TabIndex = 4;
            this.lblTip.Text = "原桌台：";
            this.lblTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCheckedSummary
            // 
            this.lblCheckedSummary.AutoSize = true;
            this.lblCheckedSummary.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCheckedSummary.ForeColor = System.Drawing.Color.Red;
            this.lblCheckedSummary.Location = new System.Drawing.Point(3, 15);
            this.lblCheckedSummary.Name = "lblCheckedSummary";
            this.lblCheckedSummary.Padding = new System.Windows.Forms.Padding(60, 0, 0, 0);
            this.lblCheckedSummary.Size = new System.Drawing.Size(60, 19);
            this.lblCheckedSummary.TabIndex = 1;
            // 
            // bannerBottom
            // 
            this.bannerBottom.Controls.Add(this.btnNext);
            this.bannerBottom.Controls.Add(this.btnConfirm);
            this.bannerBottom.Controls.Add(this.btnCancel);
            this.bannerBottom.Controls.Add(this.btnClear);
            this.bannerBottom.Controls.Add(this.btnPrevious);
            this.bannerBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bannerBottom.Location = new System.Drawing.Point(0, 669);
            this.bannerBottom.Name = "bannerBottom";
            this.bannerBottom.Size = new System.Drawing.Size(1004, 79);
            this.bannerBottom.TabIndex = 154;
            // 
            // btnNext
            // 
            this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnNext.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnNext.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnNext.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnNext.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnNext.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnNext.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnNext.CornerTip.Height = 20;
            this.btnNext.CornerTip.MinValue = 99;
            this.btnNext.CornerTip.OffsetY = 0;
            this.btnNext.CornerTip.OffseX = 0;
            this.btnNext.CornerTip.Value = 0;
            this.btnNext.CornerTip.Width = 25;
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnNext.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnNext.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnNext.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnNext.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnNext.FocusForeColor = System.Drawing.Color.Silver;
            this.btnNext.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.ForeColor = System.Drawing.Color.White;
            this.btnNext.IgnoreFocused = false;
            this.btnNext.IgnoreMouseOver = true;
            this.btnNext.IgnoreMouseOverOffset = false;
            this.btnNext.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.arrow_s0_down;
            this.btnNext.ImageGrayLevelWhenDisable = 60;
            this.btnNext.ImageOffsetX = 0;
            this.btnNext.ImageOffsetY = 3;
            this.btnNext.IsAloneLayoutImage = false;
            this.btnNext.IsCallMouseDownWhenEnter = true;
            this.btnNext.IsHideVriticalBorder = false;
            this.btnNext.IsIgnoreBrushBorder = false;
            this.btnNext.IsIgnoreEnter = false;
            this.btnNext.IsProcessImageWhenDisable = true;
            this.btnNext.IsProcessTransparentBackground = true;
            this.btnNext.IsShowTip = false;
            this.btnNext.Location = new System.Drawing.Point(146, 11);
            this.btnNext.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnNext.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnNext.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnNext.MouseOverForeColor = System.Drawing.Color.White;
            this.btnNext.Name = "btnNext";
            this.btnNext.Radius = 8;
            this.btnNext.Size = new System.Drawing.Size(98, 55);
            this.btnNext.TabIndex = 151;
            this.btnNext.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnNext.TextOffsetX = 2;
            this.btnNext.TextOffsetY = 1;
            this.btnNext.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnNext.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnNext.Tip.Count = 0;
            this.btnNext.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnNext.Tip.ForeColor = System.Drawing.Color.White;
            this.btnNext.Tip.OffsetY = 0;
            this.btnNext.Tip.OffseX = 0;
            this.btnNext.Tip.Radius = 8;
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnConfirm.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnConfirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnConfirm.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnConfirm.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnConfirm.CornerTip.Height = 20;
            this.btnConfirm.CornerTip.MinValue = 99;
            this.btnConfirm.CornerTip.OffsetY = 0;
            this.btnConfirm.CornerTip.OffseX = 0;
            this.btnConfirm.CornerTip.Value = 0;
            this.btnConfirm.CornerTip.Width = 25;
            this.btnConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfirm.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnConfirm.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnConfirm.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnConfirm.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirm.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnConfirm.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConfirm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnConfirm.IgnoreFocused = false;
            this.btnConfirm.IgnoreMouseOver = true;
            this.btnConfirm.IgnoreMouseOverOffset = false;
            this.btnConfirm.Image = null;
            this.btnConfirm.ImageGrayLevelWhenDisable = 60;
            this.btnConfirm.ImageOffsetX = 6;
            this.btnConfirm.ImageOffsetY = 3;
            this.btnConfirm.IsAloneLayoutImage = false;
            this.btnConfirm.IsCallMouseDownWhenEnter = true;
            this.btnConfirm.IsHideVriticalBorder = false;
            this.btnConfirm.IsIgnoreBrushBorder = false;
            this.btnConfirm.IsIgnoreEnter = false;
            this.btnConfirm.IsProcessImageWhenDisable = true;
            this.btnConfirm.IsProcessTransparentBackground = true;
            this.btnConfirm.IsShowTip = false;
            this.btnConfirm.Location = new System.Drawing.Point(832, 11);
            this.btnConfirm.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnConfirm.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Radius = 8;
            this.btnConfirm.Size = new System.Drawing.Size(138, 56);
            this.btnConfirm.TabIndex = 50;
            this.btnConfirm.Text = "确定Enter";
            this.btnConfirm.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnConfirm.TextOffsetX = 0;
            this.btnConfirm.TextOffsetY = 1;
            this.btnConfirm.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnConfirm.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnConfirm.Tip.Count = 0;
            this.btnConfirm.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnConfirm.Tip.ForeColor = System.Drawing.Color.White;
            this.btnConfirm.Tip.OffsetY = 0;
            this.btnConfirm.Tip.OffseX = 0;
            this.btnConfirm.Tip.Radius = 8;
            this.btnConfirm.UseVisualStyleBackColor = false;
            this.btnConfirm.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnCancel.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnCancel.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnCancel.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnCancel.CornerTip.Height = 20;
            this.btnCancel.CornerTip.MinValue = 99;
            this.btnCancel.CornerTip.OffsetY = 0;
            this.btnCancel.CornerTip.OffseX = 0;
            this.btnCancel.CornerTip.Value = 0;
            this.btnCancel.CornerTip.Width = 25;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnCancel.DisabledBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnCancel.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnCancel.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnCancel.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnCancel.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnCancel.IgnoreFocused = false;
            this.btnCancel.IgnoreMouseOver = true;
            this.btnCancel.IgnoreMouseOverOffset = false;
            this.btnCancel.Image = null;
            this.btnCancel.ImageGrayLevelWhenDisable = 60;
            this.btnCancel.ImageOffsetX = 6;
            this.btnCancel.ImageOffsetY = 3;
            this.btnCancel.IsAloneLayoutImage = false;
            this.btnCancel.IsCallMouseDownWhenEnter = true;
            this.btnCancel.IsHideVriticalBorder = false;
            this.btnCancel.IsIgnoreBrushBorder = false;
            this.btnCancel.IsIgnoreEnter = false;
            this.btnCancel.IsProcessImageWhenDisable = true;
            this.btnCancel.IsProcessTransparentBackground = true;
            this.btnCancel.IsShowTip = false;
            this.btnCancel.Location = new System.Drawing.Point(679, 11);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnCancel.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnCancel.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnCancel.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Radius = 8;
            this.btnCancel.Size = new System.Drawing.Size(138, 56);
            this.btnCancel.TabIndex = 55;
            this.btnCancel.Text = "取消Esc";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCancel.TextOffsetX = 0;
            this.btnCancel.TextOffsetY = 1;
            this.btnCancel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnCancel.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnCancel.Tip.Count = 0;
            this.btnCancel.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnCancel.Tip.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Tip.OffsetY = 0;
            this.btnCancel.Tip.OffseX = 0;
            this.btnCancel.Tip.Radius = 8;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnClear.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnClear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnClear.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnClear.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnClear.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnClear.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnClear.CornerTip.Height = 20;
            this.btnClear.CornerTip.MinValue = 99;
            this.btnClear.CornerTip.OffsetY = 0;
            this.btnClear.CornerTip.OffseX = 0;
            this.btnClear.CornerTip.Value = 0;
            this.btnClear.CornerTip.Width = 25;
            this.btnClear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClear.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnClear.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnClear.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnClear.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnClear.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnClear.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnClear.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClear.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnClear.IgnoreFocused = false;
            this.btnClear.IgnoreMouseOver = true;
            this.btnClear.IgnoreMouseOverOffset = false;
            this.btnClear.Image = null;
            this.btnClear.ImageGrayLevelWhenDisable = 60;
            this.btnClear.ImageOffsetX = 6;
            this.btnClear.ImageOffsetY = 3;
            this.btnClear.IsAloneLayoutImage = false;
            this.btnClear.IsCallMouseDownWhenEnter = true;
            this.btnClear.IsHideVriticalBorder = false;
            this.btnClear.IsIgnoreBrushBorder = false;
            this.btnClear.IsIgnoreEnter = false;
            this.btnClear.IsProcessImageWhenDisable = true;
            this.btnClear.IsProcessTransparentBackground = true;
            this.btnClear.IsShowTip = false;
            this.btnClear.Location = new System.Drawing.Point(526, 11);
            this.btnClear.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnClear.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnClear.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnClear.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnClear.Name = "btnClear";
            this.btnClear.Radius = 8;
            this.btnClear.Size = new System.Drawing.Size(138, 56);
            this.btnClear.TabIndex = 152;
            this.btnClear.Text = "清除选择";
            this.btnClear.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnClear.TextOffsetX = 0;
            this.btnClear.TextOffsetY = 1;
            this.btnClear.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnClear.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnClear.Tip.Count = 0;
            this.btnClear.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnClear.Tip.ForeColor = System.Drawing.Color.White;
            this.btnClear.Tip.OffsetY = 0;
            this.btnClear.Tip.OffseX = 0;
            this.btnClear.Tip.Radius = 8;
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnPrevious.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnPrevious.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnPrevious.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnPrevious.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnPrevious.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnPrevious.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnPrevious.CornerTip.Height = 20;
            this.btnPrevious.CornerTip.MinValue = 99;
            this.btnPrevious.CornerTip.OffsetY = 0;
            this.btnPrevious.CornerTip.OffseX = 0;
            this.btnPrevious.CornerTip.Value = 0;
            this.btnPrevious.CornerTip.Width = 25;
            this.btnPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrevious.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnPrevious.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnPrevious.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnPrevious.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnPrevious.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnPrevious.FocusForeColor = System.Drawing.Color.Silver;
            this.btnPrevious.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrevious.ForeColor = System.Drawing.Color.White;
            this.btnPrevious.IgnoreFocused = false;
            this.btnPrevious.IgnoreMouseOver = true;
            this.btnPrevious.IgnoreMouseOverOffset = false;
            this.btnPrevious.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.arrow_s0_up;
            this.btnPrevious.ImageGrayLevelWhenDisable = 60;
            this.btnPrevious.ImageOffsetX = 0;
            this.btnPrevious.ImageOffsetY = 3;
            this.btnPrevious.IsAloneLayoutImage = false;
            this.btnPrevious.IsCallMouseDownWhenEnter = true;
            this.btnPrevious.IsHideVriticalBorder = false;
            this.btnPrevious.IsIgnoreBrushBorder = false;
            this.btnPrevious.IsIgnoreEnter = false;
            this.btnPrevious.IsProcessImageWhenDisable = true;
            this.btnPrevious.IsProcessTransparentBackground = true;
            this.btnPrevious.IsShowTip = false;
            this.btnPrevious.Location = new System.Drawing.Point(31, 11);
            this.btnPrevious.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnPrevious.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnPrevious.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnPrevious.MouseOverForeColor = System.Drawing.Color.White;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Radius = 8;
            this.btnPrevious.Size = new System.Drawing.Size(98, 55);
            this.btnPrevious.TabIndex = 150;
            this.btnPrevious.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPrevious.TextOffsetX = 0;
            this.btnPrevious.TextOffsetY = 1;
            this.btnPrevious.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnPrevious.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnPrevious.Tip.Count = 0;
            this.btnPrevious.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnPrevious.Tip.ForeColor = System.Drawing.Color.White;
            this.btnPrevious.Tip.OffsetY = 0;
            this.btnPrevious.Tip.OffseX = 0;
            this.btnPrevious.Tip.Radius = 8;
            this.btnPrevious.UseVisualStyleBackColor = false;
            this.btnPrevious.Click += new System.EventHandler(this.buttons_click);
            // 
            // windowTitle
            // 
            this.windowTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.windowTitle.CloseButtonStyle = Microsoft.WinControls.Default.CloseButtonStyle.HasCloseButton;
            this.windowTitle.Controls.Add(this.lblTitle);
            this.windowTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.windowTitle.Location = new System.Drawing.Point(0, 0);
            this.windowTitle.Name = "windowTitle";
            this.windowTitle.Size = new System.Drawing.Size(1004, 61);
            this.windowTitle.TabIndex = 156;
            // 
            // FrmTransferItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Name = "FrmTransferItem";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TransparencyKey = System.Drawing.Color.Empty;
            this.contentPanel.ResumeLayout(false);
            this.bannerWork.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.plTip.ResumeLayout(false);
            this.plTip.PerformLayout();
            this.bannerBottom.ResumeLayout(false);
            this.windowTitle.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
