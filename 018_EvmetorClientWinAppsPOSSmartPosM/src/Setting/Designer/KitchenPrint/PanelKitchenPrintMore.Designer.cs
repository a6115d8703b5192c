namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint
{
    partial class PanelKitchenPrintMore
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chkPrintConsumerCount = new System.Windows.Forms.CheckBox();
            this.cmbPrintBillMemo = new Microsoft.WinControls.Default.ComboBoxUC();
            this.chkPrintBillMeno = new System.Windows.Forms.CheckBox();
            this.btnCancel = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.SuspendLayout();
            // 
            // chkPrintConsumerCount
            // 
            this.chkPrintConsumerCount.AutoSize = true;
            this.chkPrintConsumerCount.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.chkPrintConsumerCount.Checked = true;
            this.chkPrintConsumerCount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrintConsumerCount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkPrintConsumerCount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkPrintConsumerCount.Location = new System.Drawing.Point(17, 20);
            this.chkPrintConsumerCount.Name = "chkPrintConsumerCount";
            this.chkPrintConsumerCount.Size = new System.Drawing.Size(93, 25);
            this.chkPrintConsumerCount.TabIndex = 5;
            this.chkPrintConsumerCount.Text = "打印人数";
            this.chkPrintConsumerCount.UseVisualStyleBackColor = true;
            // 
            // cmbPrintBillMemo
            // 
            this.cmbPrintBillMemo.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.Triangle;
            this.cmbPrintBillMemo.BackColor = System.Drawing.Color.White;
            this.cmbPrintBillMemo.BorderColor = System.Drawing.Color.Silver;
            this.cmbPrintBillMemo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbPrintBillMemo.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.cmbPrintBillMemo.Location = new System.Drawing.Point(115, 50);
            this.cmbPrintBillMemo.Margin = new System.Windows.Forms.Padding(4);
            this.cmbPrintBillMemo.Name = "cmbPrintBillMemo";
            this.cmbPrintBillMemo.OffsetY = 2;
            this.cmbPrintBillMemo.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.cmbPrintBillMemo.Radius = 12;
            this.cmbPrintBillMemo.Size = new System.Drawing.Size(80, 32);
            this.cmbPrintBillMemo.TabIndex = 252;
            // 
            // chkPrintBillMeno
            // 
            this.chkPrintBillMeno.AutoSize = true;
            this.chkPrintBillMeno.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.chkPrintBillMeno.Checked = true;
            this.chkPrintBillMeno.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrintBillMeno.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkPrintBillMeno.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkPrintBillMeno.Location = new System.Drawing.Point(17, 55);
            this.chkPrintBillMeno.Name = "chkPrintBillMeno";
            this.chkPrintBillMeno.Size = new System.Drawing.Size(93, 25);
            this.chkPrintBillMeno.TabIndex = 5;
            this.chkPrintBillMeno.Text = "整单备注";
            this.chkPrintBillMeno.UseVisualStyleBackColor = true;
            this.chkPrintBillMeno.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
            this.btnCancel.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnCancel.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnCancel.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnCancel.CornerTip.Height = 20;
            this.btnCancel.CornerTip.MinValue = 99;
            this.btnCancel.CornerTip.OffsetY = 0;
            this.btnCancel.CornerTip.OffseX = 0;
            this.btnCancel.CornerTip.Value = 0;
            this.btnCancel.CornerTip.Width = 25;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DisabledBackColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.btnCancel.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnCancel.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnCancel.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.FocusBackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnCancel.FocusBorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
            this.btnCancel.FocusForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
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
            this.btnCancel.Location = new System.Drawing.Point(0, 380);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnCancel.MouseOverBackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnCancel.MouseOverBorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
            this.btnCancel.MouseOverForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Radius = 8;
            this.btnCancel.Size = new System.Drawing.Size(984, 40);
            this.btnCancel.TabIndex = 253;
            this.btnCancel.Text = "返回";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCancel.TextOffsetX = 0;
            this.btnCancel.TextOffsetY = 0;
            this.btnCancel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnCancel.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnCancel.Tip.Count = 0;
            this.btnCancel.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnCancel.Tip.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Tip.OffsetY = 0;
            this.btnCancel.Tip.OffseX = 0;
            this.btnCancel.Tip.Radius = 8;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.Button_Click);
            // 
            // PanelKitchenPrintMore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cmbPrintBillMemo);
            this.Controls.Add(this.chkPrintBillMeno);
            this.Controls.Add(this.chkPrintConsumerCount);
            this.Name = "PanelKitchenPrintMore";
            this.Size = new System.Drawing.Size(984, 420);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chkPrintConsumerCount;
        public Microsoft.WinControls.Default.ComboBoxUC cmbPrintBillMemo;
        private System.Windows.Forms.CheckBox chkPrintBillMeno;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnCancel;
    }
}
