namespace EVMETOR.ConfigAction.ELM_Form
{
    partial class ELM_BaseInfoBinding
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ELM_BaseInfoBinding));
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpBranch = new System.Windows.Forms.TabPage();
            this.btnsetElemPushUrl = new System.Windows.Forms.Button();
            this.lbService = new System.Windows.Forms.Label();
            this.btnUninstall = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.lbSetting = new System.Windows.Forms.Label();
            this.btlocalSet = new System.Windows.Forms.Button();
            this.btnBranchClose = new System.Windows.Forms.Button();
            this.btnBranchOpen = new System.Windows.Forms.Button();
            this.btnOnePress = new System.Windows.Forms.Button();
            this.btnGetOrder = new System.Windows.Forms.Button();
            this.btnOrderMode = new System.Windows.Forms.Button();
            this.btnRefreshBranch = new System.Windows.Forms.Button();
            this.btnRemoveBranch = new System.Windows.Forms.Button();
            this.btnSaveBranch = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dgvBranch = new System.Windows.Forms.DataGridView();
            this.ch_branchno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vch_company = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.elm_branchno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ordermode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.elm_ordermode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnBranchAuthorization = new System.Windows.Forms.DataGridViewButtonColumn();
            this.tpDishBinding = new System.Windows.Forms.TabPage();
            this.btnOtherBranch = new System.Windows.Forms.Button();
            this.btnAutoDish = new System.Windows.Forms.Button();
            this.btnQueryBinding = new System.Windows.Forms.Button();
            this.btnRemoveFood = new System.Windows.Forms.Button();
            this.btnSaveFood = new System.Windows.Forms.Button();
            this.btnQueryOnlineFood = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbBranch = new System.Windows.Forms.ComboBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.dgvFood = new System.Windows.Forms.DataGridView();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOnlineSpec = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dishno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDishName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dishspec = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SelectDish = new System.Windows.Forms.DataGridViewButtonColumn();
            this.tcMain.SuspendLayout();
            this.tpBranch.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBranch)).BeginInit();
            this.tpDishBinding.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFood)).BeginInit();
            this.SuspendLayout();
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpBranch);
            this.tcMain.Controls.Add(this.tpDishBinding);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.Location = new System.Drawing.Point(0, 0);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(769, 508);
            this.tcMain.TabIndex = 0;
            // 
            // tpBranch
            // 
            this.tpBranch.Controls.Add(this.btnsetElemPushUrl);
            this.tpBranch.Controls.Add(this.lbService);
            this.tpBranch.Controls.Add(this.btnUninstall);
            this.tpBranch.Controls.Add(this.btnStop);
            this.tpBranch.Controls.Add(this.btnStart);
            this.tpBranch.Controls.Add(this.lbSetting);
            this.tpBranch.Controls.Add(this.btlocalSet);
            this.tpBranch.Controls.Add(this.btnBranchClose);
            this.tpBranch.Controls.Add(this.btnBranchOpen);
            this.tpBranch.Controls.Add(this.btnOnePress);
            this.tpBranch.Controls.Add(this.btnGetOrder);
            this.tpBranch.Controls.Add(this.btnOrderMode);
            this.tpBranch.Controls.Add(this.btnRefreshBranch);
            this.tpBranch.Controls.Add(this.btnRemoveBranch);
            this.tpBranch.Controls.Add(this.btnSaveBranch);
            this.tpBranch.Controls.Add(this.panel1);
            this.tpBranch.Location = new System.Drawing.Point(4, 22);
            this.tpBranch.Name = "tpBranch";
            this.tpBranch.Padding = new System.Windows.Forms.Padding(3);
            this.tpBranch.Size = new System.Drawing.Size(761, 482);
            this.tpBranch.TabIndex = 0;
            this.tpBranch.Text = "门店绑定";
            this.tpBranch.UseVisualStyleBackColor = true;
            // 
            // btnsetElemPushUrl
            // 
            this.btnsetElemPushUrl.Location = new System.Drawing.Point(369, 378);
            this.btnsetElemPushUrl.Name = "btnsetElemPushUrl";
            this.btnsetElemPushUrl.Size = new System.Drawing.Size(85, 23);
            this.btnsetElemPushUrl.TabIndex = 15;
            this.btnsetElemPushUrl.Text = "设置推送地址";
            this.btnsetElemPushUrl.UseVisualStyleBackColor = true;
            this.btnsetElemPushUrl.Click += new System.EventHandler(this.btnsetElemPushUrl_Click);
            // 
            // lbService
            // 
            this.lbService.Font = new System.Drawing.Font("宋体", 12F);
            this.lbService.ForeColor = System.Drawing.Color.Red;
            this.lbService.Location = new System.Drawing.Point(181, 417);
            this.lbService.Name = "lbService";
            this.lbService.Size = new System.Drawing.Size(151, 16);
            this.lbService.TabIndex = 14;
            this.lbService.Text = "服务尚未启动";
            // 
            // btnUninstall
            // 
            this.btnUninstall.Location = new System.Drawing.Point(379, 438);
            this.btnUninstall.Name = "btnUninstall";
            this.btnUninstall.Size = new System.Drawing.Size(75, 26);
            this.btnUninstall.TabIndex = 13;
            this.btnUninstall.Text = "卸载服务";
            this.btnUninstall.UseVisualStyleBackColor = true;
            this.btnUninstall.Click += new System.EventHandler(this.btnUninstall_Click);
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(287, 438);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(75, 26);
            this.btnStop.TabIndex = 12;
            this.btnStop.Text = "停止服务";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(184, 439);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(75, 26);
            this.btnStart.TabIndex = 11;
            this.btnStart.Text = "启动服务";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // lbSetting
            // 
            this.lbSetting.Font = new System.Drawing.Font("宋体", 12F);
            this.lbSetting.ForeColor = System.Drawing.Color.Red;
            this.lbSetting.Location = new System.Drawing.Point(6, 418);
            this.lbSetting.Name = "lbSetting";
            this.lbSetting.Size = new System.Drawing.Size(136, 22);
            this.lbSetting.TabIndex = 10;
            this.lbSetting.Text = "本地尚未进行配置";
            // 
            // btlocalSet
            // 
            this.btlocalSet.Location = new System.Drawing.Point(8, 441);
            this.btlocalSet.Name = "btlocalSet";
            this.btlocalSet.Size = new System.Drawing.Size(75, 23);
            this.btlocalSet.TabIndex = 9;
            this.btlocalSet.Text = "本地配置";
            this.btlocalSet.UseVisualStyleBackColor = true;
            this.btlocalSet.Click += new System.EventHandler(this.btlocalSet_Click);
            // 
            // btnBranchClose
            // 
            this.btnBranchClose.Location = new System.Drawing.Point(479, 378);
            this.btnBranchClose.Name = "btnBranchClose";
            this.btnBranchClose.Size = new System.Drawing.Size(75, 23);
            this.btnBranchClose.TabIndex = 8;
            this.btnBranchClose.Text = "门店休息";
            this.btnBranchClose.UseVisualStyleBackColor = true;
            this.btnBranchClose.Visible = false;
            this.btnBranchClose.Click += new System.EventHandler(this.btnBranchClose_Click);
            // 
            // btnBranchOpen
            // 
            this.btnBranchOpen.Location = new System.Drawing.Point(369, 378);
            this.btnBranchOpen.Name = "btnBranchOpen";
            this.btnBranchOpen.Size = new System.Drawing.Size(75, 23);
            this.btnBranchOpen.TabIndex = 7;
            this.btnBranchOpen.Text = "门店营业";
            this.btnBranchOpen.UseVisualStyleBackColor = true;
            this.btnBranchOpen.Visible = false;
            this.btnBranchOpen.Click += new System.EventHandler(this.btnBranchOpen_Click);
            // 
            // btnOnePress
            // 
            this.btnOnePress.Location = new System.Drawing.Point(230, 378);
            this.btnOnePress.Name = "btnOnePress";
            this.btnOnePress.Size = new System.Drawing.Size(117, 23);
            this.btnOnePress.TabIndex = 6;
            this.btnOnePress.Text = "一键设置接单模式";
            this.btnOnePress.UseVisualStyleBackColor = true;
            this.btnOnePress.Visible = false;
            this.btnOnePress.Click += new System.EventHandler(this.btnOnePress_Click);
            // 
            // btnGetOrder
            // 
            this.btnGetOrder.Location = new System.Drawing.Point(124, 378);
            this.btnGetOrder.Name = "btnGetOrder";
            this.btnGetOrder.Size = new System.Drawing.Size(89, 23);
            this.btnGetOrder.TabIndex = 5;
            this.btnGetOrder.Text = "手动获取订单";
            this.btnGetOrder.UseVisualStyleBackColor = true;
            this.btnGetOrder.Visible = false;
            this.btnGetOrder.Click += new System.EventHandler(this.btnGetOrder_Click);
            // 
            // btnOrderMode
            // 
            this.btnOrderMode.Location = new System.Drawing.Point(6, 378);
            this.btnOrderMode.Name = "btnOrderMode";
            this.btnOrderMode.Size = new System.Drawing.Size(112, 23);
            this.btnOrderMode.TabIndex = 4;
            this.btnOrderMode.Text = "设置餐厅接单模式";
            this.btnOrderMode.UseVisualStyleBackColor = true;
            this.btnOrderMode.Visible = false;
            this.btnOrderMode.Click += new System.EventHandler(this.btnOrderMode_Click);
            // 
            // btnRefreshBranch
            // 
            this.btnRefreshBranch.Location = new System.Drawing.Point(230, 378);
            this.btnRefreshBranch.Name = "btnRefreshBranch";
            this.btnRefreshBranch.Size = new System.Drawing.Size(75, 23);
            this.btnRefreshBranch.TabIndex = 3;
            this.btnRefreshBranch.Text = "刷新";
            this.btnRefreshBranch.UseVisualStyleBackColor = true;
            this.btnRefreshBranch.Click += new System.EventHandler(this.btnRefreshBranch_Click);
            // 
            // btnRemoveBranch
            // 
            this.btnRemoveBranch.Location = new System.Drawing.Point(124, 378);
            this.btnRemoveBranch.Name = "btnRemoveBranch";
            this.btnRemoveBranch.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveBranch.TabIndex = 2;
            this.btnRemoveBranch.Text = "移除";
            this.btnRemoveBranch.UseVisualStyleBackColor = true;
            this.btnRemoveBranch.Click += new System.EventHandler(this.btnRemoveBranch_Click);
            // 
            // btnSaveBranch
            // 
            this.btnSaveBranch.Location = new System.Drawing.Point(20, 378);
            this.btnSaveBranch.Name = "btnSaveBranch";
            this.btnSaveBranch.Size = new System.Drawing.Size(75, 23);
            this.btnSaveBranch.TabIndex = 1;
            this.btnSaveBranch.Text = "保存";
            this.btnSaveBranch.UseVisualStyleBackColor = true;
            this.btnSaveBranch.Click += new System.EventHandler(this.btnSaveBranch_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dgvBranch);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(755, 362);
            this.panel1.TabIndex = 0;
            // 
            // dgvBranch
            // 
            this.dgvBranch.AllowUserToAddRows = false;
            this.dgvBranch.AllowUserToDeleteRows = false;
            this.dgvBranch.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBranch.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ch_branchno,
            this.vch_company,
            this.elm_branchno,
            this.ordermode,
            this.elm_ordermode,
            this.btnBranchAuthorization});
            this.dgvBranch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBranch.Location = new System.Drawing.Point(0, 0);
            this.dgvBranch.Name = "dgvBranch";
            this.dgvBranch.RowTemplate.Height = 23;
            this.dgvBranch.Size = new System.Drawing.Size(755, 362);
            this.dgvBranch.TabIndex = 0;
            // 
            // ch_branchno
            // 
            this.ch_branchno.DataPropertyName = "ch_branchno";
            this.ch_branchno.HeaderText = "门店编号";
            this.ch_branchno.Name = "ch_branchno";
            this.ch_branchno.ReadOnly = true;
            // 
            // vch_company
            // 
            this.vch_company.DataPropertyName = "vch_company";
            this.vch_company.HeaderText = "门店名称";
            this.vch_company.Name = "vch_company";
            this.vch_company.ReadOnly = true;
            // 
            // elm_branchno
            // 
            this.elm_branchno.DataPropertyName = "elm_branchno";
            this.elm_branchno.HeaderText = "饿了么餐厅编号";
            this.elm_branchno.MaxInputLength = 30;
            this.elm_branchno.Name = "elm_branchno";
            this.elm_branchno.Width = 150;
            // 
            // ordermode
            // 
            this.ordermode.DataPropertyName = "ordermode";
            this.ordermode.HeaderText = "接单模式";
            this.ordermode.Name = "ordermode";
            this.ordermode.ReadOnly = true;
            this.ordermode.Visible = false;
            this.ordermode.Width = 150;
            // 
            // elm_ordermode
            // 
            this.elm_ordermode.DataPropertyName = "elm_ordermode";
            this.elm_ordermode.HeaderText = "elm_ordermode";
            this.elm_ordermode.Name = "elm_ordermode";
            this.elm_ordermode.ReadOnly = true;
            this.elm_ordermode.Visible = false;
            // 
            // btnBranchAuthorization
            // 
            this.btnBranchAuthorization.HeaderText = "门店授权";
            this.btnBranchAuthorization.Name = "btnBranchAuthorization";
            this.btnBranchAuthorization.Text = "授权";
            // 
            // tpDishBinding
            // 
            this.tpDishBinding.Controls.Add(this.btnOtherBranch);
            this.tpDishBinding.Controls.Add(this.btnAutoDish);
            this.tpDishBinding.Controls.Add(this.btnQueryBinding);
            this.tpDishBinding.Controls.Add(this.btnRemoveFood);
            this.tpDishBinding.Controls.Add(this.btnSaveFood);
            this.tpDishBinding.Controls.Add(this.btnQueryOnlineFood);
            this.tpDishBinding.Controls.Add(this.label1);
            this.tpDishBinding.Controls.Add(this.cmbBranch);
            this.tpDishBinding.Controls.Add(this.panel4);
            this.tpDishBinding.Location = new System.Drawing.Point(4, 22);
            this.tpDishBinding.Name = "tpDishBinding";
            this.tpDishBinding.Size = new System.Drawing.Size(761, 482);
            this.tpDishBinding.TabIndex = 3;
            this.tpDishBinding.Text = "绑定线上食物";
            this.tpDishBinding.UseVisualStyleBackColor = true;
            // 
            // btnOtherBranch
            // 
            this.btnOtherBranch.Location = new System.Drawing.Point(349, 423);
            this.btnOtherBranch.Name = "btnOtherBranch";
            this.btnOtherBranch.Size = new System.Drawing.Size(90, 44);
            this.btnOtherBranch.TabIndex = 8;
            this.btnOtherBranch.Text = "从其他已匹配过的门店菜品进行自动判定";
            this.btnOtherBranch.UseVisualStyleBackColor = true;
            this.btnOtherBranch.Click += new System.EventHandler(this.btnOtherBranch_Click);
            // 
            // btnAutoDish
            // 
            this.btnAutoDish.Location = new System.Drawing.Point(240, 423);
            this.btnAutoDish.Name = "btnAutoDish";
            this.btnAutoDish.Size = new System.Drawing.Size(90, 44);
            this.btnAutoDish.TabIndex = 7;
            this.btnAutoDish.Text = "自动匹配名称一样的菜品";
            this.btnAutoDish.UseVisualStyleBackColor = true;
            this.btnAutoDish.Click += new System.EventHandler(this.btnAutoDish_Click);
            // 
            // btnQueryBinding
            // 
            this.btnQueryBinding.Location = new System.Drawing.Point(349, 375);
            this.btnQueryBinding.Name = "btnQueryBinding";
            this.btnQueryBinding.Size = new System.Drawing.Size(90, 43);
            this.btnQueryBinding.TabIndex = 6;
            this.btnQueryBinding.Text = "查询已绑定的菜品";
            this.btnQueryBinding.UseVisualStyleBackColor = true;
            this.btnQueryBinding.Click += new System.EventHandler(this.btnQueryBinding_Click);
            // 
            // btnRemoveFood
            // 
            this.btnRemoveFood.Location = new System.Drawing.Point(624, 377);
            this.btnRemoveFood.Name = "btnRemoveFood";
            this.btnRemoveFood.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveFood.TabIndex = 5;
            this.btnRemoveFood.Text = "移除";
            this.btnRemoveFood.UseVisualStyleBackColor = true;
            this.btnRemoveFood.Click += new System.EventHandler(this.btnRemoveFood_Click);
            // 
            // btnSaveFood
            // 
            this.btnSaveFood.Location = new System.Drawing.Point(543, 377);
            this.btnSaveFood.Name = "btnSaveFood";
            this.btnSaveFood.Size = new System.Drawing.Size(75, 23);
            this.btnSaveFood.TabIndex = 4;
            this.btnSaveFood.Text = "保存";
            this.btnSaveFood.UseVisualStyleBackColor = true;
            this.btnSaveFood.Click += new System.EventHandler(this.btnSaveFood_Click);
            // 
            // btnQueryOnlineFood
            // 
            this.btnQueryOnlineFood.Location = new System.Drawing.Point(240, 374);
            this.btnQueryOnlineFood.Name = "btnQueryOnlineFood";
            this.btnQueryOnlineFood.Size = new System.Drawing.Size(90, 43);
            this.btnQueryOnlineFood.TabIndex = 3;
            this.btnQueryOnlineFood.Text = "查询线上食物";
            this.btnQueryOnlineFood.UseVisualStyleBackColor = true;
            this.btnQueryOnlineFood.Click += new System.EventHandler(this.btnQueryOnlineFood_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(42, 380);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "所属门店：";
            // 
            // cmbBranch
            // 
            this.cmbBranch.DisplayMember = "vch_company";
            this.cmbBranch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBranch.FormattingEnabled = true;
            this.cmbBranch.Location = new System.Drawing.Point(113, 377);
            this.cmbBranch.Name = "cmbBranch";
            this.cmbBranch.Size = new System.Drawing.Size(121, 20);
            this.cmbBranch.TabIndex = 1;
            this.cmbBranch.ValueMember = "elm_branchno";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.dgvFood);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(761, 348);
            this.panel4.TabIndex = 0;
            // 
            // dgvFood
            // 
            this.dgvFood.AllowUserToAddRows = false;
            this.dgvFood.AllowUserToDeleteRows = false;
            this.dgvFood.AllowUserToResizeColumns = false;
            this.dgvFood.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFood.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.id,
            this.name,
            this.colOnlineSpec,
            this.dishno,
            this.colDishName,
            this.dishspec,
            this.SelectDish});
            this.dgvFood.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFood.Location = new System.Drawing.Point(0, 0);
            this.dgvFood.Name = "dgvFood";
            this.dgvFood.RowTemplate.Height = 23;
            this.dgvFood.Size = new System.Drawing.Size(761, 348);
            this.dgvFood.TabIndex = 1;
            // 
            // id
            // 
            this.id.DataPropertyName = "id";
            this.id.HeaderText = "线上编号";
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.Width = 80;
            // 
            // name
            // 
            this.name.DataPropertyName = "name";
            this.name.HeaderText = "名称";
            this.name.Name = "name";
            this.name.ReadOnly = true;
            // 
            // colOnlineSpec
            // 
            this.colOnlineSpec.DataPropertyName = "spec";
            this.colOnlineSpec.HeaderText = "线上规格";
            this.colOnlineSpec.Name = "colOnlineSpec";
            this.colOnlineSpec.ReadOnly = true;
            this.colOnlineSpec.Width = 80;
            // 
            // dishno
            // 
            this.dishno.DataPropertyName = "tp_id";
            this.dishno.HeaderText = "线下菜品编号";
            this.dishno.MaxInputLength = 30;
            this.dishno.Name = "dishno";
            this.dishno.Width = 120;
            // 
            // colDishName
            // 
            this.colDishName.DataPropertyName = "tp_dishname";
            this.colDishName.HeaderText = "线下菜品名称";
            this.colDishName.Name = "colDishName";
            this.colDishName.ReadOnly = true;
            this.colDishName.Width = 120;
            // 
            // dishspec
            // 
            this.dishspec.DataPropertyName = "tp_spec";
            this.dishspec.HeaderText = "线下菜品规格";
            this.dishspec.MaxInputLength = 20;
            this.dishspec.Name = "dishspec";
            this.dishspec.Width = 120;
            // 
            // SelectDish
            // 
            this.SelectDish.HeaderText = "选择菜品";
            this.SelectDish.Name = "SelectDish";
            this.SelectDish.Text = "";
            this.SelectDish.Width = 70;
            // 
            // ELM_BaseInfoBinding
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(769, 508);
            this.Controls.Add(this.tcMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ELM_BaseInfoBinding";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "饿了么基础数据绑定";
            this.Load += new System.EventHandler(this.ELM_BaseInfoBinding_Load);
            this.tcMain.ResumeLayout(false);
            this.tpBranch.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBranch)).EndInit();
            this.tpDishBinding.ResumeLayout(false);
            this.tpDishBinding.PerformLayout();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFood)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.TabPage tpBranch;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridView dgvBranch;
        private System.Windows.Forms.Button btnRemoveBranch;
        private System.Windows.Forms.Button btnSaveBranch;
        private System.Windows.Forms.Button btnRefreshBranch;
        private System.Windows.Forms.TabPage tpDishBinding;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.DataGridView dgvFood;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbBranch;
        private System.Windows.Forms.Button btnRemoveFood;
        private System.Windows.Forms.Button btnSaveFood;
        private System.Windows.Forms.Button btnQueryOnlineFood;
        private System.Windows.Forms.Button btnQueryBinding;
        private System.Windows.Forms.Button btnOrderMode;
        private System.Windows.Forms.Button btnGetOrder;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn name;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOnlineSpec;
        private System.Windows.Forms.DataGridViewTextBoxColumn dishno;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDishName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dishspec;
        private System.Windows.Forms.DataGridViewButtonColumn SelectDish;
        private System.Windows.Forms.Button btnAutoDish;
        private System.Windows.Forms.Button btnOnePress;
        private System.Windows.Forms.Button btnOtherBranch;
        private System.Windows.Forms.Button btnBranchOpen;
        private System.Windows.Forms.Button btnBranchClose;
        private System.Windows.Forms.Button btlocalSet;
        private System.Windows.Forms.Label lbSetting;
        private System.Windows.Forms.Label lbService;
        private System.Windows.Forms.Button btnUninstall;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnsetElemPushUrl;
        private System.Windows.Forms.DataGridViewTextBoxColumn ch_branchno;
        private System.Windows.Forms.DataGridViewTextBoxColumn vch_company;
        private System.Windows.Forms.DataGridViewTextBoxColumn elm_branchno;
        private System.Windows.Forms.DataGridViewTextBoxColumn ordermode;
        private System.Windows.Forms.DataGridViewTextBoxColumn elm_ordermode;
        private System.Windows.Forms.DataGridViewButtonColumn btnBranchAuthorization;
    }
}
