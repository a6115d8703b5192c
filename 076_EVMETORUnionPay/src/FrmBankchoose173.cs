/*
 * Lets the operator pick one of four payment methods by checkbox or F1–F4 and leaves the choice in
 * bankNo as a Chinese label. The four CheckedChanged handlers keep at most one box checked and
 * clear bankNo and QrCode whenever a box is unchecked, so each selection path sets bankNo only
 * after setting Checked. Key presses on the form and the checkboxes go to the one KeyDown handler,
 * and both buttons replay Enter or Escape through it: Enter closes with the checked box's label,
 * and Escape closes with bankNo empty.
 */
using System;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public partial class FrmBankchoose173 : System.Windows.Forms.Form
    {

        /// <summary>
        /// 支付方式
        /// </summary>
        public string bankNo = string.Empty;
        /// <summary>
        /// 聚合支付二维码
        /// </summary>
        public string QrCode = string.Empty;

        public FrmBankchoose173()
        {
            this.InitializeComponent();
        }

        private void FrmBankchoose173_Load(object sender, EventArgs e)
        {
            this.ControlBox = false;
            // Preselects the first option so Enter alone confirms it; bankNo stays empty until
            // Enter or F1 fills it.
            ckbbank01.Checked = true;
        }

        private void FrmBankchoose173_Shown(object sender, EventArgs e)
        {

        }


        private void FrmBankchoose173_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Return)
            {
                // The CheckedChanged handlers allow only one checked box, so at most one of these
                // four branches assigns bankNo.
                if (ckbbank01.Checked)
                {
                    bankNo = "微信";
                    this.Close();
                }
                if (ckbbank02.Checked)
                {
                    bankNo = "支付宝";
                    this.Close();
                }
                if (ckbbank03.Checked)
                {
                    bankNo = "云闪付";
                    this.Close();
                }
                if (ckbbank04.Checked)
                {
                    bankNo = "银行卡";
                    this.Close();
                }
                // When no checked box supplied a label, the operator is prompted to choose.
                if (string.IsNullOrEmpty(bankNo))
                {
                    MessageBox.Show("请选择交易方式！", "银联接口");
                    return;
                }
            }
            if (e.KeyCode == Keys.F1)
            {
                // Checking the box comes first because its CheckedChanged unchecks the previous
                // box, whose handler clears bankNo. For example, with box 01 checked, F2 checks
                // 02, 01 is unchecked and bankNo becomes empty, and only then is bankNo set to
                // 支付宝.
                ckbbank01.Checked = true;
                bankNo = "微信";

            }
            if (e.KeyCode == Keys.F2)
            {
                ckbbank02.Checked = true;
                bankNo = "支付宝";
            }
            if (e.KeyCode == Keys.F3)
            {
                ckbbank03.Checked = true;
                bankNo = "云闪付";
            }
            if (e.KeyCode == Keys.F4)
            {
                ckbbank04.Checked = true;
                bankNo = "银行卡";
                // F4 confirms at once, while F1–F3 only select and wait for Enter.
                this.Close();
            }
            if (e.KeyCode == Keys.Escape)
            {
                // Clearing bankNo closes the form with no payment method chosen.
                bankNo = string.Empty;
                this.Close();
            }
        }

        /// <summary>
        /// Checking this box unchecks the others, which fires their handlers in turn. Unchecking it
        /// clears both outputs, so a deselected choice does not linger.
        /// </summary>
        private void ckbbank01_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbbank01.Checked)
            {
                ckbbank02.Checked = false;
                ckbbank03.Checked = false;
                ckbbank04.Checked = false;
            }
            else
            {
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
                ckbbank02.Checked = false;
                ckbbank01.Checked = false;
                ckbbank04.Checked = false;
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
            }
            else
            {
                bankNo = string.Empty;
                QrCode = string.Empty;
            }
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            // The sender is null because the handler reads only the key code, so the button acts
            // exactly like pressing Enter.
            FrmBankchoose173_KeyDown(null, new KeyEventArgs(Keys.Return));
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            FrmBankchoose173_KeyDown(null, new KeyEventArgs(Keys.Escape));
        }

        private void txtQRCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(e.KeyChar == 8 || Char.IsDigit(e.KeyChar)))
                e.Handled = true;
        }
    }
}
