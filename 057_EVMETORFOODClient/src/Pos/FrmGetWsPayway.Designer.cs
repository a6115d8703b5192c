namespace EVMETOR.FOOD.Client.Pos
{
    partial class FrmGetWsPayway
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
            this.lblPayway = new System.Windows.Forms.Label();
            this.cbbPayWay = new System.Windows.Forms.ComboBox();
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(319, 35);
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(224, 15);
            this.btnEsc.Text = "否(N)";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(128, 15);
            this.btnOK.Text = "是(Y)";
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 91);
            this.plBottom.Size = new System.Drawing.Size(319, 50);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.cbbPayWay);
            this.plMain.Controls.Add(this.lblPayway);
            this.plMain.Size = new System.Drawing.Size(319, 56);
            // 
            // lblPayway
            // 
            this.lblPayway.AutoSize = true;
            this.lblPayway.Font = new System.Drawing.Font("宋体", 12F);
            this.lblPayway.Location = new System.Drawing.Point(12, 20);
            this.lblPayway.Name = "lblPayway";
            this.lblPayway.Size = new System.Drawing.Size(88, 16);
            this.lblPayway.TabIndex = 0;
            this.lblPayway.Text = "付款方式：";
            // 
            // cbbPayWay
            // 
            this.cbbPayWay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbPayWay.Font = new System.Drawing.Font("宋体", 14F);
            this.cbbPayWay.FormattingEnabled = true;
            this.cbbPayWay.Location = new System.Drawing.Point(106, 15);
            this.cbbPayWay.Name = "cbbPayWay";
            this.cbbPayWay.Size = new System.Drawing.Size(193, 27);
            this.cbbPayWay.TabIndex = 1;
            // 
            // FrmGetWsPayway
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(319, 141);
            this.Name = "FrmGetWsPayway";
            this.Text = "FrmGetWsPayway";
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblPayway;
        private System.Windows.Forms.ComboBox cbbPayWay;
    }
}
