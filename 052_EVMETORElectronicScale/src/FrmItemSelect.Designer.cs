namespace EVMETOR.ElectronicScale
{
    partial class FrmItemSelect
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
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.trvList = new System.Windows.Forms.TreeView();
            this.groupBoxLeftTop = new System.Windows.Forms.GroupBox();
            this.rdoSupcust = new System.Windows.Forms.RadioButton();
            this.rdoBrand = new System.Windows.Forms.RadioButton();
            this.rdoCls = new System.Windows.Forms.RadioButton();
            this.dgvItem = new System.Windows.Forms.DataGridView();
            this.groupBoxRightTop = new System.Windows.Forms.GroupBox();
            this.chkitemno = new System.Windows.Forms.CheckBox();
            this.btnQuery = new System.Windows.Forms.Button();
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.lbText = new System.Windows.Forms.Label();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.chkTop100 = new System.Windows.Forms.CheckBox();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnAll = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.groupBoxLeftTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).BeginInit();
            this.groupBoxRightTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitMain
            // 
            this.splitMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitMain.Location = new System.Drawing.Point(0, 0);
            this.splitMain.Name = "splitMain";
            this.splitMain.Panel1.Controls.Add(this.trvList);
            this.splitMain.Panel1.Controls.Add(this.groupBoxLeftTop);
            this.splitMain.Panel2.Controls.Add(this.dgvItem);
            this.splitMain.Panel2.Controls.Add(this.groupBoxRightTop);
            this.splitMain.Size = new System.Drawing.Size(684, 381);
            this.splitMain.SplitterDistance = 153;
            this.splitMain.TabIndex = 0;
            // 
            // trvList
            // 
            this.trvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvList.Location = new System.Drawing.Point(0, 50);
            this.trvList.Name = "trvList";
            this.trvList.Size = new System.Drawing.Size(153, 331);
            this.trvList.TabIndex = 1;
            // 
            // groupBoxLeftTop
            // 
            this.groupBoxLeftTop.Controls.Add(this.rdoSupcust);
            this.groupBoxLeftTop.Controls.Add(this.rdoBrand);
            this.groupBoxLeftTop.Controls.Add(this.rdoCls);
            this.groupBoxLeftTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxLeftTop.Location = new System.Drawing.Point(0, 0);
            this.groupBoxLeftTop.Name = "groupBoxLeftTop";
            this.groupBoxLeftTop.Size = new System.Drawing.Size(153, 50);
            this.groupBoxLeftTop.TabIndex = 0;
            this.groupBoxLeftTop.TabStop = false;
            this.groupBoxLeftTop.Text = "分类";
            // 
            // rdoSupcust
            // 
            this.rdoSupcust.AutoSize = true;
            this.rdoSupcust.BackColor = System.Drawing.Color.Transparent;
            this.rdoSupcust.ForeColor = System.Drawing.Color.Black;
            this.rdoSupcust.Location = new System.Drawing.Point(96, 20);
            this.rdoSupcust.Name = "rdoSupcust";
            this.rdoSupcust.Size = new System.Drawing.Size(59, 16);
            this.rdoSupcust.TabIndex = 12;
            this.rdoSupcust.TabStop = true;
            this.rdoSupcust.Text = "供应商";
            this.rdoSupcust.UseVisualStyleBackColor = false;
            this.rdoSupcust.CheckedChanged += new System.EventHandler(this.rdoSupcust_CheckedChanged);
            // 
            // rdoBrand
            // 
            this.rdoBrand.AutoSize = true;
            this.rdoBrand.BackColor = System.Drawing.Color.Transparent;
            this.rdoBrand.ForeColor = System.Drawing.Color.Black;
            this.rdoBrand.Location = new System.Drawing.Point(51, 20);
            this.rdoBrand.Name = "rdoBrand";
            this.rdoBrand.Size = new System.Drawing.Size(47, 16);
            this.rdoBrand.TabIndex = 13;
            this.rdoBrand.TabStop = true;
            this.rdoBrand.Text = "品牌";
            this.rdoBrand.UseVisualStyleBackColor = false;
            this.rdoBrand.CheckedChanged += new System.EventHandler(this.rdoBrand_CheckedChanged);
            // 
            // rdoCls
            // 
            this.rdoCls.AutoSize = true;
            this.rdoCls.BackColor = System.Drawing.Color.Transparent;
            this.rdoCls.ForeColor = System.Drawing.Color.Black;
            this.rdoCls.Location = new System.Drawing.Point(6, 20);
            this.rdoCls.Name = "rdoCls";
            this.rdoCls.Size = new System.Drawing.Size(47, 16);
            this.rdoCls.TabIndex = 11;
            this.rdoCls.TabStop = true;
            this.rdoCls.Text = "类别";
            this.rdoCls.UseVisualStyleBackColor = false;
            this.rdoCls.CheckedChanged += new System.EventHandler(this.rdoCls_CheckedChanged);
            // 
            // dgvItem
            // 
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.AllowUserToDeleteRows = false;
            this.dgvItem.AllowUserToResizeRows = false;
            this.dgvItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItem.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvItem.EnableHeadersVisualStyles = false;
            this.dgvItem.Location = new System.Drawing.Point(0, 50);
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.RowTemplate.Height = 23;
            this.dgvItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItem.Size = new System.Drawing.Size(527, 331);
            this.dgvItem.TabIndex = 2;
            // 
            // groupBoxRightTop
            // 
            this.groupBoxRightTop.Controls.Add(this.chkitemno);
            this.groupBoxRightTop.Controls.Add(this.btnQuery);
            this.groupBoxRightTop.Controls.Add(this.txtFilter);
            this.groupBoxRightTop.Controls.Add(this.lbText);
            this.groupBoxRightTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxRightTop.Location = new System.Drawing.Point(0, 0);
            this.groupBoxRightTop.Name = "groupBoxRightTop";
            this.groupBoxRightTop.Size = new System.Drawing.Size(527, 50);
            this.groupBoxRightTop.TabIndex = 0;
            this.groupBoxRightTop.TabStop = false;
            this.groupBoxRightTop.Text = "查询商品";
            // 
            // chkitemno
            // 
            this.chkitemno.AutoSize = true;
            this.chkitemno.Location = new System.Drawing.Point(59, 0);
            this.chkitemno.Name = "chkitemno";
            this.chkitemno.Size = new System.Drawing.Size(108, 16);
            this.chkitemno.TabIndex = 7;
            this.chkitemno.Text = "按货号精确匹配";
            this.chkitemno.UseVisualStyleBackColor = true;
            // 
            // btnQuery
            // 
            this.btnQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQuery.Location = new System.Drawing.Point(449, 17);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 7;
            this.btnQuery.Text = "查询(&Q)";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // txtFilter
            // 
            this.txtFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilter.ForeColor = System.Drawing.Color.Silver;
            this.txtFilter.Location = new System.Drawing.Point(59, 19);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(387, 21);
            this.txtFilter.TabIndex = 16;
            this.txtFilter.Text = "可输入商品编码、自编码、商品名称、类别、品牌、单位、价格等作为关键字进行搜索";
            this.txtFilter.Enter += new System.EventHandler(this.txtFilter_Enter);
            this.txtFilter.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtFilter_KeyUp);
            this.txtFilter.Leave += new System.EventHandler(this.txtFilter_Leave);
            // 
            // lbText
            // 
            this.lbText.AutoSize = true;
            this.lbText.Location = new System.Drawing.Point(6, 22);
            this.lbText.Name = "lbText";
            this.lbText.Size = new System.Drawing.Size(47, 12);
            this.lbText.TabIndex = 17;
            this.lbText.Text = "关键字:";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnAll);
            this.pnlBottom.Controls.Add(this.btnExit);
            this.pnlBottom.Controls.Add(this.btnConfirm);
            this.pnlBottom.Controls.Add(this.chkTop100);
            this.pnlBottom.Controls.Add(this.btnSelect);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 387);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(684, 55);
            this.pnlBottom.TabIndex = 1;
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(597, 17);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 6;
            this.btnExit.Text = "退出(&X)";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(503, 17);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 5;
            this.btnConfirm.Text = "确定(&O)";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // chkTop100
            // 
            this.chkTop100.AutoSize = true;
            this.chkTop100.Checked = true;
            this.chkTop100.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTop100.Location = new System.Drawing.Point(12, 24);
            this.chkTop100.Name = "chkTop100";
            this.chkTop100.Size = new System.Drawing.Size(174, 16);
            this.chkTop100.TabIndex = 4;
            this.chkTop100.Text = "查询结果只显示前100条数据";
            this.chkTop100.UseVisualStyleBackColor = true;
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(409, 17);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 0;
            this.btnSelect.Text = "选择(&C)";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnAll
            // 
            this.btnAll.Location = new System.Drawing.Point(312, 17);
            this.btnAll.Name = "btnAll";
            this.btnAll.Size = new System.Drawing.Size(75, 23);
            this.btnAll.TabIndex = 7;
            this.btnAll.Text = "全选(&D)";
            this.btnAll.UseVisualStyleBackColor = true;
            this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
            // 
            // FrmItemSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 442);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.splitMain);
            this.Name = "FrmItemSelect";
            this.Text = "商品选择";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FrmItemSelect_KeyUp);
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
            this.splitMain.ResumeLayout(false);
            this.groupBoxLeftTop.ResumeLayout(false);
            this.groupBoxLeftTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).EndInit();
            this.groupBoxRightTop.ResumeLayout(false);
            this.groupBoxRightTop.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.GroupBox groupBoxLeftTop;
        private System.Windows.Forms.TreeView trvList;
        private System.Windows.Forms.RadioButton rdoSupcust;
        private System.Windows.Forms.RadioButton rdoBrand;
        private System.Windows.Forms.RadioButton rdoCls;
        private System.Windows.Forms.GroupBox groupBoxRightTop;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.CheckBox chkTop100;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.TextBox txtFilter;
        private System.Windows.Forms.Label lbText;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.DataGridView dgvItem;
        private System.Windows.Forms.CheckBox chkitemno;
        private System.Windows.Forms.Button btnAll;
    }
}
