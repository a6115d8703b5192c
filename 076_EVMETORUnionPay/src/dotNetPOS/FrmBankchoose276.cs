/*
 * Lets the cashier pick exactly one of four payment channels and returns the choice through the
 * public bankNo field. The four check boxes are kept mutually exclusive by their CheckedChanged
 * handlers, and keys F1 to F4 check one box directly. Enter or the confirm button checks that a
 * box is ticked, maps it to a two-digit code and closes the form. The caller reads bankNo once the
 * form has closed; closing through the red label leaves it empty.
 */
using System;
using System.Windows.Forms;

namespace dotNetPOS
{
    public partial class FrmBankchoose276 : Form
    {
        /// <summary>
        /// Stays empty unless a confirm path succeeds, so an empty value after closing means no
        /// channel was chosen.
        /// </summary>
        public string bankNo = string.Empty;
        public FrmBankchoose276()
        {
            InitializeComponent();
        }

        private void FrmBankchoose276_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Closes without setting bankNo, so the caller sees an empty code.
        /// </summary>
        private void label5_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 银行卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbx_01_CheckedChanged(object sender, EventArgs e)
        {
            // Only checking a box clears the others; unchecking one checks nothing, so all four
            // can end up unchecked, which both confirm paths guard against. Clearing the other
            // boxes re-enters their handlers, which then do nothing because their box is now
            // false.
            if (cbx_01.Checked)
            {
                cbx_02.Checked = false;
                cbx_04.Checked = false;
                cbx_06.Checked = false;
            }
        }

        /// <summary>
        /// 微信被扫
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbx_02_CheckedChanged(object sender, EventArgs e)
        {
            if (cbx_02.Checked)
            {
                cbx_01.Checked = false;
                cbx_04.Checked = false;
                cbx_06.Checked = false;
            }
        }

        /// <summary>
        /// 支付宝被扫
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbx_04_CheckedChanged(object sender, EventArgs e)
        {
            if (cbx_04.Checked)
            {
                cbx_01.Checked = false;
                cbx_02.Checked = false;
                cbx_06.Checked = false;
            }
        }
        /// <summary>
        /// 丰收付被扫
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbx_06_CheckedChanged(object sender, EventArgs e)
        {
            if (cbx_06.Checked)
            {
                cbx_01.Checked = false;
                cbx_02.Checked = false;
                cbx_04.Checked = false;
            }
        }

        /// <summary>
        /// The form has KeyPreview on, so it gets keys before the focused control does. Key numbers
        /// do not follow box names: F1 checks cbx_02, F2 checks cbx_04, F3 checks cbx_01 and F4
        /// checks cbx_06.
        /// </summary>
        private void FrmBankchoose276_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                cbx_01.Checked = false;
                cbx_02.Checked = true;
                cbx_04.Checked = false;
                cbx_06.Checked = false;
            }
            if (e.KeyCode == Keys.F2)
            {
                cbx_01.Checked = false;
                cbx_02.Checked = false;
                cbx_04.Checked = true;
                cbx_06.Checked = false;
            }
            if (e.KeyCode == Keys.F3)
            {
                cbx_01.Checked = true;
                cbx_02.Checked = false;
                cbx_04.Checked = false;
                cbx_06.Checked = false;
            }
            if (e.KeyCode == Keys.F4)
            {
                cbx_01.Checked = false;
                cbx_02.Checked = false;
                cbx_04.Checked = false;
                cbx_06.Checked = true;
            }
            // Uses the same check and mapping as btnOK_Click; keep both in step when adding a
            // channel.
            if (e.KeyCode == Keys.Enter)
            {
                if (cbx_01.Checked == false && cbx_02.Checked == false && cbx_04.Checked == false && cbx_06.Checked == false)
                {
                    MessageBox.Show("请选择交易方式F1或F2或F3或F4！");
                    return;
                }
                // If several boxes were somehow checked, the first in this chain wins, so cbx_01
                // gives "01".
                if (cbx_01.Checked)
                {
                    this.bankNo = "01";
                }
                else if (cbx_02.Checked)
                {
                    this.bankNo = "02";
                }
                else if (cbx_04.Checked)
                {
                    this.bankNo = "04";
                }
                else if (cbx_06.Checked)
                {
                    this.bankNo = "06";
                }
                this.Close();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cbx_01.Checked == false && cbx_02.Checked == false && cbx_04.Checked == false && cbx_06.Checked == false)
            {
                MessageBox.Show("请选择交易方式F1或F2或F3或F4！");
                return;
            }
            // Example: after pressing F2 only cbx_04 is checked, so bankNo becomes "04" and the
            // form closes.
            if (cbx_01.Checked)
            {
                this.bankNo = "01";
            }
            else if (cbx_02.Checked)
            {
                this.bankNo = "02";
            }
            else if (cbx_04.Checked)
            {
                this.bankNo = "04";
            }
            else if (cbx_06.Checked)
            {
                this.bankNo = "06";
            }
            if (string.IsNullOrEmpty(this.bankNo))
            {
                MessageBox.Show("请选择交易方式F1或F2或F3或F4！");
                return;
            }
            this.Close();
        }


    }
}
