/*
 * Lets the user pick one of three payment modes and, on Enter, writes the choice into the public
 * bankNo field before closing, so the caller reads bankNo after the form closes. The three
 * check-changed handlers keep at most one box ticked. The F1–F3 keys only tick boxes, which runs
 * those handlers. Escape closes the form without writing bankNo.
 */
using System;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public partial class FrmBankchoose160 : Form
    {
        /// <summary>
        /// Result for the caller: "01", "03", or "02/" followed by the text in the code box, e.g.
        /// "02/123".
        /// </summary>
        public string bankNo = string.Empty;
        public FrmBankchoose160()
        {
            InitializeComponent();
        }

        private void FrmBankchoose160_Shown(object sender, EventArgs e)
        {
            txtPayCode.Focus();
        }

        private void ckbbank02_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking the other boxes re-enters their handlers, but those act only when their
            // own box becomes ticked, so there is no loop. Unticking this box leaves none ticked.
            if (ckbbank02.Checked)
            {
                ckbbank01.Checked = false;
                ckbbank03.Checked = false;
            }
            // Focus goes back to the code box so typed or scanned input lands there after a click
            // or F key.
            txtPayCode.Focus();
        }

        private void ckbbank01_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbbank01.Checked)
            {
                ckbbank02.Checked = false;
                ckbbank03.Checked = false;
            }
            txtPayCode.Focus();
        }

        private void ckbbank03_CheckedChanged(object sender, EventArgs e)
        {

            if (ckbbank03.Checked)
            {
                ckbbank01.Checked = false;
                ckbbank02.Checked = false;
            }
            txtPayCode.Focus();
        }

        private void FrmBankchoose160_KeyDown(object sender, KeyEventArgs e)
        {
            // On Enter, the box's text decides the choice, not the F1/F2 ticks: any text means
            // scan payment, empty means bank card unless F3 has picked the third mode.
            if (e.KeyCode==Keys.Enter)
            {
                if (!string.IsNullOrEmpty(txtPayCode.Text))
                {
                    ckbbank01.Checked=false;
                    // Ticking box 02 runs its handler, which also unticks 03, so text "123" with
                    // F3 ticked still gives "02/123".
                    ckbbank02.Checked=true;
                }
                else if (!ckbbank03.Checked)
                {
                    ckbbank01.Checked = true;
                    ckbbank02.Checked = false;
                }
                if (ckbbank01.Checked)
                {
                    bankNo = "01";
                }
                if (ckbbank02.Checked)
                {
                    if (string.IsNullOrEmpty(txtPayCode.Text))
                    {
                        MessageBox.Show("请扫二维码！");
                        return;
                    }
                    bankNo = "02/" + txtPayCode.Text;

                }
                if (string.IsNullOrEmpty(bankNo) && !ckbbank03.Checked)
                {
                    MessageBox.Show("请选择交易方式！");
                    return;
                }
                // Mode 03 is set last, so it is only chosen when the box is empty and F3 is
                // ticked.
                if (ckbbank03.Checked)
                {
                    bankNo = "03";
                }
                // The form closes only after bankNo is set; the early returns keep it open.
                this.Close();
            }
            if (e.KeyCode == Keys.F1)
            {
                ckbbank01.Checked = true;
            }
            if (e.KeyCode == Keys.F2)
            {
                ckbbank02.Checked = true;
            }
            if (e.KeyCode == Keys.F3)
            {
                ckbbank03.Checked = true;
            }
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
    }
}
