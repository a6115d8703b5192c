namespace EVMETOR.Renbenor.Client.POS
{
    partial class FrmPayOther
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
            this.label1 = new System.Windows.Forms.Label();
            this.cbbPayWay = new System.Windows.Forms.ComboBox();
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(360, 35);
            this.lbTitle.Text = "其它付款";
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 105);
            this.plBottom.Size = new System.Drawing.Size(360, 50);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.cbbPayWay);
            this.plMain.Controls.Add(this.label1);
            this.plMain.Size = new System.Drawing.Size(360, 70);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "付款方式：";
            // 
            // cbbPayWay
            // 
            this.cbbPayWay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbPayWay.FormattingEnabled = true;
            this.cbbPayWay.Location = new System.Drawing.Point(95, 25);
            this.cbbPayWay.Name = "cbbPayWay";
            this.cbbPayWay.Size = new System.Drawing.Size(227, 20);
            this.cbbPayWay.TabIndex = 1;
            // 
            // FrmPayOther
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 155);
            this.Name = "FrmPayOther";
            this.Text = "FrmPayOther";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPayOther_KeyDown);
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox cbbPayWay;
        private System.Windows.Forms.Label label1;
    }
}
