namespace EVMETOR.Renbenor.Client.Modules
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
            this.components = new System.ComponentModel.Container();
            this.lblTitle = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblNote = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx4 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtCashier = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtOPwd = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtNewPwd1 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtNewPwd2 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.btnOK = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnEsc = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnEsc);
            this.pnlFooter.Controls.Add(this.btnOK);
            this.pnlFooter.Location = new System.Drawing.Point(0, 260);
            this.pnlFooter.Size = new System.Drawing.Size(320, 49);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnOK, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnEsc, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.txtNewPwd2);
            this.pnlMain.Controls.Add(this.txtNewPwd1);
            this.pnlMain.Controls.Add(this.txtOPwd);
            this.pnlMain.Controls.Add(this.txtCashier);
            this.pnlMain.Controls.Add(this.labelEx4);
            this.pnlMain.Controls.Add(this.labelEx3);
            this.pnlMain.Controls.Add(this.labelEx2);
            this.pnlMain.Controls.Add(this.labelEx1);
            this.pnlMain.Size = new System.Drawing.Size(320, 211);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(-218, 14);
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Controls.Add(this.lblNote);
            this.pnlTitle.Size = new System.Drawing.Size(320, 49);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(14, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(57, 12);
            this.lblTitle.TabIndex = 14;
            this.lblTitle.Text = "修改密码";
            this.lblTitle.UserProperty = "";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.BackColor = System.Drawing.Color.Transparent;
            this.lblNote.Location = new System.Drawing.Point(14, 25);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(89, 12);
            this.lblNote.TabIndex = 15;
            this.lblNote.Text = "修改操作员密码";
            this.lblNote.UserProperty = "";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(43, 32);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(53, 12);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "操作员：";
            this.labelEx1.UserProperty = "";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(43, 72);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(53, 12);
            this.labelEx2.TabIndex = 1;
            this.labelEx2.Text = "原密码：";
            this.labelEx2.UserProperty = "";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.Location = new System.Drawing.Point(43, 112);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(53, 12);
            this.labelEx3.TabIndex = 2;
            this.labelEx3.Text = "新密码：";
            this.labelEx3.UserProperty = "";
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.Location = new System.Drawing.Point(19, 152);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(77, 12);
            this.labelEx4.TabIndex = 3;
            this.labelEx4.Text = "重复新密码：";
            this.labelEx4.UserProperty = "";
            // 
            // txtCashier
            // 
            this.txtCashier.Enabled = false;
            this.txtCashier.Location = new System.Drawing.Point(104, 27);
            this.txtCashier.Name = "txtCashier";
            this.txtCashier.ReadOnly = true;
            this.txtCashier.Size = new System.Drawing.Size(186, 21);
            this.txtCashier.TabIndex = 0;
            // 
            // txtOPwd
            // 
            this.txtOPwd.Location = new System.Drawing.Point(104, 67);
            this.txtOPwd.Name = "txtOPwd";
            this.txtOPwd.Size = new System.Drawing.Size(186, 21);
            this.txtOPwd.TabIndex = 5;
            this.txtOPwd.UseSystemPasswordChar = true;
            // 
            // txtNewPwd1
            // 
            this.txtNewPwd1.Location = new System.Drawing.Point(104, 107);
            this.txtNewPwd1.Name = "txtNewPwd1";
            this.txtNewPwd1.Size = new System.Drawing.Size(186, 21);
            this.txtNewPwd1.TabIndex = 6;
            this.txtNewPwd1.UseSystemPasswordChar = true;
            // 
            // txtNewPwd2
            // 
            this.txtNewPwd2.Location = new System.Drawing.Point(104, 147);
            this.txtNewPwd2.Name = "txtNewPwd2";
            this.txtNewPwd2.Size = new System.Drawing.Size(186, 21);
            this.txtNewPwd2.TabIndex = 7;
            this.txtNewPwd2.UseSystemPasswordChar = true;
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(146, 14);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnEsc
            // 
            this.btnEsc.ForeColor = System.Drawing.Color.Transparent;
            this.btnEsc.Location = new System.Drawing.Point(231, 14);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(75, 23);
            this.btnEsc.TabIndex = 2;
            this.btnEsc.Text = "退出(&X)";
            this.btnEsc.UseVisualStyleBackColor = true;
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // FrmChangePwd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 309);
            this.Name = "FrmChangePwd";
            this.Text = "FrmChangePwd";
            this.pnlFooter.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.ResumeLayout(false);

        }

        private EVMETOR.Win.Controls.LabelEx lblTitle;
        private EVMETOR.Win.Controls.LabelEx lblNote;
        private EVMETOR.Win.Controls.LabelEx labelEx4;
        private EVMETOR.Win.Controls.LabelEx labelEx3;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtNewPwd2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtNewPwd1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtOPwd;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCashier;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnOK;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnEsc;
    }
}
