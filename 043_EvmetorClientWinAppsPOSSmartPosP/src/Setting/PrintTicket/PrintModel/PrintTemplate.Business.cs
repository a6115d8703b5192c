/*
 * Prints a business-statistics report for a date range, either to a receipt printer or, in preview
 * or export mode, through a PrintPreViewProxy that is given m_printContentData. PrintBusines first
 * checks the printer switch and the receipt init parameters, then picks and opens the output
 * driver and writes a header with the branch, the time range and the filters. After that it writes
 * each report section in a fixed order, each one only when its option in businesStatsParam is
 * selected and, for most sections, its data in businesData is not null. Rows are laid out through
 * the PrintBusinesColumn, FourColumn and FiveColumn helpers, and the sums and shares are computed
 * inline. Every failure is reported through ErrMessage on the returned SQLResult instead of being
 * thrown to the caller.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintPreView;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BusinesStats;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using System;
using System.Web.Script.Serialization;
using System.Data;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    /// <summary>
    /// 打印模板
    /// </summary>
    public partial class PrintTemplate
    {
        /// <summary>
        /// 综合营业数据
        /// </summary>
        /// <param name="businesData"></param>
        /// <returns></returns>
        public SQLResult<string> PrintBusines(BusinesData businesData, BusinesStatsParam businesStatsParam)
        {
            SQLResult<string> r = new SQLResult<string>();
            // Real printing needs the PrinterOpened system parameter to be exactly "Y", and a
            // missing value counts as "N". Preview and export skip this check, so a report can
            // still be viewed or exported while the receipt printer is switched off.
            if (SQLiteSystemParmProxy.GetValue("PrinterOpened", "N") != "Y" && !m_isPrintPreView && !m_isExport)
            {
                r.ErrMessage = string.Format("小票打印设置未开启");
                return r;
            }
            // A null init parameter set is fatal unless previewing. Export without preview still
            // needs it, even though the export branch below builds its own parameters.
            ChannelInitParam initParam = ReceiptInitParam();
            if (initParam == null && !m_isPrintPreView)
            {
                r.ErrMessage = string.Format("小票打印参数必须进行设置");
                return r;
            }
            IPrinterDriver printerHelp = null;
            try
            {
                //加载税费
                var otherSettingProxy = new OtherSettingProxy("");
                // When the tax-rate option is not checked, a fixed rate of 0.13 is used. With a
                // taxed sale amount of 100, the tax rows below then show 13.00.
                var taxrate = otherSettingProxy.IsCheckTaxrate ? otherSettingProxy.Taxrate : 0.13m;
                if (m_isPrintPreView || m_isExport)
                {
                    // Preview and export take the printer type, name, new-format flag and Windows
                    // print mode straight from printTicketProxy rather than from ReceiptInitParam.
                    var initPrintParam = new ChannelInitParam()
                    {
                        PrinterType = ToPrinterType(printTicketProxy.PrinterType),
                        PrinterName = printTicketProxy.PrintName,
                        PrinterNew = printTicketProxy.ReceiptDetailModel.EnableNew,
                        WinPrintType = (Evmetor.Client.WinApps.POS.PrintDriver.Enum.WinPrintModel)printTicketProxy.WinPrintType
                    };
                    // ExportSize is set before the preview proxy is built, so the proxy sees the
                    // export size when it is constructed.
                    if (m_isExport)
                        printTicketProxy.ExportSize = 60;
                    printerHelp = new PrintPreViewProxy(initPrintParam, printTicketProxy.PrinterByte, m_printContentData);
                    if (m_printContentData != null)
                    {
                        // The paper width is read from the first two characters of PrinterSize, so
                        // "80mm" gives a width of 80 for both Width and RealWidth. A PrinterSize
                        // shorter than two characters makes Substring throw, and the outer catch
                        // turns that into an error message. Non-numeric prefixes leave the width
                        // unchanged.
                        var sizeStr = printTicketProxy.PrinterSize.Substring(0, 2);
                        int width;
                        if (!string.IsNullOrEmpty(sizeStr) && int.TryParse(sizeStr, out width))
                            m_printContentData.RealWidth = m_printContentData.Width = width;
                    }
                }
                else
                    printerHelp = new PrinterDriver(ReceiptInitParam(), printTicketProxy.PrinterByte);
                // The printer must be open before any print call. It is closed at the end, or in
                // the catch block when printing to a printer fails.
                printerHelp.OpenPrinter();
                // PrinterByte is used as the full line width in characters for every row that
                // follows.
                int columnwith = this.printTicketProxy.PrinterByte;
                printerHelp.ColumnPrint(SysEnvironment.LoginData.OperatorData.BranchName, 2, 2, false, columnwith, 0, true, false, false);
                printerHelp.PrintDivisionString();
                // Label-and-value rows use a 15-character label column after a 2-character indent,
                // and the value gets what is left. A 48-character line gives contentWith = 48 - 15
                // - 2 = 31.
                int autoWith = 15;
                int indentAmt = 2;
                int contentWith = columnwith - autoWith - indentAmt;
                printerHelp.ColumnPrint("营业数据表", 2, 2, false, columnwith, -1, true, false, false);
                printerHelp.PrintDivisionString();
                printerHelp.ColumnPrint($"开始日期：{businesData.BeginTime.ToString("yyyy-MM-dd HH:mm:ss")}", 1, 1, false, columnwith);
                printerHelp.ColumnPrint($"结束日期：{businesData.EndTime.ToString("yyyy-MM-dd HH:mm:ss")}", 1, 1, false, columnwith);
                printerHelp.ColumnPrint($"桌台区域：{businesData.AreaName}", 1, 1, false, columnwith);
                printerHelp.ColumnPrint($"收银站点：{businesData.SiteName}", 1, 1, false, columnwith);
                printerHelp.ColumnPrint($"账单类型：{businesData.BillTypeName}", 1, 1, false, columnwith);
                printerHelp.ColumnPrint($"渠道类型：{businesData.ChannelName}", 1, 1, false, columnwith);
                printerHelp.PrintDivisionString();

                // The integrated block is governed only by its IsSelect flag, with no null check
                // on its summary data, so a null IntegratedSummaryData throws inside the try and
                // ends as an error message.
                if (businesStatsParam.Integrative.IsSelect)
                {
                    int colWith1 = 4;
                    int colWith2 = 8;
                    int colWith3 = 8;
                    int colWith4 = columnwith - colWith1 - colWith2 - colWith3 - indentAmt;
                    printerHelp.ColumnPrint($"【综合】", 2, 2, false, columnwith);
                    PrintBusinesColumn(printerHelp, autoWith, contentWith, "客流：", $"{businesData.IntegratedSummaryData.ConsumerCount}人");
                    PrintBusinesColumn(printerHelp, autoWith, contentWith, "有效单数：", $"{businesData.IntegratedSummaryData.OrderCount}单");
                    PrintBusinesColumn(printerHelp, autoWith, contentWith, "流水金额：", $"{businesData.IntegratedSummaryData.OriginalAmount.ToString("0.00")}元");
                    PrintBusinesColumn(printerHelp, autoWith, contentWith, "销售金额：", $"{businesData.IntegratedSummaryData.SaleMoney.ToString("0.00")}元");
                    PrintBusinesColumn(printerHelp, autoWith, contentWith, "优惠金额：", $"{businesData.IntegratedSummaryData.ConcessionAmt.ToString("0.00")}元");
                    PrintBusinesColumn(printerHelp, autoWith, contentWith, "实收金额：", $"{businesData.IntegratedSummaryData.RealPayAmt.ToString("0.00")}元");
                    PrintBusinesColumn(printerHelp, autoWith, contentWith, "流水人均：", $"{businesData.IntegratedSummaryData.Capita.ToString("0.00")}元");
                    PrintBusinesColumn(printerHelp, autoWith, contentWith, "流水单均：", $"{businesData.IntegratedSummaryData.OriginalSingle.ToString("0.00")}元");
                    PrintBusinesColumn(printerHelp, autoWith, contentWith, "实收人均：", $"{businesData.IntegratedSummaryData.RealPayCapita.ToString("0.00")}元");
                    PrintBusinesColumn(printerHelp, autoWith, contentWith, "实收单均", $"{businesData.IntegratedSummaryData.RealPaySingle.ToString("0.00")}元");
                    PrintBusinesColumn(printerHelp, autoWith, contentWith, "退菜单数：", $"{businesData.IntegratedSummaryData.ReturnOrderCount.ToString("0.00")}单");
                    PrintBusinesColumn(printerHelp, autoWith, contentWith, "退菜金额：", $"{businesData.IntegratedSummaryData.ReturnItemAmount.ToString("0.00")}元");
                    PrintBusinesColumn(printerHelp, autoWith, contentWith, "赠菜单数：", $"{businesData.IntegratedSummaryData.GiftOrderCount}单");
                    PrintBusinesColumn(printerHelp, autoWith, contentWith, "赠菜金额：", $"{businesData.IntegratedSummaryData.GiftItemAmount.ToString("0.00")}元");
                    PrintBusinesColumn(printerHelp, autoWith, contentWith, "反结账次数：", $"{businesData.IntegratedSummaryData.ReverseCheckoutCount}次");
                    PrintBusinesColumn(printerHelp, autoWith, contentWith, "整单退单：", $"{businesData.IntegratedSummaryData.ReturnAllOrderCount}单");
                    PrintBusinesColumn(printerHelp, autoWith, contentWith, "退菜数量：", $"{businesData.IntegratedSummaryData.ReturnItemCount.ToString("0.00")}项");
                    printerHelp.PrintDivisionString();

                    // Sub-options are looked up by Name in IntegrativeList. A name with no
                    // matching entry yields null, which the null-coalescing turns into false, so
                    // that sub-section is skipped.
                    if (businesStatsParam.IntegrativeList.Where(x => x.Name == "BillOffers")?.FirstOrDefault()?.IsSelect ?? false)
                    {
                        int colWith5 = 8;
                        printerHelp.ColumnPrint($"【账单优惠】", 2, 2, false, columnwith);
                        PrintBusinesColumn(printerHelp, autoWith, contentWith, "科目分组名称：", $"金额");
                        // Each adjustment total is summed over all order types and printed only
                        // when it is nonzero. The total line is always printed. With a discount of
                        // 10, rounding-off of 0.50 and the rest zero, two lines appear and the
                        // total reads 10.50.
                        var discountAmt = businesData.OrderTypeSummaryDataList.Sum((x) => x.DiscountAmt);
                        if (discountAmt != 0)
                            PrintBusinesColumn(printerHelp, autoWith, contentWith, "账单优惠：", $"{discountAmt.ToString("0.00")}");
                        var oddAmt = businesData.OrderTypeSummaryDataList.Sum((x) => x.OddAmt);
                        if (oddAmt != 0)
                            PrintBusinesColumn(printerHelp, autoWith, contentWith, "抹零：", $"{oddAmt.ToString("0.00")}");
                        var roundAmt = businesData.OrderTypeSummaryDataList.Sum((x) => x.RoundAmt);
                        if (roundAmt != 0)
                            PrintBusinesColumn(printerHelp, autoWith, contentWith, "四舍五入：", $"{roundAmt.ToString("0.00")}");
                        var freeAmt = businesData.OrderTypeSummaryDataList.Sum((x) => x.FreeAmt);
                        if (freeAmt != 0)
                            PrintBusinesColumn(printerHelp, autoWith, contentWith, "免单：", $"{freeAmt.ToString("0.00")}");
                        PrintBusinesColumn(printerHelp, autoWith, contentWith, "合计：", $"{(discountAmt + oddAmt + roundAmt + freeAmt).ToString("0.00")}");
                        printerHelp.PrintDivisionString();
                    }
                    if (businesStatsParam.IntegrativeList.Where(x => x.Name == "BillTypeRatio")?.FirstOrDefault()?.IsSelect ?? false)
                    {
                        int colWith5 = 8;
                        printerHelp.ColumnPrint($"【订单类型占比】", 2, 2, false, columnwith);
                        FiveColumn(printerHelp, indentAmt, "类型", "单数", "单均", "人均", "占比%");
                        // The order-type share is based on real paid amounts: with 300 of a 1200
                        // total, the share is 300 / 1200 * 100 = 25.00%. A zero total makes every
                        // share 0 instead of dividing by zero.
                        var ySumAmt = businesData.OrderTypeSummaryDataList.Sum(x => x.RealPayAmt);
                        foreach (var orderTypeData in businesData.OrderTypeSummaryDataList)
                        {
                            var bili = ySumAmt == 0 ? 0 : orderTypeData.RealPayAmt / ySumAmt * 100;
                            FiveColumn(printerHelp, indentAmt, EnumRemarkAttribute.GetEnumRemark(orderTypeData.FromType) ?? "", $"{orderTypeData.OrderCount}", orderTypeData.Single.ToString("0.00") ?? "", orderTypeData.Capita.ToString("0.00") ?? "", $"{bili.ToString("0.00")}%");
                        }
                        // The total row divides the overall paid amount by the summed order and
                        // consumer counts, so 1200 over 40 orders prints 30.00 per order. A zero
                        // count prints 0, and the share column is fixed at 100%.
                        var allOrderCount = businesData.OrderTypeSummaryDataList.Sum(x => x.OrderCount);
                        var allConsumerCount = businesData.OrderTypeSummaryDataList.Sum(x => x.ConsumerCount);
                        //合计
                        FiveColumn(printerHelp, indentAmt, $"合计：", $"{allOrderCount}", $"{(allOrderCount == 0 ? 0 : ySumAmt / allOrderCount).ToString("0.00")}", $"{(allConsumerCount == 0 ? 0 : ySumAmt / allConsumerCount).ToString("0.00")}", $"{100}%");
                        printerHelp.PrintDivisionString();
                    }
                    if (businesStatsParam.IntegrativeList.Where(x => x.Name == "BillTypeAmount")?.FirstOrDefault()?.IsSelect ?? false)
                    {
                        int colWith5 = 8;
                        int colWith6 = 8;
                        int colWith7 = 8;
                        printerHelp.ColumnPrint($"【订单类型金额】", 2, 2, false, columnwith);
                        FourColumn(printerHelp, indentAmt, "类型", "流水", "实收", "优惠");
                        // One row per order type with its original, paid and concession amounts,
                        // followed by a total row built from the same three sums.
                        foreach (var item in businesData.OrderTypeSummaryDataList)
                            FourColumn(printerHelp, indentAmt, EnumRemarkAttribute.GetEnumRemark(item.FromType) ?? "", item.OriginalAmount.ToString("0.00") ?? "", item.RealPayAmt.ToString("0.00") ?? "", item.ConcessionAmt.ToString("0.00") ?? "");
                        var psoAmt = businesData.OrderTypeSummaryDataList.Sum((x) => x.OriginalAmount);
                        var psoRAmt = businesData.OrderTypeSummaryDataList.Sum((x) => x.RealPayAmt);
                        var psoDAmt = businesData.OrderTypeSummaryDataList.Sum((x) => x.ConcessionAmt);
                        FourColumn(printerHelp, indentAmt, "合计", psoAmt.ToString("0.00") ?? "", psoRAmt.ToString("0.00") ?? "", psoDAmt.ToString("0.00") ?? "");
                        printerHelp.PrintDivisionString();
                    }
                    if (businesStatsParam.IntegrativeList.Where(x => x.Name == "BillPayType")?.FirstOrDefault()?.IsSelect ?? false)
                    {
                        printerHelp.ColumnPrint($"【结账科目】", 2, 2, false, columnwith);
                        printerHelp.ColumnPrint($"【支付科目】", 1, 1, false, columnwith);
                        FourColumn(printerHelp, indentAmt, "名称", "笔数", "实收", "优惠");
                        // PayDiffAmt is negated for the discount column, so a payment difference
                        // of -5 prints as 5.00. The subtotal row negates each value the same way
                        // before summing.
                        foreach (var item in businesData.PaySummaryDataList)
                            FourColumn(printerHelp, indentAmt, item.Paymentname ?? "", $"{item.PaymentCount}", item.RealPayAmt.ToString("0.00") ?? "", (-item.PayDiffAmt).ToString("0.00") ?? "");
                        //合计
                        FourColumn(printerHelp, indentAmt, "小计", $"{businesData.PaySummaryDataList.Sum(x => x.PaymentCount)}", businesData.PaySummaryDataList.Sum(x => x.RealPayAmt).ToString("0.00") ?? "", businesData.PaySummaryDataList.Sum(x => -x.PayDiffAmt).ToString("0.00") ?? "");
                        printerHelp.PrintDivisionString();
                    }
                }
                // The item-category section is skipped entirely when ItemCategoryDataList is null,
                // even if its option is selected.
                if (businesStatsParam.ItemCategory.IsSelect && businesData.ItemCategoryDataList != null)
                {
                    // Regular categories (IsPremium false) are ranked by paid amount, highest
                    // first. The query is deferred and is evaluated again by each Sum and by the
                    // foreach.
                    var categoryList = businesData.ItemCategoryDataList.Where(x => !x.IsPremium).OrderByDescending(x => x.RealPayAmt);
                    printerHelp.ColumnPrint($"【菜品分类】", 2, 2, false, columnwith);
                    printerHelp.ColumnPrint("普通分类", 1, 1, true, columnwith);
                    FourColumn(printerHelp, indentAmt, "分类名称", "销售金额", "实收金额", "占比%");
                    var categorySubAmt = categoryList.Sum(x => x.RealPayAmt);
                    var categorySubSaleAmt = categoryList.Sum(x => x.SaleMoney);
                    foreach (var item in categoryList)
                    {
                        var subdName = item.SubdName;
                        var saleMoney = item.SaleMoney.ToString("0.00");
                        var realPayAmt = item.RealPayAmt.ToString("0.00");
                        // Each share is relative to the regular-category subtotal only: 50 of a
                        // 200 subtotal prints 25.00%. A zero subtotal prints 0.00%.
                        var percent = (categorySubAmt == 0 ? 0 : item.RealPayAmt / categorySubAmt * 100).ToString("0.00") + "%";
                        FourColumn(printerHelp, indentAmt, subdName, saleMoney, realPayAmt, percent);
                    }
                    //小计
                    FourColumn(printerHelp, indentAmt, "小计", categorySubSaleAmt.ToString("0.00") ?? "", categorySubAmt.ToString("0.00") ?? "", "100%");

                    printerHelp.ColumnPrint("附加费分类", 1, 1, true, columnwith);
                    FourColumn(printerHelp, indentAmt, "分类名称", "销售金额", "实收金额", "占比%");
                    // Premium (surcharge) categories get their own ranking and their own subtotal,
                    // and their shares are relative to premiumAmt.
                    var categoryPremiumList = businesData.ItemCategoryDataList.Where(x => x.IsPremium).OrderByDescending(x => x.RealPayAmt);
                    var premiumAmt = categoryPremiumList.Sum(x => x.RealPayAmt);
                    var premiumSaleAmt = categoryPremiumList.Sum(x => x.SaleMoney);
                    foreach (var item in categoryPremiumList)
                    {
                        var subdName = item.SubdName;
                        var saleMoney = item.SaleMoney.ToString("0.00");
                        var realPayAmt = item.RealPayAmt.ToString("0.00");
                        var percent = (premiumAmt == 0 ? 0 : item.RealPayAmt / premiumAmt * 100).ToString("0.00") + "%";

                        FourColumn(printerHelp, indentAmt, subdName, saleMoney, realPayAmt, percent);
                    }
                    //小计
                    FourColumn(printerHelp, indentAmt, "小计", premiumSaleAmt.ToString("0.00") ?? "", premiumAmt.ToString("0.00") ?? "", "100%");

                    printerHelp.ColumnPrint("税金", 1, 1, true, columnwith);
                    FourColumn(printerHelp, indentAmt, "分类名称", "销售金额", "实收金额", "占比%");
                    // Tax rows are the taxed sale and paid bases multiplied by the rate. With
                    // SaleMoney 200, PayAmt 180 and rate 0.13, they show 26.00 and 23.40.
                    var taxSaleMoney = businesData.TaxesData.SaleMoney * taxrate;
                    var taxPayAmt = businesData.TaxesData.PayAmt * taxrate;
                    FourColumn(printerHelp, indentAmt, "支付税金", taxSaleMoney.ToString("0.00") ?? "", taxPayAmt.ToString("0.00") ?? "", "100%");
                    printerHelp.PrintDivisionString();

                    // The grand total adds the tax, premium and regular subtotals column by
                    // column. Its share column is fixed at 100%.
                    FourColumn(printerHelp, indentAmt, "合计", (taxSaleMoney + premiumSaleAmt + categorySubSaleAmt).ToString("0.00") ?? "", (taxPayAmt + premiumAmt + categorySubAmt).ToString("0.00") ?? "", "100%");
                    printerHelp.PrintDivisionString();
                }
                // The sales ranking is split by ItemType: 0 for single items, 2 for packages and 1
                // for surcharges. Each group is sorted by quantity sold, highest first, and
                // followed by its own total row.
                if (businesStatsParam.SaleRanking.IsSelect && businesData.SaleRankingDataList != null)
                {
                    printerHelp.ColumnPrint($"【销售排行】", 2, 2, false, columnwith);
                    printerHelp.ColumnPrint("单点销售排行", 1, 1, false, columnwith, 0);
                    FourColumn(printerHelp, indentAmt, "消费项目名称", "单量", "销量", "销售金额");
                    var itemTypeList = businesData.SaleRankingDataList.Where(x => x.ItemType == 0).OrderByDescending(x => x.SaleQty).ToList();
                    foreach (var item in itemTypeList)
                    {
                        // The unit is appended after a slash unless it is empty or the placeholder
                        // "无", so an item with unit "bowl" prints as "ItemName/bowl".
                        var unitName = string.IsNullOrEmpty(item.UnitName) || item.UnitName == "无" ? "" : item.UnitName;
                        var itemName = item.ItemName + (string.IsNullOrEmpty(unitName) ? "" : "/" + item.UnitName);
                        FourColumn(printerHelp, indentAmt, itemName ?? "", $"{item.OrderCount}", item.SaleQty.ToString("0.00") ?? "", item.SaleMoney.ToString("0.00") ?? "");
                    }
                    {
                        // The extra braces scope itemList, so each total block can reuse the same
                        // name for its own list.
                        var itemList = itemTypeList;
                        //合计
                        FourColumn(printerHelp, indentAmt, "合计：", $"{itemList.Sum(x => x.OrderCount)}", itemList.Sum(x => x.SaleQty).ToString("0.00") ?? "", itemList.Sum(x => x.SaleMoney).ToString("0.00") ?? "");
                    }
                    printerHelp.ColumnPrint("套餐销售排行", 1, 1, false, columnwith, 0);
                    FourColumn(printerHelp, indentAmt, "消费项目名称", "单量", "销量", "销售金额");
                    var packList = businesData.SaleRankingDataList.Where(x => x.ItemType == 2).OrderByDescending(x => x.SaleQty).ToList();
                    foreach (var item in packList)
                    {
                        var unitName = string.IsNullOrEmpty(item.UnitName) || item.UnitName == "无" ? "" : item.UnitName;
                        var itemName = item.ItemName + (string.IsNullOrEmpty(unitName) ? "" : "/" + item.UnitName);
                        FourColumn(printerHelp, indentAmt, itemName ?? "", $"{item.OrderCount}", item.SaleQty.ToString("0.00") ?? "", item.SaleMoney.ToString("0.00") ?? "");
                    }
                    {
                        var itemList = packList;
                        //合计
                        FourColumn(printerHelp, indentAmt, "合计：", $"{itemList.Sum(x => x.OrderCount)}", itemList.Sum(x => x.SaleQty).ToString("0.00") ?? "", itemList.Sum(x => x.SaleMoney).ToString("0.00") ?? "");
                    }
                    printerHelp.ColumnPrint("附加费销售排行", 1, 1, false, columnwith, 0);
                    FourColumn(printerHelp, indentAmt, "消费项目名称", "单量", "销量", "销售金额");
                    var itemPremiumList = businesData.SaleRankingDataList.Where(x => x.ItemType == 1).OrderByDescending(x => x.SaleQty).ToList();
                    foreach (var item in itemPremiumList)
                    {
                        var unitName = string.IsNullOrEmpty(item.UnitName) || item.UnitName == "无" ? "" : item.UnitName;
                        var itemName = item.ItemName + (string.IsNullOrEmpty(unitName) ? "" : "/" + item.UnitName);
                        FourColumn(printerHelp, indentAmt, itemName ?? "", $"{item.OrderCount}", item.SaleQty.ToString("0.00") ?? "", item.SaleMoney.ToString("0.00") ?? "");
                    }
                    {
                        var itemList = itemPremiumList;
                        //合计
                        FourColumn(printerHelp, indentAmt, "合计：", $"{itemList.Sum(x => x.OrderCount)}", itemList.Sum(x => x.SaleQty).ToString("0.00") ?? "", itemList.Sum(x => x.SaleMoney).ToString("0.00") ?? "");
                    }
                    printerHelp.PrintDivisionString();
                    printerHelp.ColumnPrint("税金销售排行", 1, 1, false, columnwith, 0);
                    FourColumn(printerHelp, indentAmt, "消费项目名称", "单量", "销量", "销售金额");
                    var itemTaxList = businesData.SaleRankingDataList.Where(x => x.ItemType == 1).OrderByDescending(x => x.SaleQty).ToList();
                    {
                        // The tax ranking has a single row built from TaxesData. SaleQty is cast
                        // to decimal so it can use the "0.00" format, and the amount is SaleMoney
                        // times the rate.
                        var taxOrderCount = businesData.TaxesData.OrderCount;
                        var taxAmt = (decimal)businesData.TaxesData.SaleQty;
                        var taxPayAmt = businesData.TaxesData.SaleMoney * taxrate;
                        FourColumn(printerHelp, indentAmt, "支付税金/笔", $"{taxOrderCount}", taxAmt.ToString("0.00") ?? "", taxPayAmt.ToString("0.00") ?? "");
                    }
                    {
                        // The total row is computed from the same TaxesData fields, so it always
                        // matches the single tax row above.
                        var taxOrderCount = businesData.TaxesData.OrderCount;
                        var taxAmt = (decimal)businesData.TaxesData.SaleQty;
                        var taxPayAmt = businesData.TaxesData.SaleMoney * taxrate;
                        FourColumn(printerHelp, indentAmt, "合计：", $"{taxOrderCount}", taxAmt.ToString("0.00") ?? "", taxPayAmt.ToString("0.00") ?? "");
                    }
                    printerHelp.PrintDivisionString();
                }
                if (businesStatsParam.SubdCategoryRanking.IsSelect && businesData.CategoryRankingList != null)
                {
                    printerHelp.ColumnPrint($"【分类排行】", 2, 2, false, columnwith);
                    FourColumn(printerHelp, indentAmt, "消费项目名称", "总销量", "套餐量", "金额");
                    printerHelp.PrintDivisionString();
                    printerHelp.ColumnPrint("普通分类排行", 1, 1, true, columnwith);
                    // Selected sub-options carry category ids in Name, and these are matched
                    // against SubdId as strings. Only items that actually sold (SaleQty above 0)
                    // are kept, and they are grouped by category name, so two ids that share a
                    // name print as one group.
                    var subdIdList = businesStatsParam.SubdCategoryRankingList.Where(x => x.IsSelect).Select(x => x.Name).ToList();
                    var groups = businesData.CategoryRankingList.Where(x => x.SaleQty > 0 && subdIdList.Exists(f => f == x.SubdId.ToString())).GroupBy(x => x.SubdName).ToDictionary(x => x.Key, x => x.ToList());
                    foreach (var key in groups.Keys)
                    {
                        printerHelp.ColumnPrint(key, 1, 1, true, columnwith);
                        // Within each category, items are listed by quantity sold, highest first,
                        // and a subtotal of quantity, package quantity and amount follows.
                        foreach (var item in groups[key].OrderByDescending(x => x.SaleQty))
                        {
                            FourColumn(printerHelp, indentAmt, item.ItemName ?? "", $"{item.SaleQty.ToString("0.00")}", $"{item.PackQty.ToString("0.00")}", item.SaleMoney.ToString("0.00") ?? "");
                        }
                        FourColumn(printerHelp, indentAmt, "小计", groups[key].Sum(x => x.SaleQty).ToString("0.00") ?? "", groups[key].Sum(x => x.PackQty).ToString("0.00") ?? "", groups[key].Sum(x => x.SaleMoney).ToString("0.00") ?? "");
                    }
                    printerHelp.PrintDivisionString();
                }
                // The member summary is printed only when its option is selected and
                // MemberSummaryData exists. The dates here use the compact yyyyMMdd format instead
                // of the header's full timestamp.
                if (businesStatsParam.MemberTrade.IsSelect && businesData.MemberSummaryData != null)
                {
                    var memberData = businesData.MemberSummaryData;
                    printerHelp.ColumnPrint($"【会员交易汇总】", 2, 2, false, columnwith);
                    printerHelp.ColumnPrint($"店铺:{SysEnvironment.LoginData.OperatorData.BranchName}", 1, 1, false, columnwith);
                    printerHelp.ColumnPrint($"开始日期:{businesData.BeginTime.ToString("yyyyMMdd")}", 1, 1, false, columnwith);
                    printerHelp.ColumnPrint($"结束日期:{businesData.EndTime.ToString("yyyyMMdd")}", 1, 1, false, columnwith);
                    printerHelp.PrintDivisionString();
                    printerHelp.ColumnPrint($"新增会员数:{memberData.AddMemberCount}", 1, 1, false, columnwith);
                    printerHelp.ColumnPrint($"会员开卡押金:{memberData.DepositAmount.ToString("0.00")}元", 1, 1, false, columnwith);
                    printerHelp.PrintDivisionString();
                    printerHelp.ColumnPrint($"储值笔数:{memberData.RechargeCount}笔", 1, 1, false, columnwith);
                    printerHelp.ColumnPrint($"储值金额:{memberData.RealAmount.ToString("0.00")}元", 1, 1, false, columnwith);
                    printerHelp.ColumnPrint($"赠送金额:{memberData.RewardAmount.ToString("0.00")}元", 1, 1, false, columnwith);
                    printerHelp.PrintDivisionString();
                    printerHelp.ColumnPrint($"会员消费订单笔数:{memberData.MemberOrderCount}笔", 1, 1, false, columnwith);
                    printerHelp.ColumnPrint($"会员消费金额:{memberData.PayAmt.ToString("0.00")}元", 1, 1, false, columnwith);
                    // The member-card payment is split into principal and gift parts. With
                    // MemberPayAmt 100 and MemberPayDiffAmt -20, the principal is 80.00 and the
                    // gift part is 20.00, and the two add back up to MemberPayAmt.
                    printerHelp.ColumnPrint($"储值卡本金支付:{(memberData.MemberPayAmt + memberData.MemberPayDiffAmt).ToString("0.00")}元", 1, 1, false, columnwith);
                    printerHelp.ColumnPrint($"储值卡赠送支付:{(-memberData.MemberPayDiffAmt).ToString("0.00")}元", 1, 1, false, columnwith);
                    printerHelp.PrintDivisionString();
                    // The label's subtraction is done by adding ReturnRealAmount, so the result
                    // equals recharges minus refunds only when refunds are stored as negative
                    // amounts.
                    printerHelp.ColumnPrint($"储值小计（储值金额-退款金额）:{(memberData.RealAmount + memberData.ReturnRealAmount).ToString("0.00")}元", 1, 1, false, columnwith);
                    printerHelp.PrintDivisionString();
                }
                // BillFootLine blank footer lines are printed, and a value of zero prints none.
                for (int i = 0; i < printTicketProxy.ReceiptFootModel.BillFootLine; i++)
                    printerHelp.ColumnPrint("", 1, 1, false, columnwith, 1);
                // Four blank lines feed the last printed rows past the cutter before the paper is
                // cut.
                printerHelp.Print(" ", 1, 1, false, true);
                printerHelp.Print(" ", 1, 1, false, true);
                printerHelp.Print(" ", 1, 1, false, true);
                printerHelp.Print(" ", 1, 1, false, true);
                printerHelp.CutPaper();
                // The driver is closed only after the cut, on the success path.
                printerHelp.ClosePrinter();
            }
            catch (Exception ex)
            {
                // The error text includes both the exception message and the stack trace, and it
                // is returned in r instead of being rethrown.
                r.ErrMessage = $"打印综合营业统计：{ex.Message}\n{ex.StackTrace}";
                // Only a real PrinterDriver is closed here. A preview proxy is left as is, a
                // driver that was never built is skipped by the null check, and any exception from
                // closing is swallowed so the original error message is kept.
                try { (printerHelp as PrinterDriver)?.ClosePrinter(); } catch { }
            }
            // The same result object is returned on every path, and callers tell success from
            // failure by whether ErrMessage was set.
            return r;
        }
    }
}
