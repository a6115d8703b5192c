/*
 * A dialog for choosing one of the payment ways returned by PayBll.GetOtherPayWay, bound with
 * pay_way as the value and pay_name as the text. OK, by button or Enter, stores the selected
 * pay_way code in RetPayWay and then runs the base OK handler. If no code is selected, a warning
 * is shown and the dialog stays open. RetPayWay keeps "RMB" if OK never succeeds.
 */
using FrmChild = EVMETOR.FOOD.Base.FrmChild;
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmPayOther : FrmChild
    {
        public string RetPayWay
        {
            get { return _retPayWay; }
        }

        private string _retPayWay = "RMB";

        public FrmPayOther()
        {
            InitializeComponent();
            PayBll payBll = new PayBll();

            cbbPayWay.Items.Clear();
            cbbPayWay.ValueMember = "pay_way";
            cbbPayWay.DisplayMember = "pay_name";
            cbbPayWay.DataSource = payBll.GetOtherPayWay();

            // Preselects the first payment way when GetOtherPayWay returns at least one row,
            // since index 0 on an empty list is out of range.
            if (cbbPayWay.Items.Count > 0)
                cbbPayWay.SelectedIndex = 0;
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // A null, blank or whitespace-only SelectedValue counts as no selection.
            if (SIString.TryStr(cbbPayWay.SelectedValue).Trim() == string.Empty)
            {
                MsgBox.Show("请选择付款方式!");
                return;
            }

            _retPayWay = SIString.TryStr(cbbPayWay.SelectedValue).Trim();

            base.btnOK_Click(sender, e);
        }

        private void FrmPayOther_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                // Enter goes through the same check as the OK button, passing null sender and args
                // on to the base handler.
                btnOK_Click(null, null);
            }
        }
    }
}
