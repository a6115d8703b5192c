namespace EVMETOR.UnionPay
{
    partial class FrmBankchoose308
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
            this.btnEnter = new System.Windows.Forms.Button();
            this.btnEsc = new System.Windows.Forms.Button();
            this.txtQRCode = new System.Windows.Forms.TextBox();
            this.ckbbank02 = new System.Windows.Forms.CheckBox();
            this.ckbbank01 = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ckbbank03 = new System.Windows.Forms.CheckBox();
            this.ckbbank04 = new System.Windows.Forms.CheckBox();
            this.ckbbank05 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(22, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(249, 19);
            this.label1.TabIndex = 2;
            this.label1.Text = "请选择需要使用的银联接口";
            // 
            // btnEnter
            // 
            this.btnEnter.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnEnter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEnter.Location = new System.Drawing.Point(142, 125);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size(108, 32);
            this.btnEnter.TabIndex = 3;
            this.btnEnter.TabStop = false;
            this.btnEnter.Text = "确认(Enter)";
            this.btnEnter.UseVisualStyleBackColor = true;
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // btnEsc
            // 
            this.btnEsc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnEsc.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEsc.Location = new System.Drawing.Point(265, 125);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(108, 32);
            this.btnEsc.TabIndex = 4;
            this.btnEsc.TabStop = false;
            this.btnEsc.Text = "取消(Esc)";
            this.btnEsc.UseVisualStyleBackColor = true;
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // txtQRCode
            // 
            this.txtQRCode.Location = new System.Drawing.Point(28, 98);
            this.txtQRCode.Name = "txtQRCode";
            this.txtQRCode.Size = new System.Drawing.Size(345, 21);
            this.txtQRCode.TabIndex = 18;
            this.txtQRCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBankchoose308_KeyDown);
            this.txtQRCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtQRCode_KeyPress);
            // 
            // ckbbank02
            // 
            this.ckbbank02.AutoSize = true;
            this.ckbbank02.Location = new System.Drawing.Point(147, 55);
            this.ckbbank02.Name = "ckbbank02";
            this.ckbbank02.Size = new System.Drawing.Size(84, 16);
            this.ckbbank02.TabIndex = 20;
            this.ckbbank02.TabStop = false;
            this.ckbbank02.Text = "银行卡(F2)";
            this.ckbbank02.UseVisualStyleBackColor = true;
            this.ckbbank02.CheckedChanged += new System.EventHandler(this.ckbbank02_CheckedChanged);
            this.ckbbank02.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBankchoose308_KeyDown);
            // 
            // ckbbank01
            // 
            this.ckbbank01.AutoSize = true;
            this.ckbbank01.Location = new System.Drawing.Point(28, 55);
            this.ckbbank01.Name = "ckbbank01";
            this.ckbbank01.Size = new System.Drawing.Size(96, 16);
            this.ckbbank01.TabIndex = 19;
            this.ckbbank01.TabStop = false;
            this.ckbbank01.Text = "聚合支付(F1)";
            this.ckbbank01.UseVisualStyleBackColor = true;
            this.ckbbank01.CheckedChanged += new System.EventHandler(this.ckbbank01_CheckedChanged);
            this.ckbbank01.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBankchoose308_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(28, 83);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 12);
            this.label2.TabIndex = 21;
            this.label2.Text = "聚合支付二维码：";
            // 
            // ckbbank03
            // 
            this.ckbbank03.AutoSize = true;
            this.ckbbank03.Location = new System.Drawing.Point(274, 172);
            this.ckbbank03.Name = "ckbbank03";
            this.ckbbank03.Size = new System.Drawing.Size(108, 16);
            this.ckbbank03.TabIndex = 22;
            this.ckbbank03.TabStop = false;
            this.ckbbank03.Text = "支付宝主扫(F3)";
            this.ckbbank03.UseVisualStyleBackColor = true;
            this.ckbbank03.Visible = false;
            // 
            // ckbbank04
            // 
            this.ckbbank04.AutoSize = true;
            this.ckbbank04.Location = new System.Drawing.Point(17, 172);
            this.ckbbank04.Name = "ckbbank04";
            this.ckbbank04.Size = new System.Drawing.Size(96, 16);
            this.ckbbank04.TabIndex = 99;
            this.ckbbank04.TabStop = false;
            this.ckbbank04.Text = "微信主扫(F4)";
            this.ckbbank04.UseVisualStyleBackColor = true;
            this.ckbbank04.Visible = false;
            // 
            // ckbbank05
            // 
            this.ckbbank05.AutoSize = true;
            this.ckbbank05.Location = new System.Drawing.Point(136, 172);
            this.ckbbank05.Name = "ckbbank05";
            this.ckbbank05.Size = new System.Drawing.Size(132, 16);
            this.ckbbank05.TabIndex = 24;
            this.ckbbank05.TabStop = false;
            this.ckbbank05.Text = "银联二维码主扫(F5)";
            this.ckbbank05.UseVisualStyleBackColor = true;
            this.ckbbank05.Visible = false;
            // 
            // FrmBankchoose308
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(398, 167);
            this.Controls.Add(this.ckbbank05);
            this.Controls.Add(this.ckbbank04);
            this.Controls.Add(this.ckbbank03);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ckbbank02);
            this.Controls.Add(this.ckbbank01);
            this.Controls.Add(this.txtQRCode);
            this.Controls.Add(this.btnEnter);
            this.Controls.Add(this.btnEsc);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBankchoose308";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "银联接口选择";
            this.Load += new System.EventHandler(this.FrmBankchoose308_Load);
            this.Shown += new System.EventHandler(this.FrmBankchoose308_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBankchoose308_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnEnter;
        private System.Windows.Forms.Button btnEsc;
        private System.Windows.Forms.TextBox txtQRCode;
        private System.Windows.Forms.CheckBox ckbbank02;
        private System.Windows.Forms.CheckBox ckbbank01;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox ckbbank03;
        private System.Windows.Forms.CheckBox ckbbank04;
        private System.Windows.Forms.CheckBox ckbbank05;
    }
}
