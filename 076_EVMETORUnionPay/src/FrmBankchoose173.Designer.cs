namespace EVMETOR.UnionPay
{
    partial class FrmBankchoose173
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.btnEnter = new System.Windows.Forms.Button();
            this.btnEsc = new System.Windows.Forms.Button();
            this.ckbbank02 = new System.Windows.Forms.CheckBox();
            this.ckbbank01 = new System.Windows.Forms.CheckBox();
            this.ckbbank03 = new System.Windows.Forms.CheckBox();
            this.ckbbank04 = new System.Windows.Forms.CheckBox();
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
            this.btnEnter.Location = new System.Drawing.Point(118, 133);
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
            this.btnEsc.Location = new System.Drawing.Point(241, 133);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(108, 32);
            this.btnEsc.TabIndex = 4;
            this.btnEsc.TabStop = false;
            this.btnEsc.Text = "取消(Esc)";
            this.btnEsc.UseVisualStyleBackColor = true;
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // ckbbank02
            // 
            this.ckbbank02.AutoSize = true;
            this.ckbbank02.Location = new System.Drawing.Point(241, 55);
            this.ckbbank02.Name = "ckbbank02";
            this.ckbbank02.Size = new System.Drawing.Size(108, 16);
            this.ckbbank02.TabIndex = 20;
            this.ckbbank02.TabStop = false;
            this.ckbbank02.Text = "支付宝消费(F2)";
            this.ckbbank02.UseVisualStyleBackColor = true;
            this.ckbbank02.CheckedChanged += new System.EventHandler(this.ckbbank02_CheckedChanged);
            this.ckbbank02.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBankchoose173_KeyDown);
            // 
            // ckbbank01
            // 
            this.ckbbank01.AutoSize = true;
            this.ckbbank01.Location = new System.Drawing.Point(28, 55);
            this.ckbbank01.Name = "ckbbank01";
            this.ckbbank01.Size = new System.Drawing.Size(96, 16);
            this.ckbbank01.TabIndex = 19;
            this.ckbbank01.TabStop = false;
            this.ckbbank01.Text = "微信消费(F1)";
            this.ckbbank01.UseVisualStyleBackColor = true;
            this.ckbbank01.CheckedChanged += new System.EventHandler(this.ckbbank01_CheckedChanged);
            this.ckbbank01.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBankchoose173_KeyDown);
            // 
            // ckbbank03
            // 
            this.ckbbank03.AutoSize = true;
            this.ckbbank03.Location = new System.Drawing.Point(28, 85);
            this.ckbbank03.Name = "ckbbank03";
            this.ckbbank03.Size = new System.Drawing.Size(132, 16);
            this.ckbbank03.TabIndex = 19;
            this.ckbbank03.TabStop = false;
            this.ckbbank03.Text = "银联云闪付消费(F3)";
            this.ckbbank03.UseVisualStyleBackColor = true;
            this.ckbbank03.CheckedChanged += new System.EventHandler(this.ckbbank03_CheckedChanged);
            this.ckbbank03.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBankchoose173_KeyDown);
            // 
            // ckbbank04
            // 
            this.ckbbank04.AutoSize = true;
            this.ckbbank04.Location = new System.Drawing.Point(241, 85);
            this.ckbbank04.Name = "ckbbank04";
            this.ckbbank04.Size = new System.Drawing.Size(108, 16);
            this.ckbbank04.TabIndex = 20;
            this.ckbbank04.TabStop = false;
            this.ckbbank04.Text = "银行卡消费(F4)";
            this.ckbbank04.UseVisualStyleBackColor = true;
            this.ckbbank04.CheckedChanged += new System.EventHandler(this.ckbbank04_CheckedChanged);
            this.ckbbank04.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBankchoose173_KeyDown);
            // 
            // FrmBankchoose173
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(371, 182);
            this.Controls.Add(this.ckbbank04);
            this.Controls.Add(this.ckbbank03);
            this.Controls.Add(this.ckbbank02);
            this.Controls.Add(this.ckbbank01);
            this.Controls.Add(this.btnEnter);
            this.Controls.Add(this.btnEsc);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBankchoose173";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "银联接口选择";
            this.Load += new System.EventHandler(this.FrmBankchoose173_Load);
            this.Shown += new System.EventHandler(this.FrmBankchoose173_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBankchoose173_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnEnter;
        private System.Windows.Forms.Button btnEsc;
        private System.Windows.Forms.CheckBox ckbbank02;
        private System.Windows.Forms.CheckBox ckbbank01;
        private System.Windows.Forms.CheckBox ckbbank03;
        private System.Windows.Forms.CheckBox ckbbank04;
    }
}
