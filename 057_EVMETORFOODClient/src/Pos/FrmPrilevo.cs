/*
 * A dialog that records one non-transaction cash entry: a pay way loaded by PayBll, an amount, an
 * in or out direction and a memo. These are packed into a t_rm_payflow exposed by RetPayflow. OK
 * first checks the database connection, then validates and builds the record, and only then hands
 * on to the base OK handler. RetPayflow stays null unless that build succeeded. Enter moves focus
 * forward like Tab, except on buttons and multiline text boxes, and Shift+Enter moves it back.
 */
using System;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.POS;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Pos
{
    public partial class FrmPrilevo : FrmChild
    {
        private t_rm_payflow _retPayflow;

        public t_rm_payflow RetPayflow
        {
            get { return _retPayflow; }
        }

        /// <summary>
        /// The first pay way is selected only when the list has at least one entry, because setting
        /// SelectedIndex to 0 on an empty list throws.
        /// </summary>
        public FrmPrilevo()
        {
            InitializeComponent();
            PayBll payBll=new PayBll();

            CBBPay.Items.Clear();
            // The value and display member names are set before DataSource so the binding uses
            // them when the list is attached.
            CBBPay.ValueMember = "pay_way";
            CBBPay.DisplayMember = "pay_name";
            CBBPay.DataSource = payBll.GetPayWayInfoPrilevo();
            if (CBBPay.Items.Count > 0)
                CBBPay.SelectedIndex = 0;
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            if (!GConn.CheckDbConnect2())
            {
                EVMETOR.Renbenor.Common.MsgBox.Show("与服务器连接失败！不允许保存非交易信息！");
                return;
            }

            if (GetOrderInfo())
            {
                base.btnOK_Click(sender, e);
            }
        }

        /// <summary>
        /// 获取所付信息
        /// </summary>
        /// <returns></returns>
        private bool GetOrderInfo()
        {
            // 1 付款方式 2 现金收支 3 金额
            string payway =SIString.TryStr(CBBPay.SelectedValue);
            string payname= SIString.TryStr(CBBPay.Text);
            string amt = txtAmt.Text.Trim();
            // The sign applied to the amount: 1 for income, −1 for expense.
            int radInInt = radIn.Checked ? 1 : -1;
            string paymemo = txtMemo.Text.Trim();
            if (payway == string.Empty)
            {
                EVMETOR.Renbenor.Common.MsgBox.Show("付款名称不能为空，请输入！");
                CBBPay.Focus();
                return false;
            }
            if (amt == string.Empty)
            {
                EVMETOR.Renbenor.Common.MsgBox.Show("金额不能为空，请输入！");
                txtAmt.Focus();
                return false;
            }
            // The typed amount is multiplied by the direction sign. For example, "12.50" with the
            // expense option gives −12.50, and sell_way "B".
            decimal payamount = SIString.TryDec(amt) * radInInt;

            //赋值返回交易流水数据
            _retPayflow = new t_rm_payflow();
            _retPayflow.pay_way = payway;
            _retPayflow.pay_name = payname;
            _retPayflow.sale_amount = payamount;
            _retPayflow.memo = paymemo;
            _retPayflow.sell_way = radIn.Checked ? "A" : "B"; //A 收银入 B 收银出
            return true;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                // Enter is turned into Tab unless the focused control is a TextBox that accepts
                // Return or is a Button. Returning true stops the key from reaching the control.
                if (!(ActiveControl is TextBox && ((TextBox)ActiveControl).AcceptsReturn))
                {
                    if (!(ActiveControl is Button))
                    {
                        SendKeys.SendWait("{Tab}");
                        return true;
                    }
                }
            }
            // Shift+Enter always sends Shift+Tab, moving focus to the previous control.
            if (keyData == (Keys.Shift | Keys.Return))
            {
                SendKeys.SendWait("+{Tab}");
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
