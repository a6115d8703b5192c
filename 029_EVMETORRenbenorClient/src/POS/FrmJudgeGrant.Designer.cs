namespace EVMETOR.Renbenor.Client.POS
{
    partial class FrmJudgeGrant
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmJudgeGrant));
            this.NKey = new EVMETOR.Win.Controls.NumKeyBoard();
            this.txtUser = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtPwd = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lblPwd = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(344, 35);
            this.lbTitle.Text = "权限授权";
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 301);
            this.plBottom.Size = new System.Drawing.Size(344, 0);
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
            this.txtUser.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            // 
            // txtPwd
            // 
            this.txtPwd.Font = new System.Drawing.Font("宋体", 11F);
            this.txtPwd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtPwd.Location = new System.Drawing.Point(116, 55);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.Size = new System.Drawing.Size(210, 24);
            this.txtPwd.TabIndex = 2;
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
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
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
