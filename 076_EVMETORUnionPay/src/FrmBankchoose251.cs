/*
 * Lets the cashier pick one of five payment modes, with check boxes or keys F1 to F5, and returns
 * the choice through the public bankNo string. The caller reads it after the form closes. The five
 * CheckedChanged handlers make the boxes behave like a radio group and move focus to the text box,
 * which takes the scanned code. FrmBankchoose251_KeyDown does the work: the designer sets
 * KeyPreview, so it sees keys even while the text box has focus. bankNo is built as a two-digit
 * mode prefix plus label text, and for scan modes a slash and the text box contents.
 */
using System;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public partial class FrmBankchoose251 : System.Windows.Forms.Form
    {
        public FrmBankchoose251()
        {
            // This must run before anything else, because it creates the controls and attaches
            // every event handler below.
            InitializeComponent();
        }

        /// <summary>
        /// Unchecking the other boxes raises their CheckedChanged events too, but those handlers
        /// act only when their own box becomes checked, so the calls do not loop.
        /// </summary>
        private void cbx_01_CheckedChanged(object sender, System.EventArgs e)
        {
            if (cbx_01.Checked == true)
            {
                cbx_02.Checked = false;
                cbx_03.Checked = false;
                cbx_04.Checked = false;
                cbx_05.Checked = false;
                textBox1.Focus();
            }
        }

        private void cbx_02_CheckedChanged(object sender, System.EventArgs e)
        {
            if (cbx_02.Checked == true)
            {
                cbx_01.Checked = false;
                cbx_03.Checked = false;
                cbx_04.Checked = false;
                cbx_05.Checked = false;
                textBox1.Focus();
            }
        }

        /// <summary>
        /// Focus goes to the text box when the form appears, so scanned input lands there without a
        /// click.
        /// </summary>
        private void FrmBankchoose251_Shown(object sender, System.EventArgs e)
        {
            textBox1.Focus();
        }

        private void FrmBankchoose251_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // On Enter, the checked box decides the result. With one box checked, at most one
            // branch below sets bankNo.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                // This branch sets the prefix alone, with no slash or text appended, unlike the F1
                // path. Close does not leave the method, so the later checks still run.
                if (cbx_01.Checked == true)
                {
                    bankNo = "01银联消费";
                    Close();
                }

                if (cbx_02.Checked == true)
                {
                    label2.Text = "(请扫聚合支付二维码)";
                    // An empty text box keeps the form open with a prompt, and bankNo stays
                    // unchanged.
                    if (string.IsNullOrEmpty(textBox1.Text))
                    {
                        MessageBox.Show("请扫二维码(聚合支付)！");
                        return;
                    }
                    else
                    {
                        // For example, if "ABC" was scanned, bankNo becomes the "02" prefix, its
                        // label, "/ABC".
                        bankNo = "02聚合支付/" + textBox1.Text + "";
                        Close();
                    }
                }

                if (cbx_03.Checked == true)
                {
                    label2.Text = "(请扫惠兜圈聚合支付优惠券码)";
                    if (string.IsNullOrEmpty(textBox1.Text))
                    {
                        MessageBox.Show("请扫优惠券码(惠兜圈)！");
                        return;
                    }
                    else
                    {
                        bankNo = "03惠兜圈/" + textBox1.Text + "";
                        Close();
                    }
                }

                if (cbx_04.Checked == true)
                {
                    label2.Text = "(请扫惠兜圈银行卡优惠券码)";
                    if (string.IsNullOrEmpty(textBox1.Text))
                    {
                        MessageBox.Show("请扫优惠券码(惠兜圈)！");
                        return;
                    }
                    else
                    {
                        bankNo = "04惠兜圈/" + textBox1.Text + "";
                        Close();
                    }
                }

                if (cbx_05.Checked == true)
                {
                    label2.Text = "(请扫惠兜圈云闪付优惠券码)";
                    if (string.IsNullOrEmpty(textBox1.Text))
                    {
                        MessageBox.Show("请扫优惠券码(惠兜圈)！");
                        return;
                    }
                    else
                    {
                        bankNo = "05惠兜圈/" + textBox1.Text + "";
                        Close();
                    }
                }

                // This is reached with bankNo still empty only when no box is checked, for example
                // after the user unticks the default one.
                if (string.IsNullOrEmpty(bankNo))
                {
                    MessageBox.Show("请选择交易方式！");
                    return;
                }

                Close();
            }

            // F1 closes at once, whatever the text box holds. If it is empty, bankNo ends with a
            // bare slash.
            if (e.KeyCode == System.Windows.Forms.Keys.F1)
            {
                cbx_01.Checked = true;
                cbx_02.Checked = false;
                cbx_03.Checked = false;
                cbx_04.Checked = false;
                cbx_05.Checked = false;
                bankNo = "01银联消费/" + textBox1.Text + "";
                Close();
            }

            // F2 to F5 select their box, which also refocuses the text box through the
            // CheckedChanged handler, and show a scan prompt. If nothing has been scanned yet,
            // they return quietly and leave the form open. A later Enter or a second press of the
            // key then completes the choice.
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                cbx_01.Checked = false;
                cbx_02.Checked = true;
                cbx_03.Checked = false;
                cbx_04.Checked = false;
                cbx_05.Checked = false;
                label2.Text = "(请扫聚合支付二维码)";
                if (string.IsNullOrEmpty(textBox1.Text))
                {
                    return;
                }
                bankNo = "02聚合支付/" + textBox1.Text + "";
                Close();
            }

            if (e.KeyCode == System.Windows.Forms.Keys.F3)
            {
                cbx_01.Checked = false;
                cbx_02.Checked = false;
                cbx_03.Checked = true;
                cbx_04.Checked = false;
                cbx_05.Checked = false;
                label2.Text = "(请扫惠兜圈聚合支付优惠券码)";
                if (string.IsNullOrEmpty(textBox1.Text))
                {
                    return;
                }
                bankNo = "03惠兜圈/" + textBox1.Text + "";
                Close();
            }

            if (e.KeyCode == System.Windows.Forms.Keys.F4)
            {
                cbx_01.Checked = false;
                cbx_02.Checked = false;
                cbx_03.Checked = false;
                cbx_04.Checked = true;
                cbx_05.Checked = false;
                label2.Text = "(请扫惠兜圈银行卡优惠券码)";
                if (string.IsNullOrEmpty(textBox1.Text))
                {
                    return;
                }
                bankNo = "04惠兜圈/" + textBox1.Text + "";
                Close();
            }

            if (e.KeyCode == System.Windows.Forms.Keys.F5)
            {
                cbx_01.Checked = false;
                cbx_02.Checked = false;
                cbx_03.Checked = false;
                cbx_04.Checked = false;
                cbx_05.Checked = true;
                label2.Text = "(请扫惠兜圈云闪付优惠券码)";
                if (string.IsNullOrEmpty(textBox1.Text))
                {
                    return;
                }
                bankNo = "05惠兜圈/" + textBox1.Text + "";
                Close();
            }

            // Escape closes without touching bankNo, so the caller sees whatever value it held,
            // which is empty unless a branch above set it.
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Clicking the red exit label works like Escape.
        /// </summary>
        private void label5_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// This keeps the same exclusivity as the first handler, for the third box.
        /// </summary>
        private void cbx_03_CheckedChanged(object sender, System.EventArgs e)
        {
            if (cbx_03.Checked == true)
            {
                cbx_01.Checked = false;
                cbx_02.Checked = false;
                cbx_04.Checked = false;
                cbx_05.Checked = false;
                textBox1.Focus();
            }
        }

        /// <summary>
        /// This keeps the same exclusivity as the first handler, for the fourth box.
        /// </summary>
        private void cbx_04_CheckedChanged(object sender, System.EventArgs e)
        {
            if (cbx_04.Checked == true)
            {
                cbx_01.Checked = false;
                cbx_02.Checked = false;
                cbx_03.Checked = false;
                cbx_05.Checked = false;
                textBox1.Focus();
            }
        }

        /// <summary>
        /// This keeps the same exclusivity as the first handler, for the fifth box.
        /// </summary>
        private void cbx_05_CheckedChanged(object sender, System.EventArgs e)
        {
            if (cbx_05.Checked == true)
            {
                cbx_01.Checked = false;
                cbx_02.Checked = false;
                cbx_03.Checked = false;
                cbx_04.Checked = false;
                textBox1.Focus();
            }
        }
    }
}
