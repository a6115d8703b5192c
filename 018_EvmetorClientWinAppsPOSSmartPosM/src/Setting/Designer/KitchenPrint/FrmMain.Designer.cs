namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint {
    partial class FrmMain {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters gridListViewItemParameters1 = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Common.ListTreeViewConfig listTreeViewConfig1 = new Microsoft.WinControls.Common.ListTreeViewConfig();
            Microsoft.WinControls.Common.MarkSign markSign1 = new Microsoft.WinControls.Common.MarkSign();
            this.bannerWork = new Microsoft.WinControls.Default.PanelEx();
            this.dg = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.bannerSetting = new Microsoft.WinControls.Default.PanelEx();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkItemKit = new System.Windows.Forms.CheckBox();
            this.PrintWaitItemCheckBox = new System.Windows.Forms.CheckBox();
            this.chkChangeTableNotPrintItems = new System.Windows.Forms.CheckBox();
            this.chkMergeSameItemKit = new System.Windows.Forms.CheckBox();
            this.chkPrintAmount = new System.Windows.Forms.CheckBox();
            this.btnPrint = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnNPrint = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.chkTotalDish = new System.Windows.Forms.CheckBox();
            this.bannerOther = new Microsoft.WinControls.Default.PanelEx();
            this.gbKitTotalDish = new System.Windows.Forms.GroupBox();
            this.chkPrintItemUnit10 = new System.Windows.Forms.CheckBox();
            this.label40 = new System.Windows.Forms.Label();
            this.nudPrintQuantity10 = new System.Windows.Forms.NumericUpDown();
            this.label30 = new System.Windows.Forms.Label();
            this.cmbPaperWidth10 = new Microsoft.WinControls.Default.ComboBoxUC();
            this.label10 = new System.Windows.Forms.Label();
            this.btnEditPrintName10 = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.txtPrinterName10 = new System.Windows.Forms.TextBox();
            this.txtKitListIPBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtKitListPort = new System.Windows.Forms.TextBox();
            this.btnSave = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnMore = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnTemplate = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.bannerWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.bannerSetting.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.bannerOther.SuspendLayout();
            this.gbKitTotalDish.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPrintQuantity10)).BeginInit();
            this.SuspendLayout();
            // 
            // bannerWork
            // 
            this.bannerWork.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.bannerWork.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.bannerWork.ArrowHeight = 0;
            this.bannerWork.ArrowOffset = 0;
            this.bannerWork.ArrowWidth = 0;
            this.bannerWork.BackColor = System.Drawing.Color.White;
            this.bannerWork.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bannerWork.BorderColor = System.Drawing.Color.Transparent;
            this.bannerWork.BottomBorderIndent = 0;
            this.bannerWork.Controls.Add(this.dg);
            this.bannerWork.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Round;
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerWork.HeaderBackColor = System.Drawing.Color.Empty;
            this.bannerWork.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.bannerWork.HeaderBottomLineOffsetWidth = 0;
            this.bannerWork.HeaderBottomLineOffsetX = 0;
            this.bannerWork.HeaderBottomLineOffsetY = 0;
            this.bannerWork.HeaderBottomLineVisible = false;
            this.bannerWork.HeaderHeight = 0;
            this.bannerWork.HeaderWidth = 0;
            this.bannerWork.IsHideBottomBorder = false;
            this.bannerWork.IsHideLeftBorder = false;
            this.bannerWork.IsHideRightBorder = false;
            this.bannerWork.IsHideTopBorder = false;
            this.bannerWork.IsIgnoreBorder = false;
            this.bannerWork.IsIgnoreFillHeaderBackColor = false;
            this.bannerWork.LeftBorderIndent = 0;
            this.bannerWork.Location = new System.Drawing.Point(0, 145);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
            this.bannerWork.Radius = 6;
            this.bannerWork.RightBorderIndent = 0;
            this.bannerWork.ShadowColor = System.Drawing.Color.Empty;
            this.bannerWork.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.bannerWork.ShadowWidth = 0;
            this.bannerWork.Size = new System.Drawing.Size(1024, 430);
            this.bannerWork.TabIndex = 160;
            // 
            // dg
            // 
            this.dg.AllowDrop = true;
            this.dg.AllowUserToDeleteRows = false;
            this.dg.AllowUserToResizeColumns = false;
            this.dg.AllowUserToResizeRows = false;
            this.dg.BackgroundColor = System.Drawing.Color.White;
            this.dg.CellBorderColor = System.Drawing.Color.Silver;
            this.dg.CellBorderIndent = 0;
            this.dg.CellBorderPattern = null;
            this.dg.CellBorderWidth = 1;
            this.dg.CellOffsetHeight = 0;
            this.dg.CheckColumnName = null;
            this.dg.ClickSpeedSpan = 0;
            this.dg.ColumnHeaderRowCount = 2;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dg.ColumnHeadersHeight = 40;
            this.dg.CurrentRowOffsetHeight = 0;
            this.dg.CurrentRowOffsetHeightVisible = true;
            this.dg.CustomCellBorderVisible = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dg.DefaultCellStyle = dataGridViewCellStyle2;
            this.dg.DisableBackColor = System.Drawing.Color.WhiteSmoke;
            this.dg.DisableBorderWidth = 5;
            this.dg.DisableCircleScale = 6;
            this.dg.DisableFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dg.DisableForeColor = System.Drawing.Color.Gray;
            this.dg.DisableMode = Microsoft.WinControls.Default.DataGrid.CellDisableMode.None;
            this.dg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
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
            this.dg.Location = new System.Drawing.Point(20, 5);
            this.dg.Margin = new System.Windows.Forms.Padding(5);
            this.dg.MinRowHeight = 0;
            this.dg.MultiSelect = false;
            this.dg.Name = "dg";
            this.dg.PrimaryKeyField = null;
            this.dg.RepairBottomLineColor = System.Drawing.Color.Empty;
            this.dg.RepairBottomLineOffsetY = -25;
            this.dg.RowHeadersVisible = false;
            this.dg.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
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
            this.dg.Size = new System.Drawing.Size(984, 420);
            this.dg.SuppressKeyPress = false;
            this.dg.SuspendFirstVisibleIndex = 0;
            this.dg.TabIndex = 162;
            this.dg.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            listTreeViewConfig1.ChildListName = null;
            listTreeViewConfig1.CollapsedValue = null;
            listTreeViewConfig1.EcIconPropertyName = null;
            listTreeViewConfig1.ExpandedValue = null;
            listTreeViewConfig1.Indent = 12;
            markSign1.FillColor = System.Drawing.Color.FromArgb(10, 10, 10);
            markSign1.OffstX = 14;
            markSign1.OffstY = 3;
            markSign1.Size = new System.Drawing.Size(9, 9);
            markSign1.Type = Microsoft.WinControls.Common.MarkSignType.Triangle;
            listTreeViewConfig1.MarkSign = markSign1;
            listTreeViewConfig1.ParentPropertyName = null;
            listTreeViewConfig1.RowSpanPropertyName = null;
            listTreeViewConfig1.StatusPropertyName = null;
            this.dg.TreeConfig = listTreeViewConfig1;
            this.dg.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.CrossColumnsMode;
            this.dg.VirtualMode = true;
            // 
            // bannerSetting
            // 
            this.bannerSetting.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.bannerSetting.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.bannerSetting.ArrowHeight = 0;
            this.bannerSetting.ArrowOffset = 0;
            this.bannerSetting.ArrowWidth = 0;
            this.bannerSetting.BackColor = System.Drawing.Color.White;
            this.bannerSetting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bannerSetting.BorderColor = System.Drawing.Color.Transparent;
            this.bannerSetting.BottomBorderIndent = 0;
            this.bannerSetting.Controls.Add(this.groupBox1);
            this.bannerSetting.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Round;
            this.bannerSetting.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerSetting.HeaderBackColor = System.Drawing.Color.Empty;
            this.bannerSetting.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.bannerSetting.HeaderBottomLineOffsetWidth = 0;
            this.bannerSetting.HeaderBottomLineOffsetX = 0;
            this.bannerSetting.HeaderBottomLineOffsetY = 0;
            this.bannerSetting.HeaderBottomLineVisible = false;
            this.bannerSetting.HeaderHeight = 0;
            this.bannerSetting.HeaderWidth = 0;
            this.bannerSetting.IsHideBottomBorder = false;
            this.bannerSetting.IsHideLeftBorder = false;
            this.bannerSetting.IsHideRightBorder = false;
            this.bannerSetting.IsHideTopBorder = false;
            this.bannerSetting.IsIgnoreBorder = false;
            this.bannerSetting.IsIgnoreFillHeaderBackColor = false;
            this.bannerSetting.LeftBorderIndent = 0;
            this.bannerSetting.Location = new System.Drawing.Point(0, 53);
            this.bannerSetting.Name = "bannerSetting";
            this.bannerSetting.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
            this.bannerSetting.Radius = 6;
            this.bannerSetting.RightBorderIndent = 0;
            this.bannerSetting.ShadowColor = System.Drawing.Color.Empty;
            this.bannerSetting.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.bannerSetting.ShadowWidth = 0;
            this.bannerSetting.Size = new System.Drawing.Size(1024, 92);
            this.bannerSetting.TabIndex = 160;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkItemKit);
            this.groupBox1.Controls.Add(this.PrintWaitItemCheckBox);
            this.groupBox1.Controls.Add(this.chkChangeTableNotPrintItems);
            this.groupBox1.Controls.Add(this.chkMergeSameItemKit);
            this.groupBox1.Controls.Add(this.chkPrintAmount);
            this.groupBox1.Controls.Add(this.btnPrint);
            this.groupBox1.Controls.Add(this.btnNPrint);
            this.groupBox1.Controls.Add(this.chkTotalDish);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(20, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(984, 82);
            this.groupBox1.TabIndex = 58;
            this.groupBox1.TabStop = false;
            // 
            // chkItemKit
            // 
            this.chkItemKit.AutoSize = true;
            this.chkItemKit.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chkItemKit.Location = new System.Drawing.Point(694, 36);
            this.chkItemKit.Name = "chkItemKit";
            this.chkItemKit.Size = new System.Drawing.Size(125, 25);
            this.chkItemKit.TabIndex = 221;
            this.chkItemKit.Text = "厨打单合并菜";
            this.chkItemKit.UseVisualStyleBackColor = true;
            // 
            // PrintWaitItemCheckBox
            // 
            this.PrintWaitItemCheckBox.AutoSize = true;
            this.PrintWaitItemCheckBox.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.PrintWaitItemCheckBox.Location = new System.Drawing.Point(563, 36);
            this.PrintWaitItemCheckBox.Name = "PrintWaitItemCheckBox";
            this.PrintWaitItemCheckBox.Size = new System.Drawing.Size(125, 25);
            this.PrintWaitItemCheckBox.TabIndex = 220;
            this.PrintWaitItemCheckBox.Text = "打印待叫菜品";
            this.PrintWaitItemCheckBox.UseVisualStyleBackColor = true;
            // 
            // chkChangeTableNotPrintItems
            // 
            this.chkChangeTableNotPrintItems.AutoSize = true;
            this.chkChangeTableNotPrintItems.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chkChangeTableNotPrintItems.Location = new System.Drawing.Point(432, 36);
            this.chkChangeTableNotPrintItems.Name = "chkChangeTableNotPrintItems";
            this.chkChangeTableNotPrintItems.Size = new System.Drawing.Size(125, 25);
            this.chkChangeTableNotPrintItems.TabIndex = 219;
            this.chkChangeTableNotPrintItems.Text = "转桌不打菜品";
            this.chkChangeTableNotPrintItems.UseVisualStyleBackColor = true;
            // 
            // chkMergeSameItemKit
            // 
            this.chkMergeSameItemKit.AutoSize = true;
            this.chkMergeSameItemKit.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chkMergeSameItemKit.Location = new System.Drawing.Point(311, 36);
            this.chkMergeSameItemKit.Name = "chkMergeSameItemKit";
            this.chkMergeSameItemKit.Size = new System.Drawing.Size(109, 25);
            this.chkMergeSameItemKit.TabIndex = 219;
            this.chkMergeSameItemKit.Text = "总单合并菜";
            this.chkMergeSameItemKit.UseVisualStyleBackColor = true;
            // 
            // chkPrintAmount
            // 
            this.chkPrintAmount.AutoSize = true;
            this.chkPrintAmount.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chkPrintAmount.Location = new System.Drawing.Point(825, 36);
            this.chkPrintAmount.Name = "chkPrintAmount";
            this.chkPrintAmount.Size = new System.Drawing.Size(93, 25);
            this.chkPrintAmount.TabIndex = 219;
            this.chkPrintAmount.Text = "厨打金额";
            this.chkPrintAmount.UseVisualStyleBackColor = true;
            this.chkPrintAmount.Visible = false;
            // 
            // btnPrint
            // 
            this.btnPrint.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnPrint.BackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnPrint.BorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnPrint.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnPrint.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnPrint.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnPrint.CornerTip.Height = 20;
            this.btnPrint.CornerTip.MinValue = 99;
            this.btnPrint.CornerTip.OffsetY = 0;
            this.btnPrint.CornerTip.OffseX = 0;
            this.btnPrint.CornerTip.Value = 0;
            this.btnPrint.CornerTip.Width = 25;
            this.btnPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrint.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnPrint.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnPrint.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnPrint.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.FocusBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnPrint.FocusBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnPrint.FocusForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnPrint.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrint.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnPrint.IgnoreFocused = false;
            this.btnPrint.IgnoreMouseOver = true;
            this.btnPrint.IgnoreMouseOverOffset = false;
            this.btnPrint.Image = null;
            this.btnPrint.ImageGrayLevelWhenDisable = 60;
            this.btnPrint.ImageOffsetX = 0;
            this.btnPrint.ImageOffsetY = 0;
            this.btnPrint.IsAloneLayoutImage = false;
            this.btnPrint.IsCallMouseDownWhenEnter = true;
            this.btnPrint.IsHideVriticalBorder = false;
            this.btnPrint.IsIgnoreBrushBorder = false;
            this.btnPrint.IsIgnoreEnter = false;
            this.btnPrint.IsProcessImageWhenDisable = true;
            this.btnPrint.IsProcessTransparentBackground = true;
            this.btnPrint.IsShowTip = false;
            this.btnPrint.Location = new System.Drawing.Point(20, 30);
            this.btnPrint.Margin = new System.Windows.Forms.Padding(5);
            this.btnPrint.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnPrint.MouseOverBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnPrint.MouseOverForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Radius = 8;
            this.btnPrint.Size = new System.Drawing.Size(78, 36);
            this.btnPrint.TabIndex = 218;
            this.btnPrint.Text = "打印";
            this.btnPrint.TextOffsetX = 0;
            this.btnPrint.TextOffsetY = 0;
            this.btnPrint.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnPrint.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnPrint.Tip.Count = 0;
            this.btnPrint.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnPrint.Tip.ForeColor = System.Drawing.Color.White;
            this.btnPrint.Tip.OffsetY = 0;
            this.btnPrint.Tip.OffseX = 0;
            this.btnPrint.Tip.Radius = 8;
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnNPrint
            // 
            this.btnNPrint.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnNPrint.BackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnNPrint.BorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnNPrint.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnNPrint.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnNPrint.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnNPrint.CornerTip.Height = 20;
            this.btnNPrint.CornerTip.MinValue = 99;
            this.btnNPrint.CornerTip.OffsetY = 0;
            this.btnNPrint.CornerTip.OffseX = 0;
            this.btnNPrint.CornerTip.Value = 0;
            this.btnNPrint.CornerTip.Width = 25;
            this.btnNPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNPrint.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnNPrint.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnNPrint.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnNPrint.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNPrint.FocusBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnNPrint.FocusBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnNPrint.FocusForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnNPrint.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNPrint.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnNPrint.IgnoreFocused = false;
            this.btnNPrint.IgnoreMouseOver = true;
            this.btnNPrint.IgnoreMouseOverOffset = false;
            this.btnNPrint.Image = null;
            this.btnNPrint.ImageGrayLevelWhenDisable = 60;
            this.btnNPrint.ImageOffsetX = 0;
            this.btnNPrint.ImageOffsetY = 0;
            this.btnNPrint.IsAloneLayoutImage = false;
            this.btnNPrint.IsCallMouseDownWhenEnter = true;
            this.btnNPrint.IsHideVriticalBorder = false;
            this.btnNPrint.IsIgnoreBrushBorder = false;
            this.btnNPrint.IsIgnoreEnter = false;
            this.btnNPrint.IsProcessImageWhenDisable = true;
            this.btnNPrint.IsProcessTransparentBackground = true;
            this.btnNPrint.IsShowTip = false;
            this.btnNPrint.Location = new System.Drawing.Point(100, 30);
            this.btnNPrint.Margin = new System.Windows.Forms.Padding(5);
            this.btnNPrint.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnNPrint.MouseOverBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnNPrint.MouseOverForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnNPrint.Name = "btnNPrint";
            this.btnNPrint.Radius = 8;
            this.btnNPrint.Size = new System.Drawing.Size(78, 36);
            this.btnNPrint.TabIndex = 217;
            this.btnNPrint.Text = "不打印";
            this.btnNPrint.TextOffsetX = 0;
            this.btnNPrint.TextOffsetY = 0;
            this.btnNPrint.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnNPrint.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnNPrint.Tip.Count = 0;
            this.btnNPrint.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnNPrint.Tip.ForeColor = System.Drawing.Color.White;
            this.btnNPrint.Tip.OffsetY = 0;
            this.btnNPrint.Tip.OffseX = 0;
            this.btnNPrint.Tip.Radius = 8;
            this.btnNPrint.UseVisualStyleBackColor = false;
            this.btnNPrint.Click += new System.EventHandler(this.btn_Click);
            // 
            // chkTotalDish
            // 
            this.chkTotalDish.AutoSize = true;
            this.chkTotalDish.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chkTotalDish.Location = new System.Drawing.Point(207, 36);
            this.chkTotalDish.Name = "chkTotalDish";
            this.chkTotalDish.Size = new System.Drawing.Size(93, 25);
            this.chkTotalDish.TabIndex = 4;
            this.chkTotalDish.Text = "餐桌总单";
            this.chkTotalDish.UseVisualStyleBackColor = true;
            this.chkTotalDish.CheckedChanged += new System.EventHandler(this.btn_Click);
            // 
            // bannerOther
            // 
            this.bannerOther.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.bannerOther.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.bannerOther.ArrowHeight = 0;
            this.bannerOther.ArrowOffset = 0;
            this.bannerOther.ArrowWidth = 0;
            this.bannerOther.BackColor = System.Drawing.Color.White;
            this.bannerOther.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bannerOther.BorderColor = System.Drawing.Color.Transparent;
            this.bannerOther.BottomBorderIndent = 0;
            this.bannerOther.Controls.Add(this.gbKitTotalDish);
            this.bannerOther.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Round;
            this.bannerOther.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerOther.HeaderBackColor = System.Drawing.Color.Empty;
            this.bannerOther.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.bannerOther.HeaderBottomLineOffsetWidth = 0;
            this.bannerOther.HeaderBottomLineOffsetX = 0;
            this.bannerOther.HeaderBottomLineOffsetY = 0;
            this.bannerOther.HeaderBottomLineVisible = false;
            this.bannerOther.HeaderHeight = 0;
            this.bannerOther.HeaderWidth = 0;
            this.bannerOther.IsHideBottomBorder = false;
            this.bannerOther.IsHideLeftBorder = false;
            this.bannerOther.IsHideRightBorder = false;
            this.bannerOther.IsHideTopBorder = false;
            this.bannerOther.IsIgnoreBorder = false;
            this.bannerOther.IsIgnoreFillHeaderBackColor = false;
            this.bannerOther.LeftBorderIndent = 0;
            this.bannerOther.Location = new System.Drawing.Point(0, 575);
            this.bannerOther.Name = "bannerOther";
            this.bannerOther.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
            this.bannerOther.Radius = 6;
            this.bannerOther.RightBorderIndent = 0;
            this.bannerOther.ShadowColor = System.Drawing.Color.Empty;
            this.bannerOther.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.bannerOther.ShadowWidth = 0;
            this.bannerOther.Size = new System.Drawing.Size(1024, 80);
            this.bannerOther.TabIndex = 160;
            // 
            // gbKitTotalDish
            // 
            this.gbKitTotalDish.Controls.Add(this.chkPrintItemUnit10);
            this.gbKitTotalDish.Controls.Add(this.label40);
            this.gbKitTotalDish.Controls.Add(this.nudPrintQuantity10);
            this.gbKitTotalDish.Controls.Add(this.label30);
            this.gbKitTotalDish.Controls.Add(this.cmbPaperWidth10);
            this.gbKitTotalDish.Controls.Add(this.label10);
            this.gbKitTotalDish.Controls.Add(this.btnEditPrintName10);
            this.gbKitTotalDish.Controls.Add(this.txtPrinterName10);
            this.gbKitTotalDish.Controls.Add(this.txtKitListIPBox);
            this.gbKitTotalDish.Controls.Add(this.label9);
            this.gbKitTotalDish.Controls.Add(this.txtKitListPort);
            this.gbKitTotalDish.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbKitTotalDish.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.gbKitTotalDish.Location = new System.Drawing.Point(20, 5);
            this.gbKitTotalDish.Name = "gbKitTotalDish";
            this.gbKitTotalDish.Size = new System.Drawing.Size(984, 70);
            this.gbKitTotalDish.TabIndex = 63;
            this.gbKitTotalDish.TabStop = false;
            this.gbKitTotalDish.Text = "餐桌总单：";
            // 
            // chkPrintItemUnit10
            // 
            this.chkPrintItemUnit10.AutoSize = true;
            this.chkPrintItemUnit10.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chkPrintItemUnit10.Location = new System.Drawing.Point(888, 27);
            this.chkPrintItemUnit10.Name = "chkPrintItemUnit10";
            this.chkPrintItemUnit10.Size = new System.Drawing.Size(93, 25);
            this.chkPrintItemUnit10.TabIndex = 225;
            this.chkPrintItemUnit10.Text = "菜品单位";
            this.chkPrintItemUnit10.UseVisualStyleBackColor = true;
            this.chkPrintItemUnit10.Visible = false;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label40.Location = new System.Drawing.Point(763, 29);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(58, 21);
            this.label40.TabIndex = 2;
            this.label40.Text = "份数：";
            // 
            // nudPrintQuantity10
            // 
            this.nudPrintQuantity10.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.nudPrintQuantity10.Location = new System.Drawing.Point(827, 28);
            this.nudPrintQuantity10.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.nudPrintQuantity10.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPrintQuantity10.Name = "nudPrintQuantity10";
            this.nudPrintQuantity10.Size = new System.Drawing.Size(45, 25);
            this.nudPrintQuantity10.TabIndex = 155;
            this.nudPrintQuantity10.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label30.Location = new System.Drawing.Point(531, 28);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(58, 21);
            this.label30.TabIndex = 2;
            this.label30.Text = "纸宽：";
            // 
            // cmbPaperWidth10
            // 
            this.cmbPaperWidth10.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.Solid;
            this.cmbPaperWidth10.BackColor = System.Drawing.Color.White;
            this.cmbPaperWidth10.BorderColor = System.Drawing.Color.Silver;
            this.cmbPaperWidth10.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.cmbPaperWidth10.Location = new System.Drawing.Point(590, 24);
            this.cmbPaperWidth10.Margin = new System.Windows.Forms.Padding(4);
            this.cmbPaperWidth10.Name = "cmbPaperWidth10";
            this.cmbPaperWidth10.OffsetY = 0;
            this.cmbPaperWidth10.Radius = 12;
            this.cmbPaperWidth10.Size = new System.Drawing.Size(152, 32);
            this.cmbPaperWidth10.TabIndex = 63;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label10.Location = new System.Drawing.Point(151, 28);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 21);
            this.label10.TabIndex = 16;
            this.label10.Text = "IP：";
            // 
            // btnEditPrintName10
            // 
            this.btnEditPrintName10.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnEditPrintName10.BackColor = System.Drawing.Color.Transparent;
            this.btnEditPrintName10.BorderColor = System.Drawing.Color.Transparent;
            this.btnEditPrintName10.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnEditPrintName10.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnEditPrintName10.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnEditPrintName10.CornerTip.Height = 20;
            this.btnEditPrintName10.CornerTip.MinValue = 99;
            this.btnEditPrintName10.CornerTip.OffsetY = 0;
            this.btnEditPrintName10.CornerTip.OffseX = 0;
            this.btnEditPrintName10.CornerTip.Value = 0;
            this.btnEditPrintName10.CornerTip.Width = 25;
            this.btnEditPrintName10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditPrintName10.DisabledBackColor = System.Drawing.Color.White;
            this.btnEditPrintName10.DisabledBorderColor = System.Drawing.Color.White;
            this.btnEditPrintName10.DisableForeColor = System.Drawing.Color.White;
            this.btnEditPrintName10.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEditPrintName10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEditPrintName10.FocusBackColor = System.Drawing.Color.White;
            this.btnEditPrintName10.FocusBorderColor = System.Drawing.Color.White;
            this.btnEditPrintName10.FocusForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnEditPrintName10.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEditPrintName10.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnEditPrintName10.IgnoreFocused = false;
            this.btnEditPrintName10.IgnoreMouseOver = true;
            this.btnEditPrintName10.IgnoreMouseOverOffset = false;
            this.btnEditPrintName10.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.ico_edit;
            this.btnEditPrintName10.ImageGrayLevelWhenDisable = 60;
            this.btnEditPrintName10.ImageOffsetX = 0;
            this.btnEditPrintName10.ImageOffsetY = 0;
            this.btnEditPrintName10.IsAloneLayoutImage = false;
            this.btnEditPrintName10.IsCallMouseDownWhenEnter = true;
            this.btnEditPrintName10.IsHideVriticalBorder = false;
            this.btnEditPrintName10.IsIgnoreBrushBorder = false;
            this.btnEditPrintName10.IsIgnoreEnter = false;
            this.btnEditPrintName10.IsProcessImageWhenDisable = true;
            this.btnEditPrintName10.IsProcessTransparentBackground = true;
            this.btnEditPrintName10.IsShowTip = false;
            this.btnEditPrintName10.Location = new System.Drawing.Point(120, 28);
            this.btnEditPrintName10.Margin = new System.Windows.Forms.Padding(5);
            this.btnEditPrintName10.MouseOverBackColor = System.Drawing.Color.White;
            this.btnEditPrintName10.MouseOverBorderColor = System.Drawing.Color.White;
            this.btnEditPrintName10.MouseOverForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnEditPrintName10.Name = "btnEditPrintName10";
            this.btnEditPrintName10.Radius = 8;
            this.btnEditPrintName10.Size = new System.Drawing.Size(25, 25);
            this.btnEditPrintName10.TabIndex = 224;
            this.btnEditPrintName10.TextOffsetX = 0;
            this.btnEditPrintName10.TextOffsetY = 0;
            this.btnEditPrintName10.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnEditPrintName10.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnEditPrintName10.Tip.Count = 0;
            this.btnEditPrintName10.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnEditPrintName10.Tip.ForeColor = System.Drawing.Color.White;
            this.btnEditPrintName10.Tip.OffsetY = 0;
            this.btnEditPrintName10.Tip.OffseX = 0;
            this.btnEditPrintName10.Tip.Radius = 8;
            this.btnEditPrintName10.UseVisualStyleBackColor = false;
            // 
            // txtPrinterName10
            // 
            this.txtPrinterName10.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrinterName10.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPrinterName10.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtPrinterName10.Location = new System.Drawing.Point(20, 28);
            this.txtPrinterName10.MaxLength = 8;
            this.txtPrinterName10.Name = "txtPrinterName10";
            this.txtPrinterName10.ReadOnly = true;
            this.txtPrinterName10.ShortcutsEnabled = false;
            this.txtPrinterName10.Size = new System.Drawing.Size(100, 22);
            this.txtPrinterName10.TabIndex = 0;
            this.txtPrinterName10.TabStop = false;
            this.txtPrinterName10.Text = "总单";
            this.txtPrinterName10.WordWrap = false;
            // 
            // txtKitListIPBox
            // 
            this.txtKitListIPBox.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtKitListIPBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtKitListIPBox.Location = new System.Drawing.Point(194, 26);
            this.txtKitListIPBox.Name = "txtKitListIPBox";
            this.txtKitListIPBox.Size = new System.Drawing.Size(170, 29);
            this.txtKitListIPBox.TabIndex = 17;
            this.txtKitListIPBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtKitIPBox_KeyPress);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label9.Location = new System.Drawing.Point(382, 28);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(58, 21);
            this.label9.TabIndex = 18;
            this.label9.Text = "端口：";
            // 
            // txtKitListPort
            // 
            this.txtKitListPort.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtKitListPort.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtKitListPort.Location = new System.Drawing.Point(441, 28);
            this.txtKitListPort.Name = "txtKitListPort";
            this.txtKitListPort.Size = new System.Drawing.Size(68, 29);
            this.txtKitListPort.TabIndex = 19;
            this.txtKitListPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtKitPort_KeyPress);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSave.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnSave.BorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnSave.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnSave.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnSave.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnSave.CornerTip.Height = 20;
            this.btnSave.CornerTip.MinValue = 99;
            this.btnSave.CornerTip.OffsetY = 0;
            this.btnSave.CornerTip.OffseX = 0;
            this.btnSave.CornerTip.Value = 0;
            this.btnSave.CornerTip.Width = 25;
            this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSave.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnSave.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnSave.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnSave.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.FocusBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnSave.FocusBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnSave.FocusForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnSave.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnSave.IgnoreFocused = false;
            this.btnSave.IgnoreMouseOver = true;
            this.btnSave.IgnoreMouseOverOffset = false;
            this.btnSave.Image = null;
            this.btnSave.ImageGrayLevelWhenDisable = 60;
            this.btnSave.ImageOffsetX = 0;
            this.btnSave.ImageOffsetY = 0;
            this.btnSave.IsAloneLayoutImage = false;
            this.btnSave.IsCallMouseDownWhenEnter = true;
            this.btnSave.IsHideVriticalBorder = false;
            this.btnSave.IsIgnoreBrushBorder = false;
            this.btnSave.IsIgnoreEnter = false;
            this.btnSave.IsProcessImageWhenDisable = true;
            this.btnSave.IsProcessTransparentBackground = true;
            this.btnSave.IsShowTip = false;
            this.btnSave.Location = new System.Drawing.Point(323, 662);
            this.btnSave.Margin = new System.Windows.Forms.Padding(5);
            this.btnSave.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnSave.MouseOverBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnSave.MouseOverForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnSave.Name = "btnSave";
            this.btnSave.Radius = 8;
            this.btnSave.Size = new System.Drawing.Size(354, 37);
            this.btnSave.TabIndex = 216;
            this.btnSave.Text = "保存";
            this.btnSave.TextOffsetX = 0;
            this.btnSave.TextOffsetY = 0;
            this.btnSave.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnSave.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnSave.Tip.Count = 0;
            this.btnSave.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSave.Tip.ForeColor = System.Drawing.Color.White;
            this.btnSave.Tip.OffsetY = 0;
            this.btnSave.Tip.OffseX = 0;
            this.btnSave.Tip.Radius = 8;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnMore
            // 
            this.btnMore.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnMore.BackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnMore.BorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnMore.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnMore.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnMore.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnMore.CornerTip.Height = 20;
            this.btnMore.CornerTip.MinValue = 99;
            this.btnMore.CornerTip.OffsetY = 0;
            this.btnMore.CornerTip.OffseX = 0;
            this.btnMore.CornerTip.Value = 0;
            this.btnMore.CornerTip.Width = 25;
            this.btnMore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMore.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnMore.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnMore.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnMore.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMore.FocusBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnMore.FocusBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnMore.FocusForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnMore.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMore.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnMore.IgnoreFocused = false;
            this.btnMore.IgnoreMouseOver = true;
            this.btnMore.IgnoreMouseOverOffset = false;
            this.btnMore.Image = null;
            this.btnMore.ImageGrayLevelWhenDisable = 60;
            this.btnMore.ImageOffsetX = 0;
            this.btnMore.ImageOffsetY = 0;
            this.btnMore.IsAloneLayoutImage = false;
            this.btnMore.IsCallMouseDownWhenEnter = true;
            this.btnMore.IsHideVriticalBorder = false;
            this.btnMore.IsIgnoreBrushBorder = false;
            this.btnMore.IsIgnoreEnter = false;
            this.btnMore.IsProcessImageWhenDisable = true;
            this.btnMore.IsProcessTransparentBackground = true;
            this.btnMore.IsShowTip = false;
            this.btnMore.Location = new System.Drawing.Point(200, 662);
            this.btnMore.Margin = new System.Windows.Forms.Padding(5);
            this.btnMore.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnMore.MouseOverBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnMore.MouseOverForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnMore.Name = "btnMore";
            this.btnMore.Radius = 8;
            this.btnMore.Size = new System.Drawing.Size(179, 37);
            this.btnMore.TabIndex = 217;
            this.btnMore.Text = "更多";
            this.btnMore.TextOffsetX = 0;
            this.btnMore.TextOffsetY = 0;
            this.btnMore.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnMore.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnMore.Tip.Count = 0;
            this.btnMore.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnMore.Tip.ForeColor = System.Drawing.Color.White;
            this.btnMore.Tip.OffsetY = 0;
            this.btnMore.Tip.OffseX = 0;
            this.btnMore.Tip.Radius = 8;
            this.btnMore.UseVisualStyleBackColor = false;
            this.btnMore.Visible = false;
            this.btnMore.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnTemplate
            // 
            this.btnTemplate.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnTemplate.BackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnTemplate.BorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnTemplate.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnTemplate.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnTemplate.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnTemplate.CornerTip.Height = 20;
            this.btnTemplate.CornerTip.MinValue = 99;
            this.btnTemplate.CornerTip.OffsetY = 0;
            this.btnTemplate.CornerTip.OffseX = 0;
            this.btnTemplate.CornerTip.Value = 0;
            this.btnTemplate.CornerTip.Width = 25;
            this.btnTemplate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTemplate.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnTemplate.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnTemplate.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnTemplate.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTemplate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTemplate.FocusBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnTemplate.FocusBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnTemplate.FocusForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnTemplate.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTemplate.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnTemplate.IgnoreFocused = false;
            this.btnTemplate.IgnoreMouseOver = true;
            this.btnTemplate.IgnoreMouseOverOffset = false;
            this.btnTemplate.Image = null;
            this.btnTemplate.ImageGrayLevelWhenDisable = 60;
            this.btnTemplate.ImageOffsetX = 0;
            this.btnTemplate.ImageOffsetY = 0;
            this.btnTemplate.IsAloneLayoutImage = false;
            this.btnTemplate.IsCallMouseDownWhenEnter = true;
            this.btnTemplate.IsHideVriticalBorder = false;
            this.btnTemplate.IsIgnoreBrushBorder = false;
            this.btnTemplate.IsIgnoreEnter = false;
            this.btnTemplate.IsProcessImageWhenDisable = true;
            this.btnTemplate.IsProcessTransparentBackground = true;
            this.btnTemplate.IsShowTip = false;
            this.btnTemplate.Location = new System.Drawing.Point(20, 662);
            this.btnTemplate.Margin = new System.Windows.Forms.Padding(5);
            this.btnTemplate.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnTemplate.MouseOverBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnTemplate.MouseOverForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnTemplate.Name = "btnTemplate";
            this.btnTemplate.Radius = 8;
            this.btnTemplate.Size = new System.Drawing.Size(179, 37);
            this.btnTemplate.TabIndex = 217;
            this.btnTemplate.Text = "模板设置";
            this.btnTemplate.TextOffsetX = 0;
            this.btnTemplate.TextOffsetY = 0;
            this.btnTemplate.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnTemplate.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnTemplate.Tip.Count = 0;
            this.btnTemplate.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnTemplate.Tip.ForeColor = System.Drawing.Color.White;
            this.btnTemplate.Tip.OffsetY = 0;
            this.btnTemplate.Tip.OffseX = 0;
            this.btnTemplate.Tip.Radius = 8;
            this.btnTemplate.UseVisualStyleBackColor = false;
            this.btnTemplate.Click += new System.EventHandler(this.btn_Click);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.btnTemplate);
            this.Controls.Add(this.btnMore);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.bannerOther);
            this.Controls.Add(this.bannerWork);
            this.Controls.Add(this.bannerSetting);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FrmMain";
            this.Text = "FrmMain";
            this.Controls.SetChildIndex(this.bannerSetting, 0);
            this.Controls.SetChildIndex(this.bannerWork, 0);
            this.Controls.SetChildIndex(this.bannerOther, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.btnMore, 0);
            this.Controls.SetChildIndex(this.btnTemplate, 0);
            this.bannerWork.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.bannerSetting.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.bannerOther.ResumeLayout(false);
            this.gbKitTotalDish.ResumeLayout(false);
            this.gbKitTotalDish.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPrintQuantity10)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.WinControls.Default.PanelEx bannerSetting;
        private Microsoft.WinControls.Default.PanelEx bannerWork;
        private Microsoft.WinControls.Default.PanelEx bannerOther;
        public Microsoft.WinControls.Default.DataGrid.DataGridViewEx dg;
        private System.Windows.Forms.NumericUpDown nudPrintQuantity10;
        private System.Windows.Forms.Label label40;
        public Microsoft.WinControls.Default.ComboBoxUC cmbPaperWidth10;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtKitListPort;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtKitListIPBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtPrinterName10;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnEditPrintName10;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkTotalDish;
        private System.Windows.Forms.GroupBox gbKitTotalDish;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnNPrint;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSave;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPrint;
        private System.Windows.Forms.CheckBox chkPrintAmount;
        private System.Windows.Forms.CheckBox chkMergeSameItemKit;
        private System.Windows.Forms.CheckBox chkChangeTableNotPrintItems;
        private System.Windows.Forms.CheckBox PrintWaitItemCheckBox;
        public System.Windows.Forms.CheckBox chkPrintItemUnit10;
        private System.Windows.Forms.CheckBox chkItemKit;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnMore;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnTemplate;
    }
}
