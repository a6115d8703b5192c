namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint
{
    partial class FrmEditt_KitchenPrint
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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.gbKitchenPrintSetting = new System.Windows.Forms.GroupBox();
            this.gbManufacturePrintSetting = new System.Windows.Forms.GroupBox();
            this.gbKitchenPrintSetting1 = new System.Windows.Forms.GroupBox();
            this.gbManufacturePrintSetting1 = new System.Windows.Forms.GroupBox();
            this.lblKitPrintSchemeNo = new System.Windows.Forms.Label();
            this.txtKitPrintSchemeNo = new System.Windows.Forms.NumericUpDown();
            this.lblKitPrintSchemeName = new System.Windows.Forms.Label();
            this.txtKitPrintSchemeName = new System.Windows.Forms.TextBox();
            this.lblNotise = new System.Windows.Forms.Label();
            this.btnCancel = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnConfirm = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.bannerWork = new System.Windows.Forms.Panel();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtKitPrintSchemeNo)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.bannerWork.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            // 
            // 
            // 
            this.contentPanel.BorderColor = System.Drawing.Color.Empty;
            this.contentPanel.Controls.Add(this.bannerWork);
            this.contentPanel.Controls.Add(this.label1);
            this.contentPanel.Size = new System.Drawing.Size(660, 700);
            this.contentPanel.Controls.SetChildIndex(this.label1, 0);
            this.contentPanel.Controls.SetChildIndex(this.bannerWork, 0);
            // 
            // gbKitchenPrintSetting
            // 
            this.gbKitchenPrintSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbKitchenPrintSetting.Location = new System.Drawing.Point(3, 3);
            this.gbKitchenPrintSetting.Name = "gbKitchenPrintSetting";
            this.gbKitchenPrintSetting.Size = new System.Drawing.Size(610, 487);
            this.gbKitchenPrintSetting.TabIndex = 89;
            this.gbKitchenPrintSetting.TabStop = false;
            // 
            // gbManufacturePrintSetting
            // 
            this.gbManufacturePrintSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbManufacturePrintSetting.Location = new System.Drawing.Point(3, 3);
            this.gbManufacturePrintSetting.Name = "gbManufacturePrintSetting";
            this.gbManufacturePrintSetting.Size = new System.Drawing.Size(610, 487);
            this.gbManufacturePrintSetting.TabIndex = 89;
            this.gbManufacturePrintSetting.TabStop = false;
            // 
            // gbKitchenPrintSetting1
            // 
            this.gbKitchenPrintSetting1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbKitchenPrintSetting1.Location = new System.Drawing.Point(3, 3);
            this.gbKitchenPrintSetting1.Name = "gbKitchenPrintSetting1";
            this.gbKitchenPrintSetting1.Size = new System.Drawing.Size(610, 487);
            this.gbKitchenPrintSetting1.TabIndex = 89;
            this.gbKitchenPrintSetting1.TabStop = false;
            // 
            // gbManufacturePrintSetting1
            // 
            this.gbManufacturePrintSetting1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbManufacturePrintSetting1.Location = new System.Drawing.Point(3, 3);
            this.gbManufacturePrintSetting1.Name = "gbManufacturePrintSetting1";
            this.gbManufacturePrintSetting1.Size = new System.Drawing.Size(610, 487);
            this.gbManufacturePrintSetting1.TabIndex = 89;
            this.gbManufacturePrintSetting1.TabStop = false;
            // 
            // lblKitPrintSchemeNo
            // 
            this.lblKitPrintSchemeNo.AutoSize = true;
            this.lblKitPrintSchemeNo.Enabled = false;
            this.lblKitPrintSchemeNo.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblKitPrintSchemeNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblKitPrintSchemeNo.Location = new System.Drawing.Point(369, 20);
            this.lblKitPrintSchemeNo.Name = "lblKitPrintSchemeNo";
            this.lblKitPrintSchemeNo.Size = new System.Drawing.Size(73, 20);
            this.lblKitPrintSchemeNo.TabIndex = 188;
            this.lblKitPrintSchemeNo.Text = "方案编号:";
            this.lblKitPrintSchemeNo.Visible = false;
            // 
            // txtKitPrintSchemeNo
            // 
            this.txtKitPrintSchemeNo.Enabled = false;
            this.txtKitPrintSchemeNo.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtKitPrintSchemeNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.txtKitPrintSchemeNo.Location = new System.Drawing.Point(448, 17);
            this.txtKitPrintSchemeNo.Name = "txtKitPrintSchemeNo";
            this.txtKitPrintSchemeNo.ReadOnly = true;
            this.txtKitPrintSchemeNo.Size = new System.Drawing.Size(200, 27);
            this.txtKitPrintSchemeNo.TabIndex = 189;
            this.txtKitPrintSchemeNo.Visible = false;
            // 
            // lblKitPrintSchemeName
            // 
            this.lblKitPrintSchemeName.AutoSize = true;
            this.lblKitPrintSchemeName.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblKitPrintSchemeName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblKitPrintSchemeName.Location = new System.Drawing.Point(20, 20);
            this.lblKitPrintSchemeName.Name = "lblKitPrintSchemeName";
            this.lblKitPrintSchemeName.Size = new System.Drawing.Size(73, 20);
            this.lblKitPrintSchemeName.TabIndex = 188;
            this.lblKitPrintSchemeName.Text = "方案名称:";
            // 
            // txtKitPrintSchemeName
            // 
            this.txtKitPrintSchemeName.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtKitPrintSchemeName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.txtKitPrintSchemeName.Location = new System.Drawing.Point(99, 17);
            this.txtKitPrintSchemeName.Name = "txtKitPrintSchemeName";
            this.txtKitPrintSchemeName.Size = new System.Drawing.Size(200, 27);
            this.txtKitPrintSchemeName.TabIndex = 189;
            // 
            // lblNotise
            // 
            this.lblNotise.AutoSize = true;
            this.lblNotise.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblNotise.ForeColor = System.Drawing.Color.Red;
            this.lblNotise.Location = new System.Drawing.Point(20, 610);
            this.lblNotise.Name = "lblNotise";
            this.lblNotise.Size = new System.Drawing.Size(54, 20);
            this.lblNotise.TabIndex = 188;
            this.lblNotise.Text = "提示：";
            this.lblNotise.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnCancel.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnCancel.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnCancel.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnCancel.CornerTip.Height = 20;
            this.btnCancel.CornerTip.MinValue = 99;
            this.btnCancel.CornerTip.OffsetY = 0;
            this.btnCancel.CornerTip.OffseX = 0;
            this.btnCancel.CornerTip.Value = 0;
            this.btnCancel.CornerTip.Width = 25;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.btnCancel.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnCancel.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnCancel.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnCancel.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnCancel.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnCancel.IgnoreFocused = false;
            this.btnCancel.IgnoreMouseOver = true;
            this.btnCancel.IgnoreMouseOverOffset = false;
            this.btnCancel.Image = null;
            this.btnCancel.ImageGrayLevelWhenDisable = 60;
            this.btnCancel.ImageOffsetX = 6;
            this.btnCancel.ImageOffsetY = 3;
            this.btnCancel.IsAloneLayoutImage = false;
            this.btnCancel.IsCallMouseDownWhenEnter = true;
            this.btnCancel.IsHideVriticalBorder = false;
            this.btnCancel.IsIgnoreBrushBorder = false;
            this.btnCancel.IsIgnoreEnter = false;
            this.btnCancel.IsProcessImageWhenDisable = true;
            this.btnCancel.IsProcessTransparentBackground = true;
            this.btnCancel.IsShowTip = false;
            this.btnCancel.Location = new System.Drawing.Point(448, 605);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnCancel.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnCancel.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnCancel.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Radius = 8;
            this.btnCancel.Size = new System.Drawing.Size(90, 40);
            this.btnCancel.TabIndex = 206;
            this.btnCancel.Text = "取消";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCancel.TextOffsetX = 0;
            this.btnCancel.TextOffsetY = 0;
            this.btnCancel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnCancel.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnCancel.Tip.Count = 0;
            this.btnCancel.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnCancel.Tip.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Tip.OffsetY = 0;
            this.btnCancel.Tip.OffseX = 0;
            this.btnCancel.Tip.Radius = 8;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfirm.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnConfirm.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnConfirm.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnConfirm.CornerTip.Height = 20;
            this.btnConfirm.CornerTip.MinValue = 99;
            this.btnConfirm.CornerTip.OffsetY = 0;
            this.btnConfirm.CornerTip.OffseX = 0;
            this.btnConfirm.CornerTip.Value = 0;
            this.btnConfirm.CornerTip.Width = 25;
            this.btnConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfirm.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnConfirm.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnConfirm.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnConfirm.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirm.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnConfirm.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConfirm.ForeColor = System.Drawing.Color.White;
            this.btnConfirm.IgnoreFocused = false;
            this.btnConfirm.IgnoreMouseOver = true;
            this.btnConfirm.IgnoreMouseOverOffset = false;
            this.btnConfirm.Image = null;
            this.btnConfirm.ImageGrayLevelWhenDisable = 60;
            this.btnConfirm.ImageOffsetX = 6;
            this.btnConfirm.ImageOffsetY = 3;
            this.btnConfirm.IsAloneLayoutImage = false;
            this.btnConfirm.IsCallMouseDownWhenEnter = true;
            this.btnConfirm.IsHideVriticalBorder = false;
            this.btnConfirm.IsIgnoreBrushBorder = false;
            this.btnConfirm.IsIgnoreEnter = false;
            this.btnConfirm.IsProcessImageWhenDisable = true;
            this.btnConfirm.IsProcessTransparentBackground = true;
            this.btnConfirm.IsShowTip = false;
            this.btnConfirm.Location = new System.Drawing.Point(554, 605);
            this.btnConfirm.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnConfirm.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Radius = 8;
            this.btnConfirm.Size = new System.Drawing.Size(90, 40);
            this.btnConfirm.TabIndex = 206;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnConfirm.TextOffsetX = 0;
            this.btnConfirm.TextOffsetY = 0;
            this.btnConfirm.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnConfirm.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnConfirm.Tip.Count = 0;
            this.btnConfirm.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnConfirm.Tip.ForeColor = System.Drawing.Color.White;
            this.btnConfirm.Tip.OffsetY = 0;
            this.btnConfirm.Tip.OffseX = 0;
            this.btnConfirm.Tip.Radius = 8;
            this.btnConfirm.UseVisualStyleBackColor = false;
            this.btnConfirm.Click += new System.EventHandler(this.buttons_click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabControl1.Location = new System.Drawing.Point(24, 62);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(624, 523);
            this.tabControl1.TabIndex = 168;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.Controls.Add(this.gbKitchenPrintSetting);
            this.tabPage1.Location = new System.Drawing.Point(4, 26);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(616, 493);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "厨打设置";
            // 
            // tabPage5
            // 
            this.tabPage5.BackColor = System.Drawing.Color.White;
            this.tabPage5.Controls.Add(this.gbKitchenPrintSetting1);
            this.tabPage5.Location = new System.Drawing.Point(4, 26);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(616, 493);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "厨打设置1";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.White;
            this.tabPage2.Controls.Add(this.gbManufacturePrintSetting);
            this.tabPage2.Location = new System.Drawing.Point(4, 26);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(616, 493);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "出品设置";
            // 
            // tabPage6
            // 
            this.tabPage6.BackColor = System.Drawing.Color.White;
            this.tabPage6.Controls.Add(this.gbManufacturePrintSetting1);
            this.tabPage6.Location = new System.Drawing.Point(4, 26);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(616, 493);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "出品设置1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(290, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 30);
            this.label1.TabIndex = 83;
            this.label1.Text = "厨打方案";
            // 
            // bannerWork
            // 
            this.bannerWork.Controls.Add(this.lblKitPrintSchemeNo);
            this.bannerWork.Controls.Add(this.txtKitPrintSchemeNo);
            this.bannerWork.Controls.Add(this.lblKitPrintSchemeName);
            this.bannerWork.Controls.Add(this.txtKitPrintSchemeName);
            this.bannerWork.Controls.Add(this.tabControl1);
            this.bannerWork.Controls.Add(this.lblNotise);
            this.bannerWork.Controls.Add(this.btnConfirm);
            this.bannerWork.Controls.Add(this.btnCancel);
            this.bannerWork.Location = new System.Drawing.Point(0, 50);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Padding = new System.Windows.Forms.Padding(15, 0, 15, 0);
            this.bannerWork.Size = new System.Drawing.Size(660, 649);
            this.bannerWork.TabIndex = 176;
            // 
            // FrmEditt_KitchenPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 720);
            this.IsShowCloseButton = true;
            this.Name = "FrmEditt_KitchenPrint";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FrmUsageRule";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtKitPrintSchemeNo)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.bannerWork.ResumeLayout(false);
            this.bannerWork.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel bannerWork;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        internal System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.GroupBox gbKitchenPrintSetting;
        private System.Windows.Forms.GroupBox gbManufacturePrintSetting;
        private System.Windows.Forms.GroupBox gbKitchenPrintSetting1;
        private System.Windows.Forms.GroupBox gbManufacturePrintSetting1;
        private System.Windows.Forms.Label lblKitPrintSchemeNo;
        private System.Windows.Forms.NumericUpDown txtKitPrintSchemeNo;
        private System.Windows.Forms.Label lblKitPrintSchemeName;
        private System.Windows.Forms.TextBox txtKitPrintSchemeName;
        private System.Windows.Forms.Label lblNotise;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnCancel;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnConfirm;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
    }
}
