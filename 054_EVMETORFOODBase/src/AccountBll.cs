using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Renbenor.Util;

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

        /// <summary>
        /// 储值卡充值收款(总部储值流水; 离线时没有): payAmount per pay way
        /// </summary>
        public DataTable GetValueCardRechargeAccount(string branchNo, string posId, string cashierNo, DateTime dtFrom, DateTime dtTo)
        {
            if (!GConn.IsConnectServer)
            {
                return null;
            }
            return GConn.ServerDal.GetValueCardRechargeAccount(branchNo, posId, cashierNo, dtFrom, dtTo);
        }

        /// <summary>
        /// 挂账回款收款(总部付款流水; 离线时没有): payAmount per pay way
        /// </summary>
        public DataTable GetGzhkAccount(string branchNo, string cashierNo, DateTime dtFrom, DateTime dtTo)
        {
            if (!GConn.IsConnectServer)
            {
                return null;
            }
            return GConn.ServerDal.GetGzhkAccount(branchNo, cashierNo, dtFrom, dtTo);
        }

        /// <summary>
        /// 收银对账单: per till pay way the receipts and amount of sales (A) and returns (B), then the
        /// stored-value and deposit receipts, gifts and the total (amounts only when isPrintAmt);
        /// firstSellTime/lastSellTime: the first and last unreconciled payment in the period (the
        /// period itself when there is none), which the reconciliation then covers.
        /// </summary>
        public List<string> AccountReportFromServer(string branchNo, string branchName, string posId, string cashierNo, string cashierName,
            DateTime dtFrom, DateTime dtTo, int prtLen, string formatMoney, out DateTime firstSellTime, out DateTime lastSellTime, bool isPrintAmt)
        {
            firstSellTime = dtFrom;
            lastSellTime = dtTo;
            DataTable info = GConn.LocalDal.GetAccountCashierInfo(branchNo, cashierNo, dtFrom, dtTo);
            if (info != null && info.Rows.Count > 0)
            {
                firstSellTime = SIString.TryDateTime(info.Rows[0]["min_date"]) ?? dtFrom;
                lastSellTime = SIString.TryDateTime(info.Rows[0]["max_date"]) ?? dtTo;
            }
            List<string> lines = Header("收银对账单", branchNo, branchName, posId, cashierNo, cashierName, dtFrom, dtTo, prtLen);
            decimal total = 0;
            foreach (DataRow pay in GConn.LocalDal.GetPayWayInfo().Rows)
            {
                string payWay = SIString.TryStr(pay["pay_way"]).Trim();
                foreach (string sellWay in new[] { "A", "B" })
                {
                    DataTable dt = GConn.LocalDal.GetPayWayAmount(branchNo, cashierNo, payWay, sellWay, dtFrom, dtTo);
                    if (dt == null || dt.Rows.Count == 0 || SIString.TryInt(dt.Rows[0]["count"]) == 0) continue;
                    decimal amount = SIString.TryDec(dt.Rows[0]["amount"]);
                    total += amount;
                    string name = SIString.TryStr(pay["pay_name"]).Trim() + (sellWay == "B" ? "(退货)" : "");
                    lines.Add(Row(name, SIString.TryInt(dt.Rows[0]["count"]) + "笔", isPrintAmt ? amount.ToString(formatMoney) : "", prtLen));
                }
            }
            DataTable moy = GConn.LocalDal.GetMOYAmount(branchNo, cashierNo, dtFrom, dtTo);
            if (moy != null)
            {
                foreach (DataRow row in moy.Rows)
                {
                    lines.Add(Row(SIString.TryStr(row["memo"]).Trim(), "", isPrintAmt ? SIString.TryDec(row["payAmount"]).ToString(formatMoney) : "", prtLen));
                }
            }
            DataTable give = GConn.LocalDal.GetGiveAccount(branchNo, cashierNo, dtFrom, dtTo);
            if (give != null && give.Rows.Count > 0 && SIString.TryInt(give.Rows[0]["count"]) > 0)
            {
                lines.Add(Row("赠送", SIString.TryInt(give.Rows[0]["count"]) + "笔",
                    isPrintAmt ? SIString.TryDec(give.Rows[0]["amount"]).ToString(formatMoney) : "", prtLen));
            }
            lines.Add(new string('-', prtLen));
            if (isPrintAmt)
            {
                lines.Add(Row("合计", "", total.ToString(formatMoney), prtLen));
            }
            return lines;
        }

        /// <summary>
        /// 商品对账单: per item (isItemGroup: one line per item at its average price, else one per
        /// item and price) the quantity and amount sold (amounts only when isPrintAmt).
        /// </summary>
        public List<string> ItemAccountStatement(string branchNo, string branchName, string posId, string cashierNo, string cashierName,
            DateTime dtFrom, DateTime dtTo, string formatMoney, bool isPrintAmt, bool isItemGroup)
        {
            int prtLen = EVMETOR.FOOD.Device.PrintInfo.PrtLen;
            List<string> lines = Header("商品对账单", branchNo, branchName, posId, cashierNo, cashierName, dtFrom, dtTo, prtLen);
            DataTable dt = GConn.LocalDal.ItemAccountStatement(branchNo, cashierNo, dtFrom, dtTo, isItemGroup);
            decimal totalQty = 0, totalAmt = 0;
            foreach (DataRow row in dt.Rows)
            {
                decimal qty = SIString.TryDec(row["sale_qnty"]);
                decimal amt = isItemGroup ? SIString.TryDec(row["sale_amt"]) : qty * SIString.TryDec(row["sale_price"]);
                totalQty += qty;
                totalAmt += amt;
                string name = SIString.TryStr(row["item_name"]).Trim();
                lines.Add(Row(name == "" ? SIString.TryStr(row["item_no"]).Trim() : name, qty.ToString("0.##"),
                    isPrintAmt ? amt.ToString(formatMoney) : "", prtLen));
            }
            lines.Add(new string('-', prtLen));
            lines.Add(Row("合计", totalQty.ToString("0.##"), isPrintAmt ? totalAmt.ToString(formatMoney) : "", prtLen));
            return lines;
        }

        private static List<string> Header(string title, string branchNo, string branchName, string posId, string cashierNo, string cashierName,
            DateTime dtFrom, DateTime dtTo, int prtLen)
        {
            int pad = Math.Max(0, (prtLen - Width(title)) / 2);
            return new List<string>
            {
                new string(' ', pad) + title,
                "门店:" + branchNo + " " + branchName,
                "机号:" + posId + "  收银员:" + cashierNo + " " + cashierName,
                "开始:" + dtFrom.ToString("yyyy-MM-dd HH:mm:ss"),
                "结束:" + dtTo.ToString("yyyy-MM-dd HH:mm:ss"),
                new string('-', prtLen)
            };
        }

        /// <summary>
        /// One statement line: the name on the left, the count and amount right-aligned, on the
        /// paper width counted in bytes (a Chinese character takes two).
        /// </summary>
        private static string Row(string name, string count, string amount, int prtLen)
        {
            string right = (count.Length > 0 ? count.PadLeft(8) : "") + (amount.Length > 0 ? amount.PadLeft(12) : "");
            return name + new string(' ', Math.Max(1, prtLen - Width(name) - right.Length)) + right;
        }

        private static int Width(string text)
        {
            int width = 0;
            foreach (char c in text)
            {
                width += c > 0x7F ? 2 : 1;
            }
            return width;
        }
    }
}
