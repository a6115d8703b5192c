/*
 * Shows four payment modes as check boxes and hands the choice back through the public bankNo and
 * QrCode fields, which are left for reading once the form closes. The boxes act as one exclusive
 * group: checking one unchecks the other three, and each box's unchecked branch clears both
 * fields. FrmBankSelect_KeyDown turns Enter, F1–F4 and Escape into a choice or a close. It is
 * wired to every box, the scan text box and the form. On Enter, a scan mode needs a non-empty
 * trimmed scan before the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
	/// <summary>
	/// 银联交易统一在此选择接口
	/// </summary>
	public class FrmBankchoose129 : Form
	{
		private System.ComponentModel.IContainer components;
		private CheckBox ckbbank01;
		private Label label1;
		private CheckBox checkBox1;
		private CheckBox checkBox2;
		private CheckBox checkBox3;
		private TextBox txtQRCode;
		private Label lblQR;
		private Label lblMessage;
		private Label label2;
		/// <summary>
		/// 银行代码
		/// </summary>
		public string bankNo = string.Empty;
		/// <summary>
		/// 支付宝微信二维码
		/// </summary>
		public string QrCode = string.Empty;
		/// <summary>
		/// 0：信用卡 1：支付宝 2：微信 3：银联二维码 
		/// </summary>
		public FrmBankchoose129()
		{
			InitializeComponent();
		}
		/// <summary>
		/// 窗口载入
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmBankchoose129_Load(object sender, EventArgs e)
		{
			// With the control box hidden there is no title-bar close button, and the key
			// handler's Enter, F1 and Escape paths are the ones that call Close.
			this.ControlBox = false;
			// Card payment is the default choice, so pressing Enter at once yields bankNo "0" and
			// an empty QrCode.
			this.ckbbank01.Checked = true;
			// Focus goes to the scan box so scanned text lands there, and an Enter typed in it
			// reaches FrmBankSelect_KeyDown through the text box's KeyDown.
			this.txtQRCode.Focus();
			this.txtQRCode.Select();
		}
		/// <summary>
		/// 信用卡
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ckbbank01_CheckedChanged(object sender, EventArgs e)
		{
			// Any other box that was checked fires its own CheckedChanged when set false here, and
			// that branch clears bankNo and QrCode, so switching modes drops an earlier result.
			if (this.ckbbank01.Checked == true)
			{
				this.checkBox1.Checked = false;
				this.checkBox2.Checked = false;
				this.checkBox3.Checked = false;
				this.lblMessage.Text = "";
			}
			else
			{
				// Unchecking, by a click or by another box being chosen, resets both result fields
				// so a stale choice does not survive.
				bankNo = string.Empty;
				QrCode = string.Empty;
			}
		}
		/// <summary>
		/// 支付宝
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			// Same exclusive-group pattern as the card box, plus a label naming the mode and focus
			// on the scan box for the code.
			if (this.checkBox1.Checked == true)
			{
				this.ckbbank01.Checked = false;
				this.checkBox2.Checked = false;
				this.checkBox3.Checked = false;
				this.lblMessage.Text = "(支付宝)";
				this.txtQRCode.Focus();
			}
			else
			{
				bankNo = string.Empty;
				QrCode = string.Empty;
			}
		}
		/// <summary>
		/// 微信
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void checkBox2_CheckedChanged(object sender, EventArgs e)
		{
			if (this.checkBox2.Checked == true)
			{
				this.ckbbank01.Checked = false;
				this.checkBox1.Checked = false;
				this.checkBox3.Checked = false;
				this.lblMessage.Text = "(微信)";
				this.txtQRCode.Focus();
			}
			else
			{
				bankNo = string.Empty;
				QrCode = string.Empty;
			}
		}
		/// <summary>
		/// 银联二维码
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void checkBox3_CheckedChanged(object sender, EventArgs e)
		{
			if (this.checkBox3.Checked == true)
			{
				this.ckbbank01.Checked = false;
				this.checkBox1.Checked = false;
				this.checkBox2.Checked = false;
				this.lblMessage.Text = "(银联二维码)";
				this.txtQRCode.Focus();
			}
			else
			{
				bankNo = string.Empty;
				QrCode = string.Empty ;
			}
		}
		/// <summary>
		/// 按键事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmBankSelect_KeyDown(object sender, KeyEventArgs e)
		{
			// The branches are separate ifs and Close does not return, so this relies on at most
			// one box being checked. Example: with checkBox2 checked and "  ABC " in the box,
			// bankNo becomes "2", QrCode becomes "ABC" and the form closes. With nothing checked,
			// the unchecked branches have left bankNo empty and the final message asks for a mode.
			if (e.KeyCode == Keys.Enter)
			{
				if (ckbbank01.Checked == true)
				{
					this.bankNo = "0";
					this.QrCode = "";
					this.Close();
				}
				if (checkBox1.Checked == true)
				{
					this.bankNo = "1";
					this.lblMessage.Text = "(支付宝)";
					// An empty or whitespace-only scan keeps the form open, with bankNo already
					// "1", and refocuses the text box for another scan.
					if (string.IsNullOrEmpty(txtQRCode.Text.Trim()))
					{
						MessageBox.Show("请扫二维码(支付宝)");
						this.txtQRCode.Focus();
						this.txtQRCode.Select();
						return;
					}
					QrCode = txtQRCode.Text.Trim();
					this.Close();
				}
				if (checkBox2.Checked == true)
				{
					this.bankNo = "2";
					this.lblMessage.Text = "(微信)";
					if (string.IsNullOrEmpty(txtQRCode.Text.Trim()))
					{
						MessageBox.Show("请扫二维码(微信)");
						this.txtQRCode.Focus();
						this.txtQRCode.Select();
						return;
					}
					QrCode = txtQRCode.Text.Trim();
					this.Close();
				}

				if (checkBox3.Checked == true)
				{
					this.bankNo = "3";
					this.lblMessage.Text = "(银联)";
					if (string.IsNullOrEmpty(txtQRCode.Text.Trim()))
					{
						MessageBox.Show("请扫二维码(银联)");
						this.txtQRCode.Focus();
						this.txtQRCode.Select();
						return;
					}
					QrCode = txtQRCode.Text.Trim();
					this.Close();
				}
				if (string.IsNullOrEmpty(bankNo))
				{
					MessageBox.Show("请选择交易方式！");
					return;
				}
			}
			// F1 chooses card payment and closes at once, while F2–F4 only select a scan mode and
			// wait for Enter.
			if (e.KeyCode == Keys.F1)
			{
				this.ckbbank01.Checked = true;
				this.bankNo = "0";
				this.Close();
			}
			if (e.KeyCode == Keys.F2)
			{
				// The box is checked before bankNo is set because checking it unchecks the others,
				// whose handlers clear bankNo; the other order would lose the "1".
				this.checkBox1.Checked = true;
				this.bankNo = "1";
				this.lblMessage.Text = "(支付宝)";
			}
			if (e.KeyCode == Keys.F3)
			{
				this.checkBox2.Checked = true;
				this.bankNo = "2";
				this.lblMessage.Text = "(微信)";
			}
			if (e.KeyCode == Keys.F4)
			{
				this.checkBox3.Checked = true;
				this.bankNo = "3";
				this.lblMessage.Text = "(银联二维码)";
			}
			if(e.KeyCode == Keys.Escape)
			{
				// Escape is the only close path here that leaves bankNo empty.
				this.bankNo = string.Empty;
				this.QrCode = string.Empty;
				this.Close();
			}
		}

		/// <summary>
		/// Releases the component container, if one exists, before the base form disposes its
		/// controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout and wires FrmBankSelect_KeyDown to each check box, the scan text box
		/// and the form itself, so the keys work whichever of them has focus.
		/// </summary>
		private void InitializeComponent()
		{
			ckbbank01 = new System.Windows.Forms.CheckBox();
			label1 = new System.Windows.Forms.Label();
			checkBox1 = new System.Windows.Forms.CheckBox();
			checkBox2 = new System.Windows.Forms.CheckBox();
			checkBox3 = new System.Windows.Forms.CheckBox();
			txtQRCode = new TextBox();
			lblQR = new Label();
			lblMessage = new Label();
			label2 = new Label();
			SuspendLayout();
			// 
			// ckbbank01
			// 
			ckbbank01.AutoSize = true;
			ckbbank01.Location = new System.Drawing.Point(39, 59);
			ckbbank01.Name = "ckbbank01";
			ckbbank01.Size = new System.Drawing.Size(108, 16);
			ckbbank01.TabIndex = 0;
			ckbbank01.Text = "银联卡消费(F1)";
			ckbbank01.UseVisualStyleBackColor = true;
			ckbbank01.CheckedChanged += new System.EventHandler(ckbbank01_CheckedChanged);
			ckbbank01.KeyDown += new System.Windows.Forms.KeyEventHandler(FrmBankSelect_KeyDown);
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			label1.ForeColor = System.Drawing.Color.Blue;
			label1.Location = new System.Drawing.Point(22, 22);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(249, 19);
			label1.TabIndex = 2;
			label1.Text = "请选择需要使用的银联接口";
			// 
			// checkBox1
			// 
			checkBox1.AutoSize = true;
			checkBox1.Location = new System.Drawing.Point(177, 59);
			checkBox1.Name = "checkBox1";
			checkBox1.Size = new System.Drawing.Size(84, 16);
			checkBox1.TabIndex = 3;
			checkBox1.Text = "支付宝(F2)";
			checkBox1.UseVisualStyleBackColor = true;
			checkBox1.CheckedChanged += new System.EventHandler(checkBox1_CheckedChanged);
			checkBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(FrmBankSelect_KeyDown);
			// 
			// checkBox2
			// 
			checkBox2.AutoSize = true;
			checkBox2.Location = new System.Drawing.Point(39, 89);
			checkBox2.Name = "checkBox2";
			checkBox2.Size = new System.Drawing.Size(72, 16);
			checkBox2.TabIndex = 4;
			checkBox2.Text = "微信(F3)";
			checkBox2.UseVisualStyleBackColor = true;
			checkBox2.CheckedChanged += new System.EventHandler(checkBox2_CheckedChanged);
			checkBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(FrmBankSelect_KeyDown);
			// 
			// checkBox3
			// 
			checkBox3.AutoSize = true;
			checkBox3.Location = new System.Drawing.Point(177, 89);
			checkBox3.Name = "checkBox3";
			checkBox3.Size = new System.Drawing.Size(108, 16);
			checkBox3.TabIndex = 4;
			checkBox3.Text = "银联二维码(F4)";
			checkBox3.UseVisualStyleBackColor = true;
			checkBox3.CheckedChanged += new System.EventHandler(checkBox3_CheckedChanged);
			checkBox3.KeyDown += new System.Windows.Forms.KeyEventHandler(FrmBankSelect_KeyDown);

			// txtQRCode
			// 
			txtQRCode.Location = new System.Drawing.Point(39, 137);
			txtQRCode.Name = "txtQRCode";
			txtQRCode.Size = new System.Drawing.Size(246, 21);
			txtQRCode.TabIndex = 14;
			txtQRCode.KeyDown += new System.Windows.Forms.KeyEventHandler(FrmBankSelect_KeyDown);


			lblQR.AutoSize = true;
			lblQR.ForeColor = System.Drawing.Color.Red;
			lblQR.Location = new System.Drawing.Point(39, 119);
			lblQR.Name = "lblQR";
			lblQR.Size = new System.Drawing.Size(77, 12);
			lblQR.TabIndex = 13;
			lblQR.Text = "扫码类交易：";

			lblMessage.AutoSize = true;
			lblMessage.Location = new System.Drawing.Point(110, 119);
			lblMessage.Name = "lblMessage";
			lblMessage.Size = new System.Drawing.Size(0, 12);
			lblMessage.TabIndex = 15;

			label2.AutoSize = true;
			label2.ForeColor = System.Drawing.Color.Red;
			label2.Location = new System.Drawing.Point(39, 167);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(143, 12);
			label2.TabIndex = 13;
			label2.Text = "无扫码直接回车，ESC退出";

			// 
			// FrmBankchoose129
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(307, 191);
			this.Controls.Add(lblMessage);
			this.Controls.Add(txtQRCode);
			this.Controls.Add(label2);
			this.Controls.Add(lblQR);
			this.Controls.Add(checkBox3);
			this.Controls.Add(checkBox2);
			this.Controls.Add(checkBox1);
			this.Controls.Add(label1);
			this.Controls.Add(ckbbank01);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FrmBankchoose129";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "银联接口选择";
			Load += new System.EventHandler(FrmBankchoose129_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(FrmBankSelect_KeyDown);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
