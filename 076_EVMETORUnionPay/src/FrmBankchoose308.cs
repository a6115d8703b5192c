/*
 * Picks between two payment routes and leaves the choice in the public fields: the F1 box gives
 * bankNo "72" plus a digits-only QR code, and the F2 box gives bankNo "01". The constructor flag
 * decides whether a QR code is required; when it is false, Load hides the QR label and box.
 * FrmBankchoose308_KeyDown holds the decision logic, and the two buttons replay Enter or Escape
 * into it. The CheckedChanged handlers keep the boxes exclusive and clear both fields when a box
 * is unchecked.
 */
using System;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public partial class FrmBankchoose308 : Form
    {
        //交易银行选择
        public string bankNo = string.Empty;
        
        //聚合支付二维码
        public string QrCode = string.Empty;

        bool isPay = true;
        public FrmBankchoose308(bool _isPay)
        {
            InitializeComponent();
            isPay = _isPay;
        }

        private void FrmBankchoose308_Load(object sender, EventArgs e)
        {
            // Without the control box there is no title-bar close, so the form is left through the
            // keys or buttons that set bankNo.
            ControlBox = false;
            if (!isPay)
            {
                label2.Visible = false;
                txtQRCode.Visible = false;
            }
        }

        private void FrmBankchoose308_Shown(object sender, EventArgs e)
        {
            // Checking the first box runs its CheckedChanged, which unchecks the others; focus
            // then goes to the QR box so typed or scanned digits land there.
            ckbbank01.Checked = true;
            txtQRCode.Focus();
            txtQRCode.Select();
        }

        /// <summary>
        /// The form does not set KeyPreview, so this handler is also attached to the QR box and the
        /// first two check boxes to catch keys while they have focus.
        /// </summary>
        private void FrmBankchoose308_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                if (!ckbbank01.Checked && !ckbbank02.Checked)
                {
                    MessageBox.Show("请选择交易方式！");
                    return;
                }

                if (ckbbank01.Checked)
                {
                    bankNo = "72";
                    QrCode = txtQRCode.Text.Trim();
                    // An empty code is rejected only in pay mode; focus goes back to the box and
                    // the form stays open. With isPay false, QrCode may stay empty.
                    if (isPay && string.IsNullOrEmpty(QrCode))
                    {
                        MessageBox.Show("请扫聚合支付二维码!", "银联接口");
                        txtQRCode.Focus();
                        txtQRCode.Select();
                        return;
                    }
                    this.Close();
                }
                if (ckbbank02.Checked)
                {
                    bankNo = "01";
                    this.Close();
                }
                if (string.IsNullOrEmpty(bankNo))
                {
                    MessageBox.Show("请选择交易方式！", "银联接口");
                    return;
                }
            }
            //72 银联聚合支付二维码
            if (e.KeyCode == Keys.F1)
            {
                // bankNo is set after Checked changes because checking one box unchecks the other,
                // whose handler blanks bankNo; swapping the two lines would leave it empty.
                ckbbank01.Checked = true;
                bankNo = "72";
            }
            if (e.KeyCode == Keys.F2)
            {
                ckbbank02.Checked = true;
                bankNo = "01";
                // F2 closes at once because this route reads no QR code.
                this.Close();
            }
            if (e.KeyCode == Keys.Escape)
            {
                // An empty bankNo is what the dialog leaves behind on cancel.
                bankNo = string.Empty;
                this.Close();
            }
        }

        private void ckbbank01_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbbank01.Checked)
            {
                ckbbank02.Checked = false;
                ckbbank03.Checked = false;
                ckbbank04.Checked = false;
                ckbbank05.Checked = false;
            }
            else
            {
                // Unchecking clears both outputs, so an old choice or code from the other box does
                // not carry over after a switch.
                bankNo = string.Empty;
                QrCode = string.Empty;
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
            }
            else
            {
                bankNo = string.Empty;
                QrCode = string.Empty;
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
            }
            else
            {
                bankNo = string.Empty;
                QrCode = string.Empty;
            }
        }

        private void ckbbank04_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbbank04.Checked)
            {
                ckbbank01.Checked = false;
                ckbbank03.Checked = false;
                ckbbank02.Checked = false;
                ckbbank05.Checked = false;
            }
            else
            {
                bankNo = string.Empty;
                QrCode = string.Empty;
            }
        }

        private void ckbbank05_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbbank05.Checked)
            {
                ckbbank01.Checked = false;
                ckbbank03.Checked = false;
                ckbbank04.Checked = false;
                ckbbank02.Checked = false;
            }
            else
            {
                bankNo = string.Empty;
                QrCode = string.Empty;
            }
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            if (!ckbbank01.Checked && !ckbbank02.Checked 
                && !ckbbank03.Checked && !ckbbank04.Checked && !ckbbank05.Checked)
            {
                MessageBox.Show("请选择交易方式！");
                return;
            }
            // The click adds only the five-box check, then reuses the Enter path so both share the
            // same validation.
            FrmBankchoose308_KeyDown(null, new KeyEventArgs(Keys.Enter));
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            FrmBankchoose308_KeyDown(null, new KeyEventArgs(Keys.Escape));
        }

        /// <summary>
        /// 限制输入整数
        /// </summary>
        private void txtQRCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Char code 8 is backspace, kept so input can be erased; letters, spaces or signs are
            // dropped by setting Handled.
            if (((int)e.KeyChar != 8) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
    }
}
