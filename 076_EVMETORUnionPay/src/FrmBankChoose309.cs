/*
 * Scan-to-pay dialog: the user picks WeChat (F1) or Alipay (F2) and enters a QR code, and
 * btnOK_Click checks the code and writes it, with the matching code, subCode and ralvibexType,
 * into public fields before closing with DialogResult.OK. Shown preselects WeChat, the
 * CheckedChanged handlers keep the two boxes exclusive, and the previewed KeyDown maps Enter, F1
 * and F2 onto the same steps.
 */
using System;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public partial class FrmBankChoose309 : Form
    {
        //微信：1006 100608
        //支付宝：1007 100701
        public string code = "1006";
        /// <summary>
        /// WeChat uses 1006/100608 with ralvibexType 02, Alipay 1007/100701 with 03; btnOK_Click sets
        /// all three together.
        /// </summary>
        public string subCode = "100608";
        //支付二维码
        public string qrcode = string.Empty;
        public string ralvibexType = "02";
        public FrmBankChoose309()
        {
            InitializeComponent();
        }

        private void FrmBankChoose309_Shown(object sender, EventArgs e)
        {
            ckbWx.Checked = true;
            textBox1.Focus();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            qrcode = textBox1.Text.Trim();
            // Empty or whitespace-only input returns without setting DialogResult, so the dialog
            // stays open.
            if (string.IsNullOrEmpty(qrcode))
            {
                MessageBox.Show("二维码不能为空！");
                return;
            }
            // Any state other than WeChat checked, including both boxes unchecked, yields the
            // Alipay values.
            code = ckbWx.Checked ? "1006" : "1007";
            subCode = ckbWx.Checked ? "100608" : "100701";
            ralvibexType = ckbWx.Checked ? "02" : "03";
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ckbbank01_CheckedChanged(object sender, EventArgs e)
        {
            // Checking one box unchecks the other, whose handler then clears the text, so
            // switching methods discards an entered code.
            if (ckbWx.Checked)
            {
                ckbZfb.Checked = false;
            }
            else
            {
                textBox1.Text = string.Empty;
            }
        }

        private void ckbbank02_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbZfb.Checked)
            {
                ckbWx.Checked = false;
            }
            else
            {
                textBox1.Text = string.Empty;
            }
        }

        private void FrmBankChoose309_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnOK_Click(null, null);
            }
            if (e.KeyCode == Keys.F1)
            {
                ckbWx.Checked = true;
                textBox1.Focus();
            }
            if(e.KeyCode==Keys.F2)
            {
                ckbZfb.Checked = true;
                textBox1.Focus();
            }
        }

    }
}
