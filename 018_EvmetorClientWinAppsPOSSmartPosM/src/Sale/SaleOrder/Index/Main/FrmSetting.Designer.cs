namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Main
{
    partial class FrmSetting
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblTitle;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnClose;
        private System.Windows.Forms.Panel pContent;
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnClose = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.pContent = new System.Windows.Forms.Panel();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.pContent);
            this.contentPanel.Controls.Add(this.btnClose);
            this.contentPanel.Controls.Add(this.pictureBox1);
            this.contentPanel.Controls.Add(this.lblTitle);
            this.contentPanel.Size = new System.Drawing.Size(295, 427);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(109, 33);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(42, 21);
            this.lblTitle.TabIndex = 6;
            this.lblTitle.Text = "设置";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.hline;
            this.pictureBox1.Location = new System.Drawing.Point(21, 73);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(244, 1);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.ArcAnchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.btnClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnClose.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnClose.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnClose.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnClose.CornerTip.Height = 20;
            this.btnClose.CornerTip.MinValue = 99;
            this.btnClose.CornerTip.OffsetY = 0;
            this.btnClose.CornerTip.OffseX = 0;
            this.btnClose.CornerTip.Value = 0;
            this.btnClose.CornerTip.Width = 25;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnClose.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnClose.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnClose.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnClose.FocusBorderColor = System.Drawing.Color.Empty;
            this.btnClose.FocusForeColor = System.Drawing.Color.White;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnClose.IgnoreFocused = false;
            this.btnClose.IgnoreMouseOver = true;
            this.btnClose.IgnoreMouseOverOffset = false;
            this.btnClose.Image = null;
            this.btnClose.ImageGrayLevelWhenDisable = ((byte)(255));
            this.btnClose.ImageOffsetX = 0;
            this.btnClose.ImageOffsetY = 0;
            this.btnClose.IsAloneLayoutImage = false;
            this.btnClose.IsCallMouseDownWhenEnter = true;
            this.btnClose.IsHideVriticalBorder = false;
            this.btnClose.IsIgnoreBrushBorder = false;
            this.btnClose.IsIgnoreEnter = false;
            this.btnClose.IsProcessImageWhenDisable = false;
            this.btnClose.IsProcessTransparentBackground = false;
            this.btnClose.IsShowTip = false;
            this.btnClose.Location = new System.Drawing.Point(27, 351);
            this.btnClose.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnClose.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnClose.MouseOverForeColor = System.Drawing.Color.White;
            this.btnClose.Name = "btnClose";
            this.btnClose.Radius = 8;
            this.btnClose.Size = new System.Drawing.Size(240, 40);
            this.btnClose.TabIndex = 107;
            this.btnClose.Text = "   退出";
            this.btnClose.TextOffsetX = 0;
            this.btnClose.TextOffsetY = 0;
            this.btnClose.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnClose.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnClose.Tip.Count = ((byte)(0));
            this.btnClose.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnClose.Tip.ForeColor = System.Drawing.Color.White;
            this.btnClose.Tip.OffsetY = 0;
            this.btnClose.Tip.OffseX = 0;
            this.btnClose.Tip.Radius = 8;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.buttons_click);
            // 
            // pContent
            // 
            this.pContent.Location = new System.Drawing.Point(23, 80);
            this.pContent.Name = "pContent";
            this.pContent.Size = new System.Drawing.Size(242, 265);
            this.pContent.TabIndex = 108;
            // 
            // FrmSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(295, 427);
            this.Name = "FrmSetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FrmAccountSummary";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
