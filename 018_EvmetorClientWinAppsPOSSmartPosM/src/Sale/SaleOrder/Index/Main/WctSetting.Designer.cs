namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Main {
    partial class WctSetting {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public Microsoft.WinControls.Default.CheckIconEx ckWct3AutoAccount;
        private System.Windows.Forms.Label lblWct3AutoAccount;
        private System.Windows.Forms.Label lblPrintPremium;
        public Microsoft.WinControls.Default.CheckIconEx ckPrintPremium;
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WctSetting));
            this.ckWct3AutoAccount = new Microsoft.WinControls.Default.CheckIconEx();
            this.lblWct3AutoAccount = new System.Windows.Forms.Label();
            this.lblPrintPremium = new System.Windows.Forms.Label();
            this.ckPrintPremium = new Microsoft.WinControls.Default.CheckIconEx();
            this.SuspendLayout();
            // 
            // ckWct3AutoAccount
            // 
            this.ckWct3AutoAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ckWct3AutoAccount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ckWct3AutoAccount.BackgroundImage")));
            this.ckWct3AutoAccount.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ckWct3AutoAccount.Location = new System.Drawing.Point(133, 22);
            this.ckWct3AutoAccount.Name = "ckWct3AutoAccount";
            this.ckWct3AutoAccount.Size = new System.Drawing.Size(86, 36);
            this.ckWct3AutoAccount.TabIndex = 32;
            this.ckWct3AutoAccount.Value = false;
            this.ckWct3AutoAccount.Click += new System.EventHandler(this.buttons_click);
            // 
            // lblWct3AutoAccount
            // 
            this.lblWct3AutoAccount.AutoSize = true;
            this.lblWct3AutoAccount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWct3AutoAccount.Location = new System.Drawing.Point(3, 29);
            this.lblWct3AutoAccount.Name = "lblWct3AutoAccount";
            this.lblWct3AutoAccount.Size = new System.Drawing.Size(122, 21);
            this.lblWct3AutoAccount.TabIndex = 30;
            this.lblWct3AutoAccount.Text = "自动结账确认：";
            // 
            // lblPrintPremium
            // 
            this.lblPrintPremium.AutoSize = true;
            this.lblPrintPremium.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPrintPremium.Location = new System.Drawing.Point(3, 70);
            this.lblPrintPremium.Name = "lblPrintPremium";
            this.lblPrintPremium.Size = new System.Drawing.Size(138, 21);
            this.lblPrintPremium.TabIndex = 30;
            this.lblPrintPremium.Text = "新单打印附加费：";
            // 
            // ckPrintPremium
            // 
            this.ckPrintPremium.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ckPrintPremium.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ckPrintPremium.BackgroundImage")));
            this.ckPrintPremium.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ckPrintPremium.Location = new System.Drawing.Point(133, 63);
            this.ckPrintPremium.Name = "ckPrintPremium";
            this.ckPrintPremium.Size = new System.Drawing.Size(86, 36);
            this.ckPrintPremium.TabIndex = 32;
            this.ckPrintPremium.Value = false;
            this.ckPrintPremium.Click += new System.EventHandler(this.buttons_click);
            // 
            // WctSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ckPrintPremium);
            this.Controls.Add(this.ckWct3AutoAccount);
            this.Controls.Add(this.lblPrintPremium);
            this.Controls.Add(this.lblWct3AutoAccount);
            this.Name = "WctSetting";
            this.Size = new System.Drawing.Size(222, 288);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
