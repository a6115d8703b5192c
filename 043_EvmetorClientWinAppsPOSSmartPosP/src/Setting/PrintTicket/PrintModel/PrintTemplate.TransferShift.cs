/*
 * Prints a shift-handover reconciliation slip on the receipt printer and returns a result whose
 * ErrMessage is set when printing is refused or finally fails. It first checks that printing is
 * enabled, that the data lists exist and that at least one section is asked for, then opens one
 * PrinterDriver and writes the selected sections in a fixed order: the optional summary header,
 * the handover and payment totals, item-sale statistics, category statistics and subcategory
 * statistics. After those come the signatures, the footer lines, a paper feed and a cut. On an
 * exception the method closes the driver when it may, waits one second and calls itself again with
 * the same operator and time values, for up to four attempts in all.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShift;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite;
using System;
using System.Diagnostics;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    /// <summary>
    /// 打印单据模板
    /// </summary>
    public partial class PrintTemplate
    {
        /// <summary>
        /// 交班对账单
        /// </summary>
        /// <param name="transferShiftData">交班对账单数据模型</param>
        /// <param name="cateSalePrint">打印分类销售统计信息</param>
        /// <param name="isItemSaleSummary">是否打印交接班销售汇总单据</param>
        public SQLResult<string> PrintTransferShift(TransferShiftData transferShiftData, bool handoverPrint, bool cateSalePrint, bool itemTypePrint, bool categoryPrint, int tryagain = 1, bool isItemSaleSummary = false, bool subdPrint = false, string operCode = null, string operName = null, string datetime = null)
        {
            //操作员代号，名称
            operCode = operCode ?? SysEnvironment.LoginData.OperatorData.UserCode;
            // Defaults come from the logged-in operator only when the argument is null, so an
            // empty string passed in is printed as empty.
            operName = operName ?? SysEnvironment.LoginData.OperatorData.UserName;

            // The time is fixed once here and passed on to every retry, so a reprinted slip shows
            // the same handover time as the first attempt.
            datetime = datetime ?? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            // The log line is written before any check, so even refused prints are logged; the
            // caller is read from stack frame 1, which on a retry is this method itself.
            GLog.Instance.WriteLog(string.Format("{5}:from {0}.{1}();时间[{2}],收银员[{3}],合计现金收入[{4}]", new StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName, new StackTrace().GetFrame(1).GetMethod().Name, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SysEnvironment.LoginData.OperatorData.UserCode, transferShiftData.BusinessData.CasSaleRealAmount.ToString("0.###"), "交班对账单"), Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.信息日志);

            SQLResult<string> result = new SQLResult<string>();

            // Any stored value other than "Y" refuses the print before the printer is touched.
            if (SQLiteSystemParmProxy.GetValue("PrinterOpened", "N", -1) != "Y")
            {
                result.ErrMessage = string.Format("小票打印设置未开启");
                return result;
            }

            // && binds tighter than ||, so this refuses when either list is null or when all four
            // of handoverPrint, cateSalePrint, categoryPrint and subdPrint are false.
            // itemTypePrint and isItemSaleSummary alone do not make a slip printable, and
            // ItemCategoryList and ItemSubdList are not checked here.
            if (transferShiftData.HandoverDataList == null || transferShiftData.CategorySaleDataList == null || handoverPrint == false && cateSalePrint == false && categoryPrint == false && subdPrint == false)
            {
                result.ErrMessage = string.Format("空数据不打印交班单");
                return result;
            }

            // Without receipt channel parameters no driver can be built, so the method returns an
            // error instead of throwing.
            var channelInitParam = this.ReceiptInitParam();
            if (channelInitParam == null)
            {
                result.ErrMessage = string.Format("小票打印参数必须进行设置");
                return result;
            }

            PrinterDriver printerDriver = null;
            try
            {
                //构建打印机操作对象
                printerDriver = new PrinterDriver(channelInitParam, printTicketProxy.PrinterByte);
                // Everything from opening the printer to closing it sits in the try block, so any
                // failure in any section leads to the retry path below.
                printerDriver.OpenPrinter();

                // The summary variant opens with the data period and print time instead of the
                // signed handover layout; the same flag later suppresses the item-sale divider and
                // the signature block.
                if (isItemSaleSummary)
                {
                    string str = string.Format("开始时间: {0}", transferShiftData.BeginTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    printerDriver.PrintLine(str);

                    str = string.Format("结束时间: {0}", transferShiftData.EndTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    printerDriver.PrintLine(str);

                    str = string.Format("打印时间: {0}", datetime);
                    printerDriver.PrintLine(str);

                    //分隔符处理行
                    printerDriver.PrintBlankLine();
                    printerDriver.PrintDivisionString();
                }

                if (handoverPrint)
                {
                    printerDriver.ColumnPrint("交班对账单", (byte)2, (byte)2, true, printTicketProxy.PrinterByte, 0, true);

                    printerDriver.ColumnPrint(SysEnvironment.LoginData.OperatorData.BranchName, (byte)2, (byte)2, false, printTicketProxy.PrinterByte, 0, true);

                    printerDriver.PrintDivisionString();

                    //收银员信息
                    string str = string.Format("收 银 员: {0} {1}", operCode, operName);
                    printerDriver.PrintLine(str);
                    //交班时间:
                    str = string.Format("交班时间: {0}", datetime);
                    printerDriver.PrintLine(str);

                    //首笔信息
                    str = string.Format("首    笔: {0}", transferShiftData.OperFirstTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    printerDriver.PrintLine(str);

                    //末笔信息:
                    str = string.Format("末    笔: {0}", transferShiftData.OperEndTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    printerDriver.PrintLine(str);
                    //分隔符处理行
                    printerDriver.PrintDivisionString();

                    // The cash-check block prints only when the operator's grant allows it and the
                    // operator code is not 1001.
                    if (SysEnvironment.LoginData?.OperatorData?.GrantOption?.CheckMoney == true)
                    {
                        if (SysEnvironment.LoginData?.OperatorData.UserCode != "1001")
                        {
                            decimal OPERAMOUNTPAID = 0;
                            // If the stored value does not parse, TryParse leaves the amount at 0,
                            // so the slip then shows 0 paid in and a shortfall equal to the cash
                            // income.
                            decimal.TryParse(SystemParmProxy.GetValue("OPERAMOUNTPAID", "0", -1), out OPERAMOUNTPAID);
                            //现金收入
                            str = string.Format("现金收入: {0}元", transferShiftData.BusinessData.CasSaleRealAmount);
                            printerDriver.PrintLine(str);

                            //上缴金额:
                            str = string.Format("上缴金额: {0}元", OPERAMOUNTPAID);
                            printerDriver.PrintLine(str);
                            //长短款额:
                            str = string.Format("长短款额: {0}元", OPERAMOUNTPAID - transferShiftData.BusinessData.CasSaleRealAmount);
                            printerDriver.PrintLine(str);
                            //分隔符处理行
                            printerDriver.PrintDivisionString();
                        }
                    }

                    //付款信息统计
                    int saleSum = 0, returnSum = 0, savingSum = 0;
                    decimal saleAmount = 0, returnAmount = 0, saveingAmount = 0;
                    decimal dinnerCashAmount = 0;
                    decimal memberCashAmount = 0;
                    // HandoverDataList is already known to be non-null from the entry check; an
                    // empty list skips the per-payment block and its divider.
                    if (transferShiftData.HandoverDataList != null && transferShiftData.HandoverDataList.Count > 0)
                    {
                        foreach (HandoverData item in transferShiftData.HandoverDataList)
                        {
                            // Rows named 小计 are neither printed nor added to the sums, so the
                            // totals below are built only from the other payment rows.
                            if (item.PaymentName == "小计")
                            {
                                continue;
                            }
                            // These running sums feed the 合计 sales and top-up lines printed after
                            // the BusinessData lines.
                            saleSum += item.SaleCount;
                            saleAmount += item.SaleAmt;
                            returnSum += item.ReturnCount;                        
                            returnAmount += item.ReturnAmt;
                            savingSum += item.SavingCount;                            
                            saveingAmount += item.SavingAmt;

                            dinnerCashAmount += item.DinnerCashAmt;
                            memberCashAmount += item.MemberCashAmt;


                            //支付名称
                            printerDriver.PrintLine(item.PaymentName);
                            //交易笔数

                            if (item.SaleCount != 0 && item.SaleAmt != (decimal)0.0)
                            {
                                str = string.Format("    销售: {0}笔 {1}元", item.SaleCount, item.SaleAmt);
                                printerDriver.PrintLine(str);
                            }
                            if (item.SavingCount != 0 && item.SavingAmt != (decimal)0.0)
                            {
                                str = string.Format("    充值: {0}笔 {1}元", item.SavingCount, item.SavingAmt);
                                printerDriver.PrintLine(str);
                            }

                            if (item.MemberCashAmt != (decimal)0.0)
                            {
                                str = string.Format("会员押金: {0}元", item.MemberCashAmt);
                                printerDriver.PrintLine(str);
                            }
                            if (item.DinnerCashAmt != (decimal)0.0)
                            {
                                str = string.Format("正餐押金: {0}元", item.DinnerCashAmt);
                                printerDriver.PrintLine(str);
                            }
                        }
                        //分隔符处理行
                        printerDriver.PrintDivisionString();
                    }

                    // Unlike the per-payment lines, these BusinessData lines are printed even when
                    // their count and amount are zero.
                    str = string.Format("充值赠送: {0}笔 {1}元", transferShiftData.BusinessData.SaveGivingSum, transferShiftData.BusinessData.SaveGivingAmount);
                    printerDriver.PrintLine(str);

                    str = string.Format("抹    零: {0}笔 {1}元", transferShiftData.BusinessData.EraseOrderSum, transferShiftData.BusinessData.EraseAmount);
                    printerDriver.PrintLine(str);

                    str = string.Format("四舍五入: {0}笔 {1}元", transferShiftData.BusinessData.RoundOrderSum, transferShiftData.BusinessData.RoundAmount);
                    printerDriver.PrintLine(str);

                    str = string.Format("折    扣: {0}笔 {1}元", transferShiftData.BusinessData.DiscountOrderSum, transferShiftData.BusinessData.DiscountAmount);
                    printerDriver.PrintLine(str);

                    str = string.Format("赠    送: {0}笔 {1}元", transferShiftData.BusinessData.GivingOrderSum, transferShiftData.BusinessData.GivingAmount);
                    printerDriver.PrintLine(str);

                    str = string.Format("免    单: {0}笔 {1}元", transferShiftData.BusinessData.FreeOrderSum, transferShiftData.BusinessData.FreeAmount);
                    printerDriver.PrintLine(str);

                    //分隔符处理行
                    printerDriver.PrintDivisionString();

                    //合计:
                    printerDriver.PrintLine("合计");

                    str = string.Format("    销售: {0}笔 {1}元", saleSum, saleAmount);
                    printerDriver.PrintLine(str);

                    str = string.Format("    充值: {0}笔 {1}元", savingSum, saveingAmount);
                    printerDriver.PrintLine(str);

                    // Net dinner deposit is received minus used minus returned; for example 300 -
                    // 100 - 50 prints 150.
                    str = string.Format("正餐押金: {0}元", transferShiftData.BusinessData.DepositAmount - transferShiftData.BusinessData.DepositCostAmount - transferShiftData.BusinessData.DepositReturnAmount);
                    printerDriver.PrintLine(str);

                    str = string.Format("会员押金: {0}元", transferShiftData.BusinessData.MemberCashAmt);
                    printerDriver.PrintLine(str);

                    //分隔符处理行
                    printerDriver.PrintDivisionString();

                    //合计现金收入：
                    str = string.Format("合计现金收入: {0}元", transferShiftData.BusinessData.CasSaleRealAmount);
                    printerDriver.PrintLine(str, 1, 1, true);

                    //合计储值卡收入:
                    str = string.Format("合计储值卡收入: {0}元", transferShiftData.BusinessData.SavingPayAmount);
                    printerDriver.PrintLine(str, 1, 1, true);

                    //合计交班收入:
                    str = string.Format("合计交班收入: {0}元", transferShiftData.BusinessData.PayOnDutyAmount);
                    printerDriver.PrintLine(str, 1, 1, true);

                    printerDriver.PrintDivisionString();
                }

                //分类销售统计
                if (cateSalePrint && transferShiftData.CategorySaleDataList.Count > 0)
                {
                    // Only entries flagged IsPrint are listed; a non-printed entry other than the
                    // -2 one marks the listing as partial with the 部分打印 header.
                    var printItemBy = transferShiftData.CategorySaleDataList.FindAll(f => f.IsPrint);
                    var notPrintDict = transferShiftData.CategorySaleDataList.Find(f => !f.IsPrint && f.CategoryId != -2);
                    if (printItemBy.Count > 0)
                    {
                        if (notPrintDict != null)
                        {
                            printerDriver.PrintLine("部分打印:", 1, 1, true);
                        }

                        // Count and amount columns have fixed widths of 6 and 10, while the name
                        // column width comes from the receipt detail settings.
                        int cateCountColWidth = 6;
                        int catPayColWidth = 10;

                        var receipBillItemWidth = (int)printTicketProxy.ReceiptDetailModel.BillItemWidth;

                        printerDriver.ColumnPrint("品项名称", 1, 1, true, receipBillItemWidth, -1);
                        printerDriver.ColumnPrint("数量", 1, 1, true, cateCountColWidth, 0);
                        printerDriver.ColumnPrint("金额", 1, 1, true, catPayColWidth, 0, true);
                        decimal allCountSum = 0, allSaleAmt = 0;
                        // With itemTypePrint, non -2 entries are grouped by CategoryId and
                        // CategoryName, with PayCount and PayAmt summed per group, and the groups
                        // are ordered by total count then total amount, both descending.
                        if (itemTypePrint)
                        {
                            //品项分类
                            var itemTypeVariable = printItemBy.Where(f => f.CategoryId != -2)
                            .GroupBy(f => new { f.CategoryId, f.CategoryName })
                                .Select(g => new { g.Key.CategoryId, g.Key.CategoryName, PayCount = g.Sum(f => f.PayCount), PayAmt = g.Sum(f => f.PayAmt), ItemList = g.ToList() })
                                .OrderByDescending(f => f.PayCount).ThenByDescending(f => f.PayAmt).ToList();

                            //打印品项类别
                            foreach (var itemCategoryItem in itemTypeVariable)
                            {
                                // Items inside a group keep their list order, because GroupBy
                                // keeps source order within each group.
                                foreach (var item in itemCategoryItem.ItemList)
                                {
                                    printerDriver.ColumnPrint(item.TypeName, columnWidth: receipBillItemWidth, layout: -1);
                                    printerDriver.ColumnPrint(item.PayCount.ToString("0.####"), columnWidth: cateCountColWidth, layout: 0);
                                    printerDriver.ColumnPrint(item.PayAmt.ToString("0.00##"), columnWidth: catPayColWidth, layout: 0, newLine: true);
                                }

                                // The bracketed category line carries the group sums; items A (2,
                                // 10.00) and B (3, 5.00) in category X print "[X]" with 5 and
                                // 15.00.
                                printerDriver.ColumnPrint($"[{itemCategoryItem.CategoryName}]", columnWidth: receipBillItemWidth, layout: -1);
                                printerDriver.ColumnPrint(itemCategoryItem.PayCount.ToString("0.####"), columnWidth: cateCountColWidth, layout: 0);
                                printerDriver.ColumnPrint(itemCategoryItem.PayAmt.ToString("0.00##"), columnWidth: catPayColWidth, layout: 0, newLine: true);
                            }
                            // The -2 entry is kept out of the grouping and printed once, last,
                            // with its own values; only the first such entry is used.
                            var otherData = printItemBy.Where(f => f.CategoryId == -2).FirstOrDefault();
                            if (otherData != null)
                            {
                                printerDriver.ColumnPrint(otherData.CategoryName, columnWidth: receipBillItemWidth, layout: -1);
                                printerDriver.ColumnPrint(otherData.PayCount.ToString("0.####"), columnWidth: cateCountColWidth, layout: 0);
                                printerDriver.ColumnPrint(otherData.PayAmt.ToString("0.00##"), columnWidth: catPayColWidth, layout: 0, newLine: true);
                            }
                        }
                        else
                        {
                            // Without itemTypePrint, entries print in list order and each non -2
                            // entry adds to the running sums.
                            foreach (var item in printItemBy)
                            {
                                // A blank TypeName emits no name cell, but the count and amount
                                // cells for that entry are still printed.
                                if (!string.IsNullOrWhiteSpace(item.TypeName))
                                {
                                    printerDriver.ColumnPrint(item.TypeName, columnWidth: receipBillItemWidth, layout: -1);
                                }
                                // The -2 entry prints the running sums of the rows before it
                                // instead of its own values; after A (2, 10.00) and B (3, 5.00) it
                                // shows 5 and 15.00, and rows after it are not included.
                                if (item.CategoryId == -2)
                                {
                                    // "0.####" drops trailing zeros and keeps up to four decimals,
                                    // while "0.00##" keeps at least two; 2.5 prints as "2.5" and
                                    // "2.50", and 1.23456 prints as "1.2346" in both.
                                    printerDriver.ColumnPrint(allCountSum.ToString("0.####"), columnWidth: cateCountColWidth, layout: 0);
                                    printerDriver.ColumnPrint(allSaleAmt.ToString("0.00##"), columnWidth: catPayColWidth, layout: 0, newLine: true);
                                }
                                else
                                {
                                    printerDriver.ColumnPrint(item.PayCount.ToString("0.####"), columnWidth: cateCountColWidth, layout: 0);
                                    printerDriver.ColumnPrint(item.PayAmt.ToString("0.00##"), columnWidth: catPayColWidth, layout: 0, newLine: true);

                                    allCountSum += item.PayCount;
                                    allSaleAmt += item.PayAmt;
                                }
                            }
                        }

                        if (!isItemSaleSummary)
                        {
                            printerDriver.PrintDivisionString();
                        }
                    }
                }

                // A null ItemCategoryList gives a null count, the comparison is then false and the
                // section is skipped without error.
                if (categoryPrint && transferShiftData != null)
                {
                    if (transferShiftData.ItemCategoryList?.Count > 0)
                    {
                        // The same partial-print and -2 running-total rules as the item listing
                        // apply here, keyed by CategoryId, with layout 1 passed for the number
                        // columns.
                        var printItemByCategory = transferShiftData.ItemCategoryList.FindAll(f => f.IsPrint);
                        var notPrintDict = transferShiftData.ItemCategoryList.Find(f => !f.IsPrint && f.CategoryId != -2);
                        if (printItemByCategory.Count > 0)
                        {
                            if (notPrintDict != null)
                            {
                                printerDriver.PrintLine("部分打印:", 1, 1, true);
                            }

                            int cateCountColWidth = 6;
                            int catPayColWidth = 10;
                            var receipBillItemWidth = (int)printTicketProxy.ReceiptDetailModel.BillItemWidth;

                            printerDriver.ColumnPrint("类别名称", 1, 1, true, receipBillItemWidth, -1);
                            printerDriver.ColumnPrint("数量", 1, 1, true, cateCountColWidth, 0);
                            printerDriver.ColumnPrint("金额", 1, 1, true, catPayColWidth, 0, true);
                            decimal allCountSum = 0, allSaleAmt = 0;
                            // Each listed category prints its name first; the -2 entry then shows
                            // the sums of the categories printed before it.
                            foreach (var item in printItemByCategory)
                            {
                                printerDriver.ColumnPrint(item.CategoryName, columnWidth: receipBillItemWidth, layout: -1);
                                if (item.CategoryId == -2)
                                {
                                    printerDriver.ColumnPrint(allCountSum.ToString("0.####"), columnWidth: cateCountColWidth, layout: 1);
                                    printerDriver.ColumnPrint(allSaleAmt.ToString("0.00##"), columnWidth: catPayColWidth, layout: 1, newLine: true);
                                }
                                else
                                {
                                    printerDriver.ColumnPrint(item.PayCount.ToString("0.####"), columnWidth: cateCountColWidth, layout: 1);
                                    printerDriver.ColumnPrint(item.PayAmt.ToString("0.00##"), columnWidth: catPayColWidth, layout: 1, newLine: true);
                                    allCountSum += item.PayCount;
                                    allSaleAmt += item.PayAmt;
                                }
                            }

                            printerDriver.PrintDivisionString();
                        }
                    }
                }

                // This subcategory section works like the category section, but it is keyed by
                // SubdId and SubdName and reads from ItemSubdList.
                if (subdPrint && transferShiftData != null)
                {
                    if (transferShiftData.ItemSubdList?.Count > 0)
                    {
                        var printItemBySubd = transferShiftData.ItemSubdList.FindAll(f => f.IsPrint);
                        var notPrintDict = transferShiftData.ItemSubdList.Find(f => !f.IsPrint && f.SubdId != -2);
                        if (printItemBySubd.Count > 0)
                        {
                            if (notPrintDict != null)
                            {
                                printerDriver.PrintLine("部分打印:", 1, 1, true);
                            }
                            int cateCountColWidth = 6;
                            int catPayColWidth = 10;
                            var receipBillItemWidth = (int)printTicketProxy.ReceiptDetailModel.BillItemWidth;

                            printerDriver.ColumnPrint("小类名称", 1, 1, true, receipBillItemWidth, -1);
                            printerDriver.ColumnPrint("数量", 1, 1, true, cateCountColWidth, 0);
                            printerDriver.ColumnPrint("金额", 1, 1, true, catPayColWidth, 0, true);
                            decimal allCountSum = 0, allSaleAmt = 0;
                            foreach (var item in printItemBySubd)
                            {
                                printerDriver.ColumnPrint(item.SubdName, columnWidth: receipBillItemWidth, layout: -1);
                                // As in the other listings, the -2 subcategory row prints the
                                // accumulated count and amount of the rows before it rather than
                                // its own.
                                if (item.SubdId == -2)
                                {
                                    printerDriver.ColumnPrint(allCountSum.ToString("0.####"), columnWidth: cateCountColWidth, layout: 1);
                                    printerDriver.ColumnPrint(allSaleAmt.ToString("0.00##"), columnWidth: catPayColWidth, layout: 1, newLine: true);
                                }
                                else
                                {
                                    printerDriver.ColumnPrint(item.PayCount.ToString("0.####"), columnWidth: cateCountColWidth, layout: 1);
                                    printerDriver.ColumnPrint(item.PayAmt.ToString("0.00##"), columnWidth: catPayColWidth, layout: 1, newLine: true);
                                    allCountSum += item.PayCount;
                                    allSaleAmt += item.PayAmt;
                                }
                            }

                            printerDriver.PrintDivisionString();
                        }
                    }
                }


                // The signature block is omitted on the sale-summary variant, with a blank line
                // left between the two signatures.
                if (!isItemSaleSummary)
                {
                    //签字
                    printerDriver.PrintLine("店长签字：", 2, 2, true);

                    printerDriver.PrintBlankLine();

                    //交班签字
                    printerDriver.PrintLine("收银员签字：", 2, 2, true);
                }

                // Each footer line is an empty column as wide as the whole printer line; a
                // BillFootLine of zero or less adds none.
                for (int i = 0; i < printTicketProxy.ReceiptFootModel.BillFootLine; i++)
                {
                    printerDriver.ColumnPrint(string.Empty, columnWidth: printTicketProxy.PrinterByte, layout: 1, newLine: true);
                }

                //走纸
                printerDriver.Print(" ", 1, 1, isBold: true);
                // The four bold spaces in total advance the paper past the last printed line
                // before the cut.
                printerDriver.Print(" ", 1, 1, isBold: true);
                printerDriver.Print(" ", 1, 1, isBold: true);
                printerDriver.Print(" ", 1, 1, isBold: true);

                //切纸
                printerDriver.CutPaper();
                // On success the printer is closed after the cut; an exception skips this call and the catch closes it.
                printerDriver.ClosePrinter();
            }
            catch (Exception ex)
            {
                // The log records which attempt failed, from 1 up to 4.
                GLog.Instance.WriteLog(string.Format("交班对账第{0}次打印失败,请检查小票打印设置！\n{1}", tryagain.ToString(), ex.Message), Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.系统异常);
                // A document driver holds no port, and closing it would print the part collected before the retry.
                try { if (printerDriver?.GetPrintList() == null) printerDriver?.ClosePrinter(); } catch { }
                // tryagain starts at 1 and a retry happens while it is at most 3, so a caller
                // using the default gets up to four attempts, with one second between them. Each
                // retry builds a new driver and prints the whole slip from the start.
                if (tryagain <= 3)
                {
                    System.Threading.Thread.Sleep(1000);
                    tryagain++;
                    // The recursive call receives the operator and time already resolved above,
                    // and its result becomes this call's result through the final return.
                    result = PrintTransferShift(transferShiftData, handoverPrint, cateSalePrint, itemTypePrint, categoryPrint, tryagain, isItemSaleSummary, subdPrint, operCode, operName, datetime);
                }
                else
                {
                    // Only the last failed attempt fills ErrMessage, with the exception message
                    // and stack trace, and returns it up through the earlier calls.
                    result.ErrMessage = string.Format("打印交班对账异常：{0}\n{1}", ex.Message, ex.StackTrace);
                    return result;
                }
            }

            // After a successful print the result is returned without setting ErrMessage.
            return result;
        }
    }
}
