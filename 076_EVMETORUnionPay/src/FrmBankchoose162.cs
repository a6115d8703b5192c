/*
 * Lets the operator pick one of four payment modes with check boxes or F1–F4, then on Enter writes
 * the choice into bankNo and closes the form. The four CheckedChanged handlers keep at most one
 * box checked and return focus to the pay-code box, where a scanned code is typed. Because
 * KeyPreview is set, KeyDown sees Enter and the function keys even while that box has focus. An
 * empty code forces plain payment; otherwise the checked mode's label and the code are joined with
 * a slash.
 */
using System;
using System.Windows.Forms;
namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 网关银行选择
    /// </summary>
    public partial class FrmBankchoose162 : Form
    {
        /// <summary>
        /// Result read after the form closes: "普通支付01" for plain payment, otherwise a mode label, a
        /// slash and the scanned code. It stays empty unless Enter completes, for example when
        /// Escape closes the form.
        /// </summary>
        public string bankNo = string.Empty;

        public FrmBankchoose162()
        {
            InitializeComponent();
        }

        private void ckbbank01_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking the other boxes fires their handlers too, but those act only when their
            // own box becomes checked, so the handlers do not loop.
            if (this.ckbbank01.Checked == true)
            {
                this.ckbbank02.Checked = false;
                this.ckbbank03.Checked = false;
                this.ckbbank04.Checked = false;
                this.txtPayCode.Focus();

            }
        }

        private void ckbbank02_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbbank02.Checked == true)
            {
                this.ckbbank01.Checked = false;
                this.ckbbank03.Checked = false;
                this.ckbbank04.Checked = false;
                this.txtPayCode.Focus();
            }
        }

        private void ckbbank03_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbbank03.Checked == true)
            {
                this.ckbbank01.Checked = false;
                this.ckbbank02.Checked = false;
                this.ckbbank04.Checked = false;
                this.txtPayCode.Focus();
            }
        }

        private void FrmBankchoose162_KeyDown(object sender, KeyEventArgs e)
        {       
            if (e.KeyCode == Keys.Return)
            {
                // Checking box 01 here also clears the other three through its handler, so an
                // empty code always ends as plain payment and the form closes.
                if (string.IsNullOrEmpty(this.txtPayCode.Text))
                {
                    this.ckbbank01.Checked = true;
                }

                if (this.ckbbank01.Checked == true)
                {
                    bankNo = "普通支付01";
                }

                if (this.ckbbank02.Checked == true)
                {
                    if (string.IsNullOrEmpty(this.txtPayCode.Text))
                    {
                        MessageBox.Show("请扫二维码！");
                        return;
                    }
                    // Example: code 6221 with box 02 checked gives "银联扫码02/6221".
                    bankNo = "银联扫码02/" + this.txtPayCode.Text;
                }

                if (this.ckbbank03.Checked == true)
                {
                    if (string.IsNullOrEmpty(txtPayCode.Text))
                    {
                        MessageBox.Show("请扫二维码！");
                        return;
                    }
                    bankNo = "微信支付宝03/" + this.txtPayCode.Text;
                }

                if (this.ckbbank04.Checked == true)
                {
                    if (string.IsNullOrEmpty(txtPayCode.Text))
                    {
                        MessageBox.Show("请扫二维码！");
                        return;
                    }
                    bankNo = "龙支付04/" + this.txtPayCode.Text;
                }

                // This is reached with bankNo empty only when a code was entered but no box is
                // checked, which happens if the user clicks the last checked box off.
                if (string.IsNullOrEmpty(bankNo))
                {
                    MessageBox.Show("请选择交易方式！");
                    return;
                }
                this.Close();
            }

            // F1–F4 only select a box; Enter is still needed to confirm and close.
            if (e.KeyCode == Keys.F1) //F1
            {
                this.ckbbank01.Checked = true;
            }

            if (e.KeyCode == Keys.F2) //F2
            {
                this.ckbbank02.Checked = true;
            }

            if (e.KeyCode == Keys.F3) //F3
            {
                this.ckbbank03.Checked = true;
            }

            if (e.KeyCode == Keys.F4) //F4
            {
                this.ckbbank04.Checked = true;
            }

            // Escape closes without setting bankNo.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void FrmBankchoose162_Shown(object sender, EventArgs e)
        {
            this.txtPayCode.Focus();
        }

        private void ckbbank04_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbbank04.Checked == true)
            {
                this.ckbbank01.Checked = false;
                this.ckbbank02.Checked = false;
                this.ckbbank03.Checked = false;
                this.txtPayCode.Focus();
            }
        }
    }
}
