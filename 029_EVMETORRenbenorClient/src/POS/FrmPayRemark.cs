/*
 * Collects a settlement remark, prefilled from the constructor argument and limited to 120
 * characters by the designer. OK or Enter stores the trimmed text in PayRemark and sets
 * DialogResult to OK.
 */
using System;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Transfer;

namespace EVMETOR.FOOD.Client.Pos
{
    public partial class FrmPayRemark : FrmChild
    {
        public string PayRemark { get; set; }
        public FrmPayRemark(string remark = "")
        {
            InitializeComponent();
            txtRemark.Text = remark;
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            PayRemark = txtRemark.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        private void FrmPayRemark_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                // Passing nulls works here because the override reads neither argument.
                this.btnOK_Click(null, null);
            }
        }
    }
}
