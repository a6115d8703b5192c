namespace EVMETOR.DeliveryService
{
    partial class InitSetting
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InitSetting));
            this.label6 = new System.Windows.Forms.Label();
            this.combSelect = new System.Windows.Forms.ComboBox();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDBName = new System.Windows.Forms.TextBox();
            this.txtDBserver = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnCheck = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCan = new System.Windows.Forms.Button();
            this.btnSav = new System.Windows.Forms.Button();
            this.chkMT = new System.Windows.Forms.CheckBox();
            this.chkCD = new System.Windows.Forms.CheckBox();
            this.txtIp = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtIpPort = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.rdbMul = new System.Windows.Forms.RadioButton();
            this.rdbSingle = new System.Windows.Forms.RadioButton();
            this.chkELM = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbMemberType = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cbMember = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtMemberYear = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(33, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 41;
            this.label6.Text = "产品名称：";
            // 
            // combSelect
            // 
            this.combSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combSelect.FormattingEnabled = true;
            this.combSelect.Location = new System.Drawing.Point(114, 21);
            this.combSelect.Name = "combSelect";
            this.combSelect.Size = new System.Drawing.Size(205, 20);
            this.combSelect.TabIndex = 32;
            // 
            // txtPwd
            // 
            this.txtPwd.Location = new System.Drawing.Point(116, 279);
            this.txtPwd.MaxLength = 20;
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '●';
            this.txtPwd.Size = new System.Drawing.Size(205, 21);
            this.txtPwd.TabIndex = 5;
            // 
            // txtUser
            // 
            this.txtUser.Location = new System.Drawing.Point(116, 251);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(205, 21);
            this.txtUser.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(45, 282);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 40;
            this.label1.Text = "登录密码：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(45, 255);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 39;
            this.label4.Text = "登录用户：";
            // 
            // txtDBName
            // 
            this.txtDBName.Location = new System.Drawing.Point(116, 187);
            this.txtDBName.Name = "txtDBName";
            this.txtDBName.Size = new System.Drawing.Size(205, 21);
            this.txtDBName.TabIndex = 3;
            // 
            // txtDBserver
            // 
            this.txtDBserver.Location = new System.Drawing.Point(116, 158);
            this.txtDBserver.Name = "txtDBserver";
            this.txtDBserver.Size = new System.Drawing.Size(205, 21);
            this.txtDBserver.TabIndex = 2;
            this.txtDBserver.Text = "127.0.0.1";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(33, 191);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 38;
            this.label5.Text = "数据库名称：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(33, 162);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 37;
            this.label7.Text = "数据库地址：";
            // 
            // btnCheck
            // 
            this.btnCheck.BackColor = System.Drawing.Color.Transparent;
            this.btnCheck.Location = new System.Drawing.Point(35, 435);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(75, 28);
            this.btnCheck.TabIndex = 42;
            this.btnCheck.Text = "连接测试";
            this.btnCheck.UseVisualStyleBackColor = false;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(33, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 44;
            this.label2.Text = "对接外卖：";
            // 
            // btnCan
            // 
            this.btnCan.BackColor = System.Drawing.Color.Transparent;
            this.btnCan.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnCan.Location = new System.Drawing.Point(246, 435);
            this.btnCan.Name = "btnCan";
            this.btnCan.Size = new System.Drawing.Size(75, 28);
            this.btnCan.TabIndex = 7;
            this.btnCan.Text = "取消";
            this.btnCan.UseVisualStyleBackColor = false;
            this.btnCan.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSav
            // 
            this.btnSav.BackColor = System.Drawing.Color.Transparent;
            this.btnSav.Location = new System.Drawing.Point(156, 435);
            this.btnSav.Name = "btnSav";
            this.btnSav.Size = new System.Drawing.Size(75, 28);
            this.btnSav.TabIndex = 6;
            this.btnSav.Text = "确定";
            this.btnSav.UseVisualStyleBackColor = false;
            this.btnSav.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // chkMT
            // 
            this.chkMT.AutoSize = true;
            this.chkMT.Location = new System.Drawing.Point(234, 69);
            this.chkMT.Name = "chkMT";
            this.chkMT.Size = new System.Drawing.Size(102, 16);
            this.chkMT.TabIndex = 50;
            this.chkMT.Text = "美团外卖(ISV)";
            this.chkMT.UseVisualStyleBackColor = true;
            // 
            // chkCD
            // 
            this.chkCD.AutoSize = true;
            this.chkCD.Location = new System.Drawing.Point(171, 70);
            this.chkCD.Name = "chkCD";
            this.chkCD.Size = new System.Drawing.Size(48, 16);
            this.chkCD.TabIndex = 51;
            this.chkCD.Text = "餐道";
            this.chkCD.UseVisualStyleBackColor = true;
            this.chkCD.Click += new System.EventHandler(this.chkBD_Click);
            // 
            // txtIp
            // 
            this.txtIp.Enabled = false;
            this.txtIp.Location = new System.Drawing.Point(116, 100);
            this.txtIp.Name = "txtIp";
            this.txtIp.ReadOnly = true;
            this.txtIp.Size = new System.Drawing.Size(205, 21);
            this.txtIp.TabIndex = 0;
            this.txtIp.Text = "localhost";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(33, 103);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 54;
            this.label3.Text = "服务器IP：";
            // 
            // txtIpPort
            // 
            this.txtIpPort.Location = new System.Drawing.Point(116, 129);
            this.txtIpPort.Name = "txtIpPort";
            this.txtIpPort.Size = new System.Drawing.Size(205, 21);
            this.txtIpPort.TabIndex = 1;
            this.txtIpPort.Text = "8090";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(33, 132);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 56;
            this.label8.Text = "服务器端口：";
            // 
            // rdbMul
            // 
            this.rdbMul.AutoSize = true;
            this.rdbMul.Checked = true;
            this.rdbMul.Location = new System.Drawing.Point(116, 221);
            this.rdbMul.Name = "rdbMul";
            this.rdbMul.Size = new System.Drawing.Size(47, 16);
            this.rdbMul.TabIndex = 57;
            this.rdbMul.TabStop = true;
            this.rdbMul.Text = "总部";
            this.rdbMul.UseVisualStyleBackColor = true;
            // 
            // rdbSingle
            // 
            this.rdbSingle.AutoSize = true;
            this.rdbSingle.Location = new System.Drawing.Point(171, 221);
            this.rdbSingle.Name = "rdbSingle";
            this.rdbSingle.Size = new System.Drawing.Size(83, 16);
            this.rdbSingle.TabIndex = 58;
            this.rdbSingle.Text = "分店(单店)";
            this.rdbSingle.UseVisualStyleBackColor = true;
            // 
            // chkELM
            // 
            this.chkELM.AutoSize = true;
            this.chkELM.Location = new System.Drawing.Point(104, 71);
            this.chkELM.Name = "chkELM";
            this.chkELM.Size = new System.Drawing.Size(60, 16);
            this.chkELM.TabIndex = 59;
            this.chkELM.Text = "饿了么";
            this.chkELM.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(189, 396);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(17, 12);
            this.label9.TabIndex = 76;
            this.label9.Text = "年";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(31, 396);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(77, 12);
            this.label10.TabIndex = 74;
            this.label10.Text = "会员有效期：";
            // 
            // cmbMemberType
            // 
            this.cmbMemberType.FormattingEnabled = true;
            this.cmbMemberType.Location = new System.Drawing.Point(114, 351);
            this.cmbMemberType.Name = "cmbMemberType";
            this.cmbMemberType.Size = new System.Drawing.Size(129, 20);
            this.cmbMemberType.TabIndex = 73;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(45, 356);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 12);
            this.label11.TabIndex = 72;
            this.label11.Text = "会员类型：";
            // 
            // cbMember
            // 
            this.cbMember.AutoSize = true;
            this.cbMember.Location = new System.Drawing.Point(116, 317);
            this.cbMember.Name = "cbMember";
            this.cbMember.Size = new System.Drawing.Size(120, 16);
            this.cbMember.TabIndex = 71;
            this.cbMember.Text = "是否开启自动转化";
            this.cbMember.UseVisualStyleBackColor = true;
            this.cbMember.Click += new System.EventHandler(this.cbMember_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(45, 317);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 70;
            this.label12.Text = "会员转化：";
            // 
            // txtMemberYear
            // 
            this.txtMemberYear.Location = new System.Drawing.Point(114, 393);
            this.txtMemberYear.Name = "txtMemberYear";
            this.txtMemberYear.Size = new System.Drawing.Size(67, 21);
            this.txtMemberYear.TabIndex = 77;
            // 
            // InitSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(370, 488);
            this.Controls.Add(this.txtMemberYear);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.cmbMemberType);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.cbMember);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.chkELM);
            this.Controls.Add(this.rdbSingle);
            this.Controls.Add(this.rdbMul);
            this.Controls.Add(this.txtIpPort);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtIp);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkCD);
            this.Controls.Add(this.chkMT);
            this.Controls.Add(this.btnCan);
            this.Controls.Add(this.btnSav);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.combSelect);
            this.Controls.Add(this.txtPwd);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtDBName);
            this.Controls.Add(this.txtDBserver);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label7);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InitSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "初始化设置";
            this.Load += new System.EventHandler(this.InitSetting_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox combSelect;
        private System.Windows.Forms.TextBox txtPwd;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtDBName;
        private System.Windows.Forms.TextBox txtDBserver;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnCan;
        private System.Windows.Forms.Button btnSav;
        private System.Windows.Forms.CheckBox chkMT;
        private System.Windows.Forms.CheckBox chkCD;
        private System.Windows.Forms.TextBox txtIp;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtIpPort;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.RadioButton rdbMul;
        private System.Windows.Forms.RadioButton rdbSingle;
        private System.Windows.Forms.CheckBox chkELM;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbMemberType;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox cbMember;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtMemberYear;
    }
}
