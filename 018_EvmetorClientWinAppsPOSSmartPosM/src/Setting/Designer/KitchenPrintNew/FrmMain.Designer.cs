namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrintNew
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
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters gridListViewItemParameters1 = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Common.ListTreeViewConfig listTreeViewConfig1 = new Microsoft.WinControls.Common.ListTreeViewConfig();
            Microsoft.WinControls.Common.MarkSign markSign1 = new Microsoft.WinControls.Common.MarkSign();
            this.btnMore = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnSave = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.bannerWork = new Microsoft.WinControls.Default.PanelEx();
            this.dg = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.bannerSetting = new Microsoft.WinControls.Default.PanelEx();
            this.gbSetting = new System.Windows.Forms.GroupBox();
            this.chkItemKit = new System.Windows.Forms.CheckBox();
            this.PrintWaitItemCheckBox = new System.Windows.Forms.CheckBox();
            this.chkChangeTableNotPrintItems = new System.Windows.Forms.CheckBox();
            this.chkMergeSameItemKit = new System.Windows.Forms.CheckBox();
            this.chkPrintAmount = new System.Windows.Forms.CheckBox();
            this.btnPrint = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnNPrint = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.chkTotalDish = new System.Windows.Forms.CheckBox();
            this.bannerWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.bannerSetting.SuspendLayout();
            this.gbSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnMore
            // 
            this.btnMore.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.btnMore.Location = new System.Drawing.Point(20, 665);
            this.btnMore.Margin = new System.Windows.Forms.Padding(5);
            this.btnMore.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnMore.MouseOverBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnMore.MouseOverForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnMore.Name = "btnMore";
            this.btnMore.Radius = 8;
            this.btnMore.Size = new System.Drawing.Size(179, 37);
            this.btnMore.TabIndex = 222;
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
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSave.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.btnSave.Location = new System.Drawing.Point(323, 665);
            this.btnSave.Margin = new System.Windows.Forms.Padding(5);
            this.btnSave.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnSave.MouseOverBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnSave.MouseOverForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnSave.Name = "btnSave";
            this.btnSave.Radius = 8;
            this.btnSave.Size = new System.Drawing.Size(354, 37);
            this.btnSave.TabIndex = 221;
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
            // 
            // bannerWork
            // 
            this.bannerWork.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.bannerWork.Size = new System.Drawing.Size(1024, 510);
            this.bannerWork.TabIndex = 219;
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
            this.dg.Size = new System.Drawing.Size(984, 500);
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
            this.dg.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.List;
            this.dg.VirtualMode = true;
            // 
            // bannerSetting
            // 
            this.bannerSetting.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bannerSetting.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.bannerSetting.ArrowHeight = 0;
            this.bannerSetting.ArrowOffset = 0;
            this.bannerSetting.ArrowWidth = 0;
            this.bannerSetting.BackColor = System.Drawing.Color.White;
            this.bannerSetting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bannerSetting.BorderColor = System.Drawing.Color.Transparent;
            this.bannerSetting.BottomBorderIndent = 0;
            this.bannerSetting.Controls.Add(this.gbSetting);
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
            this.bannerSetting.TabIndex = 220;
            // 
            // gbSetting
            // 
            this.gbSetting.Controls.Add(this.chkItemKit);
            this.gbSetting.Controls.Add(this.PrintWaitItemCheckBox);
            this.gbSetting.Controls.Add(this.chkChangeTableNotPrintItems);
            this.gbSetting.Controls.Add(this.chkMergeSameItemKit);
            this.gbSetting.Controls.Add(this.chkPrintAmount);
            this.gbSetting.Controls.Add(this.btnPrint);
            this.gbSetting.Controls.Add(this.btnNPrint);
            this.gbSetting.Controls.Add(this.chkTotalDish);
            this.gbSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSetting.Location = new System.Drawing.Point(20, 5);
            this.gbSetting.Name = "gbSetting";
            this.gbSetting.Size = new System.Drawing.Size(984, 82);
            this.gbSetting.TabIndex = 58;
            this.gbSetting.TabStop = false;
            // 
            // chkItemKit
            // 
            this.chkItemKit.AutoSize = true;
            this.chkItemKit.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chkItemKit.Location = new System.Drawing.Point(794, 36);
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
            this.PrintWaitItemCheckBox.Location = new System.Drawing.Point(663, 36);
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
            this.chkChangeTableNotPrintItems.Location = new System.Drawing.Point(532, 36);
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
            this.chkMergeSameItemKit.Location = new System.Drawing.Point(411, 36);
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
            this.chkPrintAmount.Location = new System.Drawing.Point(308, 36);
            this.chkPrintAmount.Name = "chkPrintAmount";
            this.chkPrintAmount.Size = new System.Drawing.Size(93, 25);
            this.chkPrintAmount.TabIndex = 219;
            this.chkPrintAmount.Text = "厨打金额";
            this.chkPrintAmount.UseVisualStyleBackColor = true;
            // 
            // btnPrint
            // 
            this.btnPrint.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            // 
            // btnNPrint
            // 
            this.btnNPrint.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 717);
            this.Controls.Add(this.btnMore);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.bannerWork);
            this.Controls.Add(this.bannerSetting);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FrmMain";
            this.Text = "FrmMain";
            this.Controls.SetChildIndex(this.bannerSetting, 0);
            this.Controls.SetChildIndex(this.bannerWork, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.btnMore, 0);
            this.bannerWork.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.bannerSetting.ResumeLayout(false);
            this.gbSetting.ResumeLayout(false);
            this.gbSetting.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.WinControls.Default.Buttons.ButtonEx btnMore;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSave;
        private Microsoft.WinControls.Default.PanelEx bannerWork;
        public Microsoft.WinControls.Default.DataGrid.DataGridViewEx dg;
        private Microsoft.WinControls.Default.PanelEx bannerSetting;
        private System.Windows.Forms.GroupBox gbSetting;
        private System.Windows.Forms.CheckBox chkItemKit;
        private System.Windows.Forms.CheckBox PrintWaitItemCheckBox;
        private System.Windows.Forms.CheckBox chkChangeTableNotPrintItems;
        private System.Windows.Forms.CheckBox chkMergeSameItemKit;
        private System.Windows.Forms.CheckBox chkPrintAmount;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPrint;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnNPrint;
        private System.Windows.Forms.CheckBox chkTotalDish;
    }
}
