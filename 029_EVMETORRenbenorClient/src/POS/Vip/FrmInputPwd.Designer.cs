namespace EVMETOR.Renbenor.Client.POS.Vip
{
    partial class FrmInputPwd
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInputPwd));
            this.NKey = new EVMETOR.Win.Controls.NumKeyBoard();
            this.txtCardPwd = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.plMain.SuspendLayout();
            this.plBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(335, 35);
            this.lbTitle.Text = "密码输入";
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.NKey);
            this.plMain.Controls.Add(this.txtCardPwd);
            this.plMain.Size = new System.Drawing.Size(335, 253);
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 288);
            this.plBottom.Size = new System.Drawing.Size(335, 0);
            // 
            // NKey
            // 
            this.NKey.BackColor = System.Drawing.Color.Transparent;
            this.NKey.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("NKey.BackgroundImage")));
            this.NKey.Location = new System.Drawing.Point(18, 67);
            this.NKey.Name = "NKey";
            this.NKey.Size = new System.Drawing.Size(305, 164);
            this.NKey.TabIndex = 3;
            // 
            // txtCardPwd
            // 
            this.txtCardPwd.Font = new System.Drawing.Font("宋体", 16F);
            this.txtCardPwd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCardPwd.Location = new System.Drawing.Point(18, 28);
            this.txtCardPwd.Name = "txtCardPwd";
            this.txtCardPwd.Size = new System.Drawing.Size(305, 32);
            this.txtCardPwd.TabIndex = 1;
            this.txtCardPwd.TextType = EVMETOR.Renbenor.ExControls.InputType.IntegerNumber;
            this.txtCardPwd.UseSystemPasswordChar = true;
            this.txtCardPwd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCardId_KeyDown);
            // 
            // FrmInputPwd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(335, 288);
            this.Name = "FrmInputPwd";
            this.Text = "FrmInputPwd";
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.plBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private EVMETOR.Win.Controls.NumKeyBoard NKey;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCardPwd;
    }
}
