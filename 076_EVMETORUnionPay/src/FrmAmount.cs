/*
 * Modal dialog that asks for a positive payment amount. On confirm it returns the amount through
 * Amount with DialogResult OK; on cancel it sets Amount to zero with DialogResult Cancel. If no
 * bank name is given, the form closes as soon as it loads. O or Enter confirms and C or Escape
 * cancels from the form, the text box or either button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
	public class FrmAmount : Form
	{
		private IContainer components = null;

		private Label label4;

		private TextBox textBox2;

		private Button button1;

		private Button button6;

		private GroupBox groupBox1;

		private double fd;

		public double Amount
		{
			get
			{
				return this.fd;
			}
			set
			{
				this.fd = value;
			}
		}

		public FrmAmount(string BankName, BankParm input)
		{
			this.InitializeComponent();
			if (string.IsNullOrEmpty(BankName))
			{
				MessageBox.Show("请先设置银联接口！");
				// Closing is deferred to the Load event, so the form shuts as soon as it is shown.
				base.Load += delegate { this.Close(); };
				return;
			}
			this.Text += string.Format("[{0}]", BankName);
		}

		private void button1_Click(object sender, EventArgs e)
		{
			decimal d2 = 0m;
			// A failed parse leaves d2 at zero, so empty or non-numeric text is rejected by the
			// check below along with negatives.
			decimal.TryParse(this.textBox2.Text, out d2);
			if (d2 <= 0m)
			{
				this.textBox2.Focus();
				MessageBox.Show("当前输入的支付金额不正确！");
				return;
			}
			this.Amount = (double)d2;
			base.DialogResult = DialogResult.OK;
			base.Close();
		}

		private void button6_Click(object sender, EventArgs e)
		{
			this.Amount = 0.0;
			base.DialogResult = DialogResult.Cancel;
			base.Close();
		}

		private void FrmPayAmount_Shown(object sender, EventArgs e)
		{
			this.textBox2.Focus();
		}

		private void ALL_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.O || e.KeyCode == Keys.Return)
			{
				this.button1_Click(sender, null);
			}
			else if (e.KeyCode == Keys.C || e.KeyCode == Keys.Escape)
			{
				this.button6_Click(sender, null);
			}
		}

		private void textBox2_KeyPress(object sender, KeyPressEventArgs e)
		{
			// The O key is handled as the confirm shortcut in KeyDown, so its character is
			// swallowed here and never typed into the amount box.
			if (e.KeyChar == 'O' || e.KeyChar == 'o')
			{
				e.Handled = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.label4 = new Label();
			this.textBox2 = new TextBox();
			this.button1 = new Button();
			this.button6 = new Button();
			this.groupBox1 = new GroupBox();
			this.groupBox1.SuspendLayout();
			base.SuspendLayout();
			this.label4.AutoSize = true;
			this.label4.Font = new Font("宋体", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.label4.Location = new Point(12, 26);
			this.label4.Name = "label4";
			this.label4.Size = new Size(109, 19);
			this.label4.TabIndex = 12;
			this.label4.Text = "支付金额：";
			this.textBox2.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.textBox2.Location = new Point(122, 24);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new Size(176, 26);
			this.textBox2.TabIndex = 11;
			this.textBox2.KeyDown += this.ALL_KeyDown;
			this.textBox2.KeyPress += this.textBox2_KeyPress;
			this.button1.FlatStyle = FlatStyle.System;
			this.button1.Location = new Point(76, 66);
			this.button1.Name = "button1";
			this.button1.Size = new Size(80, 32);
			this.button1.TabIndex = 14;
			this.button1.Text = "确认(&O)";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += this.button1_Click;
			this.button1.KeyDown += this.ALL_KeyDown;
			this.button6.DialogResult = DialogResult.Cancel;
			this.button6.FlatStyle = FlatStyle.System;
			this.button6.Location = new Point(164, 66);
			this.button6.Name = "button6";
			this.button6.Size = new Size(80, 32);
			this.button6.TabIndex = 13;
			this.button6.Text = "取消(&C)";
			this.button6.UseVisualStyleBackColor = true;
			this.button6.Click += this.button6_Click;
			this.button6.KeyDown += this.ALL_KeyDown;
			this.groupBox1.Controls.Add(this.button1);
			this.groupBox1.Controls.Add(this.textBox2);
			this.groupBox1.Controls.Add(this.button6);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Location = new Point(8, 6);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(313, 113);
			this.groupBox1.TabIndex = 15;
			this.groupBox1.TabStop = false;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(329, 131);
			base.Controls.Add(this.groupBox1);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Name = "FrmAmount";
			base.SizeGripStyle = SizeGripStyle.Hide;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "银联接口";
			base.Shown += this.FrmPayAmount_Shown;
			base.KeyDown += this.ALL_KeyDown;
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
