namespace EVMETOR.Balance.AIBalance
{
    partial class FrmUpdateProgress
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
            this.lblMsg = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.btnEsc = new System.Windows.Forms.Button();
            this.lbltip = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsg.ForeColor = System.Drawing.Color.Transparent;
            this.lblMsg.Location = new System.Drawing.Point(97, 18);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(216, 28);
            this.lblMsg.TabIndex = 2;
            this.lblMsg.Text = "固件下载中，请稍候...";
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSize.ForeColor = System.Drawing.Color.White;
            this.lblSize.Location = new System.Drawing.Point(99, 64);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(137, 21);
            this.lblSize.TabIndex = 3;
            this.lblSize.Text = "已下载：0kb/1kb";
            // 
            // btnEsc
            // 
            this.btnEsc.BackColor = System.Drawing.Color.White;
            this.btnEsc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEsc.Location = new System.Drawing.Point(326, 93);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(75, 30);
            this.btnEsc.TabIndex = 4;
            this.btnEsc.Text = "退出";
            this.btnEsc.UseVisualStyleBackColor = false;
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // lbltip
            // 
            this.lbltip.AutoSize = true;
            this.lbltip.ForeColor = System.Drawing.Color.Red;
            this.lbltip.Location = new System.Drawing.Point(12, 106);
            this.lbltip.Name = "lbltip";
            this.lbltip.Size = new System.Drawing.Size(0, 12);
            this.lbltip.TabIndex = 5;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 2000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FrmUpdateProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DodgerBlue;
            this.ClientSize = new System.Drawing.Size(413, 135);
            this.Controls.Add(this.lbltip);
            this.Controls.Add(this.btnEsc);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.lblMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmUpdateProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmUpdateProgress";
            this.Load += new System.EventHandler(this.FrmUpdateProgress_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.Button btnEsc;
        private System.Windows.Forms.Label lbltip;
        private System.Windows.Forms.Timer timer1;
    }
}
