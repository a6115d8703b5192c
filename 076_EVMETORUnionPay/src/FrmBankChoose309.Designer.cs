namespace EVMETOR.UnionPay
{
    partial class FrmBankChoose309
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
            this.ckbWx = new System.Windows.Forms.CheckBox();
            this.ckbZfb = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ckbWx
            // 
            this.ckbWx.AutoSize = true;
            this.ckbWx.Location = new System.Drawing.Point(45, 30);
            this.ckbWx.Name = "ckbWx";
            this.ckbWx.Size = new System.Drawing.Size(72, 16);
            this.ckbWx.TabIndex = 0;
            this.ckbWx.Text = "微信(F1)";
            this.ckbWx.UseVisualStyleBackColor = true;
            this.ckbWx.CheckedChanged += new System.EventHandler(this.ckbbank01_CheckedChanged);
            // 
            // ckbZfb
            // 
            this.ckbZfb.AutoSize = true;
            this.ckbZfb.Location = new System.Drawing.Point(158, 30);
            this.ckbZfb.Name = "ckbZfb";
            this.ckbZfb.Size = new System.Drawing.Size(84, 16);
            this.ckbZfb.TabIndex = 1;
            this.ckbZfb.Text = "支付宝(F2)";
            this.ckbZfb.UseVisualStyleBackColor = true;
            this.ckbZfb.CheckedChanged += new System.EventHandler(this.ckbbank02_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(45, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "二维码:";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(96, 71);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(231, 21);
            this.textBox1.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(158, 115);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(95, 30);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(270, 115);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 30);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmBankChoose309
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(377, 157);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ckbZfb);
            this.Controls.Add(this.ckbWx);
            this.KeyPreview = true;
            this.Name = "FrmBankChoose309";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "扫码支付";
            this.Shown += new System.EventHandler(this.FrmBankChoose309_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBankChoose309_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox ckbWx;
        private System.Windows.Forms.CheckBox ckbZfb;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
