namespace EVMETOR.ConfigAction.MT_Form
{
    partial class FrmMain
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.panelTop = new System.Windows.Forms.Panel();
            this.btnUnBanding = new System.Windows.Forms.Button();
            this.btnBindingDish = new System.Windows.Forms.Button();
            this.btnSetURL = new System.Windows.Forms.Button();
            this.btnRemoveBranch = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbService = new System.Windows.Forms.Label();
            this.btnUninstall = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.lbSetting = new System.Windows.Forms.Label();
            this.btnLocalSetting = new System.Windows.Forms.Button();
            this.btnBranchRefresh = new System.Windows.Forms.Button();
            this.btnAddOnlineBranch = new System.Windows.Forms.Button();
            this.btnBindingBranch = new System.Windows.Forms.Button();
            this.btnCreate = new System.Windows.Forms.Button();
            this.panelMain = new System.Windows.Forms.Panel();
            this.dgvBranch = new System.Windows.Forms.DataGridView();
            this.colOnlineBranchno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colToken = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBranchNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBranchName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelTop.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBranch)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.btnUnBanding);
            this.panelTop.Controls.Add(this.btnBindingDish);
            this.panelTop.Controls.Add(this.btnSetURL);
            this.panelTop.Controls.Add(this.btnRemoveBranch);
            this.panelTop.Controls.Add(this.btnClose);
            this.panelTop.Controls.Add(this.btnOpen);
            this.panelTop.Controls.Add(this.groupBox1);
            this.panelTop.Controls.Add(this.btnBranchRefresh);
            this.panelTop.Controls.Add(this.btnAddOnlineBranch);
            this.panelTop.Controls.Add(this.btnBindingBranch);
            this.panelTop.Controls.Add(this.btnCreate);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(914, 249);
            this.panelTop.TabIndex = 0;
            // 
            // btnUnBanding
            // 
            this.btnUnBanding.Location = new System.Drawing.Point(107, 202);
            this.btnUnBanding.Name = "btnUnBanding";
            this.btnUnBanding.Size = new System.Drawing.Size(75, 38);
            this.btnUnBanding.TabIndex = 10;
            this.btnUnBanding.Text = "门店解绑";
            this.btnUnBanding.UseVisualStyleBackColor = true;
            this.btnUnBanding.Click += new System.EventHandler(this.btnUnBanding_Click);
            // 
            // btnBindingDish
            // 
            this.btnBindingDish.Location = new System.Drawing.Point(563, 202);
            this.btnBindingDish.Name = "btnBindingDish";
            this.btnBindingDish.Size = new System.Drawing.Size(75, 38);
            this.btnBindingDish.TabIndex = 9;
            this.btnBindingDish.Text = "菜品绑定";
            this.btnBindingDish.UseVisualStyleBackColor = true;
            this.btnBindingDish.Click += new System.EventHandler(this.btnBindingDish_Click);
            // 
            // btnSetURL
            // 
            this.btnSetURL.Location = new System.Drawing.Point(382, 202);
            this.btnSetURL.Name = "btnSetURL";
            this.btnSetURL.Size = new System.Drawing.Size(75, 38);
            this.btnSetURL.TabIndex = 8;
            this.btnSetURL.Text = "设置订单接收地址";
            this.btnSetURL.UseVisualStyleBackColor = true;
            this.btnSetURL.Click += new System.EventHandler(this.btnSetURL_Click);
            // 
            // btnRemoveBranch
            // 
            this.btnRemoveBranch.Location = new System.Drawing.Point(827, 203);
            this.btnRemoveBranch.Name = "btnRemoveBranch";
            this.btnRemoveBranch.Size = new System.Drawing.Size(75, 38);
            this.btnRemoveBranch.TabIndex = 7;
            this.btnRemoveBranch.Text = "移除线上门店";
            this.btnRemoveBranch.UseVisualStyleBackColor = true;
            this.btnRemoveBranch.Click += new System.EventHandler(this.btnRemoveBranch_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(741, 203);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 38);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "门店休息";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(655, 202);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 38);
            this.btnOpen.TabIndex = 5;
            this.btnOpen.Text = "门店营业";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lbService);
            this.groupBox1.Controls.Add(this.btnUninstall);
            this.groupBox1.Controls.Add(this.btnStop);
            this.groupBox1.Controls.Add(this.btnStart);
            this.groupBox1.Controls.Add(this.lbSetting);
            this.groupBox1.Controls.Add(this.btnLocalSetting);
            this.groupBox1.Location = new System.Drawing.Point(22, 21);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(740, 164);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "本地配置管理";
            // 
            // lbService
            // 
            this.lbService.Font = new System.Drawing.Font("宋体", 12F);
            this.lbService.ForeColor = System.Drawing.Color.Red;
            this.lbService.Location = new System.Drawing.Point(272, 45);
            this.lbService.Name = "lbService";
            this.lbService.Size = new System.Drawing.Size(151, 28);
            this.lbService.TabIndex = 6;
            this.lbService.Text = "服务尚未启动";
            // 
            // btnUninstall
            // 
            this.btnUninstall.Location = new System.Drawing.Point(467, 76);
            this.btnUninstall.Name = "btnUninstall";
            this.btnUninstall.Size = new System.Drawing.Size(75, 38);
            this.btnUninstall.TabIndex = 5;
            this.btnUninstall.Text = "卸载服务";
            this.btnUninstall.UseVisualStyleBackColor = true;
            this.btnUninstall.Click += new System.EventHandler(this.btnUninstall_Click);
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(369, 76);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(75, 38);
            this.btnStop.TabIndex = 4;
            this.btnStop.Text = "停止服务";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(271, 76);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(75, 38);
            this.btnStart.TabIndex = 3;
            this.btnStart.Text = "启动服务";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // lbSetting
            // 
            this.lbSetting.Font = new System.Drawing.Font("宋体", 12F);
            this.lbSetting.ForeColor = System.Drawing.Color.Red;
            this.lbSetting.Location = new System.Drawing.Point(37, 45);
            this.lbSetting.Name = "lbSetting";
            this.lbSetting.Size = new System.Drawing.Size(151, 28);
            this.lbSetting.TabIndex = 2;
            this.lbSetting.Text = "本地尚未进行配置";
            // 
            // btnLocalSetting
            // 
            this.btnLocalSetting.Location = new System.Drawing.Point(65, 76);
            this.btnLocalSetting.Name = "btnLocalSetting";
            this.btnLocalSetting.Size = new System.Drawing.Size(75, 38);
            this.btnLocalSetting.TabIndex = 1;
            this.btnLocalSetting.Text = "本地配置";
            this.btnLocalSetting.UseVisualStyleBackColor = true;
            this.btnLocalSetting.Click += new System.EventHandler(this.btnLocalSetting_Click);
            // 
            // btnBranchRefresh
            // 
            this.btnBranchRefresh.Location = new System.Drawing.Point(472, 202);
            this.btnBranchRefresh.Name = "btnBranchRefresh";
            this.btnBranchRefresh.Size = new System.Drawing.Size(75, 38);
            this.btnBranchRefresh.TabIndex = 3;
            this.btnBranchRefresh.Text = "刷新";
            this.btnBranchRefresh.UseVisualStyleBackColor = true;
            this.btnBranchRefresh.Click += new System.EventHandler(this.btnBranchRefresh_Click);
            // 
            // btnAddOnlineBranch
            // 
            this.btnAddOnlineBranch.Location = new System.Drawing.Point(293, 202);
            this.btnAddOnlineBranch.Name = "btnAddOnlineBranch";
            this.btnAddOnlineBranch.Size = new System.Drawing.Size(75, 38);
            this.btnAddOnlineBranch.TabIndex = 2;
            this.btnAddOnlineBranch.Text = "手工添加线上餐厅";
            this.btnAddOnlineBranch.UseVisualStyleBackColor = true;
            this.btnAddOnlineBranch.Click += new System.EventHandler(this.button3_Click);
            // 
            // btnBindingBranch
            // 
            this.btnBindingBranch.Location = new System.Drawing.Point(197, 202);
            this.btnBindingBranch.Name = "btnBindingBranch";
            this.btnBindingBranch.Size = new System.Drawing.Size(75, 38);
            this.btnBindingBranch.TabIndex = 1;
            this.btnBindingBranch.Text = "绑定线下门店";
            this.btnBindingBranch.UseVisualStyleBackColor = true;
            this.btnBindingBranch.Click += new System.EventHandler(this.btnBindingBranch_Click);
            // 
            // btnCreate
            // 
            this.btnCreate.Location = new System.Drawing.Point(12, 202);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(75, 38);
            this.btnCreate.TabIndex = 0;
            this.btnCreate.Text = "门店映射";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.dgvBranch);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 249);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(914, 201);
            this.panelMain.TabIndex = 1;
            // 
            // dgvBranch
            // 
            this.dgvBranch.AllowUserToAddRows = false;
            this.dgvBranch.AllowUserToDeleteRows = false;
            this.dgvBranch.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBranch.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colOnlineBranchno,
            this.colToken,
            this.colBranchNo,
            this.colBranchName});
            this.dgvBranch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBranch.Location = new System.Drawing.Point(0, 0);
            this.dgvBranch.Name = "dgvBranch";
            this.dgvBranch.RowTemplate.Height = 23;
            this.dgvBranch.Size = new System.Drawing.Size(914, 201);
            this.dgvBranch.TabIndex = 1;
            // 
            // colOnlineBranchno
            // 
            this.colOnlineBranchno.DataPropertyName = "online_branchno";
            this.colOnlineBranchno.HeaderText = "线上餐厅编号";
            this.colOnlineBranchno.Name = "colOnlineBranchno";
            this.colOnlineBranchno.ReadOnly = true;
            this.colOnlineBranchno.Width = 150;
            // 
            // colToken
            // 
            this.colToken.DataPropertyName = "appAuthToken";
            this.colToken.HeaderText = "线上餐厅Token";
            this.colToken.Name = "colToken";
            this.colToken.ReadOnly = true;
            this.colToken.Width = 200;
            // 
            // colBranchNo
            // 
            this.colBranchNo.DataPropertyName = "branchno";
            this.colBranchNo.HeaderText = "线下门店编号";
            this.colBranchNo.Name = "colBranchNo";
            this.colBranchNo.ReadOnly = true;
            this.colBranchNo.Width = 150;
            // 
            // colBranchName
            // 
            this.colBranchName.DataPropertyName = "vch_company";
            this.colBranchName.HeaderText = "线下门店名称";
            this.colBranchName.Name = "colBranchName";
            this.colBranchName.ReadOnly = true;
            this.colBranchName.Width = 150;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(914, 450);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "配置工具";
            this.panelTop.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBranch)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.DataGridView dgvBranch;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOnlineBranchno;
        private System.Windows.Forms.DataGridViewTextBoxColumn colToken;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBranchNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBranchName;
        private System.Windows.Forms.Button btnAddOnlineBranch;
        private System.Windows.Forms.Button btnBindingBranch;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.Button btnBranchRefresh;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnRemoveBranch;
        private System.Windows.Forms.Button btnLocalSetting;
        private System.Windows.Forms.Label lbSetting;
        private System.Windows.Forms.Label lbService;
        private System.Windows.Forms.Button btnUninstall;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnSetURL;
        private System.Windows.Forms.Button btnBindingDish;
        private System.Windows.Forms.Button btnUnBanding;
    }
}
