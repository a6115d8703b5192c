namespace EVMETOR.Renbenor.Client.FormCommon
{
    partial class FrmAbout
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAbout));
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.likWebSize = new System.Windows.Forms.LinkLabel();
            this.labelEx7 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx6 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx5 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx4 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblEVMETOR = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblCompanyInfo = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblVersion = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.btnClose = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnRegister = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.labelEx8 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.likHigherVersion = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("logoPictureBox.Image")));
            this.logoPictureBox.Location = new System.Drawing.Point(12, 11);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new System.Drawing.Size(368, 85);
            this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.logoPictureBox.TabIndex = 12;
            this.logoPictureBox.TabStop = false;
            // 
            // likWebSize
            // 
            this.likWebSize.AutoSize = true;
            this.likWebSize.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.likWebSize.Location = new System.Drawing.Point(106, 267);
            this.likWebSize.Name = "likWebSize";
            this.likWebSize.Size = new System.Drawing.Size(95, 12);
            this.likWebSize.TabIndex = 23;
            this.likWebSize.TabStop = true;
            this.likWebSize.Text = "www.xyz.example";
            this.likWebSize.VisitedLinkColor = System.Drawing.Color.Blue;
            this.likWebSize.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.likWebSize_LinkClicked);
            // 
            // labelEx7
            // 
            this.labelEx7.AutoSize = true;
            this.labelEx7.BackColor = System.Drawing.Color.Transparent;
            this.labelEx7.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx7.Location = new System.Drawing.Point(46, 318);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(165, 12);
            this.labelEx7.TabIndex = 25;
            this.labelEx7.Text = "0000-00000000，00000001";
            this.labelEx7.UserProperty = "";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx3.Location = new System.Drawing.Point(46, 300);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(239, 12);
            this.labelEx3.TabIndex = 24;
            this.labelEx3.Text = "如果您对产品的合法性有怀疑，请致电：";
            this.labelEx3.UserProperty = "";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(46, 267);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(65, 12);
            this.labelEx2.TabIndex = 22;
            this.labelEx2.Text = "网    址：";
            this.labelEx2.UserProperty = "";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(46, 246);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(179, 12);
            this.labelEx1.TabIndex = 21;
            this.labelEx1.Text = "电子邮件：support@xyz.example";
            this.labelEx1.UserProperty = "";
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.Location = new System.Drawing.Point(46, 226);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(143, 12);
            this.labelEx6.TabIndex = 20;
            this.labelEx6.Text = "服务电话：0000-00000002";
            this.labelEx6.UserProperty = "";
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.Location = new System.Drawing.Point(46, 206);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(65, 12);
            this.labelEx5.TabIndex = 19;
            this.labelEx5.Text = "技术支持：";
            this.labelEx5.UserProperty = "";
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.Location = new System.Drawing.Point(46, 178);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(311, 12);
            this.labelEx4.TabIndex = 18;
            this.labelEx4.Text = "地址：示例市示例区示例路1号示例大厦1楼";
            this.labelEx4.UserProperty = "";
            // 
            // lblEVMETOR
            // 
            this.lblEVMETOR.AutoSize = true;
            this.lblEVMETOR.BackColor = System.Drawing.Color.Transparent;
            this.lblEVMETOR.Location = new System.Drawing.Point(46, 157);
            this.lblEVMETOR.Name = "lblEVMETOR";
            this.lblEVMETOR.Size = new System.Drawing.Size(149, 12);
            this.lblEVMETOR.TabIndex = 17;
            this.lblEVMETOR.Text = "示例科技集团";
            this.lblEVMETOR.UserProperty = "";
            // 
            // lblCompanyInfo
            // 
            this.lblCompanyInfo.AutoSize = true;
            this.lblCompanyInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblCompanyInfo.Location = new System.Drawing.Point(46, 136);
            this.lblCompanyInfo.Name = "lblCompanyInfo";
            this.lblCompanyInfo.Size = new System.Drawing.Size(65, 12);
            this.lblCompanyInfo.TabIndex = 16;
            this.lblCompanyInfo.Text = "公司信息：";
            this.lblCompanyInfo.UserProperty = "";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Location = new System.Drawing.Point(46, 109);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(131, 12);
            this.lblVersion.TabIndex = 15;
            this.lblVersion.Text = "版本编号：V9 20120928";
            this.lblVersion.UserProperty = "";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.ForeColor = System.Drawing.Color.Transparent;
            this.btnClose.Location = new System.Drawing.Point(391, 352);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(84, 27);
            this.btnClose.TabIndex = 14;
            this.btnClose.Text = "关闭(Esc)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnRegister
            // 
            this.btnRegister.ForeColor = System.Drawing.Color.Transparent;
            this.btnRegister.Location = new System.Drawing.Point(266, 352);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(105, 27);
            this.btnRegister.TabIndex = 13;
            this.btnRegister.Text = "产品注册(&R)";
            this.btnRegister.UseVisualStyleBackColor = true;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // labelEx8
            // 
            this.labelEx8.AutoSize = true;
            this.labelEx8.BackColor = System.Drawing.Color.Transparent;
            this.labelEx8.Location = new System.Drawing.Point(264, 109);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(65, 12);
            this.labelEx8.TabIndex = 26;
            this.labelEx8.Text = "更高版本：";
            this.labelEx8.UserProperty = "";
            // 
            // likHigherVersion
            // 
            this.likHigherVersion.AutoSize = true;
            this.likHigherVersion.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.likHigherVersion.Location = new System.Drawing.Point(325, 109);
            this.likHigherVersion.Name = "likHigherVersion";
            this.likHigherVersion.Size = new System.Drawing.Size(53, 12);
            this.likHigherVersion.TabIndex = 27;
            this.likHigherVersion.TabStop = true;
            this.likHigherVersion.Text = "服装之星";
            this.likHigherVersion.VisitedLinkColor = System.Drawing.Color.Blue;
            this.likHigherVersion.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.likHigherVersion_LinkClicked);
            // 
            // FrmAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(495, 397);
            this.Controls.Add(this.likHigherVersion);
            this.Controls.Add(this.labelEx8);
            this.Controls.Add(this.labelEx7);
            this.Controls.Add(this.labelEx3);
            this.Controls.Add(this.likWebSize);
            this.Controls.Add(this.labelEx2);
            this.Controls.Add(this.labelEx1);
            this.Controls.Add(this.labelEx6);
            this.Controls.Add(this.labelEx5);
            this.Controls.Add(this.labelEx4);
            this.Controls.Add(this.lblEVMETOR);
            this.Controls.Add(this.lblCompanyInfo);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnRegister);
            this.Controls.Add(this.logoPictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAbout";
            this.Padding = new System.Windows.Forms.Padding(9, 8, 9, 8);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "关于本系统";
            this.Load += new System.EventHandler(this.FrmAbout_Load);
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox logoPictureBox;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnRegister;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnClose;
        private EVMETOR.Win.Controls.LabelEx lblVersion;
        private EVMETOR.Win.Controls.LabelEx lblCompanyInfo;
        private EVMETOR.Win.Controls.LabelEx lblEVMETOR;
        private EVMETOR.Win.Controls.LabelEx labelEx4;
        private EVMETOR.Win.Controls.LabelEx labelEx5;
        private EVMETOR.Win.Controls.LabelEx labelEx6;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
        private System.Windows.Forms.LinkLabel likWebSize;
        private EVMETOR.Win.Controls.LabelEx labelEx3;
        private EVMETOR.Win.Controls.LabelEx labelEx7;
        private EVMETOR.Win.Controls.LabelEx labelEx8;
        private System.Windows.Forms.LinkLabel likHigherVersion;
    }
}
