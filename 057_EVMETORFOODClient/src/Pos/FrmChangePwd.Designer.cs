namespace EVMETOR.FOOD.Client.Pos
{
    partial class FrmChangePwd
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmChangePwd));
            this.txtNewPwd2 = new System.Windows.Forms.TextBox();
            this.txtNewPwd1 = new System.Windows.Forms.TextBox();
            this.txtOPwd = new System.Windows.Forms.TextBox();
            this.txtCashier = new System.Windows.Forms.TextBox();
            this.lblNewPwd2 = new System.Windows.Forms.Label();
            this.lblNewPwd1 = new System.Windows.Forms.Label();
            this.lblOPwd = new System.Windows.Forms.Label();
            this.lblCashier = new System.Windows.Forms.Label();
            this.numKeyBoard1 = new EVMETOR.Win.Controls.NumKeyBoard();
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(629, 35);
            this.lbTitle.Text = "修改密码";
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(515, 15);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(434, 15);
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 210);
            this.plBottom.Size = new System.Drawing.Size(629, 50);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.numKeyBoard1);
            this.plMain.Controls.Add(this.txtNewPwd2);
            this.plMain.Controls.Add(this.txtNewPwd1);
            this.plMain.Controls.Add(this.txtOPwd);
            this.plMain.Controls.Add(this.txtCashier);
            this.plMain.Controls.Add(this.lblNewPwd2);
            this.plMain.Controls.Add(this.lblNewPwd1);
            this.plMain.Controls.Add(this.lblOPwd);
            this.plMain.Controls.Add(this.lblCashier);
            this.plMain.Size = new System.Drawing.Size(629, 175);
            // 
            // txtNewPwd2
            // 
            this.txtNewPwd2.Location = new System.Drawing.Point(113, 109);
            this.txtNewPwd2.MaxLength = 10;
            this.txtNewPwd2.Name = "txtNewPwd2";
            this.txtNewPwd2.Size = new System.Drawing.Size(186, 21);
            this.txtNewPwd2.TabIndex = 16;
            this.txtNewPwd2.UseSystemPasswordChar = true;
            // 
            // txtNewPwd1
            // 
            this.txtNewPwd1.Location = new System.Drawing.Point(113, 81);
            this.txtNewPwd1.MaxLength = 10;
            this.txtNewPwd1.Name = "txtNewPwd1";
            this.txtNewPwd1.Size = new System.Drawing.Size(186, 21);
            this.txtNewPwd1.TabIndex = 15;
            this.txtNewPwd1.UseSystemPasswordChar = true;
            // 
            // txtOPwd
            // 
            this.txtOPwd.Location = new System.Drawing.Point(113, 54);
            this.txtOPwd.MaxLength = 10;
            this.txtOPwd.Name = "txtOPwd";
            this.txtOPwd.Size = new System.Drawing.Size(186, 21);
            this.txtOPwd.TabIndex = 14;
            this.txtOPwd.UseSystemPasswordChar = true;
            // 
            // txtCashier
            // 
            this.txtCashier.Enabled = false;
            this.txtCashier.Location = new System.Drawing.Point(113, 24);
            this.txtCashier.Name = "txtCashier";
            this.txtCashier.Size = new System.Drawing.Size(186, 21);
            this.txtCashier.TabIndex = 13;
            // 
            // lblNewPwd2
            // 
            this.lblNewPwd2.AutoSize = true;
            this.lblNewPwd2.Location = new System.Drawing.Point(36, 112);
            this.lblNewPwd2.Name = "lblNewPwd2";
            this.lblNewPwd2.Size = new System.Drawing.Size(77, 12);
            this.lblNewPwd2.TabIndex = 12;
            this.lblNewPwd2.Text = "重复新密码：";
            this.lblNewPwd2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNewPwd1
            // 
            this.lblNewPwd1.AutoSize = true;
            this.lblNewPwd1.Location = new System.Drawing.Point(60, 84);
            this.lblNewPwd1.Name = "lblNewPwd1";
            this.lblNewPwd1.Size = new System.Drawing.Size(53, 12);
            this.lblNewPwd1.TabIndex = 11;
            this.lblNewPwd1.Text = "新密码：";
            this.lblNewPwd1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOPwd
            // 
            this.lblOPwd.AutoSize = true;
            this.lblOPwd.Location = new System.Drawing.Point(60, 57);
            this.lblOPwd.Name = "lblOPwd";
            this.lblOPwd.Size = new System.Drawing.Size(53, 12);
            this.lblOPwd.TabIndex = 10;
            this.lblOPwd.Text = "原密码：";
            this.lblOPwd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCashier
            // 
            this.lblCashier.AutoSize = true;
            this.lblCashier.Location = new System.Drawing.Point(60, 28);
            this.lblCashier.Name = "lblCashier";
            this.lblCashier.Size = new System.Drawing.Size(53, 12);
            this.lblCashier.TabIndex = 9;
            this.lblCashier.Text = "收银员：";
            this.lblCashier.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numKeyBoard1
            // 
            this.numKeyBoard1.BackColor = System.Drawing.Color.FromArgb(224, 227, 232);
            this.numKeyBoard1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numKeyBoard1.BackgroundImage")));
            this.numKeyBoard1.Location = new System.Drawing.Point(312, 5);
            this.numKeyBoard1.Name = "numKeyBoard1";
            this.numKeyBoard1.Size = new System.Drawing.Size(305, 164);
            this.numKeyBoard1.TabIndex = 17;
            // 
            // FrmChangePwd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(629, 260);
            this.Name = "FrmChangePwd";
            this.Text = "FrmChangePwd";
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TextBox txtNewPwd2;
        private System.Windows.Forms.TextBox txtNewPwd1;
        private System.Windows.Forms.TextBox txtOPwd;
        private System.Windows.Forms.TextBox txtCashier;
        private System.Windows.Forms.Label lblNewPwd2;
        private System.Windows.Forms.Label lblNewPwd1;
        private System.Windows.Forms.Label lblOPwd;
        private System.Windows.Forms.Label lblCashier;
        private EVMETOR.Win.Controls.NumKeyBoard numKeyBoard1;
    }
}
