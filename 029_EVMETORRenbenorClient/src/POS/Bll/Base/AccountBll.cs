using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Device;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    /// <summary>
    /// 收银对账: the till's own payment records (t_rm_cashier_payflow in sale.db), the
    /// reconciliation rows (t_rm_pos_account: kept locally, sent to head office by the upload) and
    /// the statements printed from the reconciliation screen. Queries go to head office when
    /// connected, else to the local store, where both hold them.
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
        /// 上次对账的截止时间(对账起点): the last reconciliation of this till and cashier on head
        /// office when connected, else the oldest local payment not yet reconciled.
        /// </summary>
        public DateTime GetEndDataTime(string branchNo, string posId, string cashierNo)
        {
            if (GConn.IsConnectServer)
            {
                DataTable dt = GConn.ServerDal.GetLastEndtime(branchNo, posId, cashierNo);
                if (dt != null && dt.Rows.Count > 0)
                {
                    DateTime? end = SIString.TryDateTime(dt.Rows[0]["end_time"]);
                    if (end != null)
                    {
                        return end.Value;
                    }
                }
            }
            return GConn.LocalDal.GetLocalEndtime() ?? DateTime.Now;
        }

        /// <summary>
        /// 计入对账金额的付款(payWays: 引号括起、逗号分开的付款方式)
        /// </summary>
        public decimal GetPayWayAmountForRMB(string branchNo, string cashierNo, string payWays, DateTime dtFrom, DateTime dtTo)
        {
            return GConn.LocalDal.GetPayWayAmountForRMB(branchNo, cashierNo, payWays, dtFrom, dtTo);
        }

        /// <summary>
        /// 储值卡充值收款(总部流水; 离线时没有)
        /// </summary>
        public DataTable GetValueCardRechargeAccount(string branchNo, string cashierNo, DateTime dtFrom, DateTime dtTo, string payType, string posId)
        {
            if (!GConn.IsConnectServer)
            {
                return null;
            }
            return GConn.ServerDal.GetValueCardRechargeAccount(branchNo, cashierNo, dtFrom, dtTo, payType, posId);
        }

        /// <summary>
        /// 本班单数及首末时间(min_date, max_date)
        /// </summary>
        public DataTable GetAccountCashierInfo(string branchNo, string cashierNo, DateTime dtFrom, DateTime dtTo, string posId)
        {
            return GConn.LocalDal.GetAccountCashierInfo(branchNo, cashierNo, dtFrom, dtTo, posId);
        }

        /// <summary>
        /// 总部上最后一笔在线付款的时间(离线时没有)
        /// </summary>
        public DateTime? GetOnlinePayflowDate(string branchNo, string cashierNo, DateTime dtFrom, DateTime dtTo)
        {
            if (!GConn.IsConnectServer)
            {
                return null;
            }
            return GConn.ServerDal.GetOnlinePayflowDate(branchNo, cashierNo, dtFrom, dtTo);
        }

        /// <summary>
        /// 对账: the reconciliation row is kept locally (the upload sends it on) and the period's
        /// payment records are marked reconciled.
        /// </summary>
        public bool DoAccountReport(string branchNo, string cashierNo, string posId, DateTime dtFrom, DateTime dtTo, decimal saleAmt)
        {
            if (!GConn.LocalDal.DoAccountReport(branchNo, cashierNo, posId, dtFrom, dtTo, saleAmt))
            {
                return false;
            }
            return GConn.LocalDal.UpdateCashier(dtTo.AddSeconds(1), cashierNo);
        }

        /// <summary>本地对账记录(上传用)</summary>
        public DataTable GetAccount(bool isDirect)
        {
            return GConn.LocalDal.GetAccount();
        }

        /// <summary>对账记录写入总部</summary>
        public int SaveAccount(DataTable dt, bool isDirect)
        {
            return GConn.ServerDal.SaveAccount(dt);
        }

        /// <summary>清除已上传的本地对账记录</summary>
        public int DeleteAccount(bool isDirect)
        {
            return GConn.LocalDal.DeleteAccount();
        }

        /// <summary>
        /// 收银对账单: per sale pay way the receipts and amount of sales (A) and returns (B), then the
        /// stored-value and deposit receipts, gifts and the total.
        /// </summary>
        public List<string> AccountReportFromServer(string branchNo, string branchName, string posId, string cashierNo, string cashierName,
            DateTime dtFrom, DateTime dtTo, int prtLen, string formatMoney)
        {
            return AccountReport(branchNo, branchName, posId, cashierNo, cashierName, dtFrom, dtTo, prtLen, formatMoney, true);
        }

        /// <summary>
        /// 收银对账单(不打金额): the receipt counts only, for a blind reconciliation.
        /// </summary>
        public List<string> AccountNoAmtReportFromServer(string branchNo, string branchName, string posId, string cashierNo, string cashierName,
            DateTime dtFrom, DateTime dtTo, int prtLen, string formatMoney)
        {
            return AccountReport(branchNo, branchName, posId, cashierNo, cashierName, dtFrom, dtTo, prtLen, formatMoney, false);
        }

        private List<string> AccountReport(string branchNo, string branchName, string posId, string cashierNo, string cashierName,
            DateTime dtFrom, DateTime dtTo, int prtLen, string formatMoney, bool withAmount)
        {
            List<string> lines = Header("收银对账单", branchNo, branchName, posId, cashierNo, cashierName, dtFrom, dtTo, prtLen);
            decimal total = 0;
            foreach (DataRow pay in GConn.LocalDal.GetPayWayInfo().Rows)
            {
                string payWay = SIString.TryStr(pay["pay_way"]).Trim();
                foreach (string sellWay in new[] { "A", "B" })
                {
                    DataTable dt = GConn.LocalDal.GetPayWayAmount(branchNo, cashierNo, payWay, sellWay, dtFrom, dtTo, posId);
                    if (dt == null || dt.Rows.Count == 0) continue;
                    int count = SIString.TryInt(dt.Rows[0]["count"]);
                    if (count == 0) continue;
                    decimal amount = SIString.TryDec(dt.Rows[0]["amount"]);
                    total += amount;
                    string name = SIString.TryStr(pay["pay_name"]).Trim() + (sellWay == "B" ? "(退货)" : "");
                    lines.Add(Row(name, count + "笔", withAmount ? amount.ToString(formatMoney) : "", prtLen));
                }
            }
            DataTable moy = GConn.LocalDal.GetMOYAmount(branchNo, cashierNo, dtFrom, dtTo, posId);
            if (moy != null)
            {
                foreach (DataRow row in moy.Rows)
                {
                    lines.Add(Row(SIString.TryStr(row["memo"]).Trim(), "", withAmount ? SIString.TryDec(row["payAmount"]).ToString(formatMoney) : "", prtLen));
                }
            }
            DataTable give = GConn.LocalDal.GetGiveAccount(branchNo, cashierNo, dtFrom, dtTo, posId);
            if (give != null && give.Rows.Count > 0 && SIString.TryInt(give.Rows[0]["count"]) > 0)
            {
                lines.Add(Row("赠送", SIString.TryInt(give.Rows[0]["count"]) + "笔",
                    withAmount ? SIString.TryDec(give.Rows[0]["amount"]).ToString(formatMoney) : "", prtLen));
            }
            lines.Add(new string('-', prtLen));
            if (withAmount)
            {
                lines.Add(Row("合计", "", total.ToString(formatMoney), prtLen));
            }
            return lines;
        }

        /// <summary>
        /// 商品对账单: per item the quantity and amount sold at each price, by class.
        /// </summary>
        public List<string> ItemAccountStatement(string branchNo, string branchName, string posId, string cashierNo, string cashierName,
            DateTime dtFrom, DateTime dtTo, string formatMoney, bool isJbdzCtl)
        {
            return ItemStatement(branchNo, branchName, posId, cashierNo, cashierName, dtFrom, dtTo, formatMoney, isJbdzCtl, true);
        }

        /// <summary>
        /// 商品对账单(简版, 不打金额)
        /// </summary>
        public List<string> ItemAccountStatementNoAmt(string branchNo, string branchName, string posId, string cashierNo, string cashierName,
            DateTime dtFrom, DateTime dtTo, string formatMoney, bool isJbdzCtl)
        {
            return ItemStatement(branchNo, branchName, posId, cashierNo, cashierName, dtFrom, dtTo, formatMoney, isJbdzCtl, false);
        }

        private List<string> ItemStatement(string branchNo, string branchName, string posId, string cashierNo, string cashierName,
            DateTime dtFrom, DateTime dtTo, string formatMoney, bool isJbdzCtl, bool withAmount)
        {
            int prtLen = PrintInfo.PrtLen;
            List<string> lines = Header("商品对账单", branchNo, branchName, posId, cashierNo, cashierName, dtFrom, dtTo, prtLen);
            DataTable dt = GConn.LocalDal.ItemAccountStatement(branchNo, cashierNo, dtFrom, dtTo, isJbdzCtl);
            decimal totalQty = 0, totalAmt = 0;
            foreach (DataRow row in dt.Rows)
            {
                decimal qty = SIString.TryDec(row["sale_qnty"]);
                decimal amt = qty * SIString.TryDec(row["sale_price"]);
                totalQty += qty;
                totalAmt += amt;
                string name = SIString.TryStr(row["item_name"]).Trim();
                lines.Add(Row(name == "" ? SIString.TryStr(row["item_no"]).Trim() : name, qty.ToString("0.##"),
                    withAmount ? amt.ToString(formatMoney) : "", prtLen));
            }
            lines.Add(new string('-', prtLen));
            lines.Add(Row("合计", totalQty.ToString("0.##"), withAmount ? totalAmt.ToString(formatMoney) : "", prtLen));
            return lines;
        }

        /// <summary>
        /// 类别对账单: quantity and amount sold per item class.
        /// </summary>
        public List<string> ClassTypeAccountStatement(string branchNo, string branchName, string posId, string cashierNo, string cashierName,
            DateTime dtFrom, DateTime dtTo, string formatMoney, bool isNoAmount)
        {
            int prtLen = PrintInfo.PrtLen;
            List<string> lines = Header("类别对账单", branchNo, branchName, posId, cashierNo, cashierName, dtFrom, dtTo, prtLen);
            DataTable dt = GConn.LocalDal.ClassTypeAccountStatement(branchNo, cashierNo, dtFrom, dtTo);
            var order = new List<string>();
            var qty = new Dictionary<string, decimal>();
            var amt = new Dictionary<string, decimal>();
            foreach (DataRow row in dt.Rows)
            {
                string cls = SIString.TryStr(row["item_clsname"]).Trim();
                if (!qty.ContainsKey(cls))
                {
                    order.Add(cls);
                    qty[cls] = 0;
                    amt[cls] = 0;
                }
                qty[cls] += SIString.TryDec(row["sale_qnty"]);
                amt[cls] += SIString.TryDec(row["sale_money"]);
            }
            decimal totalQty = 0, totalAmt = 0;
            foreach (string cls in order)
            {
                totalQty += qty[cls];
                totalAmt += amt[cls];
                lines.Add(Row(cls, qty[cls].ToString("0.##"), isNoAmount ? "" : amt[cls].ToString(formatMoney), prtLen));
            }
            lines.Add(new string('-', prtLen));
            lines.Add(Row("合计", totalQty.ToString("0.##"), isNoAmount ? "" : totalAmt.ToString(formatMoney), prtLen));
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
            int space = prtLen - Width(name) - right.Length;
            return name + new string(' ', Math.Max(1, space)) + right;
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
