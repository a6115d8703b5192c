using System.Collections.Generic;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// 收银对账: the till's own payment records (t_rm_cashier_payflow in sale.db), which the
    /// cashier's account is reconciled from.
    /// </summary>
    public class AccountBll
    {
        /// <summary>
        /// 记录收银员付款流水(本地): each payment of a sale, return or receipt becomes one row of
        /// t_rm_cashier_payflow with the same fields; com_flag "0" there means not reconciled yet.
        /// </summary>
        public int SaveCashierPayFlow(List<t_rm_payflow> listPayFlow)
        {
            var list = new List<t_rm_cashier_payflow>();
            foreach (t_rm_payflow p in listPayFlow)
            {
                list.Add(new t_rm_cashier_payflow
                {
                    flow_id = p.flow_id, flow_no = p.flow_no, sale_amount = p.sale_amount, branch_no = p.branch_no,
                    pay_way = p.pay_way, sell_way = p.sell_way, card_no = p.card_no, card_id = p.card_id,
                    vip_no = p.vip_no, coin_no = p.coin_no, coin_rate = p.coin_rate, pay_amount = p.pay_amount,
                    oper_date = p.oper_date, oper_id = p.oper_id, counter_no = p.counter_no, sale_man = p.sale_man,
                    cashier_no = p.cashier_no, memo = p.memo, voucher_no = p.voucher_no, shift_no = p.shift_no,
                    com_flag = "0"
                });
            }
            return GConn.LocalDal.SaveCashierPayFlow(list);
        }
    }
}
