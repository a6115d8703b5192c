namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.SalesPromotion
{
    partial class RegularDataItemListPanel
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters gridListViewItemParameters1 = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Common.ListTreeViewConfig listTreeViewConfig1 = new Microsoft.WinControls.Common.ListTreeViewConfig();
            Microsoft.WinControls.Common.MarkSign markSign1 = new Microsoft.WinControls.Common.MarkSign();
            this.bannerSourceListInner = new Microsoft.WinControls.Default.PanelEx();
            this.dg = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.bannerSourceListInner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.SuspendLayout();
            // 
            // bannerSourceListInner
            // 
            this.bannerSourceListInner.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bannerSourceListInner.ArrowDockStyle = default(Microsoft.WinControls.Common.ArrowDockStyle);
            this.bannerSourceListInner.ArrowHeight = 0;
            this.bannerSourceListInner.ArrowOffset = 0;
            this.bannerSourceListInner.ArrowWidth = 0;
            this.bannerSourceListInner.BackColor = System.Drawing.Color.White;
            this.bannerSourceListInner.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bannerSourceListInner.BorderColor = System.Drawing.Color.Transparent;
            this.bannerSourceListInner.BottomBorderIndent = 0;
            this.bannerSourceListInner.Controls.Add(this.dg);
            this.bannerSourceListInner.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Round;
            this.bannerSourceListInner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerSourceListInner.HeaderBackColor = System.Drawing.Color.Empty;
            this.bannerSourceListInner.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.bannerSourceListInner.HeaderBottomLineOffsetWidth = 0;
            this.bannerSourceListInner.HeaderBottomLineOffsetX = 0;
            this.bannerSourceListInner.HeaderBottomLineOffsetY = 0;
            this.bannerSourceListInner.HeaderBottomLineVisible = false;
            this.bannerSourceListInner.HeaderHeight = 0;
            this.bannerSourceListInner.HeaderWidth = 0;
            this.bannerSourceListInner.IsHideBottomBorder = false;
            this.bannerSourceListInner.IsHideLeftBorder = false;
            this.bannerSourceListInner.IsHideRightBorder = false;
            this.bannerSourceListInner.IsHideTopBorder = false;
            this.bannerSourceListInner.IsIgnoreBorder = false;
            this.bannerSourceListInner.IsIgnoreFillHeaderBackColor = false;
            this.bannerSourceListInner.LeftBorderIndent = 0;
            this.bannerSourceListInner.Location = new System.Drawing.Point(0, 0);
            this.bannerSourceListInner.Name = "bannerSourceListInner";
            this.bannerSourceListInner.Padding = new System.Windows.Forms.Padding(5);
            this.bannerSourceListInner.Radius = 6;
            this.bannerSourceListInner.RightBorderIndent = 0;
            this.bannerSourceListInner.ShadowColor = System.Drawing.Color.Empty;
            this.bannerSourceListInner.ShadowDirection = default(Microsoft.WinControls.Default.ShadowDirection);
            this.bannerSourceListInner.ShadowWidth = 0;
            this.bannerSourceListInner.Size = new System.Drawing.Size(646, 330);
            this.bannerSourceListInner.TabIndex = 160;
            // 
            // dg
            // 
            this.dg.AllowUserToAddRows = false;
            this.dg.AllowUserToDeleteRows = false;
            this.dg.AllowUserToResizeColumns = false;
            this.dg.AllowUserToResizeRows = false;
            this.dg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.dg.BackgroundColor = System.Drawing.Color.White;
            this.dg.CellBorderColor = System.Drawing.Color.White;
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
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dg.DefaultCellStyle = dataGridViewCellStyle2;
            this.dg.DisableBackColor = System.Drawing.Color.WhiteSmoke;
            this.dg.DisableBorderWidth = 5;
            this.dg.DisableCircleScale = 6;
            this.dg.DisableFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dg.DisableForeColor = System.Drawing.Color.Gray;
            this.dg.DisableMode = default(Microsoft.WinControls.Default.DataGrid.CellDisableMode);
            this.dg.GridColor = System.Drawing.Color.White;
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
            this.dg.Location = new System.Drawing.Point(30, 0);
            this.dg.Margin = new System.Windows.Forms.Padding(5);
            this.dg.MinRowHeight = 0;
            this.dg.MultiSelect = false;
            this.dg.Name = "dg";
            this.dg.PrimaryKeyField = null;
            this.dg.ReadOnly = true;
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
            this.dg.Size = new System.Drawing.Size(602, 326);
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
            markSign1.Type = default(Microsoft.WinControls.Common.MarkSignType);
            listTreeViewConfig1.MarkSign = markSign1;
            listTreeViewConfig1.ParentPropertyName = null;
            listTreeViewConfig1.RowSpanPropertyName = null;
            listTreeViewConfig1.StatusPropertyName = null;
            this.dg.TreeConfig = listTreeViewConfig1;
            this.dg.ViewMode = default(Microsoft.WinControls.Default.DataGrid.GridViewMode);
            this.dg.VirtualMode = true;
            this.dg.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dg_scroll);
            // 
            // RegularDataItemListPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bannerSourceListInner);
            this.Name = "CouponItemListPanel";
            this.Size = new System.Drawing.Size(646, 330);
            this.bannerSourceListInner.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.WinControls.Default.PanelEx bannerSourceListInner;
        public Microsoft.WinControls.Default.DataGrid.DataGridViewEx dg;
    }
}
