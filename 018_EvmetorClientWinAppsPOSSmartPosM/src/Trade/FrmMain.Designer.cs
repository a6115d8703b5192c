namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade
{
    partial class FrmMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters gridListViewItemParameters1 = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Common.ListTreeViewConfig listTreeViewConfig1 = new Microsoft.WinControls.Common.ListTreeViewConfig();
            Microsoft.WinControls.Common.MarkSign markSign1 = new Microsoft.WinControls.Common.MarkSign();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData1 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData2 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData3 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData tabHeaderMarkData1 = new Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData();
            this.bannerReportBody = new System.Windows.Forms.Panel();
            this.dgcc = new Microsoft.WinControls.Default.PanelEx();
            this.dg = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.bannerBottom = new System.Windows.Forms.Panel();
            this.pnlPage = new System.Windows.Forms.Panel();
            this.lblRowCount = new System.Windows.Forms.Label();
            this.lblupdatadate = new System.Windows.Forms.Label();
            this.btnPageUp = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnPageDown = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.lbBreakNetwork = new System.Windows.Forms.Label();
            this.bannerTop = new System.Windows.Forms.Panel();
            this.cmbSeachType = new Microsoft.WinControls.Default.ComboBoxUC();
            this.btnCleanTextBox = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSeachContent = new Microsoft.WinControls.Default.SelectControl.WinSelect();
            this.searchcc = new Microsoft.WinControls.Default.PanelEx();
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
            this.lineTop = new Microsoft.WinControls.LineSpeator();
            this.bannerReportBody.SuspendLayout();
            this.dgcc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.bannerBottom.SuspendLayout();
            this.pnlPage.SuspendLayout();
            this.bannerTop.SuspendLayout();
            this.searchcc.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerReportBody
            // 
            this.bannerReportBody.Controls.Add(this.dgcc);
            this.bannerReportBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerReportBody.Location = new System.Drawing.Point(0, 136);
            this.bannerReportBody.Name = "bannerReportBody";
            this.bannerReportBody.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.bannerReportBody.Size = new System.Drawing.Size(950, 364);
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
            this.dgcc.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Round;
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
            this.dgcc.Size = new System.Drawing.Size(930, 354);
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
            this.dg.DisableMode = Microsoft.WinControls.Default.DataGrid.CellDisableMode.None;
            this.dg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg.GridColor = System.Drawing.Color.Silver;
            this.dg.HeaderBackgroundImage = null;
            this.dg.HeaderHorizontalBorderColor = System.Drawing.Color.Silver;
            this.dg.HeaderVerticalBorderColor = System.Drawing.Color.Silver;
            this.dg.HideSelection = false;
            this.dg.IgnoreCustomDraw = false;
            this.dg.IsApplyCustomMutilSelect = false;
            this.dg.IsChangeCursorWhenMouseMove = true;
            this.dg.IsDefaultCell = true;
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
            this.dg.Location = new System.Drawing.Point(2, 2);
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
            this.dg.Size = new System.Drawing.Size(926, 350);
            this.dg.SuppressKeyPress = false;
            this.dg.SuspendFirstVisibleIndex = 0;
            this.dg.TabIndex = 3;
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
            markSign1.Type = Microsoft.WinControls.Common.MarkSignType.Triangle;
            listTreeViewConfig1.MarkSign = markSign1;
            listTreeViewConfig1.ParentPropertyName = null;
            listTreeViewConfig1.RowSpanPropertyName = null;
            listTreeViewConfig1.StatusPropertyName = null;
            this.dg.TreeConfig = listTreeViewConfig1;
            this.dg.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.CrossColumn;
            this.dg.VirtualMode = true;
            this.dg.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dg_cellFormatting);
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
            this.btnPageUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnPageUp.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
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
            this.btnPageUp.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnPageUp.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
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
            this.btnPageUp.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnPageUp.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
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
            this.btnPageDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnPageDown.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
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
            this.btnPageDown.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnPageDown.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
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
            this.btnPageDown.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnPageDown.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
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
            // bannerTop
            // 
            this.bannerTop.Controls.Add(this.cmbSeachType);
            this.bannerTop.Controls.Add(this.btnCleanTextBox);
            this.bannerTop.Controls.Add(this.label1);
            this.bannerTop.Controls.Add(this.txtSeachContent);
            this.bannerTop.Controls.Add(this.searchcc);
            this.bannerTop.Controls.Add(this.dtpRange);
            this.bannerTop.Controls.Add(this.lblDate);
            this.bannerTop.Controls.Add(this.dtpFrom);
            this.bannerTop.Controls.Add(this.dtpTo);
            this.bannerTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerTop.Location = new System.Drawing.Point(0, 2);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Size = new System.Drawing.Size(950, 134);
            this.bannerTop.TabIndex = 0;
            // 
            // cmbSeachType
            // 
            this.cmbSeachType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSeachType.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.Solid;
            this.cmbSeachType.BackColor = System.Drawing.Color.White;
            this.cmbSeachType.BorderColor = System.Drawing.Color.Silver;
            this.cmbSeachType.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbSeachType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.cmbSeachType.Location = new System.Drawing.Point(605, 20);
            this.cmbSeachType.Margin = new System.Windows.Forms.Padding(4);
            this.cmbSeachType.Name = "cmbSeachType";
            this.cmbSeachType.OffsetY = 2;
            this.cmbSeachType.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.cmbSeachType.Radius = 12;
            this.cmbSeachType.Size = new System.Drawing.Size(106, 36);
            this.cmbSeachType.TabIndex = 171;
            // 
            // btnCleanTextBox
            // 
            this.btnCleanTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCleanTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.btnCleanTextBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCleanTextBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCleanTextBox.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.关闭;
            this.btnCleanTextBox.Location = new System.Drawing.Point(884, 26);
            this.btnCleanTextBox.Name = "btnCleanTextBox";
            this.btnCleanTextBox.Size = new System.Drawing.Size(20, 20);
            this.btnCleanTextBox.TabIndex = 170;
            this.btnCleanTextBox.Visible = false;
            this.btnCleanTextBox.Click += new System.EventHandler(this.lblbuttons_click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.label1.Location = new System.Drawing.Point(228, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 22);
            this.label1.TabIndex = 169;
            this.label1.Text = "至";
            // 
            // txtSeachContent
            // 
            this.txtSeachContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSeachContent.BackColor = System.Drawing.Color.White;
            this.txtSeachContent.Binder.DisplayMember = null;
            this.txtSeachContent.Binder.ListName = null;
            this.txtSeachContent.Binder.TailMemeber = null;
            this.txtSeachContent.Binder.ValueMemeber = null;
            this.txtSeachContent.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.txtSeachContent.Config = null;
            this.txtSeachContent.Data = null;
            this.txtSeachContent.DelaySearchSpan = 250;
            this.txtSeachContent.DialogPresentPosition = Microsoft.WinControls.Default.SelectControl.DialogPresentPosition.Bottom;
            this.txtSeachContent.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.txtSeachContent.DisabledBorderColor = System.Drawing.Color.Silver;
            this.txtSeachContent.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.txtSeachContent.EnterText = "";
            this.txtSeachContent.EnterValue = "";
            this.txtSeachContent.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.txtSeachContent.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.txtSeachContent.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.txtSeachContent.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSeachContent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.txtSeachContent.IsClearTextWhenEnter = false;
            this.txtSeachContent.IsClearTextWhenEsc = true;
            this.txtSeachContent.IsManualPopupFrom = true;
            this.txtSeachContent.IsSelectTextWhenEnter = true;
            this.txtSeachContent.IsSendTabWhenEnter = true;
            this.txtSeachContent.Location = new System.Drawing.Point(716, 20);
            this.txtSeachContent.Margin = new System.Windows.Forms.Padding(0);
            this.txtSeachContent.Name = "txtSeachContent";
            this.txtSeachContent.NoFoundPrompt = null;
            this.txtSeachContent.Padding = new System.Windows.Forms.Padding(10, 0, 6, 0);
            this.txtSeachContent.PreviousText = "";
            this.txtSeachContent.PreviousValue = "";
            this.txtSeachContent.Prompt = "请输入订单号或桌牌号";
            this.txtSeachContent.Radius = 26;
            this.txtSeachContent.ReadOnly = false;
            this.txtSeachContent.SearchHandler = null;
            this.txtSeachContent.SearchMode = Microsoft.WinControls.Default.SelectControl.SearchDialogPresentMode.Popup;
            this.txtSeachContent.SelectButtonStyle = Microsoft.WinControls.Default.DropDownIcon.SelectButtonStyle.Search;
            this.txtSeachContent.SelectForm = null;
            this.txtSeachContent.Size = new System.Drawing.Size(219, 36);
            this.txtSeachContent.TabIndex = 168;
            this.txtSeachContent.tag = null;
            this.txtSeachContent.Value = "";
            this.txtSeachContent.TextChanged += new System.EventHandler(this.wsSearch_textChanged);
            // 
            // searchcc
            // 
            this.searchcc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.searchcc.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.searchcc.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.searchcc.ArrowHeight = 0;
            this.searchcc.ArrowOffset = 50;
            this.searchcc.ArrowWidth = 0;
            this.searchcc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.searchcc.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.searchcc.BottomBorderIndent = 0;
            this.searchcc.Controls.Add(this.btnSearch);
            this.searchcc.Controls.Add(this.lblOrderState);
            this.searchcc.Controls.Add(this.cmbOrderType);
            this.searchcc.Controls.Add(this.btnReset);
            this.searchcc.Controls.Add(this.lblPayMode);
            this.searchcc.Controls.Add(this.cmbPayMode);
            this.searchcc.Controls.Add(this.lblSource);
            this.searchcc.Controls.Add(this.cmbSource);
            this.searchcc.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Round;
            this.searchcc.HeaderBackColor = System.Drawing.Color.Empty;
            this.searchcc.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.searchcc.HeaderBottomLineOffsetWidth = 0;
            this.searchcc.HeaderBottomLineOffsetX = 0;
            this.searchcc.HeaderBottomLineOffsetY = 0;
            this.searchcc.HeaderBottomLineVisible = false;
            this.searchcc.HeaderHeight = 0;
            this.searchcc.HeaderWidth = 0;
            this.searchcc.IsHideBottomBorder = false;
            this.searchcc.IsHideLeftBorder = false;
            this.searchcc.IsHideRightBorder = false;
            this.searchcc.IsHideTopBorder = false;
            this.searchcc.IsIgnoreBorder = false;
            this.searchcc.IsIgnoreFillHeaderBackColor = false;
            this.searchcc.LeftBorderIndent = 0;
            this.searchcc.Location = new System.Drawing.Point(12, 72);
            this.searchcc.Margin = new System.Windows.Forms.Padding(0);
            this.searchcc.Name = "searchcc";
            this.searchcc.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.searchcc.Radius = 12;
            this.searchcc.RightBorderIndent = 0;
            this.searchcc.ShadowColor = System.Drawing.Color.Empty;
            this.searchcc.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.searchcc.ShadowWidth = 0;
            this.searchcc.Size = new System.Drawing.Size(927, 56);
            this.searchcc.TabIndex = 167;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSearch.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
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
            this.btnSearch.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSearch.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSearch.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSearch.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSearch.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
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
            this.btnSearch.Location = new System.Drawing.Point(752, 9);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnSearch.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSearch.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSearch.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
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
            this.cmbOrderType.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.Solid;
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
            this.btnReset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnReset.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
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
            this.btnReset.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnReset.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnReset.FocusForeColor = System.Drawing.Color.White;
            this.btnReset.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReset.ForeColor = System.Drawing.Color.White;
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
            this.btnReset.Location = new System.Drawing.Point(838, 9);
            this.btnReset.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnReset.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnReset.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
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
            this.cmbPayMode.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.Solid;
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
            this.cmbSource.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.Solid;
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
            this.dtpRange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.dtpRange.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.dtpRange.CurBar = null;
            this.dtpRange.DefaultIndex = 0;
            this.dtpRange.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtpRange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.dtpRange.ItemFillMode = Microsoft.WinControls.Default.TabHeader.ItemFillMode.Fill;
            tabHeaderData1.Data = null;
            tabHeaderData1.Form = null;
            tabHeaderData1.Icon = null;
            tabHeaderData1.IsCanClose = true;
            tabHeaderData1.LinkCtrl = null;
            tabHeaderData1.LinkNode = null;
            tabHeaderData1.LinkParentNode = null;
            tabHeaderData1.Name = "today";
            tabHeaderData1.Tag = null;
            tabHeaderData1.Text = "今天";
            tabHeaderData2.Data = null;
            tabHeaderData2.Form = null;
            tabHeaderData2.Icon = null;
            tabHeaderData2.IsCanClose = true;
            tabHeaderData2.LinkCtrl = null;
            tabHeaderData2.LinkNode = null;
            tabHeaderData2.LinkParentNode = null;
            tabHeaderData2.Name = "lastday";
            tabHeaderData2.Tag = null;
            tabHeaderData2.Text = "昨天";
            tabHeaderData3.Data = null;
            tabHeaderData3.Form = null;
            tabHeaderData3.Icon = null;
            tabHeaderData3.IsCanClose = true;
            tabHeaderData3.LinkCtrl = null;
            tabHeaderData3.LinkNode = null;
            tabHeaderData3.LinkParentNode = null;
            tabHeaderData3.Name = "nearWeek";
            tabHeaderData3.Tag = null;
            tabHeaderData3.Text = "近一周";
            this.dtpRange.Items.Add(tabHeaderData1);
            this.dtpRange.Items.Add(tabHeaderData2);
            this.dtpRange.Items.Add(tabHeaderData3);
            this.dtpRange.ItemWidth = 100;
            this.dtpRange.LastIndex = -100;
            this.dtpRange.Location = new System.Drawing.Point(400, 19);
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
            this.dtpRange.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.dtpRange.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.dtpRange.Size = new System.Drawing.Size(200, 38);
            this.dtpRange.TabIndex = 165;
            this.dtpRange.ItemClick += new System.EventHandler(this.dtp_itemClick);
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
            this.dtpFrom.IconStyle = Microsoft.WinControls.Default.DateIconStyle.Calendar;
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
            this.dtpTo.IconStyle = Microsoft.WinControls.Default.DateIconStyle.Calendar;
            this.dtpTo.IsCanSelect = true;
            this.dtpTo.IsDrawBorder = true;
            this.dtpTo.Location = new System.Drawing.Point(255, 20);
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
            // lineTop
            // 
            this.lineTop.Direction = Microsoft.WinControls.SplitLineDirection.Horizontal;
            this.lineTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.lineTop.LineColorA = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.lineTop.LineColorB = System.Drawing.Color.White;
            this.lineTop.LinePattern = null;
            this.lineTop.Location = new System.Drawing.Point(0, 0);
            this.lineTop.Name = "lineTop";
            this.lineTop.OffsetLength = 0;
            this.lineTop.ShadowColor = System.Drawing.Color.Empty;
            this.lineTop.ShadowType = Microsoft.WinControls.SplitShadowType.None;
            this.lineTop.ShadowWidth = 1;
            this.lineTop.Size = new System.Drawing.Size(950, 2);
            this.lineTop.TabIndex = 13;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(950, 570);
            this.Controls.Add(this.bannerReportBody);
            this.Controls.Add(this.bannerBottom);
            this.Controls.Add(this.bannerTop);
            this.Controls.Add(this.lineTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmMain";
            this.Text = "点菜";
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.bannerReportBody.ResumeLayout(false);
            this.dgcc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.bannerBottom.ResumeLayout(false);
            this.bannerBottom.PerformLayout();
            this.pnlPage.ResumeLayout(false);
            this.pnlPage.PerformLayout();
            this.bannerTop.ResumeLayout(false);
            this.bannerTop.PerformLayout();
            this.searchcc.ResumeLayout(false);
            this.searchcc.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel bannerTop;
        private System.Windows.Forms.Panel bannerBottom;
        private System.Windows.Forms.Label lblDate;
        private Microsoft.WinControls.Default.TabHeader.TabHeaderControl dtpRange;
        private Microsoft.WinControls.Default.PanelEx searchcc;
        private System.Windows.Forms.Label lblPayMode;
        private System.Windows.Forms.Label lblSource;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnReset;
        public Microsoft.WinControls.Default.ComboBoxUC cmbPayMode;
        public Microsoft.WinControls.Default.ComboBoxUC cmbSource;
        public Microsoft.WinControls.Default.DataGrid.DataGridViewEx dg;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPageUp;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPageDown;
        private Microsoft.WinControls.Default.PanelEx dgcc;
        public Microsoft.WinControls.Default.DateTimePickerEx dtpFrom;
        public Microsoft.WinControls.Default.DateTimePickerEx dtpTo;
        private System.Windows.Forms.Label lblOrderState;
        public Microsoft.WinControls.Default.ComboBoxUC cmbOrderType;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSearch;
        public System.Windows.Forms.Label lbBreakNetwork;
        public System.Windows.Forms.Panel bannerReportBody;
        public System.Windows.Forms.Label lblRowCount;
        public System.Windows.Forms.Label lblupdatadate;
        private System.Windows.Forms.Panel pnlPage;
        public Microsoft.WinControls.Default.SelectControl.WinSelect txtSeachContent;
        private System.Windows.Forms.Label label1;
        private Microsoft.WinControls.LineSpeator lineTop;
        private System.Windows.Forms.Label btnCleanTextBox;
        public Microsoft.WinControls.Default.ComboBoxUC cmbSeachType;
    }
}
