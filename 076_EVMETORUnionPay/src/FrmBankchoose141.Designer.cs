using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    partial class FrmBankchoose141 : System.Windows.Forms.Form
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
            this.label1 = new System.Windows.Forms.Label();
            this.btnEnter = new System.Windows.Forms.Button();
            this.btnEsc = new System.Windows.Forms.Button();
            this.ckbbank01 = new System.Windows.Forms.CheckBox();
            this.ckbbank02 = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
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
            this.btnEnter.Location = new System.Drawing.Point(142, 119);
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
            this.btnEsc.Location = new System.Drawing.Point(265, 119);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(108, 32);
            this.btnEsc.TabIndex = 4;
            this.btnEsc.TabStop = false;
            this.btnEsc.Text = "取消(Esc)";
            this.btnEsc.UseVisualStyleBackColor = true;
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // ckbbank01
            // 
            this.ckbbank01.AutoSize = true;
            this.ckbbank01.Location = new System.Drawing.Point(26, 65);
            this.ckbbank01.Name = "ckbbank01";
            this.ckbbank01.Size = new System.Drawing.Size(96, 16);
            this.ckbbank01.TabIndex = 5;
            this.ckbbank01.TabStop = false;
            this.ckbbank01.Text = "扫码支付(F1)";
            this.ckbbank01.UseVisualStyleBackColor = true;
            this.ckbbank01.CheckedChanged += new System.EventHandler(this.ckbbank01_CheckedChanged);
            // 
            // ckbbank02
            // 
            this.ckbbank02.AutoSize = true;
            this.ckbbank02.Location = new System.Drawing.Point(205, 65);
            this.ckbbank02.Name = "ckbbank02";
            this.ckbbank02.Size = new System.Drawing.Size(84, 16);
            this.ckbbank02.TabIndex = 5;
            this.ckbbank02.TabStop = false;
            this.ckbbank02.Text = "银行卡(F2)";
            this.ckbbank02.UseVisualStyleBackColor = true;
            this.ckbbank02.CheckedChanged += new System.EventHandler(this.ckbbank02_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(24, 92);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(125, 12);
            this.label3.TabIndex = 17;
            this.label3.Text = "确定直接回车,ESC取消";
            // 
            // FrmBankchoose141
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(398, 165);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ckbbank02);
            this.Controls.Add(this.ckbbank01);
            this.Controls.Add(this.btnEnter);
            this.Controls.Add(this.btnEsc);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBankchoose141";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "银联接口选择";
            this.Load += new System.EventHandler(this.FrmBankchoose141_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBankSelect_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnEnter;
        private System.Windows.Forms.Button btnEsc;
        private System.Windows.Forms.CheckBox ckbbank01;
        private System.Windows.Forms.CheckBox ckbbank02;
        private System.Windows.Forms.Label label3;




    }


}
