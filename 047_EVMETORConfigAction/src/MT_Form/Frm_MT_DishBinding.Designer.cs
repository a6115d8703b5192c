namespace EVMETOR.ConfigAction.MT_Form
{
    partial class Frm_MT_DishBinding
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_MT_DishBinding));
            this.tcMain = new System.Windows.Forms.TabControl();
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
            this.btnDishBinding = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.eDishCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colonline_dishNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dishSkuName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.spec = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dishno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dishname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dishspec = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SelectDish = new System.Windows.Forms.DataGridViewButtonColumn();
            this.tcMain.SuspendLayout();
            this.tpDishBinding.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFood)).BeginInit();
            this.SuspendLayout();
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpDishBinding);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.Location = new System.Drawing.Point(0, 0);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(769, 508);
            this.tcMain.TabIndex = 0;
            // 
            // tpDishBinding
            // 
            this.tpDishBinding.Controls.Add(this.label2);
            this.tpDishBinding.Controls.Add(this.btnDishBinding);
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
            this.btnOtherBranch.Location = new System.Drawing.Point(336, 423);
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
            this.btnQueryBinding.Location = new System.Drawing.Point(336, 374);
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
            this.cmbBranch.ValueMember = "branchno";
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
            this.eDishCode,
            this.colonline_dishNo,
            this.dishSkuName,
            this.spec,
            this.dishno,
            this.dishname,
            this.dishspec,
            this.SelectDish});
            this.dgvFood.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFood.Location = new System.Drawing.Point(0, 0);
            this.dgvFood.Name = "dgvFood";
            this.dgvFood.RowTemplate.Height = 23;
            this.dgvFood.Size = new System.Drawing.Size(761, 348);
            this.dgvFood.TabIndex = 1;
            // 
            // btnDishBinding
            // 
            this.btnDishBinding.Location = new System.Drawing.Point(432, 374);
            this.btnDishBinding.Name = "btnDishBinding";
            this.btnDishBinding.Size = new System.Drawing.Size(90, 43);
            this.btnDishBinding.TabIndex = 9;
            this.btnDishBinding.Text = "菜品映射";
            this.btnDishBinding.UseVisualStyleBackColor = true;
            this.btnDishBinding.Click += new System.EventHandler(this.btnDishBinding_Click);
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(433, 424);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(128, 43);
            this.label2.TabIndex = 10;
            this.label2.Text = "若线上编号存在空的，表示该菜品未进行菜品映射，请先映射一下";
            // 
            // eDishCode
            // 
            this.eDishCode.DataPropertyName = "eDishCode";
            this.eDishCode.HeaderText = "线上编号";
            this.eDishCode.Name = "eDishCode";
            this.eDishCode.ReadOnly = true;
            this.eDishCode.Width = 80;
            // 
            // colonline_dishNo
            // 
            this.colonline_dishNo.DataPropertyName = "online_dishno";
            this.colonline_dishNo.HeaderText = "线上菜品id";
            this.colonline_dishNo.Name = "colonline_dishNo";
            this.colonline_dishNo.ReadOnly = true;
            this.colonline_dishNo.Visible = false;
            // 
            // dishSkuName
            // 
            this.dishSkuName.DataPropertyName = "dishSkuName";
            this.dishSkuName.HeaderText = "名称";
            this.dishSkuName.Name = "dishSkuName";
            this.dishSkuName.ReadOnly = true;
            // 
            // spec
            // 
            this.spec.DataPropertyName = "spec";
            this.spec.HeaderText = "线上规格";
            this.spec.Name = "spec";
            this.spec.ReadOnly = true;
            this.spec.Width = 80;
            // 
            // dishno
            // 
            this.dishno.DataPropertyName = "dishno";
            this.dishno.HeaderText = "线下菜品编号";
            this.dishno.MaxInputLength = 30;
            this.dishno.Name = "dishno";
            this.dishno.ReadOnly = true;
            this.dishno.Width = 120;
            // 
            // dishname
            // 
            this.dishname.DataPropertyName = "dishname";
            this.dishname.HeaderText = "线下菜品名称";
            this.dishname.Name = "dishname";
            this.dishname.ReadOnly = true;
            this.dishname.Width = 120;
            // 
            // dishspec
            // 
            this.dishspec.DataPropertyName = "dishspec";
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
            // Frm_MT_DishBinding
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(769, 508);
            this.Controls.Add(this.tcMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_MT_DishBinding";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "基础数据绑定";
            this.tcMain.ResumeLayout(false);
            this.tpDishBinding.ResumeLayout(false);
            this.tpDishBinding.PerformLayout();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFood)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.TabPage tpDishBinding;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.DataGridView dgvFood;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbBranch;
        private System.Windows.Forms.Button btnRemoveFood;
        private System.Windows.Forms.Button btnSaveFood;
        private System.Windows.Forms.Button btnQueryOnlineFood;
        private System.Windows.Forms.Button btnQueryBinding;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn name;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOnlineSpec;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDishName;
        private System.Windows.Forms.Button btnAutoDish;
        private System.Windows.Forms.Button btnOtherBranch;
        private System.Windows.Forms.Button btnDishBinding;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridViewTextBoxColumn eDishCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colonline_dishNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn dishSkuName;
        private System.Windows.Forms.DataGridViewTextBoxColumn spec;
        private System.Windows.Forms.DataGridViewTextBoxColumn dishno;
        private System.Windows.Forms.DataGridViewTextBoxColumn dishname;
        private System.Windows.Forms.DataGridViewTextBoxColumn dishspec;
        private System.Windows.Forms.DataGridViewButtonColumn SelectDish;
    }
}
