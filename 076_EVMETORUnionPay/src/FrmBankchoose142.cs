/*
 * Collects one of seven payment routes into the public fields bankNo, QrCode and Prefer, along
 * with a scanned QR code and a coupon code where the route needs them. Load checks the first
 * option. Each CheckedChanged handler unchecks the other six and calls SetScanCode to enable the
 * QR box, the coupon box or both, and to move focus. One KeyDown handler, wired to the form and to
 * every checkbox and text box, validates and closes on Enter, selects on F1 to F6, selects and
 * closes on F7, and clears everything and closes on Escape.
 */
using System;
using System.Windows.Forms;
using System.Data;


namespace EVMETOR.UnionPay
{
    public partial class FrmBankchoose142 : System.Windows.Forms.Form
    {

        public FrmBankchoose142()
        {
            InitializeComponent();
            ControlBox = false;
        }
        /// <summary>
        /// Result fields: the route label, the trimmed QR digits and the trimmed coupon code.
        /// Escape, or unchecking the current option, empties all three.
        /// </summary>
        public string bankNo = "";
        public string QrCode = "";
        public string Prefer = "";
        private void FrmBankchoose130_Load(object sender, EventArgs e)
        {
            // Checking the first box fires its CheckedChanged handler, which unchecks the rest.
            // SetScanCode then enables only the QR box and focuses it.
            ckbbank01.Checked = true;
            SetScanCode(true, false);
        }
        private void FrmBankchoose142_Shown(object sender, EventArgs e)
        {
            // Focus() has no effect before the form is visible, so the QR box is focused here
            // rather than in Load.
            txtQRCode.Focus();
            txtQRCode.Select();
        }

        /// <summary>
        /// At most one box is checked at a time, so on Enter only one branch below applies. That
        /// branch sets bankNo first, then trims and checks its required inputs. If an input is
        /// empty, it shows a prompt, focuses that box and returns; otherwise it calls Close.
        /// </summary>
        private void FrmBankSelect_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter)
            {
                if (ckbbank01.Checked) // POS机微信支付宝
                {
                    bankNo = "聚合支付";
                    QrCode = txtQRCode.Text.Trim();
                    if (string.IsNullOrEmpty(QrCode))
                    {
                        MessageBox.Show("请扫聚合支付的二维码!", "银联接口");
                        txtQRCode.Focus();
                        txtQRCode.Select();
                        return;
                    }
                    Close();
                }

                if (ckbbank02.Checked) //// POS机银联钱包
                {
                    bankNo = "银联钱包";
                    QrCode = txtQRCode.Text.Trim();
                    Prefer = txtPrefer.Text.Trim();
                    // The coupon is checked before the QR code, so when both are empty the prompt
                    // and the focus go to the coupon box first. For example, a coupon of 123 with
                    // an empty QR box leaves bankNo set to this route, shows the QR prompt and
                    // keeps the form open.
                    if (string.IsNullOrEmpty(Prefer))
                    {
                        MessageBox.Show("请扫优惠券!", "银联接口");
                        txtPrefer.Focus();
                        txtPrefer.Select();
                        return;
                    }
                    if (string.IsNullOrEmpty(QrCode))
                    {
                        MessageBox.Show("请扫银联钱包的二维码!", "银联接口");
                        txtQRCode.Focus();
                        txtQRCode.Select();
                        return;
                    }
                    Close();
                }

                if (ckbbank03.Checked) ////惠兜圈微信支付宝
                {
                    bankNo = "微信支付宝";
                    QrCode = txtQRCode.Text.Trim();
                    if (string.IsNullOrEmpty(QrCode))
                    {
                        MessageBox.Show("请扫微信或者支付宝的二维码!", "银联接口");
                        txtQRCode.Focus();
                        txtQRCode.Select();
                        return;
                    }
                    Close();
                }

                if (ckbbank04.Checked) //// 惠兜圈优惠立减微信/支付宝
                {
                    bankNo = "立减微信支付宝";
                    QrCode = txtQRCode.Text.Trim();
                    Prefer = txtPrefer.Text.Trim();
                    if (string.IsNullOrEmpty(Prefer))
                    {
                        MessageBox.Show("请扫优惠券!", "银联接口");
                        txtPrefer.Focus();
                        txtPrefer.Select();
                        return;
                    }
                    if (string.IsNullOrEmpty(QrCode))
                    {
                        MessageBox.Show("请扫微信或者支付宝的二维码!", "银联接口");
                        txtQRCode.Focus();
                        txtQRCode.Select();
                        return;
                    }
                    Close();
                }

                // These discounted card routes read only the coupon box, which matches
                // SetScanCode(false, true) disabling the QR box for them.
                if (ckbbank05.Checked) //惠兜圈优惠立减银行卡
                {
                    bankNo = "立减银行卡刷卡或插卡";
                    Prefer = txtPrefer.Text.Trim();
                    if (string.IsNullOrEmpty(Prefer))
                    {
                        MessageBox.Show("请扫优惠券!", "银联接口");
                        txtPrefer.Focus();
                        txtPrefer.Select();
                        return;
                    }
                    Close();
                }
                if (ckbbank06.Checked) //惠兜圈优惠立减银行卡
                {
                    bankNo = "立减银行卡挥卡";
                    Prefer = txtPrefer.Text.Trim();
                    if (string.IsNullOrEmpty(Prefer))
                    {
                        MessageBox.Show("请扫优惠券!", "银联接口");
                        txtPrefer.Focus();
                        txtPrefer.Select();
                        return;
                    }
                    Close();
                }
                if (ckbbank07.Checked) // 惠兜银行卡
                {
                    // The plain card route needs no input, so it closes at once.
                    bankNo = "银行卡";
                    Close();
                }
                // bankNo is empty here only when no box is checked, because every branch above
                // assigns it first.
                if (String.IsNullOrEmpty(bankNo))
                {
                    MessageBox.Show("请选择交易方式！", "银联接口");
                    return;
                }
            }
            if (e.KeyCode == Keys.F1)
            {
                // F1 to F6 only switch the option and leave the form open so the codes can be
                // scanned. Setting Checked fires the handlers, and each box that gets unchecked
                // calls SetStringEmpty. bankNo is assigned after that, so it survives. If the box
                // was already checked, no event fires and the assignment rewrites the same label.
                ckbbank01.Checked = true;  //POS机微信支付宝
                bankNo = "聚合支付";
            }
            if (e.KeyCode == Keys.F2)
            {
                ckbbank02.Checked = true;  //POS机银联钱包
                bankNo = "银联钱包";
            }
            if (e.KeyCode == Keys.F3)
            {
                ckbbank03.Checked = true;  ////惠兜圈微信支付宝
                bankNo = "微信支付宝";
            }
            if (e.KeyCode == Keys.F4)
            {
                ckbbank04.Checked = true;  //惠兜圈优惠立减微信/支付宝
                bankNo = "立减微信支付宝";
            }
            if (e.KeyCode == Keys.F5)
            {
                ckbbank05.Checked = true;  //惠兜圈优惠立减银行卡
                bankNo = "立减银行卡刷卡或插卡";
            }
            if (e.KeyCode == Keys.F6)
            {
                ckbbank06.Checked = true;  //惠兜圈优惠立减银行卡
                bankNo = "立减银行卡挥卡";
            }
            if (e.KeyCode == Keys.F7)
            {
                ckbbank07.Checked = true;  //惠兜银行卡
                bankNo = "银行卡";
                Close();
            }

            if (e.KeyCode == Keys.Escape)
            {
                // Clearing all three fields before closing marks the dialog as cancelled.
                SetStringEmpty();
                Close();
            }
        }
        private void btnEnter_Click(object sender, EventArgs e)
        {
            // Runs the Enter path with a synthetic Return and a null sender, so the button and the
            // key validate the same way.
            FrmBankSelect_KeyDown(null, new KeyEventArgs(Keys.Return));
        }
        private void btnEsc_Click(object sender, EventArgs e)
        {
            FrmBankSelect_KeyDown(null, new KeyEventArgs(Keys.Escape));
        }

        /// <summary>
        /// Checking this box unchecks the other six. Each of those that was checked fires its own
        /// handler, whose else branch clears the result fields.
        /// </summary>
        private void ckbbank01_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbbank01.Checked)
            {
                ckbbank02.Checked = false;
                ckbbank03.Checked = false;
                ckbbank04.Checked = false;
                ckbbank05.Checked = false;
                ckbbank06.Checked = false;
                ckbbank07.Checked = false;
                // QR box on and coupon box off, since this route needs only the scanned code.
                SetScanCode(true, false);
            }
            else
            {
                // Unchecking by a click, or because another box took over, empties bankNo, QrCode
                // and Prefer.
                SetStringEmpty();
            }
        }
        private void ckbbank02_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbbank02.Checked)
            {
                ckbbank01.Checked = false;
                ckbbank03.Checked = false;
                ckbbank04.Checked = false;
                ckbbank05.Checked = false;
                ckbbank06.Checked = false;
                ckbbank07.Checked = false;
                // Both boxes are on, and SetScanCode focuses the coupon box first, matching the
                // order of the Enter checks.
                SetScanCode(true, true);
            }
            else
            {
                SetStringEmpty();
            }
        }
        private void ckbbank03_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbbank03.Checked)
            {
                ckbbank01.Checked = false;
                ckbbank02.Checked = false;
                ckbbank04.Checked = false;
                ckbbank05.Checked = false;
                ckbbank06.Checked = false;
                ckbbank07.Checked = false;
                SetScanCode(true, false);
            }
            else
            {
                SetStringEmpty();
            }
        }
        private void ckbbank04_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbbank04.Checked)
            {
                ckbbank02.Checked = false;
                ckbbank03.Checked = false;
                ckbbank01.Checked = false;
                ckbbank05.Checked = false;
                ckbbank06.Checked = false;
                ckbbank07.Checked = false;
                SetScanCode(true, true);
            }
            else
            {
                SetStringEmpty();
            }
        }
        private void ckbbank05_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbbank05.Checked)
            {
                ckbbank02.Checked = false;
                ckbbank03.Checked = false;
                ckbbank04.Checked = false;
                ckbbank01.Checked = false;
                ckbbank06.Checked = false;
                ckbbank07.Checked = false;
                SetScanCode(false, true);
            }
            else
            {
                SetStringEmpty();
            }
        }
        private void ckbbank06_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbbank06.Checked)
            {
                ckbbank02.Checked = false;
                ckbbank03.Checked = false;
                ckbbank04.Checked = false;
                ckbbank05.Checked = false;
                ckbbank01.Checked = false;
                ckbbank07.Checked = false;
                SetScanCode(false, true);
            }
            else
            {
                SetStringEmpty();
            }
        }
        private void ckbbank07_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbbank07.Checked)
            {
                ckbbank02.Checked = false;
                ckbbank03.Checked = false;
                ckbbank04.Checked = false;
                ckbbank05.Checked = false;
                ckbbank06.Checked = false;
                ckbbank01.Checked = false;
                // This route needs no input, so both boxes are disabled.
                SetScanCode(false, false);
            }
            else
            {
                SetStringEmpty();
            }
        }
        private void txtQRCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace get through; marking any other character handled drops it
            // from the QR box.
            if (e.KeyChar != '\b')//允许输入退格键
            {
                if (!Char.IsDigit(e.KeyChar))
                {
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Enables the QR label and box as a pair, and the coupon label and box as a pair. It then
        /// focuses the coupon box when that box is enabled, and the QR box otherwise. For example,
        /// (false, true) for the F5 and F6 routes disables QR input and puts the cursor in the
        /// coupon box.
        /// </summary>
        private void SetScanCode(bool isQrEnable, bool isPFEnable)
        {
            lblQR.Enabled = isQrEnable;
            txtQRCode.Enabled = isQrEnable;
            label2.Enabled = isPFEnable;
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
        private void SetStringEmpty()
        {
            // Runs on Escape and whenever a box is unchecked, so a switched or cancelled choice
            // leaves no stale codes.
            bankNo = string.Empty;
            QrCode = string.Empty;
            Prefer = string.Empty;
        }
    }
}
