using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public partial class FrmBankchoose273 : Form
    {
        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.CheckBox ckbbank01;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox ckbbank06;
        private System.Windows.Forms.CheckBox ckbbank04;
        private System.Windows.Forms.TextBox txtQRCode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblQR;
        private System.Windows.Forms.TextBox txtPrefer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox ckbbank03;
        private System.Windows.Forms.CheckBox ckbbank02;
        private System.Windows.Forms.Button btnEnter;
        private System.Windows.Forms.Button btnEsc;
        private System.Windows.Forms.CheckBox ckbbank05;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ckbbank01 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ckbbank06 = new System.Windows.Forms.CheckBox();
            this.ckbbank04 = new System.Windows.Forms.CheckBox();
            this.txtQRCode = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblQR = new System.Windows.Forms.Label();
            this.txtPrefer = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ckbbank03 = new System.Windows.Forms.CheckBox();
            this.ckbbank02 = new System.Windows.Forms.CheckBox();
            this.btnEnter = new System.Windows.Forms.Button();
            this.btnEsc = new System.Windows.Forms.Button();
            this.ckbbank05 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // ckbbank01
            // 
            this.ckbbank01.AutoSize = true;
            this.ckbbank01.Location = new System.Drawing.Point(39, 60);
            this.ckbbank01.Name = "ckbbank01";
            this.ckbbank01.Size = new System.Drawing.Size(96, 16);
            this.ckbbank01.TabIndex = 0;
            this.ckbbank01.TabStop = false;
            this.ckbbank01.Text = "聚合支付(F1)";
            this.ckbbank01.UseVisualStyleBackColor = true;
            this.ckbbank01.CheckedChanged += new System.EventHandler(this.ckbbank01_CheckedChanged);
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
            // ckbbank06
            // 
            this.ckbbank06.AutoSize = true;
            this.ckbbank06.Location = new System.Drawing.Point(258, 150);
            this.ckbbank06.Name = "ckbbank06";
            this.ckbbank06.Size = new System.Drawing.Size(96, 16);
            this.ckbbank06.TabIndex = 1;
            this.ckbbank06.TabStop = false;
            this.ckbbank06.Text = "分期付款(F6)";
            this.ckbbank06.UseVisualStyleBackColor = true;
            this.ckbbank06.CheckedChanged += new System.EventHandler(this.ckbbank06_CheckedChanged);
            // 
            // ckbbank04
            // 
            this.ckbbank04.AutoSize = true;
            this.ckbbank04.Location = new System.Drawing.Point(258, 120);
            this.ckbbank04.Name = "ckbbank04";
            this.ckbbank04.Size = new System.Drawing.Size(132, 16);
            this.ckbbank04.TabIndex = 2;
            this.ckbbank04.TabStop = false;
            this.ckbbank04.Text = "优惠立减银行卡(F4)";
            this.ckbbank04.UseVisualStyleBackColor = true;
            this.ckbbank04.CheckedChanged += new System.EventHandler(this.ckbbank04_CheckedChanged);
            // 
            // txtQRCode
            // 
            this.txtQRCode.Location = new System.Drawing.Point(39, 246);
            this.txtQRCode.Name = "txtQRCode";
            this.txtQRCode.Size = new System.Drawing.Size(426, 21);
            this.txtQRCode.TabIndex = 2;
            this.txtQRCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBankchoose273_KeyDown);
            this.txtQRCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtQRCode_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(39, 270);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(137, 12);
            this.label3.TabIndex = 16;
            this.label3.Text = "无扫码直接回车,ESC取消";
            // 
            // lblQR
            // 
            this.lblQR.AutoSize = true;
            this.lblQR.ForeColor = System.Drawing.Color.Red;
            this.lblQR.Location = new System.Drawing.Point(39, 228);
            this.lblQR.Name = "lblQR";
            this.lblQR.Size = new System.Drawing.Size(53, 12);
            this.lblQR.TabIndex = 17;
            this.lblQR.Text = "二维码：";
            // 
            // txtPrefer
            // 
            this.txtPrefer.Location = new System.Drawing.Point(39, 195);
            this.txtPrefer.Name = "txtPrefer";
            this.txtPrefer.Size = new System.Drawing.Size(426, 21);
            this.txtPrefer.TabIndex = 1;
            this.txtPrefer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBankchoose273_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(39, 180);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 17;
            this.label2.Text = "优惠券：";
            // 
            // ckbbank03
            // 
            this.ckbbank03.AutoSize = true;
            this.ckbbank03.Location = new System.Drawing.Point(39, 120);
            this.ckbbank03.Name = "ckbbank03";
            this.ckbbank03.Size = new System.Drawing.Size(156, 16);
            this.ckbbank03.TabIndex = 3;
            this.ckbbank03.TabStop = false;
            this.ckbbank03.Text = "优惠立减银行卡挥卡(F3)";
            this.ckbbank03.UseVisualStyleBackColor = true;
            this.ckbbank03.CheckedChanged += new System.EventHandler(this.ckbbank03_CheckedChanged);
            // 
            // ckbbank02
            // 
            this.ckbbank02.AutoSize = true;
            this.ckbbank02.Location = new System.Drawing.Point(39, 90);
            this.ckbbank02.Name = "ckbbank02";
            this.ckbbank02.Size = new System.Drawing.Size(144, 16);
            this.ckbbank02.TabIndex = 3;
            this.ckbbank02.TabStop = false;
            this.ckbbank02.Text = "优惠立减聚合支付(F2)";
            this.ckbbank02.UseVisualStyleBackColor = true;
            this.ckbbank02.CheckedChanged += new System.EventHandler(this.ckbbank02_CheckedChanged);
            // 
            // btnEnter
            // 
            this.btnEnter.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnEnter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEnter.Location = new System.Drawing.Point(218, 282);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size(108, 32);
            this.btnEnter.TabIndex = 3;
            this.btnEnter.TabStop = false;
            this.btnEnter.Text = "确认(Enter)";
            this.btnEnter.UseVisualStyleBackColor = true;
            this.btnEnter.Visible = false;
            // 
            // btnEsc
            // 
            this.btnEsc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnEsc.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEsc.Location = new System.Drawing.Point(356, 282);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(108, 32);
            this.btnEsc.TabIndex = 4;
            this.btnEsc.TabStop = false;
            this.btnEsc.Text = "取消(Esc)";
            this.btnEsc.UseVisualStyleBackColor = true;
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // ckbbank05
            // 
            this.ckbbank05.AutoSize = true;
            this.ckbbank05.Location = new System.Drawing.Point(39, 150);
            this.ckbbank05.Name = "ckbbank05";
            this.ckbbank05.Size = new System.Drawing.Size(84, 16);
            this.ckbbank05.TabIndex = 1;
            this.ckbbank05.TabStop = false;
            this.ckbbank05.Text = "银行卡(F5)";
            this.ckbbank05.UseVisualStyleBackColor = true;
            this.ckbbank05.CheckedChanged += new System.EventHandler(this.ckbbank05_CheckedChanged);
            // 
            // FrmBankchoose273
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(503, 332);
            this.Controls.Add(this.btnEnter);
            this.Controls.Add(this.btnEsc);
            this.Controls.Add(this.txtPrefer);
            this.Controls.Add(this.txtQRCode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblQR);
            this.Controls.Add(this.ckbbank02);
            this.Controls.Add(this.ckbbank03);
            this.Controls.Add(this.ckbbank04);
            this.Controls.Add(this.ckbbank05);
            this.Controls.Add(this.ckbbank06);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ckbbank01);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBankchoose273";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "银联接口选择";
            this.Load += new System.EventHandler(this.FrmBankchoose273_Load);
            this.Shown += new System.EventHandler(this.FrmBankchoose273_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBankchoose273_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
