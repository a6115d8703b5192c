namespace EVMETOR.UnionPay.nxPay
{
    partial class FrmNxPayManager
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnExit = new System.Windows.Forms.Button();
            this.lblCloseWhenPay = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblTick = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.SystemColors.Control;
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.Enabled = false;
            this.btnExit.ForeColor = System.Drawing.Color.Black;
            this.btnExit.Location = new System.Drawing.Point(403, 184);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(77, 31);
            this.btnExit.TabIndex = 30;
            this.btnExit.Text = "取消(&N)";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // lblCloseWhenPay
            // 
            this.lblCloseWhenPay.AutoSize = true;
            this.lblCloseWhenPay.BackColor = System.Drawing.Color.Transparent;
            this.lblCloseWhenPay.Font = new System.Drawing.Font("宋体", 12F);
            this.lblCloseWhenPay.ForeColor = System.Drawing.Color.Black;
            this.lblCloseWhenPay.Location = new System.Drawing.Point(50, 126);
            this.lblCloseWhenPay.Name = "lblCloseWhenPay";
            this.lblCloseWhenPay.Size = new System.Drawing.Size(360, 16);
            this.lblCloseWhenPay.TabIndex = 26;
            this.lblCloseWhenPay.Text = "(顾客在手机上完成付款后，本窗口会自动关闭！)\r\n";
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblMsg.Location = new System.Drawing.Point(50, 99);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(256, 16);
            this.lblMsg.TabIndex = 28;
            this.lblMsg.Text = "交易正在进行中，请耐心等待...";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Font = new System.Drawing.Font("宋体", 12F);
            this.lblStatus.Location = new System.Drawing.Point(50, 36);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(168, 16);
            this.lblStatus.TabIndex = 27;
            this.lblStatus.Text = "正在创建交易，请稍等";
            // 
            // lblTick
            // 
            this.lblTick.AutoSize = true;
            this.lblTick.BackColor = System.Drawing.Color.Transparent;
            this.lblTick.Font = new System.Drawing.Font("宋体", 12F);
            this.lblTick.Location = new System.Drawing.Point(242, 36);
            this.lblTick.Name = "lblTick";
            this.lblTick.Size = new System.Drawing.Size(16, 16);
            this.lblTick.TabIndex = 29;
            this.lblTick.Text = "0";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FrmNxPayManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(523, 244);
            this.ControlBox = false;
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.lblCloseWhenPay);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblTick);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmNxPayManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "商户支付";
            this.Load += new System.EventHandler(this.FrmNxPayManager_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Label lblCloseWhenPay;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblTick;
        private System.Windows.Forms.Timer timer1;

    }
}
