namespace EVMETOR.Renbenor.Client.Modules
{
    partial class FrmWsmCustomer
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWsmCustomer));
            this.tblpVip = new EVMETOR.Renbenor.ExControls.TableLayoutPanelEx(this.components);
            this.pnlType = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.pnlTree = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.trvList = new EVMETOR.Renbenor.ExControls.TreeViewEx();
            this.lblTypeTitle = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.pnlList = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.dgvList = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.tlMain = new EVMETOR.Renbenor.ExControls.ToolStripEx(this.components);
            this.lblListTitle = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.pnlItemSelect = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.btnQuery = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.lbText = new System.Windows.Forms.Label();
            this.pnlSearch = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.tableLayoutPanelEx1 = new EVMETOR.Renbenor.ExControls.TableLayoutPanelEx(this.components);
            this.panelEx1 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.pnlContent.SuspendLayout();
            this.tblpVip.SuspendLayout();
            this.pnlType.SuspendLayout();
            this.pnlTree.SuspendLayout();
            this.pnlList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.pnlItemSelect.SuspendLayout();
            this.tableLayoutPanelEx1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.tblpVip);
            this.pnlContent.Size = new System.Drawing.Size(902, 530);
            // 
            // tblpVip
            // 
            this.tblpVip.BackColor = System.Drawing.Color.White;
            this.tblpVip.ColumnCount = 2;
            this.tblpVip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tblpVip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblpVip.Controls.Add(this.pnlType, 0, 0);
            this.tblpVip.Controls.Add(this.pnlList, 0, 1);
            this.tblpVip.Controls.Add(this.pnlItemSelect, 1, 0);
            this.tblpVip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblpVip.Location = new System.Drawing.Point(1, 1);
            this.tblpVip.Name = "tblpVip";
            this.tblpVip.RowCount = 1;
            this.tblpVip.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tblpVip.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblpVip.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblpVip.Size = new System.Drawing.Size(900, 528);
            this.tblpVip.TabIndex = 0;
            // 
            // pnlType
            // 
            this.pnlType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlType.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlType.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.pnlType.Controls.Add(this.pnlTree);
            this.pnlType.Controls.Add(this.lblTypeTitle);
            this.pnlType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlType.Location = new System.Drawing.Point(1, 1);
            this.pnlType.Margin = new System.Windows.Forms.Padding(1);
            this.pnlType.Name = "pnlType";
            this.pnlType.Padding = new System.Windows.Forms.Padding(1);
            this.tblpVip.SetRowSpan(this.pnlType, 2);
            this.pnlType.ShowBorder = true;
            this.pnlType.Size = new System.Drawing.Size(158, 526);
            this.pnlType.TabIndex = 3;
            // 
            // pnlTree
            // 
            this.pnlTree.BackColor = System.Drawing.Color.White;
            this.pnlTree.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlTree.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTree.Controls.Add(this.trvList);
            this.pnlTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTree.Location = new System.Drawing.Point(1, 26);
            this.pnlTree.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTree.Name = "pnlTree";
            this.pnlTree.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.pnlTree.Size = new System.Drawing.Size(156, 499);
            this.pnlTree.TabIndex = 1;
            // 
            // trvList
            // 
            this.trvList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.trvList.DispalyNo = true;
            this.trvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvList.ImageIndex = 0;
            this.trvList.Location = new System.Drawing.Point(0, 8);
            this.trvList.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.trvList.Name = "trvList";
            this.trvList.Root = null;
            this.trvList.SelectedImageIndex = 0;
            this.trvList.Size = new System.Drawing.Size(156, 491);
            this.trvList.TabIndex = 0;
            this.trvList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvList_AfterSelect);
            // 
            // lblTypeTitle
            // 
            this.lblTypeTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.lblTypeTitle.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.lblTypeTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTypeTitle.Location = new System.Drawing.Point(1, 1);
            this.lblTypeTitle.Name = "lblTypeTitle";
            this.lblTypeTitle.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblTypeTitle.Size = new System.Drawing.Size(156, 25);
            this.lblTypeTitle.TabIndex = 0;
            this.lblTypeTitle.Text = "客户区域";
            this.lblTypeTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlList
            // 
            this.pnlList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlList.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlList.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.pnlList.Controls.Add(this.dgvList);
            this.pnlList.Controls.Add(this.tlMain);
            this.pnlList.Controls.Add(this.lblListTitle);
            this.pnlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlList.Location = new System.Drawing.Point(161, 56);
            this.pnlList.Margin = new System.Windows.Forms.Padding(1);
            this.pnlList.Name = "pnlList";
            this.pnlList.Padding = new System.Windows.Forms.Padding(1);
            this.pnlList.ShowBorder = true;
            this.pnlList.Size = new System.Drawing.Size(738, 471);
            this.pnlList.TabIndex = 2;
            // 
            // dgvList
            // 
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvList.BackgroundColor = System.Drawing.Color.White;
            this.dgvList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(244)))), ((int)(((byte)(247)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvList.ColumnHeadersHeight = 20;
            this.dgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvList.DataSource = null;
            this.dgvList.EnableHeadersVisualStyles = false;
            this.dgvList.FooterVisible = false;
            this.dgvList.IsDataLoading = false;
            this.dgvList.Location = new System.Drawing.Point(1, 51);
            this.dgvList.MultiSelect = false;
            this.dgvList.Name = "dgvList";
            this.dgvList.ReadOnly = true;
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.RowNoVisible = true;
            this.dgvList.RowTemplate.Height = 23;
            this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvList.Size = new System.Drawing.Size(736, 419);
            this.dgvList.SortName = null;
            this.dgvList.TabIndex = 0;
            this.dgvList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellDoubleClick);
            // 
            // tlMain
            // 
            this.tlMain.AutoSize = false;
            this.tlMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tlMain.BackgroundImage")));
            this.tlMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tlMain.Location = new System.Drawing.Point(1, 26);
            this.tlMain.Name = "tlMain";
            this.tlMain.Padding = new System.Windows.Forms.Padding(2, 0, 1, 0);
            this.tlMain.Size = new System.Drawing.Size(736, 25);
            this.tlMain.TabIndex = 1;
            this.tlMain.Text = "toolStripEx1";
            // 
            // lblListTitle
            // 
            this.lblListTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.lblListTitle.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.lblListTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblListTitle.Location = new System.Drawing.Point(1, 1);
            this.lblListTitle.Name = "lblListTitle";
            this.lblListTitle.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblListTitle.Size = new System.Drawing.Size(736, 25);
            this.lblListTitle.TabIndex = 0;
            this.lblListTitle.Text = "客户信息";
            this.lblListTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlItemSelect
            // 
            this.pnlItemSelect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlItemSelect.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlItemSelect.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.pnlItemSelect.Controls.Add(this.tableLayoutPanelEx1);
            this.pnlItemSelect.Controls.Add(this.pnlSearch);
            this.pnlItemSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItemSelect.Location = new System.Drawing.Point(161, 1);
            this.pnlItemSelect.Margin = new System.Windows.Forms.Padding(1);
            this.pnlItemSelect.Name = "pnlItemSelect";
            this.pnlItemSelect.Padding = new System.Windows.Forms.Padding(1);
            this.pnlItemSelect.ShowBorder = true;
            this.pnlItemSelect.Size = new System.Drawing.Size(738, 53);
            this.pnlItemSelect.TabIndex = 1;
            // 
            // btnQuery
            // 
            this.btnQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQuery.ForeColor = System.Drawing.Color.Transparent;
            this.btnQuery.Location = new System.Drawing.Point(659, 3);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(74, 22);
            this.btnQuery.TabIndex = 1;
            this.btnQuery.Text = "查询(&Q)";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // txtFilter
            // 
            this.txtFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilter.ForeColor = System.Drawing.Color.Silver;
            this.txtFilter.Location = new System.Drawing.Point(79, 3);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(574, 21);
            this.txtFilter.TabIndex = 2;
            this.txtFilter.Text = "可输入客户编码、客户名称、助记码等作为关键字进行搜索";
            this.txtFilter.Leave += new System.EventHandler(this.txtFilter_Leave);
            this.txtFilter.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtFilter_KeyUp);
            this.txtFilter.Enter += new System.EventHandler(this.txtFilter_Enter);
            // 
            // lbText
            // 
            this.lbText.AutoSize = true;
            this.lbText.Location = new System.Drawing.Point(26, 8);
            this.lbText.Name = "lbText";
            this.lbText.Size = new System.Drawing.Size(47, 12);
            this.lbText.TabIndex = 15;
            this.lbText.Text = "关键字:";
            // 
            // pnlSearch
            // 
            this.pnlSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.pnlSearch.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSearch.Location = new System.Drawing.Point(1, 1);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlSearch.Size = new System.Drawing.Size(736, 20);
            this.pnlSearch.TabIndex = 0;
            this.pnlSearch.Text = "查询客户";
            this.pnlSearch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanelEx1
            // 
            this.tableLayoutPanelEx1.ColumnCount = 3;
            this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanelEx1.Controls.Add(this.panelEx1, 0, 0);
            this.tableLayoutPanelEx1.Controls.Add(this.btnQuery, 2, 0);
            this.tableLayoutPanelEx1.Controls.Add(this.txtFilter, 1, 0);
            this.tableLayoutPanelEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanelEx1.Location = new System.Drawing.Point(1, 24);
            this.tableLayoutPanelEx1.Name = "tableLayoutPanelEx1";
            this.tableLayoutPanelEx1.RowCount = 1;
            this.tableLayoutPanelEx1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelEx1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelEx1.Size = new System.Drawing.Size(736, 28);
            this.tableLayoutPanelEx1.TabIndex = 17;
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.lbText);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(76, 28);
            this.panelEx1.TabIndex = 0;
            // 
            // FrmWsmCustomer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(902, 530);
            this.Name = "FrmWsmCustomer";
            this.Text = "客户档案";
            this.Load += new System.EventHandler(this.FrmVipInfo_Load);
            this.pnlContent.ResumeLayout(false);
            this.tblpVip.ResumeLayout(false);
            this.pnlType.ResumeLayout(false);
            this.pnlTree.ResumeLayout(false);
            this.pnlList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.pnlItemSelect.ResumeLayout(false);
            this.tableLayoutPanelEx1.ResumeLayout(false);
            this.tableLayoutPanelEx1.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.ResumeLayout(false);
        }

        private EVMETOR.Renbenor.ExControls.TableLayoutPanelEx tblpVip;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx pnlItemSelect;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnQuery;
        private System.Windows.Forms.TextBox txtFilter;
        private System.Windows.Forms.Label lbText;
        private EVMETOR.Win.Controls.PanelFrameTitleEx pnlSearch;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx pnlType;
        private EVMETOR.Renbenor.ExControls.PanelEx pnlTree;
        private EVMETOR.Renbenor.ExControls.TreeViewEx trvList;
        private EVMETOR.Win.Controls.PanelFrameTitleEx lblTypeTitle;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx pnlList;
        private EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx dgvList;
        private EVMETOR.Renbenor.ExControls.ToolStripEx tlMain;
        private EVMETOR.Win.Controls.PanelFrameTitleEx lblListTitle;
        private EVMETOR.Renbenor.ExControls.TableLayoutPanelEx tableLayoutPanelEx1;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx1;
    }
}
