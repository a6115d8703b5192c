namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer
{
    partial class FrmSet_BarScale_Operation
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
            this.pnlWork = new System.Windows.Forms.Panel();
            this.dg = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnexport = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnDownload = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label80 = new System.Windows.Forms.Label();
            this.btnAddItems = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.cbBPartNo = new Microsoft.WinControls.Default.ComboBoxUC();
            this.label82 = new System.Windows.Forms.Label();
            this.cBxPlu2 = new System.Windows.Forms.CheckBox();
            this.cBxTh2 = new System.Windows.Forms.CheckBox();
            this.label83 = new System.Windows.Forms.Label();
            this.cBxFreshno2 = new System.Windows.Forms.CheckBox();
            this.label84 = new System.Windows.Forms.Label();
            this.btnSaveItem = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.cbBBarscale = new Microsoft.WinControls.Default.ComboBoxUC();
            this.pnlWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlWork
            // 
            this.pnlWork.Controls.Add(this.dg);
            this.pnlWork.Controls.Add(this.panel3);
            this.pnlWork.Controls.Add(this.panel2);
            this.pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWork.Location = new System.Drawing.Point(0, 0);
            this.pnlWork.Name = "pnlWork";
            this.pnlWork.Size = new System.Drawing.Size(902, 644);
            this.pnlWork.TabIndex = 22;
            // 
            // dg
            // 
            this.dg.AllowUserToAddRows = false;
            this.dg.AllowUserToDeleteRows = false;
            this.dg.AllowUserToResizeColumns = false;
            this.dg.AllowUserToResizeRows = false;
            this.dg.BackgroundColor = System.Drawing.Color.White;
            this.dg.CellBorderColor = System.Drawing.Color.Silver;
            this.dg.CellBorderIndent = 0;
            this.dg.CellBorderPattern = null;
            this.dg.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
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
            this.dg.ColumnHeadersHeight = 25;
            this.dg.CurrentRowOffsetHeight = 0;
            this.dg.CurrentRowOffsetHeightVisible = true;
            this.dg.CustomCellBorderVisible = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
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
            this.dg.Location = new System.Drawing.Point(0, 150);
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
            this.dg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dg.Size = new System.Drawing.Size(902, 379);
            this.dg.SuppressKeyPress = false;
            this.dg.SuspendFirstVisibleIndex = 0;
            this.dg.TabIndex = 66;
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
            markSign1.Type = Microsoft.WinControls.Common.MarkSignType.TriangleDown;
            listTreeViewConfig1.MarkSign = markSign1;
            listTreeViewConfig1.ParentPropertyName = null;
            listTreeViewConfig1.RowSpanPropertyName = null;
            listTreeViewConfig1.StatusPropertyName = null;
            this.dg.TreeConfig = listTreeViewConfig1;
            this.dg.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.ALL;
            this.dg.VirtualMode = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnexport);
            this.panel3.Controls.Add(this.btnDownload);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 529);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(902, 115);
            this.panel3.TabIndex = 30;
            // 
            // btnexport
            // 
            this.btnexport.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnexport.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnexport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnexport.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnexport.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnexport.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnexport.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnexport.CornerTip.Height = 20;
            this.btnexport.CornerTip.MinValue = 99;
            this.btnexport.CornerTip.OffsetY = 0;
            this.btnexport.CornerTip.OffseX = 0;
            this.btnexport.CornerTip.Value = 0;
            this.btnexport.CornerTip.Width = 25;
            this.btnexport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnexport.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnexport.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnexport.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnexport.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnexport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnexport.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnexport.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnexport.FocusForeColor = System.Drawing.Color.White;
            this.btnexport.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnexport.ForeColor = System.Drawing.Color.White;
            this.btnexport.IgnoreFocused = false;
            this.btnexport.IgnoreMouseOver = true;
            this.btnexport.IgnoreMouseOverOffset = false;
            this.btnexport.Image = null;
            this.btnexport.ImageGrayLevelWhenDisable = 60;
            this.btnexport.ImageOffsetX = 0;
            this.btnexport.ImageOffsetY = 0;
            this.btnexport.IsAloneLayoutImage = false;
            this.btnexport.IsCallMouseDownWhenEnter = true;
            this.btnexport.IsHideVriticalBorder = false;
            this.btnexport.IsIgnoreBrushBorder = false;
            this.btnexport.IsIgnoreEnter = false;
            this.btnexport.IsProcessImageWhenDisable = true;
            this.btnexport.IsProcessTransparentBackground = true;
            this.btnexport.IsShowTip = false;
            this.btnexport.Location = new System.Drawing.Point(763, 34);
            this.btnexport.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnexport.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnexport.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnexport.MouseOverForeColor = System.Drawing.Color.White;
            this.btnexport.Name = "btnexport";
            this.btnexport.Radius = 8;
            this.btnexport.Size = new System.Drawing.Size(112, 47);
            this.btnexport.TabIndex = 27;
            this.btnexport.Text = "导出";
            this.btnexport.TextOffsetX = 0;
            this.btnexport.TextOffsetY = 0;
            this.btnexport.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnexport.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnexport.Tip.Count = 0;
            this.btnexport.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnexport.Tip.ForeColor = System.Drawing.Color.White;
            this.btnexport.Tip.OffsetY = 0;
            this.btnexport.Tip.OffseX = 0;
            this.btnexport.Tip.Radius = 8;
            this.btnexport.UseVisualStyleBackColor = false;
            this.btnexport.Click += new System.EventHandler(this.button_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnDownload.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownload.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnDownload.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnDownload.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnDownload.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnDownload.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnDownload.CornerTip.Height = 20;
            this.btnDownload.CornerTip.MinValue = 99;
            this.btnDownload.CornerTip.OffsetY = 0;
            this.btnDownload.CornerTip.OffseX = 0;
            this.btnDownload.CornerTip.Value = 0;
            this.btnDownload.CornerTip.Width = 25;
            this.btnDownload.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDownload.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnDownload.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnDownload.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnDownload.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDownload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDownload.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnDownload.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnDownload.FocusForeColor = System.Drawing.Color.White;
            this.btnDownload.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnDownload.ForeColor = System.Drawing.Color.White;
            this.btnDownload.IgnoreFocused = false;
            this.btnDownload.IgnoreMouseOver = true;
            this.btnDownload.IgnoreMouseOverOffset = false;
            this.btnDownload.Image = null;
            this.btnDownload.ImageGrayLevelWhenDisable = 60;
            this.btnDownload.ImageOffsetX = 0;
            this.btnDownload.ImageOffsetY = 0;
            this.btnDownload.IsAloneLayoutImage = false;
            this.btnDownload.IsCallMouseDownWhenEnter = true;
            this.btnDownload.IsHideVriticalBorder = false;
            this.btnDownload.IsIgnoreBrushBorder = false;
            this.btnDownload.IsIgnoreEnter = false;
            this.btnDownload.IsProcessImageWhenDisable = true;
            this.btnDownload.IsProcessTransparentBackground = true;
            this.btnDownload.IsShowTip = false;
            this.btnDownload.Location = new System.Drawing.Point(582, 34);
            this.btnDownload.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDownload.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnDownload.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnDownload.MouseOverForeColor = System.Drawing.Color.White;
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Radius = 8;
            this.btnDownload.Size = new System.Drawing.Size(175, 47);
            this.btnDownload.TabIndex = 26;
            this.btnDownload.Text = "下传到条码秤";
            this.btnDownload.TextOffsetX = 0;
            this.btnDownload.TextOffsetY = 0;
            this.btnDownload.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnDownload.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnDownload.Tip.Count = 0;
            this.btnDownload.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnDownload.Tip.ForeColor = System.Drawing.Color.White;
            this.btnDownload.Tip.OffsetY = 0;
            this.btnDownload.Tip.OffseX = 0;
            this.btnDownload.Tip.Radius = 8;
            this.btnDownload.UseVisualStyleBackColor = false;
            this.btnDownload.Click += new System.EventHandler(this.button_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnSaveItem);
            this.panel2.Controls.Add(this.label80);
            this.panel2.Controls.Add(this.btnAddItems);
            this.panel2.Controls.Add(this.cbBBarscale);
            this.panel2.Controls.Add(this.cbBPartNo);
            this.panel2.Controls.Add(this.label82);
            this.panel2.Controls.Add(this.cBxPlu2);
            this.panel2.Controls.Add(this.cBxTh2);
            this.panel2.Controls.Add(this.label83);
            this.panel2.Controls.Add(this.cBxFreshno2);
            this.panel2.Controls.Add(this.label84);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(902, 150);
            this.panel2.TabIndex = 67;
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label80.Location = new System.Drawing.Point(10, 21);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(94, 21);
            this.label80.TabIndex = 3;
            this.label80.Text = "条码秤类型:";
            this.label80.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnAddItems
            // 
            this.btnAddItems.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnAddItems.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddItems.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnAddItems.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnAddItems.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnAddItems.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnAddItems.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnAddItems.CornerTip.Height = 20;
            this.btnAddItems.CornerTip.MinValue = 99;
            this.btnAddItems.CornerTip.OffsetY = 0;
            this.btnAddItems.CornerTip.OffseX = 0;
            this.btnAddItems.CornerTip.Value = 0;
            this.btnAddItems.CornerTip.Width = 25;
            this.btnAddItems.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddItems.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnAddItems.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnAddItems.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnAddItems.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddItems.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddItems.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnAddItems.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnAddItems.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnAddItems.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddItems.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnAddItems.IgnoreFocused = false;
            this.btnAddItems.IgnoreMouseOver = true;
            this.btnAddItems.IgnoreMouseOverOffset = false;
            this.btnAddItems.Image = null;
            this.btnAddItems.ImageGrayLevelWhenDisable = 60;
            this.btnAddItems.ImageOffsetX = 0;
            this.btnAddItems.ImageOffsetY = 0;
            this.btnAddItems.IsAloneLayoutImage = false;
            this.btnAddItems.IsCallMouseDownWhenEnter = true;
            this.btnAddItems.IsHideVriticalBorder = false;
            this.btnAddItems.IsIgnoreBrushBorder = false;
            this.btnAddItems.IsIgnoreEnter = false;
            this.btnAddItems.IsProcessImageWhenDisable = true;
            this.btnAddItems.IsProcessTransparentBackground = true;
            this.btnAddItems.IsShowTip = false;
            this.btnAddItems.Location = new System.Drawing.Point(664, 95);
            this.btnAddItems.Margin = new System.Windows.Forms.Padding(5);
            this.btnAddItems.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnAddItems.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnAddItems.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnAddItems.Name = "btnAddItems";
            this.btnAddItems.Radius = 8;
            this.btnAddItems.Size = new System.Drawing.Size(106, 35);
            this.btnAddItems.TabIndex = 159;
            this.btnAddItems.Text = "添加菜品";
            this.btnAddItems.TextOffsetX = 0;
            this.btnAddItems.TextOffsetY = 0;
            this.btnAddItems.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnAddItems.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnAddItems.Tip.Count = 0;
            this.btnAddItems.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnAddItems.Tip.ForeColor = System.Drawing.Color.White;
            this.btnAddItems.Tip.OffsetY = 0;
            this.btnAddItems.Tip.OffseX = 0;
            this.btnAddItems.Tip.Radius = 8;
            this.btnAddItems.UseVisualStyleBackColor = false;
            this.btnAddItems.Click += new System.EventHandler(this.button_Click);
            // 
            // cbBPartNo
            // 
            this.cbBPartNo.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.DoubleArrow;
            this.cbBPartNo.BackColor = System.Drawing.Color.White;
            this.cbBPartNo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(154)))), ((int)(((byte)(154)))));
            this.cbBPartNo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.cbBPartNo.Location = new System.Drawing.Point(113, 94);
            this.cbBPartNo.Margin = new System.Windows.Forms.Padding(4);
            this.cbBPartNo.Name = "cbBPartNo";
            this.cbBPartNo.OffsetY = 0;
            this.cbBPartNo.Radius = 12;
            this.cbBPartNo.Size = new System.Drawing.Size(113, 32);
            this.cbBPartNo.TabIndex = 158;
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label82.Location = new System.Drawing.Point(25, 57);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(78, 21);
            this.label82.TabIndex = 5;
            this.label82.Text = "导出格式:";
            // 
            // cBxPlu2
            // 
            this.cBxPlu2.AutoSize = true;
            this.cBxPlu2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cBxPlu2.Location = new System.Drawing.Point(112, 58);
            this.cBxPlu2.Name = "cBxPlu2";
            this.cBxPlu2.Size = new System.Drawing.Size(179, 25);
            this.cBxPlu2.TabIndex = 6;
            this.cBxPlu2.Text = "条码秤秤内码 = 货号";
            this.cBxPlu2.UseVisualStyleBackColor = true;
            this.cBxPlu2.CheckedChanged += new System.EventHandler(this.cBxPlu2_CheckedChanged);
            // 
            // cBxTh2
            // 
            this.cBxTh2.AutoSize = true;
            this.cBxTh2.Enabled = false;
            this.cBxTh2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cBxTh2.Location = new System.Drawing.Point(295, 58);
            this.cBxTh2.Name = "cBxTh2";
            this.cBxTh2.Size = new System.Drawing.Size(173, 25);
            this.cBxTh2.TabIndex = 7;
            this.cBxTh2.Text = "以逗号为分隔符导出";
            this.cBxTh2.UseVisualStyleBackColor = true;
            this.cBxTh2.Visible = false;
            // 
            // label83
            // 
            this.label83.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label83.AutoSize = true;
            this.label83.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label83.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label83.Location = new System.Drawing.Point(234, 100);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(275, 20);
            this.label83.TabIndex = 11;
            this.label83.Text = "可以将商品按部门号保存，以方便分别管理";
            // 
            // cBxFreshno2
            // 
            this.cBxFreshno2.AutoSize = true;
            this.cBxFreshno2.Enabled = false;
            this.cBxFreshno2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cBxFreshno2.Location = new System.Drawing.Point(474, 60);
            this.cBxFreshno2.Name = "cBxFreshno2";
            this.cBxFreshno2.Size = new System.Drawing.Size(173, 25);
            this.cBxFreshno2.TabIndex = 8;
            this.cBxFreshno2.Text = "导出货号前加秤标识";
            this.cBxFreshno2.UseVisualStyleBackColor = true;
            this.cBxFreshno2.Visible = false;
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label84.Location = new System.Drawing.Point(42, 100);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(62, 21);
            this.label84.TabIndex = 9;
            this.label84.Text = "部门号:";
            // 
            // btnSaveItem
            // 
            this.btnSaveItem.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSaveItem.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSaveItem.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSaveItem.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSaveItem.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnSaveItem.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnSaveItem.CornerTip.Height = 20;
            this.btnSaveItem.CornerTip.MinValue = 99;
            this.btnSaveItem.CornerTip.OffsetY = 0;
            this.btnSaveItem.CornerTip.OffseX = 0;
            this.btnSaveItem.CornerTip.Value = 0;
            this.btnSaveItem.CornerTip.Width = 25;
            this.btnSaveItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaveItem.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnSaveItem.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnSaveItem.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnSaveItem.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveItem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveItem.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSaveItem.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSaveItem.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSaveItem.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaveItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSaveItem.IgnoreFocused = false;
            this.btnSaveItem.IgnoreMouseOver = true;
            this.btnSaveItem.IgnoreMouseOverOffset = false;
            this.btnSaveItem.Image = null;
            this.btnSaveItem.ImageGrayLevelWhenDisable = 60;
            this.btnSaveItem.ImageOffsetX = 0;
            this.btnSaveItem.ImageOffsetY = 0;
            this.btnSaveItem.IsAloneLayoutImage = false;
            this.btnSaveItem.IsCallMouseDownWhenEnter = true;
            this.btnSaveItem.IsHideVriticalBorder = false;
            this.btnSaveItem.IsIgnoreBrushBorder = false;
            this.btnSaveItem.IsIgnoreEnter = false;
            this.btnSaveItem.IsProcessImageWhenDisable = true;
            this.btnSaveItem.IsProcessTransparentBackground = true;
            this.btnSaveItem.IsShowTip = false;
            this.btnSaveItem.Location = new System.Drawing.Point(780, 95);
            this.btnSaveItem.Margin = new System.Windows.Forms.Padding(5);
            this.btnSaveItem.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSaveItem.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSaveItem.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSaveItem.Name = "btnSaveItem";
            this.btnSaveItem.Radius = 8;
            this.btnSaveItem.Size = new System.Drawing.Size(106, 35);
            this.btnSaveItem.TabIndex = 160;
            this.btnSaveItem.Text = "保存菜品";
            this.btnSaveItem.TextOffsetX = 0;
            this.btnSaveItem.TextOffsetY = 0;
            this.btnSaveItem.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnSaveItem.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSaveItem.Tip.Count = 0;
            this.btnSaveItem.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSaveItem.Tip.ForeColor = System.Drawing.Color.White;
            this.btnSaveItem.Tip.OffsetY = 0;
            this.btnSaveItem.Tip.OffseX = 0;
            this.btnSaveItem.Tip.Radius = 8;
            this.btnSaveItem.UseVisualStyleBackColor = false;
            this.btnSaveItem.Click += new System.EventHandler(this.button_Click);
            // 
            // cbBBarscale
            // 
            this.cbBBarscale.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.DoubleArrow;
            this.cbBBarscale.BackColor = System.Drawing.Color.White;
            this.cbBBarscale.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(154)))), ((int)(((byte)(154)))));
            this.cbBBarscale.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.cbBBarscale.Location = new System.Drawing.Point(111, 19);
            this.cbBBarscale.Margin = new System.Windows.Forms.Padding(4);
            this.cbBBarscale.Name = "cbBBarscale";
            this.cbBBarscale.OffsetY = 0;
            this.cbBBarscale.Radius = 12;
            this.cbBBarscale.Size = new System.Drawing.Size(405, 32);
            this.cbBBarscale.TabIndex = 157;
            // 
            // FrmSet_BarScale_Operation
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlWork);
            this.Name = "FrmSet_BarScale_Operation";
            this.Size = new System.Drawing.Size(902, 644);
            this.Load += new System.EventHandler(this.frm_load);
            this.pnlWork.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlWork;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnexport;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDownload;
        private System.Windows.Forms.Label label83;
        private System.Windows.Forms.Label label84;
        private System.Windows.Forms.Label label82;
        private System.Windows.Forms.Label label80;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private Microsoft.WinControls.Default.DataGrid.DataGridViewEx dg;
        public System.Windows.Forms.CheckBox cBxFreshno2;
        public System.Windows.Forms.CheckBox cBxTh2;
        public System.Windows.Forms.CheckBox cBxPlu2;
        public Microsoft.WinControls.Default.ComboBoxUC cbBPartNo;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnAddItems;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSaveItem;
        public Microsoft.WinControls.Default.ComboBoxUC cbBBarscale;
    }
}
