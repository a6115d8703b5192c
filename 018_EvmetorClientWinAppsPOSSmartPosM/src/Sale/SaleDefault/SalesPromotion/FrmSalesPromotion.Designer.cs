namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.SalesPromotion
{
    partial class FrmSalesPromotion
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters gridListViewItemParameters1 = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Common.ListTreeViewConfig listTreeViewConfig1 = new Microsoft.WinControls.Common.ListTreeViewConfig();
            Microsoft.WinControls.Common.MarkSign markSign1 = new Microsoft.WinControls.Common.MarkSign();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters gridListViewItemParameters2 = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Common.ListTreeViewConfig listTreeViewConfig2 = new Microsoft.WinControls.Common.ListTreeViewConfig();
            Microsoft.WinControls.Common.MarkSign markSign2 = new Microsoft.WinControls.Common.MarkSign();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSalesPromotion));
            this.bannerTop = new Microsoft.WinControls.Default.TitlePanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.tabmain = new System.Windows.Forms.TableLayoutPanel();
            this.pright = new System.Windows.Forms.Panel();
            this.dgright = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.pleft = new System.Windows.Forms.Panel();
            this.dgleft = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.pfooter = new System.Windows.Forms.Panel();
            this.btnP = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnN = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnPrevious = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnadd = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnNext = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnCancel = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnConfirm = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.contentPanel.SuspendLayout();
            this.bannerTop.SuspendLayout();
            this.tabmain.SuspendLayout();
            this.pright.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgright)).BeginInit();
            this.pleft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgleft)).BeginInit();
            this.pfooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.contentPanel.Controls.Add(this.tabmain);
            this.contentPanel.Controls.Add(this.bannerTop);
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.None;
            this.contentPanel.Location = new System.Drawing.Point(10, 10);
            this.contentPanel.Size = new System.Drawing.Size(923, 748);
            this.contentPanel.Visible = true;
            this.contentPanel.Controls.SetChildIndex(this.bannerTop, 0);
            this.contentPanel.Controls.SetChildIndex(this.tabmain, 0);
            // 
            // bannerTop
            // 
            this.bannerTop.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bannerTop.CloseButtonStyle = default(Microsoft.WinControls.Default.CloseButtonStyle);
            this.bannerTop.Controls.Add(this.lblTitle);
            this.bannerTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerTop.Location = new System.Drawing.Point(0, 0);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Size = new System.Drawing.Size(923, 40);
            this.bannerTop.TabIndex = 3;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(923, 36);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "营销信息";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabmain
            // 
            this.tabmain.ColumnCount = 2;
            this.tabmain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 420F));
            this.tabmain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tabmain.Controls.Add(this.pright, 1, 0);
            this.tabmain.Controls.Add(this.pleft, 0, 0);
            this.tabmain.Controls.Add(this.pfooter, 0, 1);
            this.tabmain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabmain.Location = new System.Drawing.Point(0, 40);
            this.tabmain.Name = "tabmain";
            this.tabmain.RowCount = 2;
            this.tabmain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 92.37288F));
            this.tabmain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.627119F));
            this.tabmain.Size = new System.Drawing.Size(923, 708);
            this.tabmain.TabIndex = 4;
            // 
            // pright
            // 
            this.pright.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pright.Controls.Add(this.dgright);
            this.pright.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pright.Location = new System.Drawing.Point(420, 0);
            this.pright.Margin = new System.Windows.Forms.Padding(0);
            this.pright.Name = "pright";
            this.pright.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.pright.Size = new System.Drawing.Size(503, 653);
            this.pright.TabIndex = 0;
            // 
            // dgright
            // 
            this.dgright.AllowUserToAddRows = false;
            this.dgright.AllowUserToResizeColumns = false;
            this.dgright.AllowUserToResizeRows = false;
            this.dgright.BackgroundColor = System.Drawing.Color.White;
            this.dgright.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgright.CellBorderColor = System.Drawing.Color.Silver;
            this.dgright.CellBorderIndent = 0;
            this.dgright.CellBorderPattern = null;
            this.dgright.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgright.CellBorderWidth = 1;
            this.dgright.CellOffsetHeight = 0;
            this.dgright.CheckColumnName = null;
            this.dgright.ClickSpeedSpan = 0;
            this.dgright.ColumnHeaderRowCount = 1;
            this.dgright.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgright.ColumnHeadersHeight = 40;
            this.dgright.ColumnHeadersVisible = false;
            this.dgright.CurrentRowOffsetHeight = 0;
            this.dgright.CurrentRowOffsetHeightVisible = true;
            this.dgright.CustomCellBorderVisible = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgright.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgright.DisableBackColor = System.Drawing.Color.WhiteSmoke;
            this.dgright.DisableBorderWidth = 5;
            this.dgright.DisableCircleScale = 6;
            this.dgright.DisableFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgright.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.dgright.DisableMode = default(Microsoft.WinControls.Default.DataGrid.CellDisableMode);
            this.dgright.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgright.GridColor = System.Drawing.Color.Silver;
            this.dgright.HeaderBackgroundImage = null;
            this.dgright.HeaderHorizontalBorderColor = System.Drawing.Color.Silver;
            this.dgright.HeaderVerticalBorderColor = System.Drawing.Color.Silver;
            this.dgright.HideSelection = false;
            this.dgright.IgnoreCustomDraw = false;
            this.dgright.IsApplyCustomMutilSelect = false;
            this.dgright.IsChangeCursorWhenMouseMove = true;
            this.dgright.IsDrawCellOutBorder = false;
            this.dgright.IsIgnoreCurrentCellBackground = false;
            this.dgright.IsIgnoreEc = false;
            this.dgright.IsIgnoreHalfRow = false;
            this.dgright.IsRefreshVisibleRangeWhenEc = true;
            this.dgright.IsRepairBorder = false;
            this.dgright.IsSetFocusWhenClick = true;
            this.dgright.IsSuspending = false;
            gridListViewItemParameters1.Height = 150;
            gridListViewItemParameters1.Radius = 0;
            gridListViewItemParameters1.Space = 0;
            gridListViewItemParameters1.Width = 400;
            this.dgright.ListViewItemParameters = gridListViewItemParameters1;
            this.dgright.Location = new System.Drawing.Point(0, 3);
            this.dgright.MinRowHeight = 0;
            this.dgright.MultiSelect = false;
            this.dgright.Name = "dgright";
            this.dgright.PrimaryKeyField = null;
            this.dgright.ReadOnly = true;
            this.dgright.RepairBottomLineColor = System.Drawing.Color.Empty;
            this.dgright.RepairBottomLineOffsetY = -25;
            this.dgright.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.dgright.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgright.RowStateIconFieldName = null;
            this.dgright.RowStateIconList = null;
            this.dgright.RowStateIconOffsetX = 0;
            this.dgright.RowStateIconOffsetY = 0;
            this.dgright.RowTemplate.Height = 40;
            this.dgright.SelectedCellBorderColor = System.Drawing.Color.Empty;
            this.dgright.SelectedCellBorderWidth = 1;
            this.dgright.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgright.Size = new System.Drawing.Size(503, 647);
            this.dgright.SuppressKeyPress = false;
            this.dgright.SuspendFirstVisibleIndex = 0;
            this.dgright.TabIndex = 4;
            this.dgright.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            listTreeViewConfig1.ChildListName = null;
            listTreeViewConfig1.CollapsedValue = null;
            listTreeViewConfig1.EcIconPropertyName = null;
            listTreeViewConfig1.ExpandedValue = null;
            listTreeViewConfig1.Indent = 12;
            markSign1.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            markSign1.OffstX = 14;
            markSign1.OffstY = 3;
            markSign1.Size = new System.Drawing.Size(9, 9);
            markSign1.Type = default(Microsoft.WinControls.Common.MarkSignType);
            listTreeViewConfig1.MarkSign = markSign1;
            listTreeViewConfig1.ParentPropertyName = null;
            listTreeViewConfig1.RowSpanPropertyName = null;
            listTreeViewConfig1.StatusPropertyName = null;
            this.dgright.TreeConfig = listTreeViewConfig1;
            this.dgright.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.Style;
            this.dgright.VirtualMode = true;
            // 
            // pleft
            // 
            this.pleft.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pleft.Controls.Add(this.dgleft);
            this.pleft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pleft.Location = new System.Drawing.Point(0, 0);
            this.pleft.Margin = new System.Windows.Forms.Padding(0);
            this.pleft.Name = "pleft";
            this.pleft.Padding = new System.Windows.Forms.Padding(3);
            this.pleft.Size = new System.Drawing.Size(420, 653);
            this.pleft.TabIndex = 1;
            // 
            // dgleft
            // 
            this.dgleft.AllowUserToAddRows = false;
            this.dgleft.AllowUserToResizeColumns = false;
            this.dgleft.AllowUserToResizeRows = false;
            this.dgleft.BackgroundColor = System.Drawing.Color.White;
            this.dgleft.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgleft.CellBorderColor = System.Drawing.Color.Silver;
            this.dgleft.CellBorderIndent = 0;
            this.dgleft.CellBorderPattern = null;
            this.dgleft.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgleft.CellBorderWidth = 1;
            this.dgleft.CellOffsetHeight = 0;
            this.dgleft.CheckColumnName = null;
            this.dgleft.ClickSpeedSpan = 0;
            this.dgleft.ColumnHeaderRowCount = 2;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgleft.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgleft.ColumnHeadersHeight = 25;
            this.dgleft.CurrentRowOffsetHeight = 0;
            this.dgleft.CurrentRowOffsetHeightVisible = true;
            this.dgleft.CustomCellBorderVisible = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgleft.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgleft.DisableBackColor = System.Drawing.Color.WhiteSmoke;
            this.dgleft.DisableBorderWidth = 5;
            this.dgleft.DisableCircleScale = 6;
            this.dgleft.DisableFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgleft.DisableForeColor = System.Drawing.Color.Gray;
            this.dgleft.DisableMode = default(Microsoft.WinControls.Default.DataGrid.CellDisableMode);
            this.dgleft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgleft.GridColor = System.Drawing.Color.Silver;
            this.dgleft.HeaderBackgroundImage = null;
            this.dgleft.HeaderHorizontalBorderColor = System.Drawing.Color.Silver;
            this.dgleft.HeaderVerticalBorderColor = System.Drawing.Color.Silver;
            this.dgleft.HideSelection = true;
            this.dgleft.IgnoreCustomDraw = false;
            this.dgleft.IsApplyCustomMutilSelect = false;
            this.dgleft.IsChangeCursorWhenMouseMove = true;
            this.dgleft.IsDrawCellOutBorder = false;
            this.dgleft.IsIgnoreCurrentCellBackground = false;
            this.dgleft.IsIgnoreEc = false;
            this.dgleft.IsIgnoreHalfRow = false;
            this.dgleft.IsRefreshVisibleRangeWhenEc = true;
            this.dgleft.IsRepairBorder = false;
            this.dgleft.IsSetFocusWhenClick = true;
            this.dgleft.IsSuspending = false;
            gridListViewItemParameters2.Height = 143;
            gridListViewItemParameters2.Radius = 0;
            gridListViewItemParameters2.Space = 0;
            gridListViewItemParameters2.Width = 125;
            this.dgleft.ListViewItemParameters = gridListViewItemParameters2;
            this.dgleft.Location = new System.Drawing.Point(3, 3);
            this.dgleft.MinRowHeight = 0;
            this.dgleft.MultiSelect = false;
            this.dgleft.Name = "dgleft";
            this.dgleft.PrimaryKeyField = null;
            this.dgleft.RepairBottomLineColor = System.Drawing.Color.Empty;
            this.dgleft.RepairBottomLineOffsetY = -25;
            this.dgleft.RowHeadersVisible = false;
            this.dgleft.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            this.dgleft.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgleft.RowStateIconFieldName = null;
            this.dgleft.RowStateIconList = null;
            this.dgleft.RowStateIconOffsetX = 0;
            this.dgleft.RowStateIconOffsetY = 0;
            this.dgleft.RowTemplate.Height = 40;
            this.dgleft.SelectedCellBorderColor = System.Drawing.Color.Empty;
            this.dgleft.SelectedCellBorderWidth = 1;
            this.dgleft.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgleft.Size = new System.Drawing.Size(414, 647);
            this.dgleft.SuppressKeyPress = false;
            this.dgleft.SuspendFirstVisibleIndex = 0;
            this.dgleft.TabIndex = 3;
            this.dgleft.TextQuality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            listTreeViewConfig2.ChildListName = null;
            listTreeViewConfig2.CollapsedValue = null;
            listTreeViewConfig2.EcIconPropertyName = null;
            listTreeViewConfig2.ExpandedValue = null;
            listTreeViewConfig2.Indent = 12;
            markSign2.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            markSign2.OffstX = 14;
            markSign2.OffstY = 3;
            markSign2.Size = new System.Drawing.Size(9, 9);
            markSign2.Type = default(Microsoft.WinControls.Common.MarkSignType);
            listTreeViewConfig2.MarkSign = markSign2;
            listTreeViewConfig2.ParentPropertyName = null;
            listTreeViewConfig2.RowSpanPropertyName = null;
            listTreeViewConfig2.StatusPropertyName = null;
            this.dgleft.TreeConfig = listTreeViewConfig2;
            this.dgleft.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.Style;
            this.dgleft.VirtualMode = true;
            // 
            // pfooter
            // 
            this.pfooter.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabmain.SetColumnSpan(this.pfooter, 2);
            this.pfooter.Controls.Add(this.btnP);
            this.pfooter.Controls.Add(this.btnN);
            this.pfooter.Controls.Add(this.btnPrevious);
            this.pfooter.Controls.Add(this.btnadd);
            this.pfooter.Controls.Add(this.btnNext);
            this.pfooter.Controls.Add(this.btnCancel);
            this.pfooter.Controls.Add(this.btnConfirm);
            this.pfooter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pfooter.Location = new System.Drawing.Point(3, 656);
            this.pfooter.Name = "pfooter";
            this.pfooter.Size = new System.Drawing.Size(917, 49);
            this.pfooter.TabIndex = 2;
            // 
            // btnP
            // 
            this.btnP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnP.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnP.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnP.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnP.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnP.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnP.CornerTip.Height = 20;
            this.btnP.CornerTip.MinValue = 99;
            this.btnP.CornerTip.OffsetY = 0;
            this.btnP.CornerTip.OffseX = 0;
            this.btnP.CornerTip.Value = 0;
            this.btnP.CornerTip.Width = 25;
            this.btnP.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnP.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnP.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnP.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnP.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnP.FocusBorderColor = System.Drawing.Color.Silver;
            this.btnP.FocusForeColor = System.Drawing.Color.Silver;
            this.btnP.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnP.ForeColor = System.Drawing.Color.White;
            this.btnP.IgnoreFocused = false;
            this.btnP.IgnoreMouseOver = true;
            this.btnP.IgnoreMouseOverOffset = false;
            this.btnP.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.arrow_s0_up;
            this.btnP.ImageGrayLevelWhenDisable = 60;
            this.btnP.ImageOffsetX = 0;
            this.btnP.ImageOffsetY = 3;
            this.btnP.IsAloneLayoutImage = false;
            this.btnP.IsCallMouseDownWhenEnter = true;
            this.btnP.IsHideVriticalBorder = false;
            this.btnP.IsIgnoreBrushBorder = false;
            this.btnP.IsIgnoreEnter = false;
            this.btnP.IsProcessImageWhenDisable = true;
            this.btnP.IsProcessTransparentBackground = true;
            this.btnP.IsShowTip = false;
            this.btnP.Location = new System.Drawing.Point(485, 0);
            this.btnP.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnP.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnP.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnP.MouseOverForeColor = System.Drawing.Color.White;
            this.btnP.Name = "btnP";
            this.btnP.Radius = 8;
            this.btnP.Size = new System.Drawing.Size(83, 47);
            this.btnP.TabIndex = 214;
            this.btnP.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnP.TextOffsetX = 0;
            this.btnP.TextOffsetY = 1;
            this.btnP.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnP.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnP.Tip.Count = 0;
            this.btnP.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnP.Tip.ForeColor = System.Drawing.Color.White;
            this.btnP.Tip.OffsetY = 0;
            this.btnP.Tip.OffseX = 0;
            this.btnP.Tip.Radius = 8;
            this.btnP.UseVisualStyleBackColor = false;
            this.btnP.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnN
            // 
            this.btnN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnN.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnN.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnN.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnN.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnN.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnN.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnN.CornerTip.Height = 20;
            this.btnN.CornerTip.MinValue = 99;
            this.btnN.CornerTip.OffsetY = 0;
            this.btnN.CornerTip.OffseX = 0;
            this.btnN.CornerTip.Value = 0;
            this.btnN.CornerTip.Width = 25;
            this.btnN.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnN.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnN.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnN.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnN.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnN.FocusBorderColor = System.Drawing.Color.Silver;
            this.btnN.FocusForeColor = System.Drawing.Color.Silver;
            this.btnN.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnN.ForeColor = System.Drawing.Color.White;
            this.btnN.IgnoreFocused = false;
            this.btnN.IgnoreMouseOver = true;
            this.btnN.IgnoreMouseOverOffset = false;
            this.btnN.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.arrow_s0_down;
            this.btnN.ImageGrayLevelWhenDisable = 60;
            this.btnN.ImageOffsetX = 0;
            this.btnN.ImageOffsetY = 3;
            this.btnN.IsAloneLayoutImage = false;
            this.btnN.IsCallMouseDownWhenEnter = true;
            this.btnN.IsHideVriticalBorder = false;
            this.btnN.IsIgnoreBrushBorder = false;
            this.btnN.IsIgnoreEnter = false;
            this.btnN.IsProcessImageWhenDisable = true;
            this.btnN.IsProcessTransparentBackground = true;
            this.btnN.IsShowTip = false;
            this.btnN.Location = new System.Drawing.Point(577, 0);
            this.btnN.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnN.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnN.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnN.MouseOverForeColor = System.Drawing.Color.White;
            this.btnN.Name = "btnN";
            this.btnN.Radius = 8;
            this.btnN.Size = new System.Drawing.Size(83, 47);
            this.btnN.TabIndex = 215;
            this.btnN.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnN.TextOffsetX = 2;
            this.btnN.TextOffsetY = 1;
            this.btnN.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnN.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnN.Tip.Count = 0;
            this.btnN.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnN.Tip.ForeColor = System.Drawing.Color.White;
            this.btnN.Tip.OffsetY = 0;
            this.btnN.Tip.OffseX = 0;
            this.btnN.Tip.Radius = 8;
            this.btnN.UseVisualStyleBackColor = false;
            this.btnN.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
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
            this.btnPrevious.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnPrevious.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnPrevious.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnPrevious.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnPrevious.FocusBorderColor = System.Drawing.Color.Silver;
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
            this.btnPrevious.Location = new System.Drawing.Point(5, 0);
            this.btnPrevious.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnPrevious.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnPrevious.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnPrevious.MouseOverForeColor = System.Drawing.Color.White;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Radius = 8;
            this.btnPrevious.Size = new System.Drawing.Size(83, 47);
            this.btnPrevious.TabIndex = 21;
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
            // btnadd
            // 
            this.btnadd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnadd.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnadd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnadd.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnadd.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnadd.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnadd.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnadd.CornerTip.Height = 20;
            this.btnadd.CornerTip.MinValue = 99;
            this.btnadd.CornerTip.OffsetY = 0;
            this.btnadd.CornerTip.OffseX = 0;
            this.btnadd.CornerTip.Value = 0;
            this.btnadd.CornerTip.Width = 25;
            this.btnadd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnadd.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnadd.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnadd.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnadd.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnadd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnadd.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnadd.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnadd.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnadd.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.btnadd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnadd.IgnoreFocused = false;
            this.btnadd.IgnoreMouseOver = true;
            this.btnadd.IgnoreMouseOverOffset = false;
            this.btnadd.Image = null;
            this.btnadd.ImageGrayLevelWhenDisable = 60;
            this.btnadd.ImageOffsetX = 6;
            this.btnadd.ImageOffsetY = 3;
            this.btnadd.IsAloneLayoutImage = false;
            this.btnadd.IsCallMouseDownWhenEnter = true;
            this.btnadd.IsHideVriticalBorder = false;
            this.btnadd.IsIgnoreBrushBorder = false;
            this.btnadd.IsIgnoreEnter = false;
            this.btnadd.IsProcessImageWhenDisable = true;
            this.btnadd.IsProcessTransparentBackground = true;
            this.btnadd.IsShowTip = false;
            this.btnadd.Location = new System.Drawing.Point(207, 0);
            this.btnadd.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnadd.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnadd.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnadd.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnadd.Name = "btnadd";
            this.btnadd.Radius = 8;
            this.btnadd.Size = new System.Drawing.Size(120, 47);
            this.btnadd.TabIndex = 213;
            this.btnadd.Text = "参与活动F6";
            this.btnadd.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnadd.TextOffsetX = 0;
            this.btnadd.TextOffsetY = 1;
            this.btnadd.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnadd.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnadd.Tip.Count = 0;
            this.btnadd.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnadd.Tip.ForeColor = System.Drawing.Color.White;
            this.btnadd.Tip.OffsetY = 0;
            this.btnadd.Tip.OffseX = 0;
            this.btnadd.Tip.Radius = 8;
            this.btnadd.UseVisualStyleBackColor = false;
            this.btnadd.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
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
            this.btnNext.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnNext.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnNext.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnNext.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnNext.FocusBorderColor = System.Drawing.Color.Silver;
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
            this.btnNext.Location = new System.Drawing.Point(102, 0);
            this.btnNext.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnNext.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnNext.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnNext.MouseOverForeColor = System.Drawing.Color.White;
            this.btnNext.Name = "btnNext";
            this.btnNext.Radius = 8;
            this.btnNext.Size = new System.Drawing.Size(83, 47);
            this.btnNext.TabIndex = 22;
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
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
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
            this.btnCancel.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnCancel.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnCancel.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnCancel.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.btnCancel.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnCancel.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnCancel.IgnoreFocused = false;
            this.btnCancel.IgnoreMouseOver = true;
            this.btnCancel.IgnoreMouseOverOffset = false;
            this.btnCancel.Image = null;
            this.btnCancel.ImageGrayLevelWhenDisable = 60;
            this.btnCancel.ImageOffsetX = 6;
            this.btnCancel.ImageOffsetY = 3;
            this.btnCancel.IsAloneLayoutImage = false;
            this.btnCancel.IsCallMouseDownWhenEnter = false;
            this.btnCancel.IsHideVriticalBorder = false;
            this.btnCancel.IsIgnoreBrushBorder = false;
            this.btnCancel.IsIgnoreEnter = false;
            this.btnCancel.IsProcessImageWhenDisable = true;
            this.btnCancel.IsProcessTransparentBackground = true;
            this.btnCancel.IsShowTip = false;
            this.btnCancel.Location = new System.Drawing.Point(804, 0);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnCancel.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.btnCancel.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnCancel.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Radius = 8;
            this.btnCancel.Size = new System.Drawing.Size(105, 47);
            this.btnCancel.TabIndex = 212;
            this.btnCancel.Text = "取消(Esc)";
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
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfirm.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.btnConfirm.Font = new System.Drawing.Font("微软雅黑", 12F);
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
            this.btnConfirm.Location = new System.Drawing.Point(689, 0);
            this.btnConfirm.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnConfirm.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Radius = 8;
            this.btnConfirm.Size = new System.Drawing.Size(105, 47);
            this.btnConfirm.TabIndex = 211;
            this.btnConfirm.Text = "确认F5";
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
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "select.png");
            this.imageList1.Images.SetKeyName(1, "selected.png");
            this.imageList1.Images.SetKeyName(2, "stop.png");
            this.imageList1.Images.SetKeyName(3, "promotionold2.png");
            this.imageList1.Images.SetKeyName(4, "关闭.png");
            this.imageList1.Images.SetKeyName(5, "退货ing.png");
            // 
            // FrmSalesPromotion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(940, 768);
            this.Name = "FrmSalesPromotion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FrmSalesPromotion";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TransparencyKey = System.Drawing.Color.Blue;
            this.contentPanel.ResumeLayout(false);
            this.bannerTop.ResumeLayout(false);
            this.tabmain.ResumeLayout(false);
            this.pright.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgright)).EndInit();
            this.pleft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgleft)).EndInit();
            this.pfooter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.WinControls.Default.TitlePanel bannerTop;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TableLayoutPanel tabmain;
        private System.Windows.Forms.Panel pfooter;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnadd;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnCancel;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnConfirm;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPrevious;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnNext;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnP;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnN;
        public Microsoft.WinControls.Default.DataGrid.DataGridViewEx dgleft;
        private System.Windows.Forms.ImageList imageList1;
        private Microsoft.WinControls.Default.DataGrid.DataGridViewEx dgright;
        public System.Windows.Forms.Panel pright;
        public System.Windows.Forms.Panel pleft;
    }
}
