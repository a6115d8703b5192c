namespace dotNetPOS
{
    partial class FrmBankchoose276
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbx_01 = new System.Windows.Forms.CheckBox();
            this.cbx_02 = new System.Windows.Forms.CheckBox();
            this.cbx_04 = new System.Windows.Forms.CheckBox();
            this.cbx_06 = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(269, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "ESC退出";
            this.label5.Click += new System.EventHandler(this.label5_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(22, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(249, 19);
            this.label1.TabIndex = 9;
            this.label1.Text = "请选择需要使用的银联接口";
            // 
            // cbx_01
            // 
            this.cbx_01.AutoSize = true;
            this.cbx_01.Font = new System.Drawing.Font("宋体", 15F);
            this.cbx_01.Location = new System.Drawing.Point(29, 147);
            this.cbx_01.Name = "cbx_01";
            this.cbx_01.Size = new System.Drawing.Size(128, 24);
            this.cbx_01.TabIndex = 15;
            this.cbx_01.Text = "银行卡(F3)";
            this.cbx_01.UseVisualStyleBackColor = true;
            this.cbx_01.CheckedChanged += new System.EventHandler(this.cbx_01_CheckedChanged);
            // 
            // cbx_02
            // 
            this.cbx_02.AutoSize = true;
            this.cbx_02.Font = new System.Drawing.Font("宋体", 15F);
            this.cbx_02.Location = new System.Drawing.Point(29, 64);
            this.cbx_02.Name = "cbx_02";
            this.cbx_02.Size = new System.Drawing.Size(148, 24);
            this.cbx_02.TabIndex = 16;
            this.cbx_02.Text = "微信被扫(F1)";
            this.cbx_02.UseVisualStyleBackColor = true;
            this.cbx_02.CheckedChanged += new System.EventHandler(this.cbx_02_CheckedChanged);
            // 
            // cbx_04
            // 
            this.cbx_04.AutoSize = true;
            this.cbx_04.Font = new System.Drawing.Font("宋体", 15F);
            this.cbx_04.Location = new System.Drawing.Point(29, 106);
            this.cbx_04.Name = "cbx_04";
            this.cbx_04.Size = new System.Drawing.Size(168, 24);
            this.cbx_04.TabIndex = 19;
            this.cbx_04.Text = "支付宝被扫(F2)";
            this.cbx_04.UseVisualStyleBackColor = true;
            this.cbx_04.CheckedChanged += new System.EventHandler(this.cbx_04_CheckedChanged);
            // 
            // cbx_06
            // 
            this.cbx_06.AutoSize = true;
            this.cbx_06.Font = new System.Drawing.Font("宋体", 15F);
            this.cbx_06.Location = new System.Drawing.Point(29, 194);
            this.cbx_06.Name = "cbx_06";
            this.cbx_06.Size = new System.Drawing.Size(168, 24);
            this.cbx_06.TabIndex = 21;
            this.cbx_06.Text = "丰收付被扫(F4)";
            this.cbx_06.UseVisualStyleBackColor = true;
            this.cbx_06.CheckedChanged += new System.EventHandler(this.cbx_06_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(220, 235);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 29);
            this.btnOK.TabIndex = 22;
            this.btnOK.Text = "确认";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmBankchoose276
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 285);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cbx_06);
            this.Controls.Add(this.cbx_04);
            this.Controls.Add(this.cbx_02);
            this.Controls.Add(this.cbx_01);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label5);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBankchoose276";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "银联接口选择";
            this.Load += new System.EventHandler(this.FrmBankchoose276_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBankchoose276_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbx_01;
        private System.Windows.Forms.CheckBox cbx_02;
        private System.Windows.Forms.CheckBox cbx_04;
        private System.Windows.Forms.CheckBox cbx_06;
        private System.Windows.Forms.Button btnOK;
    }
}
