/*
 * Offers three payment interfaces and returns the pick through the public bankNo and QrCode
 * fields: "0" for ckbbank01, "1" for ckbbank02 and "2" for ckbbank03. The check boxes form an
 * exclusive group whose unchecked branches clear both fields. FrmBankSelect_KeyDown, shared by the
 * boxes, the text box and the form, maps Enter, F1–F3 and Escape to a choice. The confirm and
 * cancel buttons replay Enter and Escape through that same handler. Enter accepts an empty scan
 * here.
 */
using System;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
	/// <summary>
	/// 银联交易统一在此选择接口
	/// </summary>
	public class FrmBankchoose130 : Form
	{
		private System.ComponentModel.IContainer components;
		private CheckBox ckbbank01;
		private Label label1;
		private CheckBox ckbbank03;
		private TextBox txtQRCode;
		private Label lblQR;
		private Label lblMessage;
		private Label label2;
		private CheckBox ckbbank02;
		private Button btnEnter;
		private Button btnEsc;
		/// <summary>
		/// 银行代码
		/// </summary>
		public string bankNo = "";
		/// <summary>
		/// 支付宝微信二维码
		/// </summary>
		public string QrCode = "";

		public FrmBankchoose130()
		{
			InitializeComponent();
			// Hiding the control box removes the title-bar close button, leaving the keys and the
			// two buttons as the ways to close.
			this.ControlBox = false;
		}
		/// <summary>
		/// 窗口载入
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmBankchoose130_Load(object sender, EventArgs e)
		{
			// The scan option ckbbank03 is the default, so Enter right away gives bankNo "2".
			this.ckbbank03.Checked = true;
		}

		private void FrmBankchoose130_Shown(object sender, EventArgs e)
		{
			// Focus is set in Shown, once the form is visible, and SelectAll lets a new scan
			// replace any earlier text.
			this.txtQRCode.Focus();
			this.txtQRCode.SelectAll();
		}

		//银联
		private void ckbbank01_CheckedChanged(object sender, EventArgs e)
		{
			if (this.ckbbank01.Checked == true)
			{
				this.ckbbank02.Checked = false;
				this.ckbbank03.Checked = false;
				this.lblMessage.Text = "银联";
				this.txtQRCode.Focus();
				this.txtQRCode.SelectAll();
			}
			else
			{
				QrCode = string.Empty;
				bankNo = string.Empty;
			}
		}

		//惠兜圈
		private void ckbbank02_CheckedChanged(object sender, EventArgs e)
		{
			// This mode takes no scan, so unlike the other two it does not move focus to the text
			// box.
			if (this.ckbbank02.Checked == true)
			{
				this.ckbbank01.Checked = false;
				this.ckbbank03.Checked = false;
				this.lblMessage.Text = "惠兜圈";
			}
			else
			{
				QrCode = string.Empty;
				bankNo = string.Empty;
			}
		}

		//聚合支付
		private void ckbbank03_CheckedChanged(object sender, EventArgs e)
		{
			if (this.ckbbank03.Checked == true)
			{
				this.ckbbank01.Checked = false;
				this.ckbbank02.Checked = false;
				this.lblMessage.Text = "聚合支付";
				this.txtQRCode.Focus();
				this.txtQRCode.SelectAll();
			}
			else
			{
				QrCode = string.Empty;
				bankNo = string.Empty;
			}
		}

		/// <summary>
		/// 按键事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmBankSelect_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				if (ckbbank01.Checked == true)
				{
					this.bankNo = "0";
					this.lblMessage.Text = "银联";
					// The trimmed text is taken as it is, even when empty, and the form closes.
					QrCode = txtQRCode.Text.Trim();
					this.Close();
				}
				if (ckbbank02.Checked == true)
				{
					this.bankNo = "1";
					this.lblMessage.Text = "惠兜圈";
					// ckbbank02 returns an empty QrCode whatever the text box holds.
					this.QrCode = "";
					this.Close();
				}
				if (ckbbank03.Checked == true)
				{
					this.bankNo = "2";
					this.lblMessage.Text = "聚合支付";
					QrCode = txtQRCode.Text.Trim();
					this.Close();
				}
				if (string.IsNullOrEmpty(bankNo))
				{
					MessageBox.Show("请选择交易方式！");
					return;
				}
			}
			if (e.KeyCode == Keys.F1)
			{
				this.ckbbank01.Checked = true;
				this.bankNo = "0";
				this.lblMessage.Text = "银联";
				this.txtQRCode.Focus();
				this.txtQRCode.SelectAll();
			}
			if (e.KeyCode == Keys.F2)
			{
				// F2 is the one function key that closes at once. The box is checked first because
				// its handler unchecks the others, whose handlers would clear the bankNo set next.
				this.ckbbank02.Checked = true;
				this.bankNo = "1";
				this.lblMessage.Text = "惠兜圈银行卡";
				this.Close();
			}
			if (e.KeyCode == Keys.F3)
			{
				this.ckbbank03.Checked = true;
				this.bankNo = "2";
				this.lblMessage.Text = "聚合支付";
				this.txtQRCode.Focus();
				this.txtQRCode.SelectAll();
			}
			if (e.KeyCode == Keys.Escape)
			{
				this.QrCode = string.Empty;
				this.bankNo = string.Empty;
				this.Close();
			}
		}

		/// <summary>
		/// 确认
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnEnter_Click(object sender, EventArgs e)
		{
			// The handler ignores sender, so null is passed; the button's DialogResult, OK or
			// Cancel, is applied to the form as well, unless no method was chosen.
			FrmBankSelect_KeyDown(null, new KeyEventArgs(Keys.Enter));
			if (string.IsNullOrEmpty(bankNo))
			{
				this.DialogResult = DialogResult.None;
			}
		}

		/// <summary>
		/// 取消
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnEsc_Click(object sender, EventArgs e)
		{
			// Cancelling through the button shares the Escape path, so both result fields end
			// empty.
			FrmBankSelect_KeyDown(null, new KeyEventArgs(Keys.Escape));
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
		/// Both buttons have TabStop false, so Tab moves only among the boxes and the scan text
		/// box, while Enter and Escape still reach the shared key handler.
		/// </summary>
		private void InitializeComponent()
		{
			ckbbank01 = new System.Windows.Forms.CheckBox();
			label1 = new System.Windows.Forms.Label();
			ckbbank03 = new System.Windows.Forms.CheckBox();
			txtQRCode = new TextBox();
			lblQR = new Label();
			lblMessage = new Label();
			label2 = new Label();
			ckbbank02 = new CheckBox();
			btnEnter = new Button();
			btnEsc = new Button();
			SuspendLayout();
			// 
			// ckbbank01
			// 
			ckbbank01.AutoSize = true;
			ckbbank01.Location = new System.Drawing.Point(39, 89);
			ckbbank01.Name = "ckbbank01";
			ckbbank01.Size = new System.Drawing.Size(144, 16);
			ckbbank01.TabIndex = 2;
			ckbbank01.Text = "银联卡或银联扫码(F1)";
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
			// ckbbank03
			// 
			ckbbank03.AutoSize = true;
			ckbbank03.Location = new System.Drawing.Point(39, 59);
			ckbbank03.Name = "ckbbank03";
			ckbbank03.Size = new System.Drawing.Size(216, 16);
			ckbbank03.TabIndex = 1;
			ckbbank03.Text = "支付宝、微信或电信翼支付扫码(F3)";
			ckbbank03.UseVisualStyleBackColor = true;
			ckbbank03.CheckedChanged += new System.EventHandler(ckbbank03_CheckedChanged);
			ckbbank03.KeyDown += new System.Windows.Forms.KeyEventHandler(FrmBankSelect_KeyDown);

			// txtQRCode
			// 
			txtQRCode.Location = new System.Drawing.Point(39, 176);
			txtQRCode.Name = "txtQRCode";
			txtQRCode.Size = new System.Drawing.Size(246, 21);
			txtQRCode.TabIndex = 4;
			txtQRCode.KeyDown += new System.Windows.Forms.KeyEventHandler(FrmBankSelect_KeyDown);


			lblQR.AutoSize = true;
			lblQR.ForeColor = System.Drawing.Color.Red;
			lblQR.Location = new System.Drawing.Point(39, 158);
			lblQR.Name = "lblQR";
			lblQR.Size = new System.Drawing.Size(65, 12);
			lblQR.TabIndex = 13;
			lblQR.Text = "交易类型：";

			lblMessage.AutoSize = true;
			lblMessage.Location = new System.Drawing.Point(110, 158);
			lblMessage.Name = "lblMessage";
			lblMessage.Size = new System.Drawing.Size(0, 12);
			lblMessage.TabIndex = 15;

			label2.AutoSize = true;
			label2.ForeColor = System.Drawing.Color.Red;
			label2.Location = new System.Drawing.Point(39, 251);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(173, 12);
			label2.TabIndex = 13;
			label2.Text = "无扫码直接回车或确定,ESC取消";
			// 
			// ckbbank02
			// 
			ckbbank02.AutoSize = true;
			ckbbank02.Location = new System.Drawing.Point(39, 119);
			ckbbank02.Name = "ckbbank02";
			ckbbank02.Size = new System.Drawing.Size(120, 16);
			ckbbank02.TabIndex = 3;
			ckbbank02.Text = "惠兜圈银联卡(F2)";
			ckbbank02.UseVisualStyleBackColor = true;
			ckbbank02.CheckedChanged += new System.EventHandler(ckbbank02_CheckedChanged);
			ckbbank02.KeyDown += new System.Windows.Forms.KeyEventHandler(FrmBankSelect_KeyDown);
			// 
			// btnEnter
			// 
			btnEnter.DialogResult = DialogResult.OK;
			btnEnter.FlatStyle = FlatStyle.System;
			btnEnter.Location = new System.Drawing.Point(39, 207);
			btnEnter.Name = "btnEnter";
			btnEnter.Size = new System.Drawing.Size(108, 32);
			btnEnter.TabIndex = 5;
			btnEnter.TabStop = false;
			btnEnter.Text = "确认(Enter)";
			btnEnter.UseVisualStyleBackColor = true;
			btnEnter.Click += new System.EventHandler(btnEnter_Click);
			// 
			// btnEsc
			// 
			btnEsc.DialogResult = DialogResult.Cancel;
			btnEsc.FlatStyle = FlatStyle.System;
			btnEsc.Location = new System.Drawing.Point(177, 207);
			btnEsc.Name = "btnEsc";
			btnEsc.Size = new System.Drawing.Size(108, 32);
			btnEsc.TabIndex = 6;
			btnEsc.TabStop = false;
			btnEsc.Text = "取消(Esc)";
			btnEsc.UseVisualStyleBackColor = true;
			btnEsc.Click += new System.EventHandler(btnEsc_Click);
			// 
			// FrmBankchoose130
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(322, 280);
			this.Controls.Add(btnEnter);
			this.Controls.Add(btnEsc);
			this.Controls.Add(lblMessage);
			this.Controls.Add(txtQRCode);
			this.Controls.Add(label2);
			this.Controls.Add(lblQR);
			this.Controls.Add(ckbbank03);
			this.Controls.Add(label1);
			this.Controls.Add(ckbbank02);
			this.Controls.Add(ckbbank01);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FrmBankchoose130";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "银联接口选择";
			Load += new System.EventHandler(FrmBankchoose130_Load);
			Shown += new System.EventHandler(FrmBankchoose130_Shown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(FrmBankSelect_KeyDown);
			ResumeLayout(false);
			PerformLayout();
		}

	}
}
