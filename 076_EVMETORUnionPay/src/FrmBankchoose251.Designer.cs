using System.ComponentModel;
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
namespace EVMETOR.UnionPay
{
	public partial class FrmBankchoose251 : System.Windows.Forms.Form
	{
		//Form overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		public string bankNo = string.Empty;
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.label5 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.cbx_02 = new System.Windows.Forms.CheckBox();
			this.cbx_01 = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cbx_03 = new System.Windows.Forms.CheckBox();
			this.cbx_05 = new System.Windows.Forms.CheckBox();
			this.cbx_04 = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			//
			//label5
			//
			this.label5.AutoSize = true;
			this.label5.ForeColor = System.Drawing.Color.Red;
			this.label5.Location = new System.Drawing.Point(296, 10);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(47, 12);
			this.label5.TabIndex = 43;
			this.label5.Text = "ESC退出";
			this.label5.Click += new EventHandler(label5_Click);
			//
			//label2
			//
			this.label2.AutoSize = true;
			this.label2.ForeColor = System.Drawing.Color.Red;
			this.label2.Location = new System.Drawing.Point(144, 176);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(0, 12);
			this.label2.TabIndex = 42;
			//
			//textBox1
			//
			this.textBox1.Location = new System.Drawing.Point(30, 183);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(246, 21);
			this.textBox1.TabIndex = 33;
			//
			//label6
			//
			this.label6.AutoSize = true;
			this.label6.ForeColor = System.Drawing.Color.Red;
			this.label6.Location = new System.Drawing.Point(28, 165);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(77, 12);
			this.label6.TabIndex = 41;
			this.label6.Text = "扫码类交易：";
			//
			//cbx_02
			//
			this.cbx_02.AutoSize = true;
			this.cbx_02.Location = new System.Drawing.Point(30, 93);
			this.cbx_02.Name = "cbx_02";
			this.cbx_02.Size = new System.Drawing.Size(96, 16);
			this.cbx_02.TabIndex = 37;
			this.cbx_02.Text = "聚合支付(F2)";
			this.cbx_02.UseVisualStyleBackColor = true;
			this.cbx_02.CheckedChanged += new EventHandler(cbx_02_CheckedChanged);
			//
			//cbx_01
			//
			this.cbx_01.AutoSize = true;
			this.cbx_01.Checked = true;
			this.cbx_01.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbx_01.Location = new System.Drawing.Point(30, 58);
			this.cbx_01.Name = "cbx_01";
			this.cbx_01.Size = new System.Drawing.Size(108, 16);
			this.cbx_01.TabIndex = 35;
			this.cbx_01.Text = "银联卡消费(F1)";
			this.cbx_01.UseVisualStyleBackColor = true;
			this.cbx_01.CheckedChanged += new EventHandler(cbx_01_CheckedChanged);
			//
			//label1
			//
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("宋体", 14, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Convert.ToByte(134));
			this.label1.ForeColor = System.Drawing.Color.Blue;
			this.label1.Location = new System.Drawing.Point(43, 25);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(249, 19);
			this.label1.TabIndex = 34;
			this.label1.Text = "请选择需要使用的银联接口";
			//
			//cbx_03
			//
			this.cbx_03.AutoSize = true;
			this.cbx_03.Location = new System.Drawing.Point(30, 130);
			this.cbx_03.Name = "cbx_03";
			this.cbx_03.Size = new System.Drawing.Size(180, 16);
			this.cbx_03.TabIndex = 46;
			this.cbx_03.Text = "惠兜圈立减优惠聚合支付(F3)";
			this.cbx_03.UseVisualStyleBackColor = true;
			this.cbx_03.CheckedChanged += new EventHandler(cbx_03_CheckedChanged);
			//
			//cbx_05
			//
			this.cbx_05.AutoSize = true;
			this.cbx_05.Location = new System.Drawing.Point(198, 93);
			this.cbx_05.Name = "cbx_05";
			this.cbx_05.Size = new System.Drawing.Size(144, 16);
			this.cbx_05.TabIndex = 45;
			this.cbx_05.Text = "惠兜圈立减云闪付(F5)";
			this.cbx_05.UseVisualStyleBackColor = true;
			this.cbx_05.CheckedChanged += new EventHandler(cbx_05_CheckedChanged);
			//
			//cbx_04
			//
			this.cbx_04.AutoSize = true;
			this.cbx_04.Location = new System.Drawing.Point(198, 58);
			this.cbx_04.Name = "cbx_04";
			this.cbx_04.Size = new System.Drawing.Size(144, 16);
			this.cbx_04.TabIndex = 44;
			this.cbx_04.Text = "惠兜圈立减银行卡(F4)";
			this.cbx_04.UseVisualStyleBackColor = true;
			this.cbx_04.CheckedChanged += new EventHandler(cbx_04_CheckedChanged);
			//
			//FrmBankchoose251
			//
			System.Drawing.SizeF autoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			this.AutoScaleDimensions = autoScaleDimensions;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(354, 230);
			this.Controls.Add(this.cbx_03);
			this.Controls.Add(this.cbx_05);
			this.Controls.Add(this.cbx_04);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.cbx_02);
			this.Controls.Add(this.cbx_01);
			this.Controls.Add(this.label1);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmBankchoose251";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "银联接口选择";
			this.Shown += new EventHandler(FrmBankchoose251_Shown);
			this.KeyDown += new KeyEventHandler(FrmBankchoose251_KeyDown);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.CheckBox cbx_02;
		private System.Windows.Forms.CheckBox cbx_01;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox cbx_03;
		private System.Windows.Forms.CheckBox cbx_05;
		private System.Windows.Forms.CheckBox cbx_04;
	}
}
