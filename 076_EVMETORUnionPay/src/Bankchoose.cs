/*
 * Two keyboard-driven forms let the operator pick a payment option and, where needed, capture a
 * scanned code and a second value, leaving the result in public string fields. In
 * FrmBankchoose145, seven check boxes act as one single-choice group: each CheckedChanged handler
 * unchecks the others, and every uncheck clears the result fields. One KeyDown handler serves the
 * form and its text boxes, and both buttons reuse it. In that handler, F1 to F7 select an option,
 * Enter validates and commits, and Escape clears and closes. FrmBankchoose146 offers two options
 * and, on Enter, picks between them by whether the code box holds text, requiring a code when
 * built in payment mode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalriNex;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Seven-option picker whose CheckedChanged handlers keep at most one box checked and enable
    /// only the inputs that option reads.
    /// </summary>
    public class FrmBankchoose145 : Form
    {
        private System.ComponentModel.IContainer components = null;
        private CheckBox ckbbank01;
        private Label label1;
        private CheckBox ckbbank07;
        private CheckBox ckbbank05;
        private TextBox txtQRCode;
        private Label label3;
        private Label lblQR;
        private CheckBox ckbbank02;
        private TextBox txtPrefer;
        private Label label2;
        private CheckBox ckbbank03;
        private CheckBox ckbbank04;
        private Button btnEnter;
        private Button btnEsc;
        private CheckBox ckbbank06;

        /// <summary>
        /// Result of the dialog: bankNo is the option text, QrCode the trimmed code box and Prefer
        /// the trimmed second box; all three are emptied by any uncheck and by Escape.
        /// </summary>
        public string bankNo = "";
        public string QrCode = "";
        public string Prefer = "";//优惠券
        public FrmBankchoose145()
        {
            InitializeComponent();
            // With no control box the title bar offers no close button, so the form is closed
            // through the key handler's Enter, F6 and Escape paths or the two buttons.
            this.ControlBox = false;

        }
        private void FrmBankchoose145_Load(object sender, EventArgs e)
        {
            // Checking the first box runs its CheckedChanged handler, which already calls
            // SetScanCode(true, false); the call below repeats it and leaves focus on the code
            // box.
            ckbbank01.Checked = true;
            SetScanCode(true, false);
        }
        private void FrmBankchoose145_Shown(object sender, EventArgs e)
        {
            // Shown runs once the form is visible, so focus set here reliably puts typed or
            // scanned input into the code box.
            txtQRCode.Focus();
            txtQRCode.Select();
        }

        /// <summary>
        /// Enter commits the checked option; because at most one box is checked, at most one branch
        /// assigns bankNo. Close does not leave the method, so execution continues to the
        /// empty-bankNo check.
        /// </summary>
        private void FrmBankchoose145_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Return)//回车【确认】
            {
                if (this.ckbbank01.Checked == true)
                {
                    this.bankNo = "聚合支付";
                    this.QrCode = this.txtQRCode.Text.Trim();
                    this.Close();
                }
                if (this.ckbbank02.Checked == true)
                {
                    this.bankNo = "立减银联二维码";
                    this.QrCode = this.txtQRCode.Text.Trim();
                    this.Prefer = this.txtPrefer.Text.Trim();
                    this.Close();
                }

                if (this.ckbbank03.Checked == true)
                {
                    this.bankNo = "立减云闪付";
                    this.QrCode = this.txtQRCode.Text.Trim();
                    this.Close();
                }
                if (this.ckbbank04.Checked == true)
                {
                    this.bankNo = "立减微信支付宝";
                    this.QrCode = this.txtQRCode.Text.Trim();
                    this.Prefer = this.txtPrefer.Text.Trim();
                    this.Close();
                }
                // Option 5 reads only the second box, matching SetScanCode(false, true), which
                // disables the code box.
                if (this.ckbbank05.Checked == true)
                {
                    this.bankNo = "立减银行卡";
                    this.Prefer = this.txtPrefer.Text.Trim();
                    this.Close();
                }
                // Option 6 reads neither box, since SetScanCode(false, false) disabled both.
                if (this.ckbbank06.Checked == true)
                {
                    this.bankNo = "银行卡";
                    this.Close();
                }
                if (this.ckbbank07.Checked == true)
                {
                    this.bankNo = "分期付款";
                    this.Prefer = this.txtPrefer.Text.Trim();

                    // The instalment count must be a positive integer. On failure, focus returns
                    // to the box and DialogResult is reset to None, because btnEnter carries
                    // DialogResult.OK, which would otherwise close the form after a click.
                    // Example: " 007" trims to "007", parses to 7 and is stored back as "7"; "0",
                    // "-3" and "3.5" are refused.
                    if (string.IsNullOrEmpty(this.Prefer))
                    {
                        MessageBox.Show("请输入分期期数!", "银联接口");
                        this.txtPrefer.Focus();
                        this.txtPrefer.Select();
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                    int payPrefer = 0;
                    if (!int.TryParse(this.Prefer, out payPrefer) || payPrefer <= 0)
                    {
                        MessageBox.Show("分期期数是整数,请按规范输入!", "银联接口");

                        this.txtPrefer.Focus();
                        this.txtPrefer.Select();
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                    this.Prefer = payPrefer.ToString();
                    this.Close();
                }
                // Reached with no box checked, since unchecking the last box cleared bankNo
                // through SetStringEmpty.
                if (string.IsNullOrEmpty(this.bankNo))
                {
                    MessageBox.Show("请选择交易方式！", "银联接口");
                    return;
                }
            }
            // Each function key checks its box first and sets bankNo afterwards. Checking unchecks
            // the previous box, whose handler clears bankNo, so the reverse order would lose the
            // value. F6 alone also closes, as option 6 needs no input.
            if (e.KeyCode == Keys.F1)
            {
                ckbbank01.Checked = true;
                this.bankNo = "聚合支付";

            }
            if (e.KeyCode == Keys.F2)
            {
                ckbbank02.Checked = true;
                this.bankNo = "立减银联二维码";
            }
            if (e.KeyCode == Keys.F3)
            {
                ckbbank03.Checked = true;
                this.bankNo = "立减云闪付";
            }
            if (e.KeyCode == Keys.F4)
            {
                ckbbank04.Checked = true;
                this.bankNo = "立减微信支付宝";
            }
            if (e.KeyCode == Keys.F5)
            {

                ckbbank05.Checked = true;
                this.bankNo = "立减银行卡";

            }
            if (e.KeyCode == Keys.F6)
            {
                ckbbank06.Checked = true;
                this.bankNo = "银行卡";

                Close();
            }
            if (e.KeyCode == Keys.F7)
            {
                ckbbank07.Checked = true;
                this.bankNo = "分期付款";

            }
            // Escape empties all three results before closing, so no option survives a cancel.
            if (e.KeyCode == Keys.Escape)
            {
                SetStringEmpty();
                this.Close();

            }

        }
        /// <summary>
        /// The buttons replay the keyboard path with synthetic key events; the handler never reads
        /// the null sender.
        /// </summary>
        private void btnEnter_Click(object sender, EventArgs e)
        {
            FrmBankchoose145_KeyDown(null, new KeyEventArgs(Keys.Return));
        }
        private void btnEsc_Click(object sender, EventArgs e)
        {
            FrmBankchoose145_KeyDown(null, new KeyEventArgs(Keys.Escape));
        }
        /// <summary>
        /// Checking this box unchecks the other six, whose else branches each call SetStringEmpty;
        /// SetScanCode then enables only the code box for option 1.
        /// </summary>
        private void ckbbank01_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbbank01.Checked == true)
            {
                ckbbank02.Checked = false;
                ckbbank03.Checked = false;
                ckbbank04.Checked = false;
                ckbbank05.Checked = false;
                ckbbank07.Checked = false;
                ckbbank06.Checked = false;
                SetScanCode(true, false);
            }
            else
                SetStringEmpty();
        }
        /// <summary>
        /// Options 2 to 4 enable both boxes, and SetScanCode moves focus to the second box.
        /// </summary>
        private void ckbbank02_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbbank02.Checked == true)
            {
                ckbbank01.Checked = false;
                ckbbank03.Checked = false;
                ckbbank04.Checked = false;
                ckbbank05.Checked = false;
                ckbbank07.Checked = false;
                ckbbank06.Checked = false;
                SetScanCode(true, true);

            }
            else
                SetStringEmpty();
        }
        private void ckbbank03_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbbank03.Checked == true)
            {
                ckbbank01.Checked = false;
                ckbbank02.Checked = false;
                ckbbank04.Checked = false;
                ckbbank05.Checked = false;
                ckbbank07.Checked = false;
                ckbbank06.Checked = false;
                SetScanCode(true, true);

            }
            else
                SetStringEmpty();
        }
        private void ckbbank04_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbbank04.Checked == true)
            {
                ckbbank02.Checked = false;
                ckbbank03.Checked = false;
                ckbbank01.Checked = false;
                ckbbank05.Checked = false;
                ckbbank07.Checked = false;
                ckbbank06.Checked = false;
                SetScanCode(true, true);
            }
            else
                SetStringEmpty();
        }
        /// <summary>
        /// Option 5 enables only the second box, where focus lands.
        /// </summary>
        private void ckbbank05_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbbank05.Checked == true)
            {
                ckbbank02.Checked = false;
                ckbbank03.Checked = false;
                ckbbank04.Checked = false;
                ckbbank01.Checked = false;
                ckbbank07.Checked = false;
                ckbbank06.Checked = false;
                SetScanCode(false, true);
            }
            else
                SetStringEmpty();
        }
        /// <summary>
        /// Option 6 enables neither box.
        /// </summary>
        private void ckbbank06_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbbank06.Checked == true)
            {
                ckbbank02.Checked = false;
                ckbbank03.Checked = false;
                ckbbank04.Checked = false;
                ckbbank05.Checked = false;
                ckbbank01.Checked = false;
                ckbbank07.Checked = false;
                SetScanCode(false, false);
            }
            else
                SetStringEmpty();
        }
        /// <summary>
        /// Option 7 skips SetScanCode: it relabels the second box as an instalment count, narrows
        /// it to 200 and disables the code box. The next SetScanCode call restores the coupon label
        /// and the 426 width.
        /// </summary>
        private void ckbbank07_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbbank07.Checked == true)
            {
                ckbbank02.Checked = false;
                ckbbank03.Checked = false;
                ckbbank04.Checked = false;
                ckbbank05.Checked = false;
                ckbbank06.Checked = false;
                ckbbank01.Checked = false;
                this.label2.Text = "分期数(数字)：";
                this.label2.Enabled = true;
                this.txtPrefer.Width = 200;
                this.txtPrefer.Enabled = true;
                this.lblQR.Enabled = false;
                this.txtQRCode.Enabled = false;

            }
            else
                SetStringEmpty();
        }

        /// <summary>
        /// Only digits and backspace (character code 8) reach the code box; any other keystroke is
        /// swallowed by setting Handled. Char.IsDigit also accepts non-ASCII decimal digits.
        /// </summary>
        private void txtQRCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != 8 && !Char.IsDigit(e.KeyChar))//输入数字
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 设置扫码是否可用
        /// </summary>
        private void SetScanCode(bool isQrEnable, bool isPFEnable)
        {
            // Resets the second box to its coupon label and full width, undoing option 7's layout,
            // then focuses the second box when it is enabled and the code box otherwise.
            lblQR.Enabled = isQrEnable;
            txtQRCode.Enabled = isQrEnable;
            label2.Text = "优惠券：";

            label2.Enabled = isPFEnable;
            txtPrefer.Width = 426;
            txtPrefer.Enabled = isPFEnable;
            if (isPFEnable)
            {
                txtPrefer.Focus();
                txtPrefer.Select();
            }
            else
            {
                txtQRCode.Focus();
                txtQRCode.Select();
            }

        }

        /// <summary>
        /// Called from every uncheck and from Escape, so the fields only hold values set after the
        /// latest selection change.
        /// </summary>
        private void SetStringEmpty()
        {
            bankNo = string.Empty;
            QrCode = string.Empty;
            Prefer = string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Both text boxes route KeyDown to the form's key handler, so function
        /// keys and Enter work while typing. All check boxes and both buttons have TabStop off, so
        /// Tab moves only between the two text boxes.
        /// </summary>
        private void InitializeComponent()
        {
            this.ckbbank01 = new CheckBox();
            this.label1 = new Label();
            this.ckbbank07 = new CheckBox();
            this.ckbbank05 = new CheckBox();
            this.txtQRCode = new TextBox();
            this.label3 = new Label();
            this.lblQR = new Label();
            this.ckbbank02 = new CheckBox();
            this.txtPrefer = new TextBox();
            this.label2 = new Label();
            this.ckbbank03 = new CheckBox();
            this.ckbbank04 = new CheckBox();
            this.btnEnter = new Button();
            this.btnEsc = new Button();
            this.ckbbank06 = new CheckBox();
            this.SuspendLayout();
            // 
            // ckbbank01
            // 
            this.ckbbank01.AutoSize = true;
            this.ckbbank01.Location = new Point(39, 60);
            this.ckbbank01.Name = "ckbbank01";
            this.ckbbank01.Size = new Size(96, 16);
            this.ckbbank01.TabIndex = 0;
            this.ckbbank01.TabStop = false;
            this.ckbbank01.Text = "聚合支付(F1)";
            this.ckbbank01.UseVisualStyleBackColor = true;
            this.ckbbank01.CheckedChanged += new EventHandler(this.ckbbank01_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = Color.Blue;
            this.label1.Location = new Point(22, 22);
            this.label1.Name = "label1";
            this.label1.Size = new Size(249, 19);
            this.label1.TabIndex = 2;
            this.label1.Text = "请选择需要使用的银联接口";
            // 
            // ckbbank07
            // 
            this.ckbbank07.AutoSize = true;
            this.ckbbank07.Location = new Point(258, 150);
            this.ckbbank07.Name = "ckbbank07";
            this.ckbbank07.Size = new Size(96, 16);
            this.ckbbank07.TabIndex = 1;
            this.ckbbank07.TabStop = false;
            this.ckbbank07.Text = "分期付款(F7)";
            this.ckbbank07.UseVisualStyleBackColor = true;
            this.ckbbank07.CheckedChanged += new EventHandler(this.ckbbank07_CheckedChanged);
            // 
            // ckbbank05
            // 
            this.ckbbank05.AutoSize = true;
            this.ckbbank05.Location = new Point(258, 120);
            this.ckbbank05.Name = "ckbbank05";
            this.ckbbank05.Size = new Size(168, 16);
            this.ckbbank05.TabIndex = 2;
            this.ckbbank05.TabStop = false;
            this.ckbbank05.Text = "惠兜圈优惠立减银行卡(F5)";
            this.ckbbank05.UseVisualStyleBackColor = true;
            this.ckbbank05.CheckedChanged += new EventHandler(this.ckbbank05_CheckedChanged);
            // 
            // txtQRCode
            // 
            this.txtQRCode.Location = new Point(39, 246);
            this.txtQRCode.Name = "txtQRCode";
            this.txtQRCode.Size = new Size(426, 21);
            this.txtQRCode.TabIndex = 2;
            this.txtQRCode.KeyDown += new KeyEventHandler(this.FrmBankchoose145_KeyDown);
            this.txtQRCode.KeyPress += new KeyPressEventHandler(this.txtQRCode_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.Red;
            this.label3.Location = new Point(39, 270);
            this.label3.Name = "label3";
            this.label3.Size = new Size(137, 12);
            this.label3.TabIndex = 16;
            this.label3.Text = "无扫码直接回车,ESC取消";
            // 
            // lblQR
            // 
            this.lblQR.AutoSize = true;
            this.lblQR.ForeColor = Color.Red;
            this.lblQR.Location = new Point(39, 228);
            this.lblQR.Name = "lblQR";
            this.lblQR.Size = new Size(53, 12);
            this.lblQR.TabIndex = 17;
            this.lblQR.Text = "二维码：";
            // 
            // ckbbank02
            // 
            this.ckbbank02.AutoSize = true;
            this.ckbbank02.Location = new Point(39, 90);
            this.ckbbank02.Name = "ckbbank02";
            this.ckbbank02.Size = new Size(192, 16);
            this.ckbbank02.TabIndex = 3;
            this.ckbbank02.TabStop = false;
            this.ckbbank02.Text = "惠兜圈优惠立减银联二维码(F2)";
            this.ckbbank02.UseVisualStyleBackColor = true;
            this.ckbbank02.CheckedChanged += new EventHandler(this.ckbbank02_CheckedChanged);
            // 
            // txtPrefer
            // 
            this.txtPrefer.Location = new Point(39, 195);
            this.txtPrefer.Name = "txtPrefer";
            this.txtPrefer.Size = new Size(426, 21);
            this.txtPrefer.TabIndex = 1;
            this.txtPrefer.KeyDown += new KeyEventHandler(this.FrmBankchoose145_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.Red;
            this.label2.Location = new Point(39, 180);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 12);
            this.label2.TabIndex = 17;
            this.label2.Text = "优惠券：";
            // 
            // ckbbank03
            // 
            this.ckbbank03.AutoSize = true;
            this.ckbbank03.Location = new Point(258, 90);
            this.ckbbank03.Name = "ckbbank03";
            this.ckbbank03.Size = new Size(168, 16);
            this.ckbbank03.TabIndex = 3;
            this.ckbbank03.TabStop = false;
            this.ckbbank03.Text = "惠兜圈优惠立减云闪付(F3)";
            this.ckbbank03.UseVisualStyleBackColor = true;
            this.ckbbank03.CheckedChanged += new EventHandler(this.ckbbank03_CheckedChanged);
            // 
            // ckbbank04
            // 
            this.ckbbank04.AutoSize = true;
            this.ckbbank04.Location = new Point(39, 120);
            this.ckbbank04.Name = "ckbbank04";
            this.ckbbank04.Size = new Size(198, 16);
            this.ckbbank04.TabIndex = 3;
            this.ckbbank04.TabStop = false;
            this.ckbbank04.Text = "惠兜圈优惠立减微信/支付宝(F4)";
            this.ckbbank04.UseVisualStyleBackColor = true;
            this.ckbbank04.CheckedChanged += new EventHandler(this.ckbbank04_CheckedChanged);
            // 
            // btnEnter
            // 
            this.btnEnter.DialogResult = DialogResult.OK;
            this.btnEnter.FlatStyle = FlatStyle.System;
            this.btnEnter.Location = new Point(218, 282);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new Size(108, 32);
            this.btnEnter.TabIndex = 3;
            this.btnEnter.TabStop = false;
            this.btnEnter.Text = "确认(Enter)";
            this.btnEnter.UseVisualStyleBackColor = true;
            this.btnEnter.Click += new EventHandler(this.btnEnter_Click);
            // 
            // btnEsc
            // 
            this.btnEsc.DialogResult = DialogResult.Cancel;
            this.btnEsc.FlatStyle = FlatStyle.System;
            this.btnEsc.Location = new Point(356, 282);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new Size(108, 32);
            this.btnEsc.TabIndex = 4;
            this.btnEsc.TabStop = false;
            this.btnEsc.Text = "取消(Esc)";
            this.btnEsc.UseVisualStyleBackColor = true;
            this.btnEsc.Click += new EventHandler(this.btnEsc_Click);
            // 
            // ckbbank06
            // 
            this.ckbbank06.AutoSize = true;
            this.ckbbank06.Location = new Point(39, 150);
            this.ckbbank06.Name = "ckbbank06";
            this.ckbbank06.Size = new Size(84, 16);
            this.ckbbank06.TabIndex = 1;
            this.ckbbank06.TabStop = false;
            this.ckbbank06.Text = "银行卡(F6)";
            this.ckbbank06.UseVisualStyleBackColor = true;
            this.ckbbank06.CheckedChanged += new EventHandler(this.ckbbank06_CheckedChanged);
            // 
            // FrmBankchoose145
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(503, 332);
            this.Controls.Add(this.btnEnter);
            this.Controls.Add(this.btnEsc);
            this.Controls.Add(this.txtPrefer);
            this.Controls.Add(this.txtQRCode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblQR);
            this.Controls.Add(this.ckbbank04);
            this.Controls.Add(this.ckbbank03);
            this.Controls.Add(this.ckbbank02);
            this.Controls.Add(this.ckbbank05);
            this.Controls.Add(this.ckbbank06);
            this.Controls.Add(this.ckbbank07);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ckbbank01);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBankchoose145";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "银联接口选择";
            this.Load += new EventHandler(this.FrmBankchoose145_Load);
            this.Shown += new EventHandler(this.FrmBankchoose145_Shown);
            this.KeyDown += new KeyEventHandler(this.FrmBankchoose145_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }

    /// <summary>
    /// Two-option picker; isPay decides whether a code is required and whether the code inputs are
    /// shown.
    /// </summary>
    public class FrmBankchoose146 : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Button btnEnter;
        private Button btnEsc;
        private TextBox txtQRCode;
        private CheckBox ckbbank02;
        private CheckBox ckbbank01;
        private Label label2;
        private Label label3;

        /// <summary>
        /// bankNo holds the option text and QrCode the trimmed code box.
        /// </summary>
        public string bankNo = string.Empty, QrCode = string.Empty;
        private bool isPay = true;
        public FrmBankchoose146(bool _isPay)
        {
            InitializeComponent();

            isPay = _isPay;
        }
        private void FrmBankchoose146_Load(object sender, EventArgs e)
        {
            this.ControlBox = false;
            ckbbank01.Checked = true;
            // Outside payment mode the code box and its labels are hidden, so the box stays empty
            // and Enter resolves to the bank-card option.
            if (!isPay)
            {
                label3.Visible = false; label2.Visible = false; txtQRCode.Visible = false;
            }
        }

        private void FrmBankchoose146_Shown(object sender, EventArgs e)
        {
            this.txtQRCode.Focus();
            this.txtQRCode.Select();
        }

        /// <summary>
        /// Enter ignores which box the user checked and decides from the code box text: empty
        /// selects option 2, and any other text selects option 1.
        /// </summary>
        private void FrmBankchoose146_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Return)//回车确认
            {
                if (string.IsNullOrEmpty(this.txtQRCode.Text))
                {
                    this.ckbbank01.Checked = false;
                    this.ckbbank02.Checked = true;
                }
                else
                {
                    this.ckbbank01.Checked = true;
                    this.ckbbank02.Checked = false;
                }
                // Whitespace-only text counts as non-empty above, so option 1 is chosen but trims
                // to an empty QrCode. In payment mode that is refused, and DialogResult is reset
                // so btnEnter's OK result does not close the form. Example: "  " selects option 1,
                // QrCode becomes "" and the prompt appears.
                if (this.ckbbank01.Checked == true)
                {
                    this.bankNo = "扫码支付";
                    this.QrCode = this.txtQRCode.Text.Trim();
                    if (isPay && string.IsNullOrEmpty(QrCode))
                    {
                        MessageBox.Show("请扫支付二维码!", "银联接口");
                        this.txtQRCode.Focus();
                        this.txtQRCode.Select();
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                    this.Close();
                }
                if (this.ckbbank02.Checked == true)
                {
                    this.bankNo = "银行卡";
                    this.Close();
                }
                if (string.IsNullOrEmpty(this.bankNo))
                {
                    MessageBox.Show("请选择交易方式！", "银联接口");
                    return;
                }
            }
            // F1 checks its box before setting bankNo, because checking unchecks option 2, whose
            // handler clears bankNo; F2 closes at once with the bank-card option.
            if (e.KeyCode == Keys.F1)
            {
                ckbbank01.Checked = true;
                this.bankNo = "扫码支付";

            }
            if (e.KeyCode == Keys.F2)
            {
                ckbbank02.Checked = true;
                this.bankNo = "银行卡";
                Close();
            }
            // Escape clears only bankNo; QrCode keeps whatever was last assigned.
            if (e.KeyCode == Keys.Escape)
            {
                this.bankNo = string.Empty;
                this.Close();

            }

        }
        /// <summary>
        /// Checking either box unchecks the other, and any uncheck clears both results.
        /// </summary>
        private void ckbbank01_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbbank01.Checked == true)
                ckbbank02.Checked = false;
            else
            {
                this.bankNo = string.Empty;
                this.QrCode = string.Empty;
            }
        }
        private void ckbbank02_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbbank02.Checked == true)
                ckbbank01.Checked = false;
            else
            {
                this.bankNo = string.Empty;
                this.QrCode = string.Empty;
            }
        }
        /// <summary>
        /// Both buttons reuse the key handler through synthetic Enter and Escape events.
        /// </summary>
        private void btnEnter_Click(object sender, EventArgs e)
        {
            FrmBankchoose146_KeyDown(null, new KeyEventArgs(Keys.Return));
        }
        private void btnEsc_Click(object sender, EventArgs e)
        {
            FrmBankchoose146_KeyDown(null, new KeyEventArgs(Keys.Escape));
        }

        private void txtQRCode_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The text box and both check boxes route KeyDown to the key handler, and
        /// the buttons carry the OK and Cancel dialog results.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.btnEnter = new Button();
            this.btnEsc = new Button();
            this.txtQRCode = new TextBox();
            this.ckbbank02 = new CheckBox();
            this.ckbbank01 = new CheckBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = Color.Blue;
            this.label1.Location = new Point(22, 22);
            this.label1.Name = "label1";
            this.label1.Size = new Size(249, 19);
            this.label1.TabIndex = 2;
            this.label1.Text = "请选择需要使用的银联接口";
            // 
            // btnEnter
            // 
            this.btnEnter.DialogResult = DialogResult.OK;
            this.btnEnter.FlatStyle = FlatStyle.System;
            this.btnEnter.Location = new Point(142, 123);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new Size(108, 32);
            this.btnEnter.TabIndex = 3;
            this.btnEnter.TabStop = false;
            this.btnEnter.Text = "确认(Enter)";
            this.btnEnter.UseVisualStyleBackColor = true;
            this.btnEnter.Click += new EventHandler(this.btnEnter_Click);
            // 
            // btnEsc
            // 
            this.btnEsc.DialogResult = DialogResult.Cancel;
            this.btnEsc.FlatStyle = FlatStyle.System;
            this.btnEsc.Location = new Point(265, 123);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new Size(108, 32);
            this.btnEsc.TabIndex = 4;
            this.btnEsc.TabStop = false;
            this.btnEsc.Text = "取消(Esc)";
            this.btnEsc.UseVisualStyleBackColor = true;
            this.btnEsc.Click += new EventHandler(this.btnEsc_Click);
            // 
            // txtQRCode
            // 
            this.txtQRCode.Location = new Point(28, 96);
            this.txtQRCode.Name = "txtQRCode";
            this.txtQRCode.Size = new Size(345, 21);
            this.txtQRCode.TabIndex = 18;
            this.txtQRCode.KeyDown += new KeyEventHandler(this.FrmBankchoose146_KeyDown);
            this.txtQRCode.KeyPress += new KeyPressEventHandler(this.txtQRCode_KeyPress);
            // 
            // ckbbank02
            // 
            this.ckbbank02.AutoSize = true;
            this.ckbbank02.Location = new Point(289, 55);
            this.ckbbank02.Name = "ckbbank02";
            this.ckbbank02.Size = new Size(84, 16);
            this.ckbbank02.TabIndex = 20;
            this.ckbbank02.TabStop = false;
            this.ckbbank02.Text = "银行卡(F2)";
            this.ckbbank02.UseVisualStyleBackColor = true;
            this.ckbbank02.CheckedChanged += new EventHandler(this.ckbbank02_CheckedChanged);
            this.ckbbank02.KeyDown += new KeyEventHandler(this.FrmBankchoose146_KeyDown);
            // 
            // ckbbank01
            // 
            this.ckbbank01.AutoSize = true;
            this.ckbbank01.Location = new Point(28, 55);
            this.ckbbank01.Name = "ckbbank01";
            this.ckbbank01.Size = new Size(186, 16);
            this.ckbbank01.TabIndex = 19;
            this.ckbbank01.TabStop = false;
            this.ckbbank01.Text = "扫码支付(微信|支付宝等)(F1)";
            this.ckbbank01.UseVisualStyleBackColor = true;
            this.ckbbank01.CheckedChanged += new EventHandler(this.ckbbank01_CheckedChanged);
            this.ckbbank01.KeyDown += new KeyEventHandler(this.FrmBankchoose146_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.Red;
            this.label2.Location = new Point(28, 81);
            this.label2.Name = "label2";
            this.label2.Size = new Size(77, 12);
            this.label2.TabIndex = 21;
            this.label2.Text = "支付二维码：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.Red;
            this.label3.Location = new Point(28, 123);
            this.label3.Name = "label3";
            this.label3.Size = new Size(89, 12);
            this.label3.TabIndex = 21;
            this.label3.Text = "无扫码直接回车";
            // 
            // FrmBankchoose146
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(398, 176);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ckbbank02);
            this.Controls.Add(this.ckbbank01);
            this.Controls.Add(this.txtQRCode);
            this.Controls.Add(this.btnEnter);
            this.Controls.Add(this.btnEsc);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBankchoose146";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "银联接口选择";
            this.Load += new EventHandler(this.FrmBankchoose146_Load);
            this.Shown += new EventHandler(this.FrmBankchoose146_Shown);
            this.KeyDown += new KeyEventHandler(this.FrmBankchoose146_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
