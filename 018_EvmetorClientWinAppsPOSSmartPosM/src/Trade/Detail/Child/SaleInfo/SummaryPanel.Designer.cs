namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.Detail.Child.SaleInfo
{
    partial class SummaryPanel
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
            this.bannerBottom = new System.Windows.Forms.Panel();
            this.trPay = new System.Windows.Forms.Panel();
            this.lblPaySummary = new System.Windows.Forms.Label();
            this.lblPayAmount = new System.Windows.Forms.Label();
            this.txtPayAmount = new System.Windows.Forms.Label();
            this.trOdd = new System.Windows.Forms.Panel();
            this.txtOdd = new System.Windows.Forms.Label();
            this.lblOdd = new System.Windows.Forms.Label();
            this.trDiscount = new System.Windows.Forms.Panel();
            this.txtDiscountAmount = new System.Windows.Forms.Label();
            this.lblDiscountAmount = new System.Windows.Forms.Label();
            this.trSale = new System.Windows.Forms.Panel();
            this.txtSaleQuantity = new System.Windows.Forms.Label();
            this.txtOriginalAmount = new System.Windows.Forms.Label();
            this.lblSaleAmount = new System.Windows.Forms.Label();
            this.bannerBottom.SuspendLayout();
            this.trPay.SuspendLayout();
            this.trOdd.SuspendLayout();
            this.trDiscount.SuspendLayout();
            this.trSale.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerBottom
            // 
            this.bannerBottom.Controls.Add(this.trPay);
            this.bannerBottom.Controls.Add(this.trOdd);
            this.bannerBottom.Controls.Add(this.trDiscount);
            this.bannerBottom.Controls.Add(this.trSale);
            this.bannerBottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerBottom.Location = new System.Drawing.Point(8, 0);
            this.bannerBottom.Name = "bannerBottom";
            this.bannerBottom.Size = new System.Drawing.Size(509, 123);
            this.bannerBottom.TabIndex = 172;
            // 
            // trPay
            // 
            this.trPay.BackColor = System.Drawing.Color.White;
            this.trPay.Controls.Add(this.lblPaySummary);
            this.trPay.Controls.Add(this.lblPayAmount);
            this.trPay.Controls.Add(this.txtPayAmount);
            this.trPay.Dock = System.Windows.Forms.DockStyle.Top;
            this.trPay.Location = new System.Drawing.Point(0, 90);
            this.trPay.Name = "trPay";
            this.trPay.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.trPay.Size = new System.Drawing.Size(509, 30);
            this.trPay.TabIndex = 176;
            // 
            // lblPaySummary
            // 
            this.lblPaySummary.AutoSize = true;
            this.lblPaySummary.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblPaySummary.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPaySummary.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lblPaySummary.Location = new System.Drawing.Point(489, 0);
            this.lblPaySummary.Name = "lblPaySummary";
            this.lblPaySummary.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lblPaySummary.Size = new System.Drawing.Size(0, 23);
            this.lblPaySummary.TabIndex = 172;
            // 
            // lblPayAmount
            // 
            this.lblPayAmount.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblPayAmount.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayAmount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblPayAmount.Location = new System.Drawing.Point(0, 0);
            this.lblPayAmount.Name = "lblPayAmount";
            this.lblPayAmount.Padding = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.lblPayAmount.Size = new System.Drawing.Size(97, 30);
            this.lblPayAmount.TabIndex = 166;
            this.lblPayAmount.Text = "实        收";
            this.lblPayAmount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPayAmount
            // 
            this.txtPayAmount.AutoSize = true;
            this.txtPayAmount.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtPayAmount.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPayAmount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.txtPayAmount.Location = new System.Drawing.Point(489, 0);
            this.txtPayAmount.Name = "txtPayAmount";
            this.txtPayAmount.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.txtPayAmount.Size = new System.Drawing.Size(0, 23);
            this.txtPayAmount.TabIndex = 173;
            this.txtPayAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // trOdd
            // 
            this.trOdd.BackColor = System.Drawing.Color.White;
            this.trOdd.Controls.Add(this.txtOdd);
            this.trOdd.Controls.Add(this.lblOdd);
            this.trOdd.Dock = System.Windows.Forms.DockStyle.Top;
            this.trOdd.Location = new System.Drawing.Point(0, 60);
            this.trOdd.Name = "trOdd";
            this.trOdd.Size = new System.Drawing.Size(509, 30);
            this.trOdd.TabIndex = 175;
            this.trOdd.Visible = false;
            // 
            // txtOdd
            // 
            this.txtOdd.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtOdd.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtOdd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.txtOdd.Location = new System.Drawing.Point(349, 0);
            this.txtOdd.Name = "txtOdd";
            this.txtOdd.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.txtOdd.Size = new System.Drawing.Size(160, 30);
            this.txtOdd.TabIndex = 172;
            this.txtOdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOdd
            // 
            this.lblOdd.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblOdd.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOdd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblOdd.Location = new System.Drawing.Point(0, 0);
            this.lblOdd.Name = "lblOdd";
            this.lblOdd.Padding = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.lblOdd.Size = new System.Drawing.Size(97, 30);
            this.lblOdd.TabIndex = 166;
            this.lblOdd.Text = "抹        零";
            this.lblOdd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // trDiscount
            // 
            this.trDiscount.BackColor = System.Drawing.Color.White;
            this.trDiscount.Controls.Add(this.txtDiscountAmount);
            this.trDiscount.Controls.Add(this.lblDiscountAmount);
            this.trDiscount.Dock = System.Windows.Forms.DockStyle.Top;
            this.trDiscount.Location = new System.Drawing.Point(0, 30);
            this.trDiscount.Name = "trDiscount";
            this.trDiscount.Size = new System.Drawing.Size(509, 30);
            this.trDiscount.TabIndex = 174;
            this.trDiscount.Visible = false;
            // 
            // txtDiscountAmount
            // 
            this.txtDiscountAmount.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtDiscountAmount.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDiscountAmount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.txtDiscountAmount.Location = new System.Drawing.Point(349, 0);
            this.txtDiscountAmount.Name = "txtDiscountAmount";
            this.txtDiscountAmount.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.txtDiscountAmount.Size = new System.Drawing.Size(160, 30);
            this.txtDiscountAmount.TabIndex = 171;
            this.txtDiscountAmount.Text = "0";
            this.txtDiscountAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDiscountAmount
            // 
            this.lblDiscountAmount.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblDiscountAmount.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDiscountAmount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblDiscountAmount.Location = new System.Drawing.Point(0, 0);
            this.lblDiscountAmount.Name = "lblDiscountAmount";
            this.lblDiscountAmount.Padding = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.lblDiscountAmount.Size = new System.Drawing.Size(97, 30);
            this.lblDiscountAmount.TabIndex = 166;
            this.lblDiscountAmount.Text = "优惠金额";
            this.lblDiscountAmount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // trSale
            // 
            this.trSale.BackColor = System.Drawing.Color.White;
            this.trSale.Controls.Add(this.txtSaleQuantity);
            this.trSale.Controls.Add(this.txtOriginalAmount);
            this.trSale.Controls.Add(this.lblSaleAmount);
            this.trSale.Dock = System.Windows.Forms.DockStyle.Top;
            this.trSale.Location = new System.Drawing.Point(0, 0);
            this.trSale.Name = "trSale";
            this.trSale.Size = new System.Drawing.Size(509, 30);
            this.trSale.TabIndex = 173;
            // 
            // txtSaleQuantity
            // 
            this.txtSaleQuantity.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtSaleQuantity.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSaleQuantity.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.txtSaleQuantity.Location = new System.Drawing.Point(192, 0);
            this.txtSaleQuantity.Name = "txtSaleQuantity";
            this.txtSaleQuantity.Padding = new System.Windows.Forms.Padding(0, 0, 25, 0);
            this.txtSaleQuantity.Size = new System.Drawing.Size(107, 30);
            this.txtSaleQuantity.TabIndex = 168;
            this.txtSaleQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtOriginalAmount
            // 
            this.txtOriginalAmount.BackColor = System.Drawing.Color.White;
            this.txtOriginalAmount.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtOriginalAmount.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtOriginalAmount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.txtOriginalAmount.Location = new System.Drawing.Point(299, 0);
            this.txtOriginalAmount.Name = "txtOriginalAmount";
            this.txtOriginalAmount.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.txtOriginalAmount.Size = new System.Drawing.Size(210, 30);
            this.txtOriginalAmount.TabIndex = 169;
            this.txtOriginalAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSaleAmount
            // 
            this.lblSaleAmount.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSaleAmount.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSaleAmount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblSaleAmount.Location = new System.Drawing.Point(0, 0);
            this.lblSaleAmount.Name = "lblSaleAmount";
            this.lblSaleAmount.Padding = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.lblSaleAmount.Size = new System.Drawing.Size(97, 30);
            this.lblSaleAmount.TabIndex = 166;
            this.lblSaleAmount.Text = "原价合计";
            this.lblSaleAmount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SummaryPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.bannerBottom);
            this.Name = "SummaryPanel";
            this.Padding = new System.Windows.Forms.Padding(8, 0, 5, 0);
            this.Size = new System.Drawing.Size(522, 126);
            this.bannerBottom.ResumeLayout(false);
            this.trPay.ResumeLayout(false);
            this.trPay.PerformLayout();
            this.trOdd.ResumeLayout(false);
            this.trDiscount.ResumeLayout(false);
            this.trSale.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel bannerBottom;
        private System.Windows.Forms.Panel trOdd;
        private System.Windows.Forms.Panel trDiscount;
        private System.Windows.Forms.Panel trSale;
        private System.Windows.Forms.Panel trPay;
        private System.Windows.Forms.Label lblPayAmount;
        private System.Windows.Forms.Label lblOdd;
        private System.Windows.Forms.Label lblDiscountAmount;
        private System.Windows.Forms.Label lblSaleAmount;
        private System.Windows.Forms.Label txtSaleQuantity;
        private System.Windows.Forms.Label txtDiscountAmount;
        private System.Windows.Forms.Label txtOriginalAmount;
        private System.Windows.Forms.Label txtPayAmount;
        private System.Windows.Forms.Label lblPaySummary;
        private System.Windows.Forms.Label txtOdd;
    }
}
