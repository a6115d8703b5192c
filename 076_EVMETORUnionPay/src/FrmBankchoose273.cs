/*
 * Lets the cashier pick one of six payment modes through mutually exclusive check boxes and
 * function keys, then collects a scanned QR code, a coupon code or an instalment count as the mode
 * needs. Each CheckedChanged handler unchecks the other five boxes and calls SetScanCode so that
 * only the inputs that mode uses are enabled. Unchecking a box clears the three public result
 * fields. The shared KeyDown handler checks the inputs on Enter, writes bankNo, QrCode and Prefer,
 * and closes the form. Escape clears all three first, so empty strings after closing mean nothing
 * was chosen.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public partial class FrmBankchoose273 : Form
    {
        /// <summary>
        /// These are the results read from the form after it closes. All three are reset to empty
        /// when the active box is unchecked or Escape is pressed.
        /// </summary>
        public string bankNo = "";
        public string QrCode = "";
        public string Prefer = "";

        public FrmBankchoose273()
        {
            InitializeComponent();

            // With the title-bar buttons hidden, the form is closed through the key handler or the
            // cancel button.
            ControlBox = false;
        }

        /// <summary>
        /// 页面初始化
        /// </summary>
        private void FrmBankchoose273_Load(object sender, EventArgs e)
        {
            // Checking this box fires ckbbank01_CheckedChanged, so aggregated payment with only
            // the QR box enabled is the starting mode.
            this.ckbbank01.Checked = true;
            this.SetScanCode(true, false);
        }

        /// <summary>
        /// 窗体显示后
        /// </summary>
        private void FrmBankchoose273_Shown(object sender, EventArgs e)
        {
            // Focus set during Load happens before the form is visible, so the QR box is focused
            // again once it is on screen.
            this.txtQRCode.Focus();
            this.txtQRCode.Select();
        }

        /// <summary>
        /// 热键处理
        /// </summary>
        private void FrmBankchoose273_KeyDown(object sender, KeyEventArgs e)
        {
            #region[0]-KeyEnter

            // This handler is wired to the form and to both text boxes, so Enter pressed in either
            // box lands here. Only one box can be checked, so at most one block below matches.
            // Close does not end this method, which is why each invalid case returns instead.
            if (e.KeyCode == Keys.Return)
            {
                if (this.ckbbank01.Checked == true)
                {
                    this.bankNo = "聚合支付";
                    this.QrCode = this.txtQRCode.Text.Trim();
                    // An empty QR code switches the result to the plain bank card mode and still
                    // closes. The second Close below is reached either way.
                    if (string.IsNullOrEmpty(this.QrCode))
                    {
                        this.bankNo = "银行卡";
                        this.Close();
                    }
                    this.Close();
                }

                if (this.ckbbank02.Checked == true)
                {
                    this.bankNo = "立减聚合支付";
                    this.QrCode = this.txtQRCode.Text.Trim();
                    this.Prefer = this.txtPrefer.Text.Trim();

                    // The coupon is checked before the QR code. A missing coupon shows a message,
                    // while a missing QR code only moves focus back to its box.
                    if (string.IsNullOrEmpty(this.Prefer))
                    {
                        MessageBox.Show("请扫优惠券!", "银联接口");
                        this.txtPrefer.Focus();
                        this.txtPrefer.Select();
                        return;
                    }

                    if (string.IsNullOrEmpty(this.QrCode))
                    {
                        this.txtQRCode.Focus();
                        this.txtQRCode.Select();
                        return;
                    }

                    this.Close();
                }

                if (this.ckbbank03.Checked == true)
                {
                    this.bankNo = "立减银行卡挥卡";
                    this.QrCode = this.txtQRCode.Text.Trim();
                    this.Prefer = this.txtPrefer.Text.Trim();

                    if (string.IsNullOrEmpty(this.Prefer))
                    {
                        MessageBox.Show("请扫优惠券!", "银联接口");
                        this.txtPrefer.Focus();
                        this.txtPrefer.Select();
                        return;
                    }

                    this.Close();
                }

                if (this.ckbbank04.Checked == true)
                {
                    this.bankNo = "立减银行卡";
                    this.Prefer = this.txtPrefer.Text.Trim();

                    if (string.IsNullOrEmpty(this.Prefer))
                    {
                        MessageBox.Show("请扫优惠券!", "银联接口");
                        this.txtPrefer.Focus();
                        this.txtPrefer.Select();
                        return;
                    }

                    this.Close();
                }

                // Plain bank card needs no input and closes at once.
                if (this.ckbbank05.Checked == true)
                {
                    this.bankNo = "银行卡";
                    this.Close();
                }

                if (this.ckbbank06.Checked == true)
                {
                    this.bankNo = "分期付款";
                    this.Prefer = this.txtPrefer.Text.Trim();

                    if (string.IsNullOrEmpty(this.Prefer))
                    {
                        MessageBox.Show("请输入分期期数!", "银联接口");
                        this.txtPrefer.Focus();
                        this.txtPrefer.Select();
                        return;
                    }

                    int tempInt = 0;
                    // TryParse runs on the trimmed text and rejects input such as "1.5". The
                    // parsed value is written back, so "012" is returned as "12".
                    if (!int.TryParse(this.Prefer, out tempInt))
                    {
                        MessageBox.Show("分期期数是整数,请按规范输入!", "银联接口");
                        this.txtPrefer.Focus();
                        this.txtPrefer.Select();
                        return;
                    }
                    this.Prefer = tempInt.ToString();
                    this.Close();
                }

                // bankNo is still empty here only when no box is checked, for example after the
                // active box was clicked off and SetStringEmpty cleared it.
                if (string.IsNullOrEmpty(this.bankNo))
                {
                    MessageBox.Show("请选择交易方式！", "银联接口");
                    return;
                }
            }
            #endregion

            #region[F-Ckbbank]

            // Checking a box starts the CheckedChanged cascade, which can clear bankNo through
            // SetStringEmpty, so bankNo is assigned after Checked. Only F5 closes immediately; the
            // other modes still need Enter to check their inputs.
            if (e.KeyCode == Keys.F1)
            {
                this.ckbbank01.Checked = true;
                this.bankNo = "聚合支付";
            }
            if (e.KeyCode == Keys.F2)
            {
                this.ckbbank02.Checked = true;
                this.bankNo = "立减聚合支付";
            }
            if (e.KeyCode == Keys.F3)
            {
                this.ckbbank03.Checked = true;
                bankNo = "立减银行卡挥卡";
            }
            if (e.KeyCode == Keys.F4)
            {
                this.ckbbank04.Checked = true;
                this.bankNo = "立减银行卡";
            }
            if (e.KeyCode == Keys.F5)
            {
                this.ckbbank05.Checked = true;
                this.bankNo = "银行卡";
                this.Close();
            }
            if (e.KeyCode == Keys.F6)
            {
                this.ckbbank06.Checked = true;
                this.bankNo = "分期付款";
            }
            #endregion

            #region[Esc]
            // Clearing before closing leaves all three results empty.
            if (e.KeyCode == Keys.Escape)
            {
                this.SetStringEmpty();
                this.Close();
            }
            #endregion
        }

        /// <summary>
        /// 按钮取消
        /// </summary>
        private void btnEsc_Click(object sender, EventArgs e)
        {
            // This reuses the Escape path, so cancelling by button also clears the results. The
            // handler never reads the null sender.
            this.FrmBankchoose273_KeyDown(null, new KeyEventArgs(Keys.Escape));
        }

        /// <summary>
        /// 聚合支付(F1)
        /// </summary>
        private void ckbbank01_CheckedChanged(object sender, EventArgs e)
        {
            // Setting the other boxes to false fires a handler only for a box that was checked,
            // and that handler calls SetStringEmpty. This keeps the six boxes acting as one radio
            // group.
            if (this.ckbbank01.Checked == true)
            {
                this.ckbbank02.Checked = false;
                this.ckbbank03.Checked = false;
                this.ckbbank04.Checked = false;
                this.ckbbank06.Checked = false;
                this.ckbbank05.Checked = false;
                this.SetScanCode(true, false);
            }
            else
            {
                // Clicking off the active box leaves no mode selected and clears the results.
                // Enter then reports that no trade type was chosen.
                this.SetStringEmpty();
            }
        }

        /// <summary>
        /// 立减聚合支付(F2)
        /// </summary>
        private void ckbbank02_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbbank02.Checked == true)
            {
                this.ckbbank01.Checked = false;
                this.ckbbank03.Checked = false;
                this.ckbbank04.Checked = false;
                this.ckbbank06.Checked = false;
                this.ckbbank05.Checked = false;
                // Coupon-discounted aggregated payment needs both the QR code and the coupon, so
                // both inputs are enabled and focus goes to the coupon box.
                this.SetScanCode(true, true);
            }
            else
            {
                this.SetStringEmpty();
            }
        }

        /// <summary>
        /// 立减银行卡挥卡(F3)
        /// </summary>
        private void ckbbank03_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbbank03.Checked == true)
            {
                this.ckbbank01.Checked = false;
                this.ckbbank02.Checked = false;
                this.ckbbank04.Checked = false;
                this.ckbbank06.Checked = false;
                this.ckbbank05.Checked = false;
                // Card modes 03 and 04 use the coupon box only.
                this.SetScanCode(false, true);
            }
            else
            {
                this.SetStringEmpty();
            }
        }

        /// <summary>
        /// 立减银行卡(F4)
        /// </summary>
        private void ckbbank04_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbbank04.Checked == true)
            {
                this.ckbbank02.Checked = false;
                this.ckbbank03.Checked = false;
                this.ckbbank01.Checked = false;
                this.ckbbank06.Checked = false;
                this.ckbbank05.Checked = false;
                this.SetScanCode(false, true);
            }
            else
            {
                this.SetStringEmpty();
            }
        }

        /// <summary>
        /// 普通银行卡(F5)
        /// </summary>
        private void ckbbank05_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbbank05.Checked == true)
            {
                this.ckbbank02.Checked = false;
                this.ckbbank03.Checked = false;
                this.ckbbank04.Checked = false;
                this.ckbbank01.Checked = false;
                this.ckbbank06.Checked = false;
                // Plain card and instalment modes (05 and 06) disable both inputs here. Mode 06
                // then re-enables the second box for the instalment count.
                this.SetScanCode(false, false);
            }
            else
            {
                this.SetStringEmpty();
            }
        }

        /// <summary>
        /// 分期付款
        /// </summary>
        private void ckbbank06_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbbank06.Checked == true)
            {
                this.ckbbank02.Checked = false;
                this.ckbbank03.Checked = false;
                this.ckbbank05.Checked = false;
                this.ckbbank04.Checked = false;
                this.ckbbank01.Checked = false;
                this.SetScanCode(false, false);
                // The coupon box is reused for the instalment count, relabelled and narrowed.
                // SetScanCode restores the label and the 426 width when another mode is chosen.
                this.label2.Text = "分期数(数字)：";
                this.label2.Enabled = true;
                this.txtPrefer.Width = 200;
                this.txtPrefer.Enabled = true;
                this.txtPrefer.Focus();
                this.lblQR.Enabled = false;
                this.txtQRCode.Enabled = false;
            }
            else
            {
                this.SetStringEmpty();
            }
        }

        /// <summary>
        /// 输入值类型检测
        /// </summary>
        private void txtQRCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace (char 8) reach the QR box; every other typed character is
            // swallowed.
            if (e.KeyChar != 8 && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 是否扫描
        /// </summary>
        private void SetScanCode(bool isQrEnable, bool isPFEnable)
        {
            // isQrEnable drives the QR label and box, and isPFEnable drives the coupon label and
            // box. Focus goes to the coupon box when it is enabled, otherwise to the QR box.
            this.lblQR.Enabled = isQrEnable;
            this.txtQRCode.Enabled = isQrEnable;

            // This resets any instalment layout left by ckbbank06.
            this.label2.Text = "优惠券：";
            this.label2.Enabled = isPFEnable;
            this.txtPrefer.Width = 426;
            this.txtPrefer.Enabled = isPFEnable;

            if (isPFEnable == true)
            {
                this.txtPrefer.Focus();
                this.txtPrefer.Select();
            }
            else
            {
                this.txtQRCode.Focus();
                this.txtQRCode.Select();
            }
        }

        /// <summary>
        /// 参数返回为空
        /// </summary>
        private void SetStringEmpty()
        {
            this.bankNo = string.Empty;
            this.QrCode = string.Empty;
            this.Prefer = string.Empty;
        }
    }
}
