namespace EVMETOR.UnionPay
{
    partial class FrmBankchoose162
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
            this.label4 = new System.Windows.Forms.Label();
            this.txtPayCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ckbbank02 = new System.Windows.Forms.CheckBox();
            this.ckbbank01 = new System.Windows.Forms.CheckBox();
            this.ckbbank04 = new System.Windows.Forms.CheckBox();
            this.ckbbank03 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(31, 160);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(239, 12);
            this.label4.TabIndex = 13;
            this.label4.Text = "支付号为空回车为普通支付,否则为扫码支付";
            // 
            // txtPayCode
            // 
            this.txtPayCode.Location = new System.Drawing.Point(102, 128);
            this.txtPayCode.Name = "txtPayCode";
            this.txtPayCode.Size = new System.Drawing.Size(182, 21);
            this.txtPayCode.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 133);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 10;
            this.label2.Text = "二维码支付号";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(32, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(249, 19);
            this.label1.TabIndex = 9;
            this.label1.Text = "请选择需要使用的银联接口";
            // 
            // ckbbank02
            // 
            this.ckbbank02.AutoSize = true;
            this.ckbbank02.Location = new System.Drawing.Point(176, 54);
            this.ckbbank02.Name = "ckbbank02";
            this.ckbbank02.Size = new System.Drawing.Size(108, 16);
            this.ckbbank02.TabIndex = 8;
            this.ckbbank02.Text = "银联扫码02(F2)";
            this.ckbbank02.UseVisualStyleBackColor = true;
            this.ckbbank02.CheckedChanged += new System.EventHandler(this.ckbbank02_CheckedChanged);
            // 
            // ckbbank01
            // 
            this.ckbbank01.AutoSize = true;
            this.ckbbank01.Location = new System.Drawing.Point(33, 54);
            this.ckbbank01.Name = "ckbbank01";
            this.ckbbank01.Size = new System.Drawing.Size(108, 16);
            this.ckbbank01.TabIndex = 7;
            this.ckbbank01.Text = "普通支付01(F1)";
            this.ckbbank01.UseVisualStyleBackColor = true;
            this.ckbbank01.CheckedChanged += new System.EventHandler(this.ckbbank01_CheckedChanged);
            // 
            // ckbbank04
            // 
            this.ckbbank04.AutoSize = true;
            this.ckbbank04.Location = new System.Drawing.Point(176, 87);
            this.ckbbank04.Name = "ckbbank04";
            this.ckbbank04.Size = new System.Drawing.Size(96, 16);
            this.ckbbank04.TabIndex = 15;
            this.ckbbank04.Text = "龙支付04(F4)";
            this.ckbbank04.UseVisualStyleBackColor = true;
            this.ckbbank04.CheckedChanged += new System.EventHandler(this.ckbbank04_CheckedChanged);
            // 
            // ckbbank03
            // 
            this.ckbbank03.AutoSize = true;
            this.ckbbank03.Checked = true;
            this.ckbbank03.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbbank03.Location = new System.Drawing.Point(33, 87);
            this.ckbbank03.Name = "ckbbank03";
            this.ckbbank03.Size = new System.Drawing.Size(126, 16);
            this.ckbbank03.TabIndex = 14;
            this.ckbbank03.Text = "微信/支付宝03(F3)";
            this.ckbbank03.UseVisualStyleBackColor = true;
            this.ckbbank03.CheckedChanged += new System.EventHandler(this.ckbbank03_CheckedChanged);
            // 
            // FrmBankchoose162
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 196);
            this.Controls.Add(this.ckbbank04);
            this.Controls.Add(this.ckbbank03);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtPayCode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ckbbank02);
            this.Controls.Add(this.ckbbank01);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBankchoose162";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "银联接口选择";
            this.Shown += new System.EventHandler(this.FrmBankchoose162_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBankchoose162_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtPayCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox ckbbank02;
        private System.Windows.Forms.CheckBox ckbbank01;
        private System.Windows.Forms.CheckBox ckbbank04;
        private System.Windows.Forms.CheckBox ckbbank03;
    }
}
