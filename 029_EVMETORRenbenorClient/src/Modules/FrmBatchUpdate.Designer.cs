namespace EVMETOR.Renbenor.Client.Modules
{
    partial class FrmBatchUpdate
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
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.groupBoxEx2 = new EVMETOR.Renbenor.ExControls.GroupBoxEx(this.components);
            this.cbxSetPrice = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.labelEx8 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.numRound = new EVMETOR.Renbenor.ExControls.NumericUpDownEx(this.components);
            this.labelEx7 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx6 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtRate = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx5 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.cbxPriceType = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.labelEx4 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.btnSetPrice = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.groupBoxEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRound)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnSetPrice);
            this.pnlFooter.Location = new System.Drawing.Point(0, 153);
            this.pnlFooter.Size = new System.Drawing.Size(409, 49);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnSetPrice, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.groupBoxEx2);
            this.pnlMain.Size = new System.Drawing.Size(409, 104);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(321, 14);
            this.btnClose.Visible = true;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.labelEx1);
            this.pnlTitle.Size = new System.Drawing.Size(409, 49);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.Location = new System.Drawing.Point(12, 9);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(384, 30);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "警告:该功能将直接修改客户商品的约定价格，且不可\r\n恢复，同时不记录任何修改痕迹。请谨慎执行！";
            // 
            // groupBoxEx2
            // 
            this.groupBoxEx2.Controls.Add(this.cbxSetPrice);
            this.groupBoxEx2.Controls.Add(this.labelEx8);
            this.groupBoxEx2.Controls.Add(this.numRound);
            this.groupBoxEx2.Controls.Add(this.labelEx7);
            this.groupBoxEx2.Controls.Add(this.labelEx6);
            this.groupBoxEx2.Controls.Add(this.txtRate);
            this.groupBoxEx2.Controls.Add(this.labelEx5);
            this.groupBoxEx2.Controls.Add(this.cbxPriceType);
            this.groupBoxEx2.Controls.Add(this.labelEx4);
            this.groupBoxEx2.Location = new System.Drawing.Point(12, 6);
            this.groupBoxEx2.Name = "groupBoxEx2";
            this.groupBoxEx2.Size = new System.Drawing.Size(385, 87);
            this.groupBoxEx2.TabIndex = 1;
            this.groupBoxEx2.TabStop = false;
            this.groupBoxEx2.Text = "调价规则";
            // 
            // cbxSetPrice
            // 
            this.cbxSetPrice.Enabled = false;
            this.cbxSetPrice.FormattingEnabled = true;
            this.cbxSetPrice.Location = new System.Drawing.Point(28, 20);
            this.cbxSetPrice.Name = "cbxSetPrice";
            this.cbxSetPrice.Size = new System.Drawing.Size(90, 20);
            this.cbxSetPrice.TabIndex = 9;
            // 
            // labelEx8
            // 
            this.labelEx8.AutoSize = true;
            this.labelEx8.BackColor = System.Drawing.Color.Transparent;
            this.labelEx8.Location = new System.Drawing.Point(213, 52);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(41, 12);
            this.labelEx8.TabIndex = 8;
            this.labelEx8.Text = "位小数";
            // 
            // numRound
            // 
            this.numRound.Location = new System.Drawing.Point(169, 50);
            this.numRound.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numRound.Name = "numRound";
            this.numRound.Size = new System.Drawing.Size(38, 21);
            this.numRound.TabIndex = 7;
            this.numRound.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelEx7
            // 
            this.labelEx7.AutoSize = true;
            this.labelEx7.BackColor = System.Drawing.Color.Transparent;
            this.labelEx7.Location = new System.Drawing.Point(26, 52);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(137, 12);
            this.labelEx7.TabIndex = 6;
            this.labelEx7.Text = "计算结果按四舍五入保留";
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.Location = new System.Drawing.Point(300, 23);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(11, 12);
            this.labelEx6.TabIndex = 5;
            this.labelEx6.Text = "%";
            // 
            // txtRate
            // 
            this.txtRate.Location = new System.Drawing.Point(254, 20);
            this.txtRate.Name = "txtRate";
            this.txtRate.Size = new System.Drawing.Size(40, 21);
            this.txtRate.TabIndex = 4;
            this.txtRate.Text = "10";
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.Location = new System.Drawing.Point(237, 23);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(11, 12);
            this.labelEx5.TabIndex = 3;
            this.labelEx5.Text = "X";
            // 
            // cbxPriceType
            // 
            this.cbxPriceType.FormattingEnabled = true;
            this.cbxPriceType.Location = new System.Drawing.Point(141, 20);
            this.cbxPriceType.Name = "cbxPriceType";
            this.cbxPriceType.Size = new System.Drawing.Size(90, 20);
            this.cbxPriceType.TabIndex = 2;
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.Location = new System.Drawing.Point(124, 23);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(11, 12);
            this.labelEx4.TabIndex = 1;
            this.labelEx4.Text = "=";
            // 
            // btnSetPrice
            // 
            this.btnSetPrice.ForeColor = System.Drawing.Color.Transparent;
            this.btnSetPrice.Location = new System.Drawing.Point(240, 14);
            this.btnSetPrice.Name = "btnSetPrice";
            this.btnSetPrice.Size = new System.Drawing.Size(75, 23);
            this.btnSetPrice.TabIndex = 1;
            this.btnSetPrice.Text = "调价";
            this.btnSetPrice.UseVisualStyleBackColor = true;
            this.btnSetPrice.Click += new System.EventHandler(this.btnSetPrice_Click);
            // 
            // FrmBatchUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(409, 202);
            this.Name = "FrmBatchUpdate";
            this.Text = "客户商品约定价格批量调整";
            this.Load += new System.EventHandler(this.FrmBatchUpdate_Load);
            this.pnlFooter.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.groupBoxEx2.ResumeLayout(false);
            this.groupBoxEx2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRound)).EndInit();
            this.ResumeLayout(false);
        }

        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Renbenor.ExControls.GroupBoxEx groupBoxEx2;
        private EVMETOR.Win.Controls.LabelEx labelEx4;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cbxPriceType;
        private EVMETOR.Win.Controls.LabelEx labelEx5;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtRate;
        private EVMETOR.Win.Controls.LabelEx labelEx6;
        private EVMETOR.Win.Controls.LabelEx labelEx7;
        private EVMETOR.Renbenor.ExControls.NumericUpDownEx numRound;
        private EVMETOR.Win.Controls.LabelEx labelEx8;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSetPrice;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cbxSetPrice;
    }
}
