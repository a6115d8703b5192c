/*
 * Shows a choice between scan payment and bank card, and stores the chosen label in bankNo. Load
 * pre-checks the scan option, and the two CheckedChanged handlers keep at most one box checked.
 * Enter, F1, F2 or the confirm button close the form with bankNo set; Esc or the cancel button
 * close it with bankNo empty.
 */
using System;
using System.Windows.Forms;


namespace EVMETOR.UnionPay
{
    public partial class FrmBankchoose141 : System.Windows.Forms.Form
    {

        public FrmBankchoose141()
        {
            InitializeComponent();
            // Without the title-bar buttons, the form is left through the key and button handlers.
            ControlBox = false;
        }
        /// <summary>
        /// Holds one of the two option labels, or is empty after Esc or after the checked option is
        /// unchecked.
        /// </summary>
        public string bankNo = string.Empty;

        private void FrmBankchoose141_Load(object sender, EventArgs e)
        {
            ControlBox = false;
            ckbbank01.Checked = true;
        }
        private void FrmBankchoose141_Shown(object sender, EventArgs e)
        {
        }

        private void FrmBankSelect_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter)
            {
                if (ckbbank01.Checked) // 扫码支付
                {
                    bankNo = "扫码支付";
                    Close();
                }

                if (ckbbank02.Checked) // 银行卡
                {
                    bankNo = "银行卡";
                    Close();
                }
                // bankNo is still empty here only when neither box is checked, because each branch
                // above assigns it. The prompt shows and the form stays open.
                if (String.IsNullOrEmpty(bankNo))
                {
                    MessageBox.Show("请选择交易方式！", "银联接口");
                    return;
                }
            }
            if (e.KeyCode == Keys.F1)
            {
                bankNo = "扫码支付";
                Close();
            }
            if (e.KeyCode == Keys.F2)
            {
                bankNo = "银行卡";
                Close();
            }
            if (e.KeyCode == Keys.Escape)
            {
                bankNo = string.Empty;
                Close();
            }
        }
        private void ckbbank01_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbbank01.Checked)
            {
                ckbbank02.Checked = false;
            }
            else
            {
                // Unchecking the current option clears the result, so Enter with no box checked
                // shows the prompt instead of closing.
                bankNo = string.Empty;
            }
        }
        private void ckbbank02_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbbank02.Checked)
            {
                ckbbank01.Checked = false;
            }
            else
            {
                bankNo = string.Empty;
            }
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            // Sends the click through the key handler as a synthetic Return, so clicking and
            // pressing Enter follow one path.
            FrmBankSelect_KeyDown(null, new KeyEventArgs(Keys.Return));
        }
        private void btnEsc_Click(object sender, EventArgs e)
        {
            FrmBankSelect_KeyDown(null, new KeyEventArgs(Keys.Escape));
        }

        private void txtQRCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\b')//允许输入退格键
            {
                if (!Char.IsDigit(e.KeyChar))
                {
                    e.Handled = true;
                }
            }
        }
    }
}
