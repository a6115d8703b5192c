namespace EVMETOR.UnionPay
{
    partial class FrmBankchoose127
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
            this.ckbbank01 = new System.Windows.Forms.CheckBox();
            this.ckbbank02 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCardNo = new System.Windows.Forms.TextBox();
            this.lbMessage = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // ckbbank01
            // 
            this.ckbbank01.AutoSize = true;
            this.ckbbank01.Location = new System.Drawing.Point(39, 61);
            this.ckbbank01.Name = "ckbbank01";
            this.ckbbank01.Size = new System.Drawing.Size(120, 16);
            this.ckbbank01.TabIndex = 0;
            this.ckbbank01.Text = "一卡通或IC卡(F1)";
            this.ckbbank01.UseVisualStyleBackColor = true;
            this.ckbbank01.CheckedChanged += new System.EventHandler(this.ckbbank01_CheckedChanged);
            this.ckbbank01.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBankSelect_KeyDown);
            // 
            // ckbbank02
            // 
            this.ckbbank02.AutoSize = true;
            this.ckbbank02.Enabled = false;
            this.ckbbank02.Location = new System.Drawing.Point(194, 61);
            this.ckbbank02.Name = "ckbbank02";
            this.ckbbank02.Size = new System.Drawing.Size(114, 16);
            this.ckbbank02.TabIndex = 1;
            this.ckbbank02.Text = "微信-银联卡(F2)";
            this.ckbbank02.UseVisualStyleBackColor = true;
            this.ckbbank02.Visible = false;
            this.ckbbank02.CheckedChanged += new System.EventHandler(this.ckbbank02_CheckedChanged);
            this.ckbbank02.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBankSelect_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(22, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(209, 19);
            this.label1.TabIndex = 2;
            this.label1.Text = "请选择使用的交易方式";
            // 
            // txtCardNo
            // 
            this.txtCardNo.Location = new System.Drawing.Point(39, 88);
            this.txtCardNo.Name = "txtCardNo";
            this.txtCardNo.Size = new System.Drawing.Size(269, 21);
            this.txtCardNo.TabIndex = 3;
            this.txtCardNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBankSelect_KeyDown);
            this.txtCardNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCardNo_KeyPress);
            // 
            // lbMessage
            // 
            this.lbMessage.BackColor = System.Drawing.SystemColors.Control;
            this.lbMessage.Enabled = false;
            this.lbMessage.ForeColor = System.Drawing.Color.Red;
            this.lbMessage.FormattingEnabled = true;
            this.lbMessage.ItemHeight = 12;
            this.lbMessage.Location = new System.Drawing.Point(39, 123);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(269, 76);
            this.lbMessage.TabIndex = 5;
            // 
            // FrmBankchoose127
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 215);
            this.Controls.Add(this.lbMessage);
            this.Controls.Add(this.txtCardNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ckbbank02);
            this.Controls.Add(this.ckbbank01);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBankchoose127";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "交易方式选择";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmBankchoose127_FormClosed);
            this.Load += new System.EventHandler(this.FrmBankchoose127_Load);
            this.Shown += new System.EventHandler(this.FrmBankchoose127_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBankSelect_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox ckbbank01;
        private System.Windows.Forms.CheckBox ckbbank02;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCardNo;
        private System.Windows.Forms.ListBox lbMessage;
    }
}
