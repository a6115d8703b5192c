/*
 * Dialog that records a cash income or payout outside a sale. The constructor lays out the
 * controls and loads the payment types into the combo box. OK runs GetOrderInfo, which validates
 * the input, checks the database connection and builds a payflow record; the base OK handling runs
 * only when that succeeds. Callers read the record from RetPayflow.
 */
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.POS.Bll.Base;

namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmPrilevo :EVMETOR.FOOD.Base.FrmChild
    {
        /// <summary>
        /// Stays null until GetOrderInfo first succeeds.
        /// </summary>
        Model.Pos.t_rm_payflow _retPayflow;

        /// <summary>
        /// Account info now.
        /// </summary>
        public Model.Pos.t_rm_payflow RetPayflow 
        {
            get { return _retPayflow; }
        }

        #region Initialize
        public FrmPrilevo()
        {
            InitializeComponent();

            InitializeComboxData();
        }

        private void CBBPay_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows the chosen payment type's own memo, overwriting whatever the user typed in
            // txtMemo.
            txtMemo.Text = (CBBPay.SelectedItem as t_bd_payment_info).pay_memo;
        }
        #endregion

        #region UI events
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            //1.Take current page info.
            if (GetOrderInfo())
            { 
                //2.Call base method
                base.btnOK_Click(sender, e);
            }
        }


        #endregion

        #region private method

        /// <summary>
        /// Get current order info
        /// </summary>
        /// <returns></returns>
        private bool GetOrderInfo()
        {
            string payWay = CBBPay.SelectedValue.TryStr();
            string payname = CBBPay.Text.TryStr();
            string payAmount = txtAmt.Text.Trim();
            int sign = radIn.Checked ? 1 : -1;
            string memo = txtMemo.Text.Trim();
            // Checks run in order: payment type, empty amount, amount above zero, then database
            // connection. The first failure shows a message, focuses the field where there is one
            // and returns false.
            if (payWay == string.Empty)
            {
                MsgBox.Show("付款名称不能为空，请输入！");
                CBBPay.Focus();
                return false;
            }
            if (payAmount == string.Empty)
            {
                MsgBox.Show("金额不能为空，请输入！");
                txtAmt.Focus();
                return false;
            }
            if (payAmount.TryDec() <= 0)
            {
                MsgBox.Show("金额必须大于0，请重新输入！");
                txtAmt.Focus();
                txtAmt.SelectAll();
                return false;
            }
            if (!Common.GConn.CheckDBConnectForOperate("非交易信息登记"))
            {
                return false;
            }
            // The amount is stored with its sign: 50 entered with 支出 selected gives -50 and
            // sell_way "B"; with 收入 it gives 50 and "A".
            decimal saleAmount = payAmount.TryDec() * sign;//卖出金额

            _retPayflow = new Model.Pos.t_rm_payflow();
            _retPayflow.pay_way = payWay;
            _retPayflow.pay_name = payname;
            _retPayflow.sale_amount = saleAmount;
            _retPayflow.memo = memo;
            _retPayflow.sell_way = radIn.Checked?"A":"B";
            return true;
        }
        #endregion

        private void InitializeComboxData()
        {
            PayBll payBll = new PayBll();
            CBBPay.Items.Clear();
            CBBPay.ValueMember = "pay_way";
            CBBPay.DisplayMember = "pay_name";
            CBBPay.DataSource = payBll.GetPayWayInfoPrilevo();
            // Removing before adding keeps the handler attached only once if this method runs
            // again.
            CBBPay.SelectedIndexChanged -= CBBPay_SelectedIndexChanged;
            CBBPay.SelectedIndexChanged += CBBPay_SelectedIndexChanged;
            // Setting the index on an empty list throws, so it is set only when at least one
            // payment type is loaded.
            if (CBBPay.Items.Count > 0)
            {
                CBBPay.SelectedIndex = 0;
                // Setting index 0 may not raise SelectedIndexChanged when the binding has already
                // selected it, so the first memo is filled in directly.
                txtMemo.Text = (CBBPay.SelectedItem as t_bd_payment_info).pay_memo;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            //处理回车、Shift+回车
            if (keyData == Keys.Enter)
            {
                // Enter moves focus to the next control like Tab, except in a text box that
                // accepts returns or on a button, where Enter keeps its usual effect.
                if (!(ActiveControl is TextBox && ((TextBox)ActiveControl).AcceptsReturn)
                    && !(ActiveControl is Button))
                {
                    SendKeys.SendWait("{Tab}");
                    return true;
                }
            }
            if (keyData == (Keys.Shift | Keys.Enter))
            {
                // Shift+Enter moves focus to the previous control.
                SendKeys.SendWait("+{Tab}");
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
