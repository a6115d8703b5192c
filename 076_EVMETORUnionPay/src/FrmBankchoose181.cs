/*
 * Offers two choices, card (01, checked by default) or scan (02), and stores the chosen code in
 * bankNo before closing. F1 and F2 select and close at once, Enter confirms whichever box is
 * checked, and Escape closes leaving bankNo empty.
 */
using System;
using System.Windows.Forms;
namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 网关银行选择
    /// </summary>
    public partial class FrmBankchoose181 : Form
    {
        public string bankNo = string.Empty;

        public FrmBankchoose181()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only a newly checked box clears the other, so clicking the checked box off can leave
        /// neither box checked.
        /// </summary>
        private void ckbbank01_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbbank01.Checked == true)
            {
                this.ckbbank02.Checked = false;
            }
        }

        private void ckbbank02_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbbank02.Checked == true)
            {
                this.ckbbank01.Checked = false;
            }
        }

        private void FrmBankchoose181_KeyDown(object sender, KeyEventArgs e)
        {
            // With neither box checked, Enter still closes the form and bankNo stays empty.
            if (e.KeyCode == Keys.Return)
            {
                if (this.ckbbank01.Checked == true)
                {
                    bankNo = "01";
                }
                else if (this.ckbbank02.Checked == true)
                {
                    bankNo = "02";
                }
                this.Close();
            }

            if (e.KeyCode == Keys.F1) //F1
            {
                this.ckbbank01.Checked = true;
                bankNo = "01";
                this.Close();
            }

            if (e.KeyCode == Keys.F2) //F2
            {
                this.ckbbank02.Checked = true;
                bankNo = "02";
                this.Close();
            }

            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
    }
}
