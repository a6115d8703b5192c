namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.Detail.Child.ReturnInfo
{
    partial class SummaryPanel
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
            this.bannerBottom = new System.Windows.Forms.Panel();
            this.trSale = new System.Windows.Forms.Panel();
            this.txtSumQuantity = new System.Windows.Forms.Label();
            this.txtSumAmount = new System.Windows.Forms.Label();
            this.lblSumAmount = new System.Windows.Forms.Label();
            this.bannerBottom.SuspendLayout();
            this.trSale.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerBottom
            // 
            this.bannerBottom.Controls.Add(this.trSale);
            this.bannerBottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerBottom.Location = new System.Drawing.Point(10, 0);
            this.bannerBottom.Name = "bannerBottom";
            this.bannerBottom.Size = new System.Drawing.Size(507, 30);
            this.bannerBottom.TabIndex = 172;
            // 
            // trSale
            // 
            this.trSale.BackColor = System.Drawing.Color.White;
            this.trSale.Controls.Add(this.txtSumQuantity);
            this.trSale.Controls.Add(this.txtSumAmount);
            this.trSale.Controls.Add(this.lblSumAmount);
            this.trSale.Dock = System.Windows.Forms.DockStyle.Top;
            this.trSale.Location = new System.Drawing.Point(0, 0);
            this.trSale.Name = "trSale";
            this.trSale.Padding = new System.Windows.Forms.Padding(0, 0, 12, 0);
            this.trSale.Size = new System.Drawing.Size(507, 30);
            this.trSale.TabIndex = 173;
            // 
            // txtSumQuantity
            // 
            this.txtSumQuantity.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtSumQuantity.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSumQuantity.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.txtSumQuantity.Location = new System.Drawing.Point(303, 0);
            this.txtSumQuantity.Name = "txtSumQuantity";
            this.txtSumQuantity.Padding = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.txtSumQuantity.Size = new System.Drawing.Size(107, 30);
            this.txtSumQuantity.TabIndex = 168;
            this.txtSumQuantity.Text = "0";
            this.txtSumQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSumAmount
            // 
            this.txtSumAmount.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtSumAmount.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSumAmount.ForeColor = System.Drawing.Color.FromArgb(255, 100, 89);
            this.txtSumAmount.Location = new System.Drawing.Point(410, 0);
            this.txtSumAmount.Name = "txtSumAmount";
            this.txtSumAmount.Size = new System.Drawing.Size(85, 30);
            this.txtSumAmount.TabIndex = 169;
            this.txtSumAmount.Text = "￥0.00";
            this.txtSumAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSumAmount
            // 
            this.lblSumAmount.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSumAmount.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSumAmount.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblSumAmount.Location = new System.Drawing.Point(0, 0);
            this.lblSumAmount.Name = "lblSumAmount";
            this.lblSumAmount.Size = new System.Drawing.Size(74, 30);
            this.lblSumAmount.TabIndex = 166;
            this.lblSumAmount.Text = "合        计";
            this.lblSumAmount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SummaryPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.bannerBottom);
            this.Name = "SummaryPanel";
            this.Padding = new System.Windows.Forms.Padding(10, 0, 5, 0);
            this.Size = new System.Drawing.Size(522, 126);
            this.bannerBottom.ResumeLayout(false);
            this.trSale.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel bannerBottom;
        private System.Windows.Forms.Panel trSale;
        private System.Windows.Forms.Label lblSumAmount;
        private System.Windows.Forms.Label txtSumQuantity;
        private System.Windows.Forms.Label txtSumAmount;
    }
}
