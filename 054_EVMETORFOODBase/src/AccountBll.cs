using System;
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

        /// <summary>
        /// 清除过期的本地付款流水
        /// </summary>
        public bool DeleteCashierPayflow()
        {
            return GConn.LocalDal.DeleteCashierPayflow();
        }

        /// <summary>
        /// 对账起点: the end of this till's and cashier's last reconciliation, else the oldest local
        /// payment not reconciled yet (now when there is none).
        /// </summary>
        public DateTime GetEndDataTime(string branchNo, string posId, string cashierNo)
        {
            DateTime? end = GConn.LocalDal.GetLastEndtime(branchNo, posId, cashierNo);
            return end ?? GConn.LocalDal.GetLocalEndtime() ?? DateTime.Now;
        }

        /// <summary>
        /// 本机记录起止时间: the first and last local payment of the cashier on this till.
        /// </summary>
        public void GetLocalTime(string branchNo, string posId, string cashierNo, out DateTime? minLocalTime, out DateTime? maxLocalTime)
        {
            minLocalTime = null;
            maxLocalTime = null;
            GConn.LocalDal.GetLocalTime(branchNo, posId, cashierNo, ref minLocalTime, ref maxLocalTime);
        }

        /// <summary>
        /// 计入对账金额的付款(payWays: 引号括起、逗号分开的付款方式)
        /// </summary>
        public decimal GetPayWayAmountForRMB(string branchNo, string cashierNo, string payWays, DateTime dtFrom, DateTime dtTo)
        {
            return GConn.LocalDal.GetPayWayAmountForRMB(branchNo, cashierNo, payWays, dtFrom, dtTo);
        }

        /// <summary>
        /// 对账: the reconciliation row is kept locally and the period's payment records are marked
        /// reconciled.
        /// </summary>
        public bool DoAccountReport(string branchNo, string cashierNo, string posId, DateTime dtFrom, DateTime dtTo, decimal saleAmt)
        {
            if (!GConn.LocalDal.DoAccountReport(branchNo, cashierNo, posId, dtFrom, dtTo, saleAmt))
            {
                return false;
            }
            return GConn.LocalDal.UpdateCashier(branchNo, cashierNo, dtFrom, dtTo);
        }
    }
}
