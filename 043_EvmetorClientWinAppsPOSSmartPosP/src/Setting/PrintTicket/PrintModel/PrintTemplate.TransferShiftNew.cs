/*
 * Prints a shift-handover slip on the receipt printer from a TransferShiftData object and returns
 * a SQLResult whose ErrMessage gives the reason whenever the slip is skipped or printing finally
 * fails. The method first reads one Y/N system parameter per report section. It then checks that
 * receipt printing is enabled, that the handover and category lists exist, that at least one of
 * four core sections is on, and that receipt channel parameters are set. Only then does it open a
 * PrinterDriver and write the enabled sections in a fixed order, ending with signature lines,
 * footer feed and a paper cut. Any exception is logged, and the whole slip is printed again from
 * the start by a recursive call that carries the attempt counter in tryagain.
 */
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Deposit;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShiftNew;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite;
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    public partial class PrintTemplate
    {
        #region 交班单打印
        /// <summary>
        /// 交班单打印(新)
        /// </summary>
        /// <param name="transferShiftData"></param>
        /// <param name="operCode"></param>
        /// <param name="operName"></param>
        /// <param name="datetime"></param>
        /// <returns></returns>
        public SQLResult<string> PrintTransferShiftNew(TransferShiftData transferShiftData, int tryagain = 1, string operCode = null, string operName = null,
            string datetime = null)
        {
            // A missing operator code and name fall back to the logged-in operator. A missing time
            // falls back to the current clock formatted to the second, and that value is what
            // prints as the handover time.
            operCode = operCode ?? SysEnvironment.LoginData.OperatorData.UserCode;
            operName = operName ?? SysEnvironment.LoginData.OperatorData.UserName;
            datetime = datetime ?? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The log entry names the calling type and method by reading frame 1 of a new stack
            // trace; on a retry that caller is this method itself. It also records the cashier
            // code and the total cash income with up to three decimals, so 12.3456 is logged as
            // 12.346 and 1234.5 as 1234.5.
            GLog.Instance.WriteLog(string.Format("{5}:from {0}.{1}();时间[{2}],收银员[{3}],合计现金收入[{4}]", new StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName,
            new StackTrace().GetFrame(1).GetMethod().Name, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
            , SysEnvironment.LoginData.OperatorData.UserCode, transferShiftData.BusinessData.CasSaleRealAmount.ToString("0.###"), "交班对账单"), GLogEnum.方法日志名);
            // Success returns this object without setting ErrMessage; each early exit and the
            // final failure set only ErrMessage.
            SQLResult<string> sQLResult = new SQLResult<string>();
            // Each section flag is true only when the parameter exists and its KeyValue is exactly
            // "Y". A missing parameter makes the null-conditional yield null, which is unequal to
            // "Y", so the section stays off. All flags are read again on every attempt, before the
            // printer checks below.
            bool dayHandoverIsOpen = SystemParmProxy.GetValue("cklHandoverPrintOpen", -1)?.KeyValue == "Y";//是否打印日结单

            bool printOrderNumOpen = SystemParmProxy.GetValue("PrintOrderNumOpen", -1)?.KeyValue == "Y";//订单统计打印

            bool printChannelStatsOpen = SystemParmProxy.GetValue("PrintChannelStatsOpen", -1)?.KeyValue == "Y";//渠道统计打印

            bool printMemberStatsOpen = SystemParmProxy.GetValue("PrintMemberStatsOpen", -1)?.KeyValue == "Y";//会员统计打印

            bool printCashStatsOpen = SystemParmProxy.GetValue("PrintCashStatsOpen", -1)?.KeyValue == "Y";//现金统计打印
            bool printBusinessStatsOpen = SystemParmProxy.GetValue("PrintBusinessStatsOpen", -1)?.KeyValue == "Y";//营业统计打印

            bool printSubjectStatsOpen = SystemParmProxy.GetValue("PrintSubjectStatsOpen", -1)?.KeyValue == "Y";//科目统计打印
            // The flags for the category and subcategory sales sections follow the same rule.
            bool printItemCategory = SystemParmProxy.GetValue("ckICategoryPrintOpen", -1)?.KeyValue == "Y";
            bool printItemSubd = SystemParmProxy.GetValue("ckISubdPrintOpen", -1)?.KeyValue == "Y";

            // printDetailOpen turns on the detail report, and printType chooses within it between
            // grouping rows by category and printing them in list order.
            bool printDetailOpen = SystemParmProxy.GetValue("ckICateSalePrintOpen", -1)?.KeyValue == "Y";//明细报表
            bool printType = SystemParmProxy.GetValue("ckIItemTypePrintOpen", -1)?.KeyValue == "Y";//明细报表

            bool printReturnStatsOpen = SystemParmProxy.GetValue("PrintReturnStatsOpen", -1)?.KeyValue == "Y";//退单统计打印

            bool printDepositOpen = SystemParmProxy.GetValue("PrintDepositOpen", -1)?.KeyValue == "Y";//押金报表打印

            bool printBookingStatsOpen = SystemParmProxy.GetValue("PrintBookingStatsOpen", -1)?.KeyValue == "Y";//预订统计打印

            // Printing stops unless the local SQLite parameter PrinterOpened is "Y"; its default
            // "N" keeps printing off when the parameter is absent.
            if (SQLiteSystemParmProxy.GetValue("PrinterOpened", "N", -1) != "Y")
            {
                sQLResult.ErrMessage = String.Format("小票打印设置未开启");
                return sQLResult;
            }
            // Both lists must be non-null before anything prints, because later sections read
            // HandoverDataList and CategorySaleDataList.Count directly and rely on this check.
            if (transferShiftData.HandoverDataList == null || transferShiftData.CategorySaleDataList == null)
            {
                sQLResult.ErrMessage = String.Format("空数据不打印交班单");
                return sQLResult;
            }
            // The slip prints only if at least one of the handover table, detail report, category
            // or subcategory section is on. If only other sections are enabled, such as channel or
            // cash statistics, nothing prints and the same empty-data message is returned.
            if (!dayHandoverIsOpen && !printDetailOpen && !printItemCategory && !printItemSubd)
            {
                sQLResult.ErrMessage = String.Format("空数据不打印交班单");
                return sQLResult;
            }
            // Receipt channel parameters come from ReceiptInitParam; a null result means no driver
            // is created and the configuration message is returned.
            ChannelInitParam channelInitParam = ReceiptInitParam();
            if (channelInitParam == null)
            {
                sQLResult.ErrMessage = String.Format("小票打印参数必须进行设置");
                return sQLResult;
            }
            PrinterDriver printerDriver = null;
            try
            {
                // The driver is built from the channel parameters and PrinterByte, which later
                // lines also use as the full row width for columns, and it must be opened before
                // any output call.
                printerDriver = new PrinterDriver(channelInitParam, printTicketProxy.PrinterByte);
                printerDriver.OpenPrinter();

                // The handover table opens with the branch name and title, then the cashier, the
                // handover time, and the first and last transaction times, each formatted to the
                // second.
                if (dayHandoverIsOpen)
                {
                    printerDriver.ColumnPrint(SysEnvironment.LoginData.OperatorData.BranchName, 2, 2, false, printTicketProxy.PrinterByte, 0, true);
                    printerDriver.PrintDivisionString();
                    printerDriver.ColumnPrint("【交班表】", 2, 2, true, printTicketProxy.PrinterByte, 0, true);
                    var tempText = string.Format("收 银 员: {0} {1}", operCode, operName);
                    printerDriver.PrintLine(tempText);
                    tempText = string.Format("交班时间: {0}", datetime);
                    printerDriver.PrintLine(tempText);
                    tempText = string.Format("首    笔: {0}", transferShiftData.OperFirstTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    printerDriver.PrintLine(tempText);
                    tempText = string.Format("末    笔: {0}", transferShiftData.OperEndTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    printerDriver.PrintLine(tempText);
                    printerDriver.PrintDivisionString();
                    // The cash check block prints only when the operator's grant has CheckMoney
                    // and the user code is not "1001". The null-conditional chain makes a missing
                    // login, operator or grant skip the block instead of throwing.
                    if (SysEnvironment.LoginData?.OperatorData?.GrantOption?.CheckMoney == true)
                    {
                        if (SysEnvironment.LoginData?.OperatorData.UserCode != "1001")
                        {
                            // The handed-in amount is read from the OPERAMOUNTPAID parameter; if
                            // it does not parse as a decimal, TryParse leaves money at 0.
                            decimal.TryParse(SystemParmProxy.GetValue("OPERAMOUNTPAID", "0", -1), out decimal money);
                            tempText = string.Format("现金收入: {0}元", transferShiftData.BusinessData.CasSaleRealAmount);
                            printerDriver.PrintLine(tempText);
                            tempText = string.Format("上缴金额: {0}元", money);
                            printerDriver.PrintLine(tempText);
                            // The over/short amount is the handed-in amount minus cash income. For
                            // example, 500 handed in against 480 of cash prints 20, and 450
                            // against 480 prints -30.
                            tempText = string.Format("长短款额: {0}元", money - transferShiftData.BusinessData.CasSaleRealAmount);
                            printerDriver.PrintLine(tempText);
                            printerDriver.PrintDivisionString();
                        }
                    }
                    // Running totals are summed while each payment method is printed, so the 合计
                    // lines below need no second pass; all of them stay 0 when the list is empty.
                    int saleNum = 0, returnNum = 0, savingNum = 0; decimal saleAmt = 0, returnAmt = 0, savingAmt = 0, dinnerCashAmt = 0m, memberCashAmt = 0m;
                    if (transferShiftData.HandoverDataList != null && transferShiftData.HandoverDataList.Count > 0)
                    {
                        foreach (var item in transferShiftData.HandoverDataList)
                        {
                            // Skipping rows named 小计 keeps them out of both the per-method lines
                            // and the totals, so their amounts are not added on top of the rows
                            // they summarise.
                            if (item.PaymentName == "小计")
                            {
                                continue;
                            }
                            saleNum += item.SaleCount;
                            saleAmt += item.SaleAmt;
                            returnNum += item.ReturnCount;
                            returnAmt += item.ReturnAmt;
                            savingNum += item.SavingCount;
                            savingAmt += item.SavingAmt;
                            dinnerCashAmt += item.DinnerCashAmt;
                            memberCashAmt += item.MemberCashAmt;

                            printerDriver.PrintLine(item.PaymentName);
                            // A sale line appears only when both count and amount are non-zero.
                            // For example, 2 sales worth 0 print no line, although the row has
                            // already added 2 to saleNum above. Recharge lines follow the same
                            // rule.
                            if (item.SaleCount != 0 && item.SaleAmt != 0)
                            {
                                tempText = string.Format("    销售: {0}笔 {1}元", item.SaleCount, item.SaleAmt);
                                printerDriver.PrintLine(tempText);
                            }

                            if (item.SavingCount != 0 && item.SavingAmt != 0)
                            {
                                tempText = string.Format("    充值: {0}笔 {1}元", item.SavingCount, item.SavingAmt);
                                printerDriver.PrintLine(tempText);
                            }

                            // Deposit lines print whenever their amount is non-zero, including
                            // negative amounts.
                            if (item.MemberCashAmt != 0)
                            {
                                tempText = string.Format("会员押金: {0}元", item.MemberCashAmt);
                                printerDriver.PrintLine(tempText);
                            }

                            if (item.DinnerCashAmt != 0)
                            {
                                tempText = string.Format("正餐押金: {0}元", item.DinnerCashAmt);
                                printerDriver.PrintLine(tempText);
                            }
                        }
                        // This divider prints only when the handover list had at least one row.
                        printerDriver.PrintDivisionString();

                    }
                    // These gift, rounding, discount and free-order figures come straight from
                    // BusinessData and print whether or not the handover list had rows.
                    tempText = string.Format("充值赠送: {0}笔 {1}元", transferShiftData.BusinessData.SaveGivingSum, transferShiftData.BusinessData.SaveGivingAmount);
                    printerDriver.PrintLine(tempText);
                    tempText = string.Format("抹    零: {0}笔 {1}元", transferShiftData.BusinessData.EraseOrderSum, transferShiftData.BusinessData.EraseAmount);
                    printerDriver.PrintLine(tempText);
                    tempText = string.Format("四舍五入: {0}笔 {1}元", transferShiftData.BusinessData.RoundOrderSum, transferShiftData.BusinessData.RoundAmount);
                    printerDriver.PrintLine(tempText);
                    tempText = string.Format("折    扣: {0}笔 {1}元", transferShiftData.BusinessData.DiscountOrderSum, transferShiftData.BusinessData.DiscountAmount);
                    printerDriver.PrintLine(tempText);
                    tempText = string.Format("赠    送: {0}笔 {1}元", transferShiftData.BusinessData.GivingOrderSum, transferShiftData.BusinessData.GivingAmount);
                    printerDriver.PrintLine(tempText);
                    tempText = string.Format("免    单: {0}笔 {1}元", transferShiftData.BusinessData.FreeOrderSum, transferShiftData.BusinessData.FreeAmount);
                    printerDriver.PrintLine(tempText);

                    printerDriver.PrintDivisionString();
                    printerDriver.PrintLine("合计");
                    // The sale and recharge totals use the sums from the loop above, not
                    // BusinessData.
                    tempText = string.Format("    销售: {0}笔 {1}元", saleNum, saleAmt);
                    printerDriver.PrintLine(tempText);
                    tempText = string.Format("    充值: {0}笔 {1}元", savingNum, savingAmt);
                    printerDriver.PrintLine(tempText);

                    // The dinner deposit total is net: deposits taken, minus amounts consumed,
                    // minus amounts returned; for example 300 − 100 − 50 prints 150. The member
                    // deposit line uses BusinessData.MemberCashAmt directly.
                    tempText = string.Format("正餐押金: {0}元", transferShiftData.BusinessData.DepositAmount - transferShiftData.BusinessData.DepositCostAmount - transferShiftData.BusinessData.DepositReturnAmount);
                    printerDriver.PrintLine(tempText);
                    tempText = string.Format("会员押金: {0}元", transferShiftData.BusinessData.MemberCashAmt);
                    printerDriver.PrintLine(tempText);
                    printerDriver.PrintDivisionString();
                    tempText = string.Format("合计现金收入: {0}元", transferShiftData.BusinessData.CasSaleRealAmount);
                    printerDriver.PrintLine(tempText, 1, 1, true);
                    tempText = string.Format("合计储值卡收入: {0}元", transferShiftData.BusinessData.SavingPayAmount);
                    printerDriver.PrintLine(tempText, 1, 1, true);
                    tempText = string.Format("合计交班收入: {0}元", transferShiftData.BusinessData.PayOnDutyAmount);
                    printerDriver.PrintLine(tempText, 1, 1, true);
                    printerDriver.PrintDivisionString();
                    tempText = string.Format("纯收入金额: {0}元", transferShiftData.BusinessData.RealIncomeAmt);
                    printerDriver.PrintLine(tempText, 1, 1, true);
                    tempText = string.Format("非收入金额: {0}元", transferShiftData.BusinessData.NoIncomeAmt);
                    printerDriver.PrintLine(tempText, 1, 1, true);
                    printerDriver.PrintDivisionString();
                }
                // titlenum and 6 are passed to every PrintTransferColumn call below, so all
                // label-and-value rows share one layout.
                var titlenum = 21;
                if (printOrderNumOpen)
                {
                    var titleOrder = $"【订单笔数】";
                    printerDriver.PrintLine(titleOrder);
                    // The diner count, returned-dish quantity and returned-order count all come
                    // from ReturnOrderData.
                    PrintTransferColumn(printerDriver, titlenum, 6, "就餐人数：", $"{transferShiftData.ReturnOrderData.ConsumerNum}人");
                    PrintTransferColumn(printerDriver, titlenum, 6, "退菜数量：", $"{transferShiftData.ReturnOrderData.SaleReturnNum}份");
                    PrintTransferColumn(printerDriver, titlenum, 6, "退菜单数：", $"{transferShiftData.ReturnOrderData.ReturnOrderNum}单");
                    // One line prints per sales channel, labelled with the remark text of its
                    // FromType enum value, followed by a subtotal of all channel order counts.
                    if (transferShiftData.ChannelStatsList?.Count > 0)
                    {
                        foreach (var item in transferShiftData.ChannelStatsList)
                        {
                            PrintTransferColumn(printerDriver, titlenum, 6, Evmetor.Client.WinApps.POS.Common.EnumRemarkAttribute.GetEnumRemark(item.FromType) +
                                "：", $"{item.OrderCount}单");
                        }
                    }
                    PrintTransferColumn(printerDriver, titlenum, 6, "小计：", $"{transferShiftData.ChannelStatsList.Sum(x=>x.OrderCount)}单");
                    printerDriver.PrintDivisionString();
                }


                var printInt = 8;
                var sumPrint = 10;
                // The three-column tables give 8 characters to the middle column and 10 to the
                // right one, leave 2 over, and give the rest to the name. With PrinterByte 48 the
                // name column is 48 − 8 − 10 − 2 = 28 characters; with 32 it is 12.
                var titleInt = printTicketProxy.PrinterByte - printInt - sumPrint - 2;
                if (printChannelStatsOpen)
                {
                    var titlechannel = $"【渠道统计】";
                    printerDriver.PrintLine(titlechannel);
                    // Each channel takes two printed rows. The first holds the name, received
                    // amount and gross amount; the second holds a blank name cell, the order count
                    // and the delivery fee. The header mirrors this, with a divider under the name
                    // column between its two rows. The last ColumnPrint of every row passes true
                    // as its final argument, and the others pass false.
                    printerDriver.ColumnPrint($"名称", 1, 1, false, titleInt, -1, false);
                    printerDriver.ColumnPrint($"实收金额", 1, 1, false, printInt, 0, false);
                    printerDriver.ColumnPrint($"流水金额", 1, 1, false, sumPrint, 0, true);
                    printerDriver.ColumnPrint($"", true, 1, 1, false, titleInt, -1, false);
                    printerDriver.ToDivisionNoLineString(titleInt);
                    printerDriver.ColumnPrint($"", true, 1, 1, false, titleInt, -1, false);
                    printerDriver.ColumnPrint($"单数", 1, 1, false, printInt, 0, false);
                    printerDriver.ColumnPrint($"配送费", 1, 1, false, sumPrint, 0, true);
                    printerDriver.PrintDivisionString();
                    if (transferShiftData.ChannelStatsList?.Count > 0)
                    {
                        foreach (var item in transferShiftData.ChannelStatsList)
                        {
                            printerDriver.ColumnPrint($"{Evmetor.Client.WinApps.POS.Common.EnumRemarkAttribute.GetEnumRemark(item.FromType)}", 1, 1, false, titleInt, -1, false);
                            printerDriver.ColumnPrint($"{item.IncomeMoney:0.00}", 1, 1, false, printInt, 0, false);
                            printerDriver.ColumnPrint($"{item.OriginalPrice:0.00}", 1, 1, false, sumPrint, 0, true);
                            printerDriver.ColumnPrint($"", true, 1, 1, false, titleInt, -1, false);
                            printerDriver.ColumnPrint($"{item.OrderCount}", 1, 1, false, printInt, 0, false);
                            printerDriver.ColumnPrint($"{item.DeliveryPrice:0.00}", 1, 1, false, sumPrint, 0, true);
                        }
                        // The subtotal rows sum each column over all channels and, like the
                        // divider after them, print only when the channel list is non-empty.
                        printerDriver.ColumnPrint($"小计", 1, 1, false, titleInt, -1, false);
                        printerDriver.ColumnPrint($"{transferShiftData.ChannelStatsList.Sum(x => x.IncomeMoney):0.00}", 1, 1, false, printInt, 0, false);
                        printerDriver.ColumnPrint($"{transferShiftData.ChannelStatsList.Sum(x => x.OriginalPrice):0.00}", 1, 1, false, sumPrint, 0, true);
                        printerDriver.ColumnPrint($"", true, 1, 1, false, titleInt, -1, false);
                        printerDriver.ColumnPrint($"{transferShiftData.ChannelStatsList.Sum(x => x.OrderCount)}", 1, 1, false, printInt, 0, false);
                        printerDriver.ColumnPrint($"{transferShiftData.ChannelStatsList.Sum(x => x.DeliveryPrice):0.00}", 1, 1, false, sumPrint, 0, true);
                        printerDriver.PrintDivisionString();
                    }
                }

                if (printBusinessStatsOpen)
                {
                    var titlebusiness = $"【营业收入】";
                    printerDriver.PrintLine(titlebusiness);
                    // Gross business is the sum of channel gross amounts, while received income
                    // and discount come from BusinessData.
                    PrintTransferColumn(printerDriver, titlenum, 6, "营业流水：", $"{transferShiftData.ChannelStatsList.Sum(x => x.OriginalPrice):0.00}元");
                    PrintTransferColumn(printerDriver, titlenum, 6, "营业实收：", $"{transferShiftData.BusinessData.IncomeAmount.ToString("0.00")}元");
                    PrintTransferColumn(printerDriver, titlenum, 6, "营业优惠：", $"{transferShiftData.BusinessData.DiscountAmount.ToString("0.00")}元");
                    printerDriver.PrintDivisionString();
                }

                if (printSubjectStatsOpen)
                {
                    var titleSubject = $"【科目统计】";
                    printerDriver.PrintLine(titleSubject);
                    printerDriver.ColumnPrint($"科目名称", 1, 1, false, titleInt, -1, false);
                    printerDriver.ColumnPrint($"实收金额", 1, 1, false, printInt, 0, false);
                    printerDriver.ColumnPrint($"优惠金额", 1, 1, false, sumPrint, 0, true);
                    // Subjects are payment names: rows are grouped by PaymentName, and each
                    // group's received amount and payment difference are summed. Rows named 小计 are
                    // not filtered here, so they form a group of their own.
                    var dic = transferShiftData.HandoverDataList.GroupBy(x => x.PaymentName).ToDictionary(x => x.Key, x => x.ToList());
                    foreach (var key in dic.Keys)
                    {
                        printerDriver.ColumnPrint($"{key}", 1, 1, true, titleInt, -1, false);
                        var amt = dic[key].Sum(x => x.IncomeAmt);
                        var diff = dic[key].Sum(x => x.PayDiffAmt);
                        printerDriver.ColumnPrint($"{amt.ToString("0.00")}", 1, 1, false, printInt, 0, false);
                        printerDriver.ColumnPrint($"{diff.ToString("0.00")}", 1, 1, false, sumPrint, 0, true);
                    }
                    printerDriver.PrintDivisionString();

                }

                if (printMemberStatsOpen)
                {
                    var titleType = $"【会员统计】";
                    printerDriver.PrintLine(titleType);
                    // New members come from ReturnOrderData, while recharge and refund counts sum
                    // the handover rows, leaving out 小计 rows.
                    PrintTransferColumn(printerDriver, titlenum, 6, "新开会员数：", $"{transferShiftData.ReturnOrderData.MemberAddNum}");
                    PrintTransferColumn(printerDriver, titlenum, 6, "储值笔数：", $"{transferShiftData.HandoverDataList.Where(x => x.PaymentName != "小计").Sum(x => x.RechargeNum)}");
                    PrintTransferColumn(printerDriver, titlenum, 6, "退款笔数：", $"{transferShiftData.HandoverDataList.Where(x => x.PaymentName != "小计").Sum(x => x.RechargeReutnNum)}");

                    // The member deposit sub-list takes only rows with a positive MemberCashAmt,
                    // grouped by payment name with one summed line each. When there are none, its
                    // heading is omitted.
                    var memDeposit = transferShiftData.HandoverDataList.Where(x => x.MemberCashAmt > 0).ToList();
                    if (memDeposit.Count > 0)
                    {
                        titleType = $"【会员押金】";
                        printerDriver.PrintLine(titleType);

                        var dicMemDeposit = memDeposit.GroupBy(x => x.PaymentName).ToDictionary(x => x.Key, x => x.ToList());
                        foreach (var key in dicMemDeposit.Keys)
                        {
                            PrintTransferColumn(printerDriver, titlenum, 6, key, $"{dicMemDeposit[key].Sum(x => x.MemberCashAmt)}");
                        }
                    }
                    printerDriver.PrintDivisionString();
                }

                if (printCashStatsOpen)
                {
                    var titleType = $"【现金统计】";
                    printerDriver.PrintLine(titleType);
                    // Cash rows are those whose payment name contains 现金, so several cash-type
                    // payment methods are merged into one set of figures.
                    var cashList = transferShiftData.HandoverDataList.Where(x => x.PaymentName.Contains("现金")).ToList();

                    PrintTransferColumn(printerDriver, titlenum, 6, "收支现金收入：", $"{cashList.Sum(x => x.SaleAmt).ToString("0.00")}元");
                    PrintTransferColumn(printerDriver, titlenum, 6, "储值收入：", $"{cashList.Sum(x => x.RechargeAmount).ToString("0.00")}元");
                    PrintTransferColumn(printerDriver, titlenum, 6, "储值退款：", $"{cashList.Sum(x => x.RechargeReturnAmount).ToString("0.00")}元");
                    PrintTransferColumn(printerDriver, titlenum, 6, "会员权益收入：", $"{cashList.Sum(x => x.TicketAmount).ToString("0.00")}元");
                    PrintTransferColumn(printerDriver, titlenum, 6, "会员权益退款：", $"{cashList.Sum(x => x.ReturnTicketAmount).ToString("0.00")}元");
                    PrintTransferColumn(printerDriver, titlenum, 6, "办卡收入：", $"{cashList.Sum(x => x.CardDepositAmount).ToString("0.00")}元");
                    PrintTransferColumn(printerDriver, titlenum, 6, "办卡退款：", $"{cashList.Sum(x => x.CardReturnDepositAmount).ToString("0.00")}元");
                    // Table deposit income and refund are shown net of the parts held in
                    // DeskSubDinnerAmt and DeskSubReturnDinnerAmt.
                    PrintTransferColumn(printerDriver, titlenum, 6, "桌台押金收入：", $"{cashList.Sum(x => x.DinnerAmt - x.DeskSubDinnerAmt).ToString("0.00")}元");
                    PrintTransferColumn(printerDriver, titlenum, 6, "桌台押金退款：", $"{cashList.Sum(x => x.DinnerReturnAmt - x.DeskSubReturnDinnerAmt).ToString("0.00")}元");
                    // The amount to hand in adds every field above and subtracts the two DeskSub
                    // parts. For example, SaleAmt 100, RechargeAmount 50, DinnerAmt 30 and
                    // DeskSubDinnerAmt 10, with all else 0, gives 170.00. Refund fields are added,
                    // so they lower the total only when stored as negative values.
                    PrintTransferColumn(printerDriver, titlenum, 6, "应上交现金：", $"{cashList.Sum(x => x.SaleAmt + x.RechargeAmount + x.RechargeReturnAmount + x.TicketAmount + x.ReturnTicketAmount + x.CardDepositAmount + x.CardReturnDepositAmount + x.DinnerAmt + x.DinnerReturnAmt - x.DeskSubDinnerAmt - x.DeskSubReturnDinnerAmt).ToString("0.00")}元");
                    printerDriver.PrintDivisionString();
                }

                // The detail report needs both the flag and at least one category sales row.
                if (printDetailOpen && transferShiftData.CategorySaleDataList.Count > 0)
                {
                    string title = $"【明细报表】";
                    printerDriver.PrintLine(title, 1, 1, false);
                    // Only rows marked IsPrint are printed. If any row other than the one with
                    // CategoryId -2 is not marked, a 部分打印 heading shows that the list is partial.
                    var canPrintList = transferShiftData.CategorySaleDataList.FindAll(f => f.IsPrint);
                    var notCanPrint = transferShiftData.CategorySaleDataList.Find(f => !f.IsPrint && f.CategoryId != -2);
                    if (canPrintList.Count > 0)
                    {
                        if (notCanPrint != null) //部门打印
                        {
                            printerDriver.PrintLine("部分打印:", 1, 1, true);
                        }
                        decimal sumCount = 0;
                        decimal sumAmt = 0;
                        printerDriver.ColumnPrint($"品项名称", 1, 1, false, titleInt, -1, false);
                        printerDriver.ColumnPrint($"品项数量", 1, 1, false, printInt, 0, false);
                        printerDriver.ColumnPrint($"流水金额", 1, 1, false, sumPrint, 0, true);
                        // With printType on, rows other than CategoryId -2 are grouped by category
                        // and sorted by total count, then by total amount, both descending. For
                        // example, two categories each with count 5 and amounts 80 and 70 print in
                        // that order. Each group prints its item rows, then a bracketed category
                        // line with the group totals.
                        if (printType)
                        {
                            var listMain = canPrintList.Where(f => f.CategoryId != -2).GroupBy(g => new { g.CategoryId, g.CategoryName })
                                .Select(g => new { g.Key.CategoryId, g.Key.CategoryName, PayCount = g.Sum(f => f.PayCount), PayAmt = g.Sum(f => f.PayAmt), ItemList = g.ToList() })
                                .OrderByDescending(f => f.PayCount).ThenByDescending(f => f.PayAmt).ToList();
                            foreach (var item in listMain)
                            {
                                foreach (var child in item.ItemList)
                                {
                                    printerDriver.ColumnPrint($"{child.TypeName}", 1, 1, false, titleInt, -1, false);
                                    // Counts print with up to four decimals and no trailing zeros,
                                    // so 2 prints as "2" and 1.5 as "1.5". Amounts keep two
                                    // decimals and may show up to four, so 12.5 prints as "12.50"
                                    // and 1.23456 as "1.2346".
                                    printerDriver.ColumnPrint($"{child.PayCount.ToString("0.####")}", 1, 1, false, printInt, 0, false);
                                    printerDriver.ColumnPrint($"{child.PayAmt.ToString("0.00##")}", 1, 1, false, sumPrint, 0, true);
                                }
                                printerDriver.ColumnPrint($"[{item.CategoryName}]", 1, 1, false, titleInt, -1, false);
                                printerDriver.ColumnPrint($"{item.PayCount.ToString("0.####")}", 1, 1, false, printInt, 0, false);
                                printerDriver.ColumnPrint($"{item.PayAmt.ToString("0.00##")}", 1, 1, false, sumPrint, 0, true);
                            }
                            // The CategoryId -2 row is printed last with its own stored values,
                            // but only if it is marked IsPrint. FirstOrDefault returns null when
                            // it is absent, and then no final line prints.
                            var total = canPrintList.Where(f => f.CategoryId == -2).FirstOrDefault();
                            if (total != null)
                            {
                                printerDriver.ColumnPrint($"{total.CategoryName}", 1, 1, false, titleInt, -1, false);
                                printerDriver.ColumnPrint($"{total.PayCount.ToString("0.####")}", 1, 1, false, printInt, 0, false);
                                printerDriver.ColumnPrint($"{total.PayAmt.ToString("0.00##")}", 1, 1, false, sumPrint, 0, true);
                            }
                        }
                        else
                        {
                            // Without printType, rows print in list order, and the CategoryId -2
                            // row shows the running sums of the rows before it instead of its own
                            // values; for example, rows with counts 3 and 2 before it make it
                            // print 5. A blank TypeName prints no name cell for that row.
                            foreach (var item in canPrintList)
                            {
                                if (!string.IsNullOrWhiteSpace(item.TypeName))
                                {
                                    printerDriver.ColumnPrint($"{item.TypeName}", 1, 1, false, titleInt, -1, false);
                                }
                                if (item.CategoryId == -2)
                                {
                                    printerDriver.ColumnPrint($"{sumCount.ToString("0.####")}", 1, 1, false, printInt, 0, false);
                                    printerDriver.ColumnPrint($"{sumAmt.ToString("0.00##")}", 1, 1, false, sumPrint, 0, true);
                                    continue;
                                }
                                printerDriver.ColumnPrint($"{item.PayCount.ToString("0.####")}", 1, 1, false, printInt, 0, false);
                                printerDriver.ColumnPrint($"{item.PayAmt.ToString("0.00##")}", 1, 1, false, sumPrint, 0, true);
                                sumCount += item.PayCount;
                                sumAmt += item.PayAmt;
                            }
                        }

                    }
                }
                // The category section uses the same rules as the detail report's list-order
                // branch, applied to ItemCategoryList: only IsPrint rows print, a partial-print
                // heading appears when a non -2 row is left out, and the -2 row shows running
                // sums. A null or empty list skips the section.
                if (printItemCategory && transferShiftData != null && transferShiftData.ItemCategoryList?.Count > 0)
                {
                    var canPrintList = transferShiftData.ItemCategoryList.FindAll(f => f.IsPrint);
                    var notCanPrint = transferShiftData.ItemCategoryList.Find(f => !f.IsPrint && f.CategoryId != -2);
                    if (canPrintList.Count > 0)
                    {
                        if (notCanPrint != null) //部门打印
                        {
                            printerDriver.PrintLine("部分打印:", 1, 1, true);
                        }
                        decimal sumCount = 0;
                        decimal sumAmt = 0;
                        printerDriver.ColumnPrint($"类别名称", 1, 1, false, titleInt, -1, false);
                        printerDriver.ColumnPrint($"数量", 1, 1, false, printInt, 0, false);
                        printerDriver.ColumnPrint($"金额", 1, 1, false, sumPrint, 0, true);
                        foreach (var item in canPrintList)
                        {
                            printerDriver.ColumnPrint($"{item.CategoryName}", 1, 1, false, titleInt, -1, false);
                            if (item.CategoryId == -2)
                            {
                                printerDriver.ColumnPrint($"{sumCount.ToString("0.####")}", 1, 1, false, printInt, 1, false);
                                printerDriver.ColumnPrint($"{sumAmt.ToString("0.00##")}", 1, 1, false, sumPrint, 1, true);
                                continue;
                            }
                            printerDriver.ColumnPrint($"{item.PayCount.ToString("0.####")}", 1, 1, false, printInt, 1, false);
                            printerDriver.ColumnPrint($"{item.PayAmt.ToString("0.00##")}", 1, 1, false, sumPrint, 1, true);
                            sumCount += item.PayCount;
                            sumAmt += item.PayAmt;
                        }
                        printerDriver.PrintDivisionString();
                    }
                }
                // The subcategory section repeats that pattern over ItemSubdList, keyed on SubdId
                // instead of CategoryId.
                if (printItemSubd && transferShiftData != null && transferShiftData.ItemSubdList?.Count > 0)
                {
                    var canPrintList = transferShiftData.ItemSubdList.FindAll(f => f.IsPrint);
                    var notCanPrint = transferShiftData.ItemSubdList.Find(f => !f.IsPrint && f.SubdId != -2);
                    if (canPrintList.Count > 0)
                    {
                        if (notCanPrint != null) //部门打印
                        {
                            printerDriver.PrintLine("部分打印:", 1, 1, true);
                        }
                        decimal sumCount = 0;
                        decimal sumAmt = 0;
                        printerDriver.ColumnPrint($"小类名称", 1, 1, false, titleInt, -1, false);
                        printerDriver.ColumnPrint($"数量", 1, 1, false, printInt, 0, false);
                        printerDriver.ColumnPrint($"金额", 1, 1, false, sumPrint, 0, true);
                        foreach (var item in canPrintList)
                        {
                            printerDriver.ColumnPrint($"{item.SubdName}", 1, 1, false, titleInt, -1, false);
                            if (item.SubdId == -2)
                            {
                                printerDriver.ColumnPrint($"{sumCount.ToString("0.####")}", 1, 1, false, printInt, 1, false);
                                printerDriver.ColumnPrint($"{sumAmt.ToString("0.00##")}", 1, 1, false, sumPrint, 1, true);
                                continue;
                            }
                            printerDriver.ColumnPrint($"{item.PayCount.ToString("0.####")}", 1, 1, false, printInt, 1, false);
                            printerDriver.ColumnPrint($"{item.PayAmt.ToString("0.00##")}", 1, 1, false, sumPrint, 1, true);
                            sumCount += item.PayCount;
                            sumAmt += item.PayAmt;
                        }
                        printerDriver.PrintDivisionString();
                    }
                }
                // The returned-dish quantity prints with two decimals here, while the order-count
                // section prints it without a format.
                if (printReturnStatsOpen)
                {
                    var title = $"【退单统计】";
                    printerDriver.PrintLine(title);
                    PrintTransferColumn(printerDriver, titlenum, 6, "整单退单：", $"{transferShiftData.ReturnOrderData.ReturnAllOrderNum}");
                    PrintTransferColumn(printerDriver, titlenum, 6, "退菜数量：", $"{transferShiftData.ReturnOrderData.SaleReturnNum.ToString("0.00")}");
                    printerDriver.PrintDivisionString();
                }

                if (printDepositOpen)
                {
                    var title = $"【押金报表】";
                    printerDriver.PrintLine(title);
                    // The deposit order counts sum DinnerNum and DinnerReturnNum over every
                    // handover row.
                    PrintTransferColumn(printerDriver, titlenum, 6, "新增单数", $"{transferShiftData.HandoverDataList.Sum(x => x.DinnerNum)}");
                    PrintTransferColumn(printerDriver, titlenum, 6, "退款单数", $"{transferShiftData.HandoverDataList.Sum(x => x.DinnerReturnNum)}");
                    // New and refunded deposits are each listed by payment name using only rows
                    // with a positive amount. A sub-list with no such rows prints neither its
                    // heading nor its column titles.
                    var addList = transferShiftData.HandoverDataList.Where(x => x.DinnerAmt > 0).ToList();
                    if (addList.Count > 0)
                    {
                        title = $"[新增押金]";
                        printerDriver.PrintLine(title);
                        PrintTransferColumn(printerDriver, titlenum, 6, "科目名称：", $"金额");
                        var lisdic = transferShiftData.HandoverDataList.Where(x => x.DinnerAmt > 0).GroupBy(x => x.PaymentName).ToDictionary(x => x.Key, x => x.ToList());
                        foreach (var key in lisdic.Keys)
                        {
                            PrintTransferColumn(printerDriver, titlenum, 6, key, $"{lisdic[key].Sum(x => x.DinnerAmt).ToString("0.00")}");
                        }
                    }
                    addList = transferShiftData.HandoverDataList.Where(x => x.DinnerReturnAmt > 0).ToList();
                    if (addList.Count > 0)
                    {
                        title = $"[退款押金]";
                        printerDriver.PrintLine(title);
                        PrintTransferColumn(printerDriver, titlenum, 6, "科目名称：", $"金额");
                        var lisdic = transferShiftData.HandoverDataList.Where(x => x.DinnerReturnAmt > 0).GroupBy(x => x.PaymentName).ToDictionary(x => x.Key, x => x.ToList());
                        foreach (var key in lisdic.Keys)
                        {
                            PrintTransferColumn(printerDriver, titlenum, 6, key, $"{lisdic[key].Sum(x => x.DinnerReturnAmt).ToString()}");
                        }
                    }
                    printerDriver.PrintDivisionString();
                }
                if (printBookingStatsOpen)
                {
                    var title = $"【预订统计】";
                    printerDriver.PrintLine(title);
                    // A reservation counts as new unless its state is 取消, in which case it counts
                    // as a refund, so each reservation is counted exactly once.
                    PrintTransferColumn(printerDriver, titlenum, 6, "新增单数：", $"{transferShiftData.DeskSubDataList.Where(x => x.Desksubstate != DeskSubState.取消).Count()}");
                    PrintTransferColumn(printerDriver, titlenum, 6, "退款单数：", $"{transferShiftData.DeskSubDataList.Where(x => x.Desksubstate == DeskSubState.取消).Count()}");

                    // All deposits of all reservations are flattened into one list. Statuses 有效,
                    // 转入 and 转出 count as additions and 作废 as refunds, and any other status is left
                    // out of both. Each part prints one line per payment name and a subtotal,
                    // which is 0.00 when no deposit matches.
                    var datalist = transferShiftData.DeskSubDataList.SelectMany(x => x.DepositList).ToList();
                    printerDriver.PrintLine("[新增统计]");
                    var dicaddlist = datalist.Where(x => x.Status == DepositStatus.有效 || x.Status == DepositStatus.转入
                    || x.Status == DepositStatus.转出).ToList().GroupBy(x => x.PaymentName).
                        ToDictionary(x => x.Key, x => x.ToList());
                    foreach (var key in dicaddlist.Keys)
                    {
                        PrintTransferColumn(printerDriver, titlenum, 6, $"{key}", $"{dicaddlist[key].Sum(x => x.Amount).ToString("0.00")}");
                    }
                    PrintTransferColumn(printerDriver, titlenum, 6, $"小计", $"{dicaddlist.Values.SelectMany(x => x).Sum(x => x.Amount).ToString("0.00")}");
                    printerDriver.PrintLine("[退款统计]");
                    var dicReturnlist = datalist.Where(x => x.Status == DepositStatus.作废).ToList().GroupBy(x => x.PaymentName).
                        ToDictionary(x => x.Key, x => x.ToList());
                    foreach (var key in dicReturnlist.Keys)
                    {
                        PrintTransferColumn(printerDriver, titlenum, 6, $"{key}", $"{dicReturnlist[key].Sum(x => x.Amount).ToString("0.00")}");
                    }
                    PrintTransferColumn(printerDriver, titlenum, 6, $"小计", $"{dicReturnlist.Values.SelectMany(x => x).Sum(x => x.Amount).ToString("0.00")}");

                    printerDriver.PrintDivisionString();
                }

                // Manager and cashier signature lines close the slip, followed by as many
                // full-width blank footer lines as BillFootLine sets.
                printerDriver.PrintLine("店长签字：", 2, 2, true);
                printerDriver.PrintBlankLine();
                printerDriver.PrintLine("收银员签字：", 2, 2, true);
                for (int i = 0; i < printTicketProxy.ReceiptFootModel.BillFootLine; i++)
                {
                    printerDriver.ColumnPrint("", 1, 1, false, printTicketProxy.PrinterByte, 1, true);
                }
                // Four single-space lines add feed before CutPaper. The printer is closed here
                // only on success; after a failure the catch block handles closing.
                printerDriver.Print(" ", 1, 1, false, true);
                printerDriver.Print(" ", 1, 1, false, true);
                printerDriver.Print(" ", 1, 1, false, true);
                printerDriver.Print(" ", 1, 1, false, true);
                printerDriver.CutPaper();
                printerDriver.ClosePrinter();
            }
            catch (Exception ex)
            {
                // The log records which attempt failed, counting the first call as 1.
                GLog.Instance.WriteLog(string.Format("交班对账第{0}次打印失败,请检查小票打印设置！\n{1}", tryagain.ToString(), ex.Message), GLogEnum.异常日志名);
                try
                {
                    // A document driver holds no port, and closing it would print the part collected before the retry.
                    if (printerDriver?.GetPrintList() == null) printerDriver?.ClosePrinter();
                }
                catch
                {
                }
                // tryagain starts at 1 and is incremented before each recursive call. Failures on
                // attempts 1, 2 and 3 each trigger a retry, and a failure on the fourth returns
                // the error, so at most four attempts are made.
                if (tryagain <= 3)
                {
                    // The calling thread is blocked for one second before the retry.
                    Thread.Sleep(1000);
                    tryagain++;
                    // The retry passes the data, the counter and the same operCode, operName and
                    // datetime, so every attempt prints the same values.
                    sQLResult = PrintTransferShiftNew(transferShiftData, tryagain, operCode, operName, datetime);
                }
                else
                {
                    // The final error carries both the exception message and its stack trace.
                    sQLResult.ErrMessage = String.Format("打印交班对账异常：{0}\n{1}", ex.Message, ex.StackTrace);
                    return sQLResult;
                }
            }
            // After a retry, the result is whatever the recursive call returned, so success or the
            // final error passes back up through every level.
            return sQLResult;
        }
        #endregion
    }
}
