namespace EVMETOR.UnionPay
{
    partial class FrmBankchoose160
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
            this.ckbbank03 = new System.Windows.Forms.CheckBox();
            this.ckbbank02 = new System.Windows.Forms.CheckBox();
            this.ckbbank01 = new System.Windows.Forms.CheckBox();
            this.txtPayCode = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(33, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(249, 19);
            this.label1.TabIndex = 6;
            this.label1.Text = "请选择需要使用的银联接口";
            // 
            // ckbbank03
            // 
            this.ckbbank03.AutoSize = true;
            this.ckbbank03.Location = new System.Drawing.Point(37, 101);
            this.ckbbank03.Name = "ckbbank03";
            this.ckbbank03.Size = new System.Drawing.Size(144, 16);
            this.ckbbank03.TabIndex = 7;
            this.ckbbank03.Text = "收款码消费(主扫)(F3)";
            this.ckbbank03.UseVisualStyleBackColor = true;
            this.ckbbank03.CheckedChanged += new System.EventHandler(this.ckbbank03_CheckedChanged);
            // 
            // ckbbank02
            // 
            this.ckbbank02.AutoSize = true;
            this.ckbbank02.Location = new System.Drawing.Point(151, 61);
            this.ckbbank02.Name = "ckbbank02";
            this.ckbbank02.Size = new System.Drawing.Size(132, 16);
            this.ckbbank02.TabIndex = 4;
            this.ckbbank02.Text = "扫码消费(被扫)(F2)";
            this.ckbbank02.UseVisualStyleBackColor = true;
            this.ckbbank02.CheckedChanged += new System.EventHandler(this.ckbbank02_CheckedChanged);
            // 
            // ckbbank01
            // 
            this.ckbbank01.AutoSize = true;
            this.ckbbank01.Checked = true;
            this.ckbbank01.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbbank01.Location = new System.Drawing.Point(37, 61);
            this.ckbbank01.Name = "ckbbank01";
            this.ckbbank01.Size = new System.Drawing.Size(84, 16);
            this.ckbbank01.TabIndex = 5;
            this.ckbbank01.Text = "银行卡(F1)";
            this.ckbbank01.UseVisualStyleBackColor = true;
            this.ckbbank01.CheckedChanged += new System.EventHandler(this.ckbbank01_CheckedChanged);
            // 
            // txtPayCode
            // 
            this.txtPayCode.Location = new System.Drawing.Point(37, 151);
            this.txtPayCode.Name = "txtPayCode";
            this.txtPayCode.Size = new System.Drawing.Size(246, 21);
            this.txtPayCode.TabIndex = 14;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Location = new System.Drawing.Point(35, 133);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 13;
            this.label6.Text = "扫码类交易：";
            // 
            // FrmBankchoose160
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(335, 192);
            this.Controls.Add(this.txtPayCode);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ckbbank03);
            this.Controls.Add(this.ckbbank02);
            this.Controls.Add(this.ckbbank01);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBankchoose160";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "银联接口选择";
            this.Shown += new System.EventHandler(this.FrmBankchoose160_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBankchoose160_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox ckbbank03;
        private System.Windows.Forms.CheckBox ckbbank02;
        private System.Windows.Forms.CheckBox ckbbank01;
        private System.Windows.Forms.TextBox txtPayCode;
        private System.Windows.Forms.Label label6;
    }
}
