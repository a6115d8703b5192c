namespace EVMETOR.UnionPay
{
    partial class FrmWaitFlb188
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.btnExit = new System.Windows.Forms.Button();
            this.lblCloseWhenPay = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.lblLoading = new System.Windows.Forms.Label();
            this.lblTick = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnExit);
            this.pnlMain.Controls.Add(this.lblCloseWhenPay);
            this.pnlMain.Controls.Add(this.lblMsg);
            this.pnlMain.Controls.Add(this.lblLoading);
            this.pnlMain.Controls.Add(this.lblTick);
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Location = new System.Drawing.Point(1, 1);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(515, 343);
            this.pnlMain.TabIndex = 15;
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.SystemColors.Control;
            this.btnExit.Enabled = false;
            this.btnExit.ForeColor = System.Drawing.Color.Black;
            this.btnExit.Location = new System.Drawing.Point(411, 295);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(90, 35);
            this.btnExit.TabIndex = 20;
            this.btnExit.Text = "取消(&N)";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Visible = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // lblCloseWhenPay
            // 
            this.lblCloseWhenPay.AutoSize = true;
            this.lblCloseWhenPay.BackColor = System.Drawing.Color.Transparent;
            this.lblCloseWhenPay.Font = new System.Drawing.Font("宋体", 12F);
            this.lblCloseWhenPay.ForeColor = System.Drawing.Color.Black;
            this.lblCloseWhenPay.Location = new System.Drawing.Point(39, 229);
            this.lblCloseWhenPay.Name = "lblCloseWhenPay";
            this.lblCloseWhenPay.Size = new System.Drawing.Size(360, 16);
            this.lblCloseWhenPay.TabIndex = 14;
            this.lblCloseWhenPay.Text = "(若顾客在手机上完成付款，本窗口会自动关闭！)\r\n";
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblMsg.Location = new System.Drawing.Point(39, 202);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(256, 16);
            this.lblMsg.TabIndex = 17;
            this.lblMsg.Text = "交易正在进行中，请耐心等待...";
            // 
            // lblLoading
            // 
            this.lblLoading.AutoSize = true;
            this.lblLoading.BackColor = System.Drawing.Color.Transparent;
            this.lblLoading.Font = new System.Drawing.Font("宋体", 12F);
            this.lblLoading.Location = new System.Drawing.Point(39, 79);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(168, 16);
            this.lblLoading.TabIndex = 15;
            this.lblLoading.Text = "正在创建交易，请稍等";
            // 
            // lblTick
            // 
            this.lblTick.AutoSize = true;
            this.lblTick.BackColor = System.Drawing.Color.Transparent;
            this.lblTick.Font = new System.Drawing.Font("宋体", 12F);
            this.lblTick.Location = new System.Drawing.Point(154, 32);
            this.lblTick.Name = "lblTick";
            this.lblTick.Size = new System.Drawing.Size(16, 16);
            this.lblTick.TabIndex = 18;
            this.lblTick.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("宋体", 12F);
            this.label1.Location = new System.Drawing.Point(39, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 16);
            this.label1.TabIndex = 19;
            this.label1.Text = "交易所用时间:";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FrmWaitFlb188
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.ClientSize = new System.Drawing.Size(517, 345);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWaitFlb159";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "交易等待";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmWaitFlb188_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Label lblCloseWhenPay;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Label lblLoading;
        private System.Windows.Forms.Label lblTick;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timer1;
    }
}
