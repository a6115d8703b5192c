namespace EVMETOR.DeliveryService
{
    partial class MTSetting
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MTSetting));
            this.txtAppCode = new System.Windows.Forms.TextBox();
            this.txtAppid = new System.Windows.Forms.TextBox();
            this.lbapp_poi_code = new System.Windows.Forms.Label();
            this.lbappid = new System.Windows.Forms.Label();
            this.rdbCS = new System.Windows.Forms.RadioButton();
            this.rdbZS = new System.Windows.Forms.RadioButton();
            this.txtSecret = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tcSetting = new System.Windows.Forms.TabControl();
            this.tabmt = new System.Windows.Forms.TabPage();
            this.tabelm = new System.Windows.Forms.TabPage();
            this.txtconsumer_secret = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtconsumer_key = new System.Windows.Forms.TextBox();
            this.txtrestaurant_id = new System.Windows.Forms.TextBox();
            this.tabbd = new System.Windows.Forms.TabPage();
            this.txtBDSecret = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtBDID = new System.Windows.Forms.TextBox();
            this.btnCan = new System.Windows.Forms.Button();
            this.btnSav = new System.Windows.Forms.Button();
            this.tcSetting.SuspendLayout();
            this.tabmt.SuspendLayout();
            this.tabelm.SuspendLayout();
            this.tabbd.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtAppCode
            // 
            this.txtAppCode.Location = new System.Drawing.Point(121, 123);
            this.txtAppCode.MaxLength = 50;
            this.txtAppCode.Name = "txtAppCode";
            this.txtAppCode.Size = new System.Drawing.Size(205, 21);
            this.txtAppCode.TabIndex = 1;
            this.txtAppCode.Visible = false;
            // 
            // txtAppid
            // 
            this.txtAppid.Location = new System.Drawing.Point(121, 52);
            this.txtAppid.Name = "txtAppid";
            this.txtAppid.Size = new System.Drawing.Size(205, 21);
            this.txtAppid.TabIndex = 0;
            // 
            // lbapp_poi_code
            // 
            this.lbapp_poi_code.AutoSize = true;
            this.lbapp_poi_code.BackColor = System.Drawing.Color.Transparent;
            this.lbapp_poi_code.Location = new System.Drawing.Point(26, 126);
            this.lbapp_poi_code.Name = "lbapp_poi_code";
            this.lbapp_poi_code.Size = new System.Drawing.Size(89, 12);
            this.lbapp_poi_code.TabIndex = 40;
            this.lbapp_poi_code.Text = "app_poi_code：";
            this.lbapp_poi_code.Visible = false;
            // 
            // lbappid
            // 
            this.lbappid.AutoSize = true;
            this.lbappid.BackColor = System.Drawing.Color.Transparent;
            this.lbappid.Location = new System.Drawing.Point(62, 55);
            this.lbappid.Name = "lbappid";
            this.lbappid.Size = new System.Drawing.Size(53, 12);
            this.lbappid.TabIndex = 39;
            this.lbappid.Text = "app_id：";
            // 
            // rdbCS
            // 
            this.rdbCS.AutoSize = true;
            this.rdbCS.Location = new System.Drawing.Point(121, 18);
            this.rdbCS.Name = "rdbCS";
            this.rdbCS.Size = new System.Drawing.Size(59, 16);
            this.rdbCS.TabIndex = 5;
            this.rdbCS.Text = "测试版";
            this.rdbCS.UseVisualStyleBackColor = true;
            this.rdbCS.Visible = false;
            // 
            // rdbZS
            // 
            this.rdbZS.AutoSize = true;
            this.rdbZS.Checked = true;
            this.rdbZS.Location = new System.Drawing.Point(222, 18);
            this.rdbZS.Name = "rdbZS";
            this.rdbZS.Size = new System.Drawing.Size(59, 16);
            this.rdbZS.TabIndex = 6;
            this.rdbZS.TabStop = true;
            this.rdbZS.Text = "正式版";
            this.rdbZS.UseVisualStyleBackColor = true;
            this.rdbZS.Visible = false;
            // 
            // txtSecret
            // 
            this.txtSecret.Location = new System.Drawing.Point(121, 91);
            this.txtSecret.MaxLength = 50;
            this.txtSecret.Name = "txtSecret";
            this.txtSecret.Size = new System.Drawing.Size(205, 21);
            this.txtSecret.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(8, 94);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 12);
            this.label1.TabIndex = 53;
            this.label1.Text = "Consumer_Secret：";
            // 
            // tcSetting
            // 
            this.tcSetting.Controls.Add(this.tabmt);
            this.tcSetting.Controls.Add(this.tabelm);
            this.tcSetting.Controls.Add(this.tabbd);
            this.tcSetting.Dock = System.Windows.Forms.DockStyle.Top;
            this.tcSetting.Location = new System.Drawing.Point(0, 0);
            this.tcSetting.Name = "tcSetting";
            this.tcSetting.SelectedIndex = 0;
            this.tcSetting.Size = new System.Drawing.Size(350, 192);
            this.tcSetting.TabIndex = 54;
            // 
            // tabmt
            // 
            this.tabmt.Controls.Add(this.rdbCS);
            this.tabmt.Controls.Add(this.txtSecret);
            this.tabmt.Controls.Add(this.lbappid);
            this.tabmt.Controls.Add(this.label1);
            this.tabmt.Controls.Add(this.lbapp_poi_code);
            this.tabmt.Controls.Add(this.rdbZS);
            this.tabmt.Controls.Add(this.txtAppid);
            this.tabmt.Controls.Add(this.txtAppCode);
            this.tabmt.Location = new System.Drawing.Point(4, 22);
            this.tabmt.Name = "tabmt";
            this.tabmt.Padding = new System.Windows.Forms.Padding(3);
            this.tabmt.Size = new System.Drawing.Size(342, 166);
            this.tabmt.TabIndex = 0;
            this.tabmt.Text = "美团";
            this.tabmt.UseVisualStyleBackColor = true;
            // 
            // tabelm
            // 
            this.tabelm.Controls.Add(this.txtconsumer_secret);
            this.tabelm.Controls.Add(this.label2);
            this.tabelm.Controls.Add(this.label3);
            this.tabelm.Controls.Add(this.label4);
            this.tabelm.Controls.Add(this.txtconsumer_key);
            this.tabelm.Controls.Add(this.txtrestaurant_id);
            this.tabelm.Location = new System.Drawing.Point(4, 22);
            this.tabelm.Name = "tabelm";
            this.tabelm.Padding = new System.Windows.Forms.Padding(3);
            this.tabelm.Size = new System.Drawing.Size(342, 166);
            this.tabelm.TabIndex = 1;
            this.tabelm.Text = "饿了么";
            this.tabelm.UseVisualStyleBackColor = true;
            // 
            // txtconsumer_secret
            // 
            this.txtconsumer_secret.Location = new System.Drawing.Point(118, 83);
            this.txtconsumer_secret.MaxLength = 50;
            this.txtconsumer_secret.Name = "txtconsumer_secret";
            this.txtconsumer_secret.Size = new System.Drawing.Size(205, 21);
            this.txtconsumer_secret.TabIndex = 56;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(23, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 57;
            this.label2.Text = "consumer_key：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(5, 86);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 12);
            this.label3.TabIndex = 59;
            this.label3.Text = "consumer_secret：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(17, 130);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(95, 12);
            this.label4.TabIndex = 58;
            this.label4.Text = "restaurant_id：";
            this.label4.Visible = false;
            // 
            // txtconsumer_key
            // 
            this.txtconsumer_key.Location = new System.Drawing.Point(118, 44);
            this.txtconsumer_key.Name = "txtconsumer_key";
            this.txtconsumer_key.Size = new System.Drawing.Size(205, 21);
            this.txtconsumer_key.TabIndex = 54;
            // 
            // txtrestaurant_id
            // 
            this.txtrestaurant_id.Location = new System.Drawing.Point(118, 127);
            this.txtrestaurant_id.MaxLength = 50;
            this.txtrestaurant_id.Name = "txtrestaurant_id";
            this.txtrestaurant_id.Size = new System.Drawing.Size(205, 21);
            this.txtrestaurant_id.TabIndex = 55;
            this.txtrestaurant_id.Visible = false;
            // 
            // tabbd
            // 
            this.tabbd.Controls.Add(this.txtBDSecret);
            this.tabbd.Controls.Add(this.label5);
            this.tabbd.Controls.Add(this.label6);
            this.tabbd.Controls.Add(this.txtBDID);
            this.tabbd.Location = new System.Drawing.Point(4, 22);
            this.tabbd.Name = "tabbd";
            this.tabbd.Size = new System.Drawing.Size(342, 166);
            this.tabbd.TabIndex = 2;
            this.tabbd.Text = "百度";
            this.tabbd.UseVisualStyleBackColor = true;
            // 
            // txtBDSecret
            // 
            this.txtBDSecret.Location = new System.Drawing.Point(111, 77);
            this.txtBDSecret.MaxLength = 50;
            this.txtBDSecret.Name = "txtBDSecret";
            this.txtBDSecret.Size = new System.Drawing.Size(205, 21);
            this.txtBDSecret.TabIndex = 61;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(28, 41);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 62;
            this.label5.Text = "合作方帐号：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(64, 80);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 63;
            this.label6.Text = "密钥：";
            // 
            // txtBDID
            // 
            this.txtBDID.Location = new System.Drawing.Point(111, 38);
            this.txtBDID.Name = "txtBDID";
            this.txtBDID.Size = new System.Drawing.Size(205, 21);
            this.txtBDID.TabIndex = 60;
            // 
            // btnCan
            // 
            this.btnCan.BackColor = System.Drawing.Color.Transparent;
            this.btnCan.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnCan.Location = new System.Drawing.Point(257, 198);
            this.btnCan.Name = "btnCan";
            this.btnCan.Size = new System.Drawing.Size(75, 28);
            this.btnCan.TabIndex = 56;
            this.btnCan.Text = "取消";
            this.btnCan.UseVisualStyleBackColor = false;
            this.btnCan.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSav
            // 
            this.btnSav.BackColor = System.Drawing.Color.Transparent;
            this.btnSav.Location = new System.Drawing.Point(167, 198);
            this.btnSav.Name = "btnSav";
            this.btnSav.Size = new System.Drawing.Size(75, 28);
            this.btnSav.TabIndex = 55;
            this.btnSav.Text = "确定";
            this.btnSav.UseVisualStyleBackColor = false;
            this.btnSav.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // MTSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 247);
            this.Controls.Add(this.btnCan);
            this.Controls.Add(this.btnSav);
            this.Controls.Add(this.tcSetting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MTSetting";
            this.Text = "账户设置";
            this.tcSetting.ResumeLayout(false);
            this.tabmt.ResumeLayout(false);
            this.tabmt.PerformLayout();
            this.tabelm.ResumeLayout(false);
            this.tabelm.PerformLayout();
            this.tabbd.ResumeLayout(false);
            this.tabbd.PerformLayout();
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.TextBox txtAppCode;
        private System.Windows.Forms.TextBox txtAppid;
        private System.Windows.Forms.Label lbapp_poi_code;
        private System.Windows.Forms.Label lbappid;
        private System.Windows.Forms.RadioButton rdbCS;
        private System.Windows.Forms.RadioButton rdbZS;
        private System.Windows.Forms.TextBox txtSecret;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabControl tcSetting;
        private System.Windows.Forms.TabPage tabmt;
        private System.Windows.Forms.TabPage tabelm;
        private System.Windows.Forms.Button btnCan;
        private System.Windows.Forms.Button btnSav;
        private System.Windows.Forms.TextBox txtconsumer_secret;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtconsumer_key;
        private System.Windows.Forms.TextBox txtrestaurant_id;
        private System.Windows.Forms.TabPage tabbd;
        private System.Windows.Forms.TextBox txtBDSecret;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtBDID;

        #endregion
    }
}
