namespace EVMETOR.FOOD.Client.Pos
{
    partial class FrmJudgeGrant
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmJudgeGrant));
            this.NKey = new EVMETOR.Win.Controls.NumKeyBoard();
            this.txtUser = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtPwd = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lblPwd = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.plMain.SuspendLayout();
            this.plBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(344, 35);
            this.lbTitle.Text = "权限授权";
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.lblPwd);
            this.plMain.Controls.Add(this.lblUser);
            this.plMain.Controls.Add(this.txtPwd);
            this.plMain.Controls.Add(this.NKey);
            this.plMain.Controls.Add(this.txtUser);
            this.plMain.Size = new System.Drawing.Size(344, 266);
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 301);
            this.plBottom.Size = new System.Drawing.Size(344, 0);
            // 
            // NKey
            // 
            this.NKey.BackColor = System.Drawing.Color.Transparent;
            this.NKey.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("NKey.BackgroundImage")));
            this.NKey.Location = new System.Drawing.Point(21, 85);
            this.NKey.Name = "NKey";
            this.NKey.Size = new System.Drawing.Size(305, 164);
            this.NKey.TabIndex = 5;
            // 
            // txtUser
            // 
            this.txtUser.Font = new System.Drawing.Font("宋体", 11F);
            this.txtUser.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtUser.Location = new System.Drawing.Point(116, 22);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(210, 24);
            this.txtUser.TabIndex = 1;
            // 
            // txtPwd
            // 
            this.txtPwd.Font = new System.Drawing.Font("宋体", 11F);
            this.txtPwd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtPwd.Location = new System.Drawing.Point(116, 55);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.Size = new System.Drawing.Size(210, 24);
            this.txtPwd.TabIndex = 6;
            this.txtPwd.UseSystemPasswordChar = true;
            // 
            // lblPwd
            // 
            this.lblPwd.AutoSize = true;
            this.lblPwd.Font = new System.Drawing.Font("宋体", 10F);
            this.lblPwd.Location = new System.Drawing.Point(23, 59);
            this.lblPwd.Name = "lblPwd";
            this.lblPwd.Size = new System.Drawing.Size(91, 14);
            this.lblPwd.TabIndex = 8;
            this.lblPwd.Text = "收银员口令：";
            this.lblPwd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Font = new System.Drawing.Font("宋体", 10F);
            this.lblUser.Location = new System.Drawing.Point(23, 26);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(91, 14);
            this.lblUser.TabIndex = 7;
            this.lblUser.Text = "收银员编码：";
            this.lblUser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmJudgeGrant
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 301);
            this.Name = "FrmJudgeGrant";
            this.Text = "FrmJudgeGrant";
            this.Load += new System.EventHandler(this.FrmJudgeGrant_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmJudgeGrant_KeyDown);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.plBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblPwd;
        private System.Windows.Forms.Label lblUser;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtPwd;
        private EVMETOR.Win.Controls.NumKeyBoard NKey;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtUser;
    }
}
