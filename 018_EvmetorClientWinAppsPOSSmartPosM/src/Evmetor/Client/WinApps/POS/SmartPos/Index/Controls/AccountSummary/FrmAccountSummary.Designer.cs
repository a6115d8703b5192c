namespace Evmetor.Client.WinApps.POS.SmartPos.Index.Controls.AccountSummary
{
    partial class FrmAccountSummary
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
            this.lable1 = new System.Windows.Forms.Label();
            this.lable = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblNone = new System.Windows.Forms.Label();
            this.btnExit = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnAccount = new Microsoft.WinControls.Default.MenuBars.MenuIcon();
            this.btnPassword = new Microsoft.WinControls.Default.MenuBars.MenuIcon();
            this.btnRecharge = new Microsoft.WinControls.Default.MenuBars.MenuIcon();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblTenantCode = new System.Windows.Forms.Label();
            this.lblOperCode = new System.Windows.Forms.Label();
            this.lblVaildDate = new System.Windows.Forms.Label();
            this.lblAccount = new System.Windows.Forms.Label();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblAccount);
            this.contentPanel.Controls.Add(this.btnAccount);
            this.contentPanel.Controls.Add(this.btnPassword);
            this.contentPanel.Controls.Add(this.btnRecharge);
            this.contentPanel.Controls.Add(this.btnExit);
            this.contentPanel.Controls.Add(this.lblOperCode);
            this.contentPanel.Controls.Add(this.lable1);
            this.contentPanel.Controls.Add(this.lblVaildDate);
            this.contentPanel.Controls.Add(this.lable);
            this.contentPanel.Controls.Add(this.lblTenantCode);
            this.contentPanel.Controls.Add(this.label2);
            this.contentPanel.Controls.Add(this.pictureBox1);
            this.contentPanel.Controls.Add(this.lblNone);
            this.contentPanel.Size = new System.Drawing.Size(297, 347);
            // 
            // lable1
            // 
            this.lable1.AutoSize = true;
            this.lable1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lable1.Location = new System.Drawing.Point(32, 131);
            this.lable1.Name = "lable1";
            this.lable1.Size = new System.Drawing.Size(73, 21);
            this.lable1.TabIndex = 11;
            this.lable1.Text = "帐   号：";
            // 
            // lable
            // 
            this.lable.AutoSize = true;
            this.lable.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lable.Location = new System.Drawing.Point(32, 164);
            this.lable.Name = "lable";
            this.lable.Size = new System.Drawing.Size(74, 21);
            this.lable.TabIndex = 9;
            this.lable.Text = "到期日：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label2.Location = new System.Drawing.Point(32, 98);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 21);
            this.label2.TabIndex = 8;
            this.label2.Text = "商户号：";
            // 
            // lblNone
            // 
            this.lblNone.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNone.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lblNone.Location = new System.Drawing.Point(20, 20);
            this.lblNone.Name = "lblNone";
            this.lblNone.Size = new System.Drawing.Size(257, 25);
            this.lblNone.TabIndex = 6;
            this.lblNone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnExit
            // 
            this.btnExit.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnExit.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnExit.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnExit.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnExit.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnExit.CornerTip.Height = 20;
            this.btnExit.CornerTip.MinValue = 99;
            this.btnExit.CornerTip.OffsetY = 0;
            this.btnExit.CornerTip.OffseX = 0;
            this.btnExit.CornerTip.Value = 0;
            this.btnExit.CornerTip.Width = 25;
            this.btnExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExit.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnExit.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnExit.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnExit.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.btnExit.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnExit.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnExit.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnExit.IgnoreFocused = false;
            this.btnExit.IgnoreMouseOver = true;
            this.btnExit.IgnoreMouseOverOffset = false;
            this.btnExit.Image = null;
            this.btnExit.ImageGrayLevelWhenDisable = 255;
            this.btnExit.ImageOffsetX = 0;
            this.btnExit.ImageOffsetY = 0;
            this.btnExit.IsAloneLayoutImage = false;
            this.btnExit.IsCallMouseDownWhenEnter = true;
            this.btnExit.IsHideVriticalBorder = false;
            this.btnExit.IsIgnoreBrushBorder = false;
            this.btnExit.IsIgnoreEnter = false;
            this.btnExit.IsProcessImageWhenDisable = false;
            this.btnExit.IsProcessTransparentBackground = false;
            this.btnExit.Location = new System.Drawing.Point(27, 287);
            this.btnExit.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnExit.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnExit.MouseOverForeColor = System.Drawing.Color.White;
            this.btnExit.Name = "btnExit";
            this.btnExit.Radius = 8;
            this.btnExit.Size = new System.Drawing.Size(240, 40);
            this.btnExit.TabIndex = 12;
            this.btnExit.Text = "   退出";
            this.btnExit.TextOffsetX = 0;
            this.btnExit.TextOffsetY = 0;
            this.btnExit.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnExit.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnExit.Tip.Count = 0;
            this.btnExit.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnExit.Tip.ForeColor = System.Drawing.Color.White;
            this.btnExit.Tip.OffsetY = 0;
            this.btnExit.Tip.OffseX = 0;
            this.btnExit.Tip.Radius = 8;
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnAccount
            // 
            this.btnAccount.Caption = "绑定帐号";
            this.btnAccount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAccount.Enabled = false;
            this.btnAccount.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAccount.Icon = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.绑定账号;
            this.btnAccount.ImageHeight = 38;
            this.btnAccount.ImageTopOffset = 0;
            this.btnAccount.ImageWidth = 38;
            this.btnAccount.Location = new System.Drawing.Point(206, 206);
            this.btnAccount.Margin = new System.Windows.Forms.Padding(5);
            this.btnAccount.Name = "btnAccount";
            this.btnAccount.Size = new System.Drawing.Size(62, 63);
            this.btnAccount.TabIndex = 15;
            this.btnAccount.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnAccount.TextTopOffset = 0;
            this.btnAccount.CustomClick += new System.EventHandler(this.buttons_click);
            // 
            // btnPassword
            // 
            this.btnPassword.Caption = "修改密码";
            this.btnPassword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPassword.Enabled = false;
            this.btnPassword.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPassword.Icon = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.修改密码;
            this.btnPassword.ImageHeight = 38;
            this.btnPassword.ImageTopOffset = 0;
            this.btnPassword.ImageWidth = 38;
            this.btnPassword.Location = new System.Drawing.Point(115, 206);
            this.btnPassword.Margin = new System.Windows.Forms.Padding(5);
            this.btnPassword.Name = "btnPassword";
            this.btnPassword.Size = new System.Drawing.Size(62, 63);
            this.btnPassword.TabIndex = 14;
            this.btnPassword.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnPassword.TextTopOffset = 0;
            this.btnPassword.CustomClick += new System.EventHandler(this.buttons_click);
            // 
            // btnRecharge
            // 
            this.btnRecharge.Caption = "续费";
            this.btnRecharge.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRecharge.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRecharge.Icon = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.续费;
            this.btnRecharge.ImageHeight = 38;
            this.btnRecharge.ImageTopOffset = 0;
            this.btnRecharge.ImageWidth = 38;
            this.btnRecharge.Location = new System.Drawing.Point(24, 206);
            this.btnRecharge.Margin = new System.Windows.Forms.Padding(5);
            this.btnRecharge.Name = "btnRecharge";
            this.btnRecharge.Size = new System.Drawing.Size(62, 63);
            this.btnRecharge.TabIndex = 13;
            this.btnRecharge.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnRecharge.TextTopOffset = 0;
            this.btnRecharge.CustomClick += new System.EventHandler(this.buttons_click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.hline;
            this.pictureBox1.Location = new System.Drawing.Point(17, 74);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(254, 1);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // lblTenantCode
            // 
            this.lblTenantCode.AutoSize = true;
            this.lblTenantCode.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblTenantCode.Location = new System.Drawing.Point(103, 98);
            this.lblTenantCode.Name = "lblTenantCode";
            this.lblTenantCode.Size = new System.Drawing.Size(73, 21);
            this.lblTenantCode.TabIndex = 8;
            this.lblTenantCode.Text = "1000001";
            // 
            // lblOperCode
            // 
            this.lblOperCode.AutoSize = true;
            this.lblOperCode.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblOperCode.Location = new System.Drawing.Point(101, 131);
            this.lblOperCode.Name = "lblOperCode";
            this.lblOperCode.Size = new System.Drawing.Size(46, 21);
            this.lblOperCode.TabIndex = 11;
            this.lblOperCode.Text = "1001";
            // 
            // lblVaildDate
            // 
            this.lblVaildDate.AutoSize = true;
            this.lblVaildDate.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblVaildDate.Location = new System.Drawing.Point(99, 164);
            this.lblVaildDate.Name = "lblVaildDate";
            this.lblVaildDate.Size = new System.Drawing.Size(96, 21);
            this.lblVaildDate.TabIndex = 9;
            this.lblVaildDate.Text = "2099-01-01";
            // 
            // lblAccount
            // 
            this.lblAccount.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAccount.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lblAccount.Location = new System.Drawing.Point(20, 45);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(257, 25);
            this.lblAccount.TabIndex = 16;
            this.lblAccount.Text = "总部测试帐号-测试员";
            this.lblAccount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmAccountSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(297, 347);
            this.Name = "FrmAccountSummary";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FrmAccountSummary";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lable1;
        private System.Windows.Forms.Label lable;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblNone;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnExit;
        private Microsoft.WinControls.Default.MenuBars.MenuIcon btnRecharge;
        private Microsoft.WinControls.Default.MenuBars.MenuIcon btnAccount;
        private Microsoft.WinControls.Default.MenuBars.MenuIcon btnPassword;
        private System.Windows.Forms.Label lblOperCode;
        private System.Windows.Forms.Label lblVaildDate;
        private System.Windows.Forms.Label lblTenantCode;
        private System.Windows.Forms.Label lblAccount;
    }
}
