namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SelectOrder
{
    partial class OrderList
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters gridListViewItemParameters1 = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Common.ListTreeViewConfig listTreeViewConfig1 = new Microsoft.WinControls.Common.ListTreeViewConfig();
            Microsoft.WinControls.Common.MarkSign markSign1 = new Microsoft.WinControls.Common.MarkSign();
            this.bannerWork = new System.Windows.Forms.Panel();
            this.lblPrompt = new System.Windows.Forms.Label();
            this.dg = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.bannerBottom = new System.Windows.Forms.Panel();
            this.lblRecNum = new System.Windows.Forms.Label();
            this.btnPageDown = new System.Windows.Forms.Label();
            this.btnPageUp = new System.Windows.Forms.Label();
            this.bannerWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.bannerBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerWork
            // 
            this.bannerWork.Controls.Add(this.lblPrompt);
            this.bannerWork.Controls.Add(this.dg);
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerWork.Location = new System.Drawing.Point(0, 0);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Size = new System.Drawing.Size(388, 468);
            this.bannerWork.TabIndex = 5;
            // 
            // lblPrompt
            // 
            this.lblPrompt.AutoSize = true;
            this.lblPrompt.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPrompt.ForeColor = System.Drawing.Color.Red;
            this.lblPrompt.Location = new System.Drawing.Point(37, 45);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(208, 28);
            this.lblPrompt.TabIndex = 3;
            this.lblPrompt.Text = "已经没有暂存的订单!";
            this.lblPrompt.Visible = false;
            // 
            // dg
            // 
            this.dg.AllowUserToAddRows = false;
            this.dg.AllowUserToDeleteRows = false;
            this.dg.AllowUserToResizeColumns = false;
            this.dg.AllowUserToResizeRows = false;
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
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dg.ColumnHeadersHeight = 25;
            this.dg.CurrentRowOffsetHeight = 0;
            this.dg.CurrentRowOffsetHeightVisible = true;
            this.dg.CustomCellBorderVisible = true;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dg.DefaultCellStyle = dataGridViewCellStyle7;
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
            this.dg.IsDrawCellOutBorder = false;
            this.dg.IsIgnoreCurrentCellBackground = false;
            this.dg.IsIgnoreHalfRow = false;
            this.dg.IsRefreshVisibleRangeWhenEc = true;
            this.dg.IsRepairBorder = false;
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
            this.dg.ReadOnly = true;
            this.dg.RepairBottomLineColor = System.Drawing.Color.Empty;
            this.dg.RepairBottomLineOffsetY = -25;
            this.dg.RowHeadersVisible = false;
            this.dg.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.Color.Black;
            this.dg.RowsDefaultCellStyle = dataGridViewCellStyle14;
            this.dg.RowStateIconFieldName = null;
            this.dg.RowStateIconList = null;
            this.dg.RowStateIconOffsetX = 0;
            this.dg.RowStateIconOffsetY = 0;
            this.dg.RowTemplate.Height = 40;
            this.dg.SelectedCellBorderColor = System.Drawing.Color.Empty;
            this.dg.SelectedCellBorderWidth = 1;
            this.dg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dg.Size = new System.Drawing.Size(388, 468);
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
            markSign1.Type = Microsoft.WinControls.Common.MarkSignType.Triangle;
            listTreeViewConfig1.MarkSign = markSign1;
            listTreeViewConfig1.ParentPropertyName = null;
            listTreeViewConfig1.RowSpanPropertyName = null;
            listTreeViewConfig1.StatusPropertyName = null;
            this.dg.TreeConfig = listTreeViewConfig1;
            this.dg.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.GridListView;
            this.dg.VirtualMode = true;
            this.dg.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dg_dataError);
            // 
            // bannerBottom
            // 
            this.bannerBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.bannerBottom.Controls.Add(this.lblRecNum);
            this.bannerBottom.Controls.Add(this.btnPageDown);
            this.bannerBottom.Controls.Add(this.btnPageUp);
            this.bannerBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bannerBottom.Location = new System.Drawing.Point(0, 468);
            this.bannerBottom.Name = "bannerBottom";
            this.bannerBottom.Size = new System.Drawing.Size(388, 66);
            this.bannerBottom.TabIndex = 6;
            // 
            // lblRecNum
            // 
            this.lblRecNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRecNum.AutoSize = true;
            this.lblRecNum.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRecNum.Location = new System.Drawing.Point(313, 23);
            this.lblRecNum.Name = "lblRecNum";
            this.lblRecNum.Size = new System.Drawing.Size(51, 21);
            this.lblRecNum.TabIndex = 41;
            this.lblRecNum.Text = "共0条";
            // 
            // btnPageDown
            // 
            this.btnPageDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPageDown.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnPageDown.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPageDown.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.btnPageDown.Location = new System.Drawing.Point(73, 0);
            this.btnPageDown.Name = "btnPageDown";
            this.btnPageDown.Size = new System.Drawing.Size(78, 66);
            this.btnPageDown.TabIndex = 40;
            this.btnPageDown.Text = "下一页";
            this.btnPageDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPageDown.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnPageUp
            // 
            this.btnPageUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPageUp.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnPageUp.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPageUp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.btnPageUp.Location = new System.Drawing.Point(0, 0);
            this.btnPageUp.Name = "btnPageUp";
            this.btnPageUp.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnPageUp.Size = new System.Drawing.Size(73, 66);
            this.btnPageUp.TabIndex = 39;
            this.btnPageUp.Text = "上一页";
            this.btnPageUp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPageUp.Click += new System.EventHandler(this.buttons_click);
            // 
            // OrderList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bannerWork);
            this.Controls.Add(this.bannerBottom);
            this.Name = "OrderList";
            this.Size = new System.Drawing.Size(388, 534);
            this.bannerWork.ResumeLayout(false);
            this.bannerWork.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.bannerBottom.ResumeLayout(false);
            this.bannerBottom.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel bannerWork;
        public Microsoft.WinControls.Default.DataGrid.DataGridViewEx dg;
        private System.Windows.Forms.Panel bannerBottom;
        private System.Windows.Forms.Label btnPageDown;
        private System.Windows.Forms.Label btnPageUp;
        private System.Windows.Forms.Label lblPrompt;
        private System.Windows.Forms.Label lblRecNum;
    }
}
