namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.Desk
{
    partial class DeskList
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters gridListViewItemParameters1 = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Common.ListTreeViewConfig listTreeViewConfig1 = new Microsoft.WinControls.Common.ListTreeViewConfig();
            Microsoft.WinControls.Common.MarkSign markSign1 = new Microsoft.WinControls.Common.MarkSign();
            this.bannerWork = new System.Windows.Forms.Panel();
            this.dg = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.bannerFooter = new System.Windows.Forms.Panel();
            this.searchcc = new System.Windows.Forms.Panel();
            this.wsSearch = new Microsoft.WinControls.Default.SelectControl.WinSelect();
            this.refreshcc = new System.Windows.Forms.Panel();
            this.btnrefresh = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.ckAutoRefresh = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.scrollcc = new System.Windows.Forms.Panel();
            this.btnPrevious = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnNext = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.statuscc = new System.Windows.Forms.Panel();
            this.bannerTop = new System.Windows.Forms.Panel();
            this.areacc = new Microsoft.WinControls.Default.PanelEx();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.bannerWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.bannerFooter.SuspendLayout();
            this.searchcc.SuspendLayout();
            this.refreshcc.SuspendLayout();
            this.scrollcc.SuspendLayout();
            this.bannerTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerWork
            // 
            this.bannerWork.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(252)))), ((int)(((byte)(225)))));
            this.bannerWork.Controls.Add(this.dg);
            this.bannerWork.Controls.Add(this.bannerFooter);
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerWork.Location = new System.Drawing.Point(0, 55);
            this.bannerWork.Margin = new System.Windows.Forms.Padding(0);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Size = new System.Drawing.Size(643, 465);
            this.bannerWork.TabIndex = 2;
            // 
            // dg
            // 
            this.dg.AllowUserToAddRows = false;
            this.dg.AllowUserToResizeColumns = false;
            this.dg.AllowUserToResizeRows = false;
            this.dg.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(252)))), ((int)(((byte)(225)))));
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
            this.dg.DisableBackColor = System.Drawing.Color.WhiteSmoke;
            this.dg.DisableBorderWidth = 5;
            this.dg.DisableCircleScale = 6;
            this.dg.DisableFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dg.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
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
            this.dg.Location = new System.Drawing.Point(0, 0);
            this.dg.MinRowHeight = 0;
            this.dg.MultiSelect = false;
            this.dg.Name = "dg";
            this.dg.PrimaryKeyField = null;
            this.dg.RepairBottomLineColor = System.Drawing.Color.Empty;
            this.dg.RepairBottomLineOffsetY = -25;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.dg.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dg.RowStateIconFieldName = null;
            this.dg.RowStateIconList = null;
            this.dg.RowStateIconOffsetX = 0;
            this.dg.RowStateIconOffsetY = 0;
            this.dg.RowTemplate.Height = 40;
            this.dg.SelectedCellBorderColor = System.Drawing.Color.Empty;
            this.dg.SelectedCellBorderWidth = 1;
            this.dg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dg.Size = new System.Drawing.Size(643, 395);
            this.dg.SuppressKeyPress = false;
            this.dg.SuspendFirstVisibleIndex = 0;
            this.dg.TabIndex = 2;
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
            this.dg.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.OneDimensional;
            this.dg.VirtualMode = true;
            this.dg.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dg_CellDoubleClick);
            this.dg.CurrentCellChanged += new System.EventHandler(this.dg_currentCellChanged);
            // 
            // bannerFooter
            // 
            this.bannerFooter.Controls.Add(this.searchcc);
            this.bannerFooter.Controls.Add(this.refreshcc);
            this.bannerFooter.Controls.Add(this.scrollcc);
            this.bannerFooter.Controls.Add(this.statuscc);
            this.bannerFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bannerFooter.Location = new System.Drawing.Point(0, 395);
            this.bannerFooter.Name = "bannerFooter";
            this.bannerFooter.Size = new System.Drawing.Size(643, 70);
            this.bannerFooter.TabIndex = 26;
            // 
            // searchcc
            // 
            this.searchcc.BackColor = System.Drawing.Color.Transparent;
            this.searchcc.Controls.Add(this.wsSearch);
            this.searchcc.Dock = System.Windows.Forms.DockStyle.Left;
            this.searchcc.Location = new System.Drawing.Point(362, 0);
            this.searchcc.Name = "searchcc";
            this.searchcc.Padding = new System.Windows.Forms.Padding(5, 6, 5, 12);
            this.searchcc.Size = new System.Drawing.Size(89, 70);
            this.searchcc.TabIndex = 29;
            // 
            // wsSearch
            // 
            this.wsSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.wsSearch.AutoSize = true;
            this.wsSearch.BackColor = System.Drawing.Color.White;
            this.wsSearch.Binder.DisplayMember = null;
            this.wsSearch.Binder.ListName = null;
            this.wsSearch.Binder.TailMemeber = null;
            this.wsSearch.Binder.ValueMemeber = null;
            this.wsSearch.BorderColor = System.Drawing.Color.Silver;
            this.wsSearch.Config = null;
            this.wsSearch.Data = null;
            this.wsSearch.DelaySearchSpan = 250;
            this.wsSearch.DialogPresentPosition = Microsoft.WinControls.Default.SelectControl.DialogPresentPosition.Bottom;
            this.wsSearch.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.wsSearch.DisabledBorderColor = System.Drawing.Color.Silver;
            this.wsSearch.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.wsSearch.EnterText = "";
            this.wsSearch.EnterValue = "";
            this.wsSearch.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.wsSearch.FocusBorderColor = System.Drawing.Color.Empty;
            this.wsSearch.FocusForeColor = System.Drawing.Color.White;
            this.wsSearch.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.wsSearch.IsClearTextWhenEnter = false;
            this.wsSearch.IsClearTextWhenEsc = true;
            this.wsSearch.IsManualPopupFrom = true;
            this.wsSearch.IsSelectTextWhenEnter = false;
            this.wsSearch.IsSendTabWhenEnter = false;
            this.wsSearch.Location = new System.Drawing.Point(5, 15);
            this.wsSearch.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.wsSearch.Name = "wsSearch";
            this.wsSearch.NoFoundPrompt = null;
            this.wsSearch.Padding = new System.Windows.Forms.Padding(10, 0, 6, 0);
            this.wsSearch.PreviousText = "";
            this.wsSearch.PreviousValue = "";
            this.wsSearch.Prompt = "输入桌台搜索";
            this.wsSearch.Radius = 26;
            this.wsSearch.ReadOnly = false;
            this.wsSearch.SearchHandler = null;
            this.wsSearch.SearchMode = Microsoft.WinControls.Default.SelectControl.SearchDialogPresentMode.Popup;
            this.wsSearch.SelectButtonStyle = Microsoft.WinControls.Default.DropDownIcon.SelectButtonStyle.Search;
            this.wsSearch.SelectForm = null;
            this.wsSearch.Size = new System.Drawing.Size(180, 36);
            this.wsSearch.TabIndex = 169;
            this.wsSearch.tag = null;
            this.wsSearch.Value = "";
            // 
            // refreshcc
            // 
            this.refreshcc.Controls.Add(this.btnrefresh);
            this.refreshcc.Controls.Add(this.ckAutoRefresh);
            this.refreshcc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.refreshcc.Dock = System.Windows.Forms.DockStyle.Left;
            this.refreshcc.Location = new System.Drawing.Point(352, 0);
            this.refreshcc.Name = "refreshcc";
            this.refreshcc.Padding = new System.Windows.Forms.Padding(5, 6, 5, 12);
            this.refreshcc.Size = new System.Drawing.Size(10, 70);
            this.refreshcc.TabIndex = 28;
            // 
            // btnrefresh
            // 
            this.btnrefresh.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnrefresh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnrefresh.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnrefresh.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnrefresh.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnrefresh.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnrefresh.CornerTip.Height = 20;
            this.btnrefresh.CornerTip.MinValue = 99;
            this.btnrefresh.CornerTip.OffsetY = 0;
            this.btnrefresh.CornerTip.OffseX = 0;
            this.btnrefresh.CornerTip.Value = 0;
            this.btnrefresh.CornerTip.Width = 25;
            this.btnrefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnrefresh.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnrefresh.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnrefresh.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnrefresh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnrefresh.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnrefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnrefresh.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnrefresh.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnrefresh.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnrefresh.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnrefresh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnrefresh.IgnoreFocused = false;
            this.btnrefresh.IgnoreMouseOver = true;
            this.btnrefresh.IgnoreMouseOverOffset = false;
            this.btnrefresh.Image = null;
            this.btnrefresh.ImageGrayLevelWhenDisable = 60;
            this.btnrefresh.ImageOffsetX = 6;
            this.btnrefresh.ImageOffsetY = 3;
            this.btnrefresh.IsAloneLayoutImage = false;
            this.btnrefresh.IsCallMouseDownWhenEnter = true;
            this.btnrefresh.IsHideVriticalBorder = false;
            this.btnrefresh.IsIgnoreBrushBorder = false;
            this.btnrefresh.IsIgnoreEnter = false;
            this.btnrefresh.IsProcessImageWhenDisable = true;
            this.btnrefresh.IsProcessTransparentBackground = true;
            this.btnrefresh.IsShowTip = false;
            this.btnrefresh.Location = new System.Drawing.Point(5, 6);
            this.btnrefresh.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnrefresh.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnrefresh.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnrefresh.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnrefresh.Name = "btnrefresh";
            this.btnrefresh.Radius = 8;
            this.btnrefresh.Size = new System.Drawing.Size(0, 52);
            this.btnrefresh.TabIndex = 51;
            this.btnrefresh.Text = "刷新";
            this.btnrefresh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnrefresh.TextOffsetX = 0;
            this.btnrefresh.TextOffsetY = 1;
            this.btnrefresh.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnrefresh.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnrefresh.Tip.Count = 0;
            this.btnrefresh.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnrefresh.Tip.ForeColor = System.Drawing.Color.White;
            this.btnrefresh.Tip.OffsetY = 0;
            this.btnrefresh.Tip.OffseX = 0;
            this.btnrefresh.Tip.Radius = 8;
            this.btnrefresh.UseVisualStyleBackColor = false;
            this.btnrefresh.Click += new System.EventHandler(this.btnrefresh_Click);
            // 
            // ckAutoRefresh
            // 
            this.ckAutoRefresh.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckAutoRefresh.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckAutoRefresh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ckAutoRefresh.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Button;
            this.ckAutoRefresh.Checked = true;
            this.ckAutoRefresh.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckAutoRefresh.ClickScaleX = 0;
            this.ckAutoRefresh.ClickScaleY = 0;
            this.ckAutoRefresh.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.ckAutoRefresh.CornerTip.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
            this.ckAutoRefresh.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckAutoRefresh.CornerTip.Height = 20;
            this.ckAutoRefresh.CornerTip.MinValue = 99;
            this.ckAutoRefresh.CornerTip.OffsetY = -1;
            this.ckAutoRefresh.CornerTip.OffseX = 0;
            this.ckAutoRefresh.CornerTip.Value = 0;
            this.ckAutoRefresh.CornerTip.Width = 25;
            this.ckAutoRefresh.Data = null;
            this.ckAutoRefresh.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckAutoRefresh.DisabledBorderColor = System.Drawing.Color.DarkGray;
            this.ckAutoRefresh.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckAutoRefresh.DisplayMember = null;
            this.ckAutoRefresh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ckAutoRefresh.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckAutoRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckAutoRefresh.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckAutoRefresh.GetItemContentHandler = null;
            this.ckAutoRefresh.IsFullBounds = true;
            this.ckAutoRefresh.IsIgnoreChecked = false;
            this.ckAutoRefresh.ItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ckAutoRefresh.ItemBorderColor = System.Drawing.Color.Gray;
            this.ckAutoRefresh.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckAutoRefresh.ItemForeColor = System.Drawing.Color.DarkGray;
            this.ckAutoRefresh.Items = null;
            this.ckAutoRefresh.Location = new System.Drawing.Point(5, 6);
            this.ckAutoRefresh.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ckAutoRefresh.MouseOverForeColor = System.Drawing.Color.White;
            this.ckAutoRefresh.Name = "ckAutoRefresh";
            this.ckAutoRefresh.OffsetWidth = 0;
            this.ckAutoRefresh.ParentObject = null;
            this.ckAutoRefresh.Radius = 8;
            this.ckAutoRefresh.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(245)))), ((int)(((byte)(244)))));
            this.ckAutoRefresh.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.ckAutoRefresh.SelectedBottomLineOffsetY = 0;
            this.ckAutoRefresh.SelectedBottomLineWidth = 3;
            this.ckAutoRefresh.SelectedFont = null;
            this.ckAutoRefresh.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.ckAutoRefresh.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.None;
            this.ckAutoRefresh.Size = new System.Drawing.Size(0, 52);
            this.ckAutoRefresh.TabIndex = 18;
            this.ckAutoRefresh.Text = "刷新";
            this.ckAutoRefresh.TextOffsetY = 0;
            this.ckAutoRefresh.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckAutoRefresh.UseVisualStyleBackColor = false;
            this.ckAutoRefresh.Visible = false;
            this.ckAutoRefresh.CheckedChanged += new System.EventHandler(this.ckAutoRefresh_checkedChanged);
            // 
            // scrollcc
            // 
            this.scrollcc.BackColor = System.Drawing.Color.Transparent;
            this.scrollcc.Controls.Add(this.btnPrevious);
            this.scrollcc.Controls.Add(this.btnNext);
            this.scrollcc.Dock = System.Windows.Forms.DockStyle.Right;
            this.scrollcc.Location = new System.Drawing.Point(453, 0);
            this.scrollcc.Name = "scrollcc";
            this.scrollcc.Size = new System.Drawing.Size(190, 70);
            this.scrollcc.TabIndex = 1;
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrevious.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.btnPrevious.Location = new System.Drawing.Point(6, 9);
            this.btnPrevious.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnPrevious.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnPrevious.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnPrevious.MouseOverForeColor = System.Drawing.Color.White;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Radius = 8;
            this.btnPrevious.Size = new System.Drawing.Size(76, 45);
            this.btnPrevious.TabIndex = 25;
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
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.btnNext.Location = new System.Drawing.Point(95, 9);
            this.btnNext.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnNext.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnNext.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnNext.MouseOverForeColor = System.Drawing.Color.White;
            this.btnNext.Name = "btnNext";
            this.btnNext.Radius = 8;
            this.btnNext.Size = new System.Drawing.Size(76, 45);
            this.btnNext.TabIndex = 26;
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
            // statuscc
            // 
            this.statuscc.BackColor = System.Drawing.Color.Transparent;
            this.statuscc.Dock = System.Windows.Forms.DockStyle.Left;
            this.statuscc.Location = new System.Drawing.Point(0, 0);
            this.statuscc.Name = "statuscc";
            this.statuscc.Padding = new System.Windows.Forms.Padding(10, 5, 0, 0);
            this.statuscc.Size = new System.Drawing.Size(352, 70);
            this.statuscc.TabIndex = 0;
            // 
            // bannerTop
            // 
            this.bannerTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(252)))), ((int)(((byte)(225)))));
            this.bannerTop.Controls.Add(this.areacc);
            this.bannerTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerTop.Location = new System.Drawing.Point(0, 5);
            this.bannerTop.Margin = new System.Windows.Forms.Padding(0);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Padding = new System.Windows.Forms.Padding(4, 1, 4, 1);
            this.bannerTop.Size = new System.Drawing.Size(643, 50);
            this.bannerTop.TabIndex = 3;
            // 
            // areacc
            // 
            this.areacc.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.areacc.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.areacc.ArrowHeight = 0;
            this.areacc.ArrowOffset = 50;
            this.areacc.ArrowWidth = 0;
            this.areacc.BackColor = System.Drawing.Color.White;
            this.areacc.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.areacc.BottomBorderIndent = 0;
            this.areacc.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Round;
            this.areacc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.areacc.ForeColor = System.Drawing.Color.Transparent;
            this.areacc.HeaderBackColor = System.Drawing.Color.Empty;
            this.areacc.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.areacc.HeaderBottomLineOffsetWidth = 0;
            this.areacc.HeaderBottomLineOffsetX = 0;
            this.areacc.HeaderBottomLineOffsetY = 0;
            this.areacc.HeaderBottomLineVisible = false;
            this.areacc.HeaderHeight = 0;
            this.areacc.HeaderWidth = 0;
            this.areacc.IsHideBottomBorder = false;
            this.areacc.IsHideLeftBorder = false;
            this.areacc.IsHideRightBorder = false;
            this.areacc.IsHideTopBorder = false;
            this.areacc.IsIgnoreBorder = false;
            this.areacc.IsIgnoreFillHeaderBackColor = false;
            this.areacc.LeftBorderIndent = 0;
            this.areacc.Location = new System.Drawing.Point(4, 1);
            this.areacc.Margin = new System.Windows.Forms.Padding(0);
            this.areacc.Name = "areacc";
            this.areacc.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.areacc.Radius = 8;
            this.areacc.RightBorderIndent = 0;
            this.areacc.ShadowColor = System.Drawing.Color.Empty;
            this.areacc.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.areacc.ShadowWidth = 0;
            this.areacc.Size = new System.Drawing.Size(635, 48);
            this.areacc.TabIndex = 3;
            // 
            // timerRefresh
            // 
            this.timerRefresh.Interval = 500;
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_tick);
            // 
            // DeskList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bannerWork);
            this.Controls.Add(this.bannerTop);
            this.Name = "DeskList";
            this.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.Size = new System.Drawing.Size(643, 520);
            this.bannerWork.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.bannerFooter.ResumeLayout(false);
            this.searchcc.ResumeLayout(false);
            this.searchcc.PerformLayout();
            this.refreshcc.ResumeLayout(false);
            this.scrollcc.ResumeLayout(false);
            this.bannerTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel bannerWork;
        public Microsoft.WinControls.Default.DataGrid.DataGridViewEx dg;
        private System.Windows.Forms.Panel bannerFooter;
        private System.Windows.Forms.Panel statuscc;
        private System.Windows.Forms.Panel scrollcc;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPrevious;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnNext;
        private System.Windows.Forms.Panel bannerTop;
        private Microsoft.WinControls.Default.PanelEx areacc;
        private System.Windows.Forms.Timer timerRefresh;
        private System.Windows.Forms.Panel refreshcc;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckAutoRefresh;
        private System.Windows.Forms.Panel searchcc;
        public Microsoft.WinControls.Default.SelectControl.WinSelect wsSearch;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnrefresh;
    }
}
