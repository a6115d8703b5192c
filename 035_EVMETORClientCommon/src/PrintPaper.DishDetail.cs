/*
 * Builds the list of PrintString lines for the payment part of a dish-detail receipt and returns
 * it for the caller to print. It can start with per-series subtotals. It then totals every
 * checkout bill in play: the one passed in, or all bills fetched from a service when multi-bill
 * printing is on. For each bill it prints member, stored-value card, pay-mode and change lines,
 * and it ends with signature, footer, agent and blank feed lines. Layout and every optional
 * section depend on the shared _billSetting fields (paper width, font sizes, on/off flags) and on
 * _myPrter for the printer kind, and some lines come from service calls made while the list is
 * built.
 */
using EVMETOR.Core;
using EVMETOR.Hardware.Printer;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Vip;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;

namespace EVMETOR.Client.Common
{
    /// <summary>
    /// 整个打印工具类
    /// </summary>
    public partial class PrintPaper
    {
        /// <summary>
        /// 打印点菜明细单函数
        /// </summary>
        /// <param name="orderModel"></param>
        /// <param name="checkOutMaster"></param>
        /// <param name="FoodClassOrderDishList"></param>
        /// <param name="footerModel"></param>
        /// <returns></returns>
        public List<EVMETOR.Hardware.Printer.PrintString> PrintOrderDishDetail(OrderMasterModel orderModel,
             CheckoutMasterModel checkOutMaster,
             IList<OrderDishModel> FoodClassOrderDishList,
             PrintFooterModel footerModel, bool isMart = false, string sheetName = "")
        {
            // The list is the only output; every section below appends to it in print order, and
            // each early return hands back whatever was appended so far.
            List<PrintString> printStrList = new List<PrintString>();
            // strTmp, str, sTmp and sAll are scratch buffers reused across sections, so a value in
            // them only holds until the next section overwrites it.
            string strTmp = string.Empty;
            string str = string.Empty;
            string sTmp = string.Empty;
            string sAll = string.Empty;

            //添加厨房分类
            if (_billSetting.FoodClass)
            {
                // Dishes with ChSuitflag "Y" are left out of the series subtotals and the rest are
                // grouped by Dish.ChSeriesno; a dish with a null Dish would throw here.
                var newListFC = FoodClassOrderDishList.Where(x => !"Y".Equals(x.ChSuitflag))
                    .GroupBy(x => x.Dish.ChSeriesno)
                        .Select(g =>
                        {
                            // The first dish of each group carries the group total: its NumAmount
                            // is overwritten, and because OrderDishModel is a reference type (it
                            // is cast with as), the change is visible in the caller's list.
                            var item = g.FirstOrDefault() as OrderDishModel;
                            // Worked example: one dish of 3 ordered, 1 returned, price 10 and
                            // NumPriceAdd 2, plus one dish of 1 ordered at 5, gives (3-1)*10+2 +
                            // 1*5 = 27; NumPriceAdd is added once per dish, not per unit.
                            item.NumAmount = g.Sum(o => (o.NumNum - o.NumBack) * o.NumPrice + o.NumPriceAdd);
                            return item;
                        })
                .ToList();
                // The subtotal block and its closing rule are printed only when at least one group
                // exists.
                if (newListFC != null && newListFC.Count > 0)
                {
                    foreach (var item in newListFC)
                    {
                        // Each line reads series name, colon, total with two decimals,
                        // left-aligned to the paper width, then wrapped at DetailSize.
                        sTmp = item.Dish.ChSeriesName + ":" + item.NumAmount.ToString("0.00");
                        sAll = PrintString.PrintStrAlign(sTmp, _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                        printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, sAll, _billSetting.DetailSize));
                    }
                    // The dashed rule is PrintPaperWidth characters long; a negative width is
                    // clamped to zero so PadLeft does not throw ArgumentOutOfRangeException.
                    printStrList.Add(new PrintString("".PadLeft(_billSetting.PrintPaperWidth < 0 ? 0 : _billSetting.PrintPaperWidth, '-')));
                }
            }

            #region 添加结账信息
            // Without a checkout master nothing after the series subtotals can be printed, so the
            // receipt ends with a single blank line.
            if (checkOutMaster == null)
            {
                printStrList.Add(new PrintString("\r\n"));
                return printStrList;
            }

            // bills holds every checkout that the totals and per-bill sections run over; past this
            // block it always has at least one entry.
            var bills = new List<CheckoutMasterModel>();
            //勾选 获取客流 多单号 
            if (ClientConfig.Current.IsPrintMultBill)
            {

                // The plaza checkout-centre variant queries by PlazaBranchNo and Billno against
                // the configured server address; the other variant queries by Billno alone.
                if (ClientConfig.Current.IsFoodPlazaCheckoutCenter)
                {
                    var serApi = ServiceProxy.Create<ICommonService>(ClientConfig.Current.ServerAddress);
                    bills = serApi.GetAllCheckOutMaster(checkOutMaster.PlazaBranchNo, checkOutMaster.Billno);
                }
                else
                {
                    var svc = ServiceProxy.Create<IOrderMasterService>();
                    bills = svc.GetAllCheckOutMaster(checkOutMaster.Billno);
                }

                // A null or empty result ends the receipt here with a blank line, keeping any
                // series subtotals already added.
                if (bills == null || bills.Count == 0)
                {
                    printStrList.Add(new PrintString("\r\n"));
                    return printStrList;
                }
            }
            else
            {
                // Without multi-bill printing only the passed checkout master is used.
                bills.Add(checkOutMaster);
            }

            // These running totals are summed over all bills before anything is printed, so the
            // summary lines describe the whole group of bills, not any single one.
            decimal WWAmt = 0M;
            decimal Cost = 0M;
            decimal Present = 0M;
            decimal Discount = 0M;
            decimal Wipe = 0M;
            decimal Allowance = 0M;
            decimal PointAmount = 0M;
            decimal discountAmt = 0M;
            decimal wmDisAmt = 0M;
            decimal RealAmount = 0M; //实收
            bills.ForEach(x =>
            {
                // Cost, Present, Discount, Allowance, PointAmount and WMDiscount are added as they
                // stand; Wipe takes one of two routes below.
                Cost += x.Cost;
                Present += x.Present;
                Discount += x.Discount;
                // When a bill's Wipe field is zero, its wipe is rebuilt from the detail rows whose
                // PayModeNo is "XX", compared upper-cased so "xx" matches as well.
                if (x.Wipe == 0M)
                {
                    // If this fails, for example because a null PayModeNo makes ToUpper throw, the
                    // error is logged with the whole bill serialized to JSON and that bill adds no
                    // wipe; the other sums still run.
                    try
                    {
                        Wipe += x.Details.Where(t => t.PayModeNo.ToUpper() == "XX")
                                      .Sum(d => d.RealAmount);
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorLog("查询结帐抹零出错：" + Newtonsoft.Json.JsonConvert.SerializeObject(x), ex);
                    }
                }
                else
                {
                    Wipe += x.Wipe;
                }
                Allowance += x.Allowance;
                PointAmount += x.PointAmount;
                wmDisAmt += x.WMDiscount;
                x.Details.ToList().ForEach(y =>
                {
                    // Only rows whose PayMode has Incomeflag "Y" (any case) count towards
                    // RealAmount, which is the figure the 实收合计 line prints.
                    if (y.PayMode != null && !string.IsNullOrEmpty(y.PayMode.Incomeflag) && y.PayMode.Incomeflag.ToUpper().Equals("Y"))
                    {
                        RealAmount += y.RealAmount;
                    }
                    //抹零包含微信预充值金额(小票上抹零金额与小票上的微信支付金额 和为 包含微信预充值金额的实际抹零金额)
                    if (y.PayModeNo == "WW")
                    {
                        WWAmt += y.RealAmount;
                    }
                });
            });
            // PointAmount is taken off Allowance here, so both the 折让券额 line and the charge below
            // use the allowance net of points.
            Allowance -= PointAmount;
            strTmp = PrintString.PrintStrAlign("消费:" + Cost.ToString("0.00"), _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);

            // Worked example: Cost 100, Present 10, Discount 5, Wipe 0.5, Allowance 5 and
            // PointAmount 2 become Allowance 3 after the step above, so ChargeAmt is
            // 100-10-5-0.5-3-2 = 79.50.
            decimal ChargeAmt = Cost - Present - Discount - Wipe - Allowance - PointAmount;
            // The 应收 text shows ChargeAmt while discountAmt is zero; the 消费 and 应收 texts go to
            // PrintHeaderDetail together as one pair at LastSize.
            sTmp = PrintString.PrintStrAlign("应收:" + (discountAmt == decimal.Zero ? ChargeAmt.ToString("0.00") : discountAmt.ToString("0.00")), _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
            PrintHeaderDetail(printStrList, strTmp, sTmp, _billSetting.LastSize);
            // Present, Discount and Wipe each get a line only when non-zero, and the wipe line is
            // also gated by ShowCheckoutChange.
            if (Present != decimal.Zero)
            {
                strTmp = PrintString.PrintStrAlign("赠送:" + Present.ToString("0.00"), _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                PrintHeaderDetail(printStrList, strTmp, "", _billSetting.LastSize);
            }
            if (Discount != decimal.Zero)
            {
                strTmp = PrintString.PrintStrAlign("折扣:" + Discount.ToString("0.00"), _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                PrintHeaderDetail(printStrList, strTmp, "", _billSetting.LastSize);
            }
            if (_billSetting.ShowCheckoutChange)
            {
                if (Wipe != decimal.Zero)
                {
                    strTmp = PrintString.PrintStrAlign("抹零:" + Wipe.ToString("0.00"), _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                    PrintHeaderDetail(printStrList, strTmp, "", _billSetting.LastSize);
                }
            }
            // The 折让券额 line prints only when no points were redeemed; when points exist, only the
            // 积分兑换 line below is printed.
            if (Allowance != decimal.Zero && PointAmount == decimal.Zero)
            {
                sTmp = PrintString.PrintStrAlign("折让券额:" + Allowance.ToString("0.00"), _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                printStrList.Add(new PrintString(sTmp, _billSetting.LastSize));
            }
            if (PointAmount != Decimal.Zero)
            {
                sTmp = PrintString.PrintStrAlign("积分兑换:" + PointAmount.ToString("0.00"), _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                printStrList.Add(new PrintString(sTmp, _billSetting.LastSize));
            }
            //外卖优惠
            if (wmDisAmt != decimal.Zero)
            {
                // The WMDiscount total is labelled 口碑优惠 when sheetName contains 口碑, otherwise
                // 外卖优惠; the default empty sheetName picks the second label.
                if (sheetName.Contains("口碑"))
                {
                    sTmp = PrintString.PrintStrAlign("口碑优惠:" + wmDisAmt.ToString("0.00"), _billSetting.PrintPaperWidth,
                    System.Drawing.ContentAlignment.MiddleLeft);
                }
                else
                {
                    sTmp = PrintString.PrintStrAlign("外卖优惠:" + wmDisAmt.ToString("0.00"), _billSetting.PrintPaperWidth,
                    System.Drawing.ContentAlignment.MiddleLeft);
                }

                printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, sTmp, _billSetting.LastSize));
            }
            //会员优惠
            if (_billSetting.ShowMemberYH && orderModel != null)
            {
                // Only dishes carrying a member number count towards the member saving. This reads
                // the first table only and is skipped when orderModel is null.
                var orderDishes = orderModel.Tables[0].OrderDishes.ToList().FindAll(d => !string.IsNullOrEmpty(d.VchMemberno));
                // memDiscount sums the member saving of every dish selected above, and its line is
                // printed only if the sum is positive.
                decimal memDiscount = 0M;
                foreach (var item in orderDishes)
                {
                    #region 根据菜品会员、状态、取消折扣、是否折上折、折扣自增等处理

                    var diffPrice = 0M;
                    // diffPrice is the dish's full line price, (NumNum - NumBack) * NumPrice +
                    // NumPriceAdd, and it is used only for ChConsult "E".
                    diffPrice = item.NumPrice * (item.NumNum - item.NumBack) + item.NumPriceAdd;
                    // ChConsult "E" counts the whole line price as saving and skips every other
                    // rule; "F" adds nothing and "G" adds NumAllowance, and any dish other than
                    // "E" still goes on to the checks below.
                    if (item.ChConsult == "E")
                    {
                        //原价:item.NumPrice * (item.NumNum - item.NumBack) + item.NumPriceAdd;
                        memDiscount = memDiscount + diffPrice;
                    }
                    else
                    {
                        if (item.ChConsult == "F")
                        {
                            //时价:不予处理
                        }
                        else if (item.ChConsult == "G")
                        {
                            //赠菜
                            memDiscount = memDiscount + item.NumAllowance;
                        }
                        // ChSpecialflagM "Y" or "P" counts the drop from NumPriceOrg1 to NumPrice
                        // per remaining unit, e.g. 30 to 24 with 2 ordered and none returned gives
                        // 12; .Value throws InvalidOperationException when NumPriceOrg1 is null.
                        if ((item.ChSpecialflagM == "Y") ||
                            (item.ChSpecialflagM == "P"))
                        {
                            //自增折扣
                            memDiscount = memDiscount + (item.NumPriceOrg1 - item.NumPrice).Value * (item.NumNum - item.NumBack);
                        }
                        else if (item.IntDiscount == 100)
                        {
                            //无折扣:不予处理
                        }
                        else
                        {
                            #region 其他正常菜品归集总折扣金额
                            memDiscount = memDiscount + item.CalcuateDiscount();
                            #endregion
                        }
                    }
                    #endregion
                }
                if (memDiscount > decimal.Zero)
                {
                    str = "会员优惠:" + memDiscount.ToString("0.00");
                    sTmp = PrintString.PrintStrAlign(str, _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                    printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, sTmp, _billSetting.LastSize));
                }
            }
            //是否打印实收合计
            if (_billSetting.PayRealAmount)
            {
                // The 实收合计 line prints RealAmount, the income-flagged payments of all bills, and
                // gets the printer kind and isMart for its layout.
                printStrList.Add(new PrintString("实收合计:" + RealAmount.ToString("0.00"), _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, System.Drawing.ContentAlignment.MiddleLeft, true, isMart));
            }
            #region 使用优惠方案
            if (_billSetting.DisProject)
            {
                if (orderModel != null)
                {
                    // Only the first distinct ProjectName from the first table is printed, even
                    // when dishes carry several schemes.
                    var displan = orderModel.Tables[0].OrderDishes.Where(x => !string.IsNullOrEmpty(x.ProjectName)).Select(x => x.ProjectName).Distinct().ToList();
                    if (displan != null && displan.Count > 0)
                    {
                        sTmp = PrintString.PrintStrAlign("折扣方案:" + displan[0].ToString(), _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                        printStrList.Add(new PrintString(sTmp));
                    }
                }
            }
            #endregion
            #region 优惠原因
            if (_billSetting.DisReason)
            {
                if (orderModel != null)
                {
                    // If any dish carries a ProjectName, neither the per-dish vch_reason nor
                    // DiscountMemo is printed, because both are looked at only when no dish has
                    // one.
                    var disReason = orderModel.Tables[0].OrderDishes.Where(x => !string.IsNullOrEmpty(x.ProjectName)).Select(x => x.ProjectName).Distinct().ToList();
                    if (disReason == null || disReason.Count < 1)
                    {
                        // Among dishes, the first distinct vch_reason is printed; only when no
                        // dish has one is the order-level DiscountMemo used.
                        disReason = orderModel.Tables[0].OrderDishes.Where(x => !string.IsNullOrEmpty(x.vch_reason)).Select(x => x.vch_reason).Distinct().ToList();
                        if (disReason != null && disReason.Count > 0)
                        {
                            #region 单菜优惠原因打印
                            printStrList.Add(new PrintString("".PadLeft(_billSetting.PrintPaperWidth < 0 ? 0 : _billSetting.PrintPaperWidth, '-')));
                            sTmp = PrintString.PrintStrAlign("其它优惠原因:" + disReason[0].ToString(), _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                            printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, sTmp, _billSetting.LastSize));
                            #endregion
                        }
                        else
                        {
                            #region 第三方优惠原因打印
                            if (!string.IsNullOrEmpty(orderModel.DiscountMemo))
                            {
                                printStrList.Add(new PrintString("".PadLeft(_billSetting.PrintPaperWidth < 0 ? 0 : _billSetting.PrintPaperWidth, '-')));
                                sTmp = PrintString.PrintStrAlign("其它优惠原因:" + orderModel.DiscountMemo, _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                                printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, sTmp, _billSetting.LastSize));
                            }
                            #endregion
                        }
                    }
                    // The 退单原因 line reads the checkOutMaster argument, not each fetched bill, and
                    // is printed whenever DisReason is on and orderModel is given.
                    if (!string.IsNullOrEmpty(checkOutMaster.Reason))
                    {
                        printStrList.Add(new PrintString("".PadLeft(_billSetting.PrintPaperWidth < 0 ? 0 : _billSetting.PrintPaperWidth, '-')));
                        sTmp = PrintString.PrintStrAlign("退单原因:" + checkOutMaster.Reason, _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                        printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, sTmp, _billSetting.LastSize));
                    }
                }
            }
            #endregion
            // Each bill gets its own member block and payment block, and a blank line follows each
            // printed bill.
            for (int i = 0; i < bills.Count; i++)
            {
                #region 会员信息
                CheckoutMasterModel item = bills[i];
                // When there are several bills, an empty bill (no cost, nothing due, one "00"
                // detail of zero) is skipped, rule and blank line included; a lone bill is always
                // printed.
                if (bills.Count != 1 && item.Cost == 0 && item.Due == 0 && item.Details.Count == 1 && item.Details[0].PayModeNo == "00" && item.Details[0].RealAmount == 0)
                {
                    continue;
                }
                ///横线
                printStrList.Add(new PrintString("".PadLeft(_billSetting.PrintPaperWidth < 0 ? 0 : _billSetting.PrintPaperWidth, '-')));

                // The member block prints only for a bill with a member number and no "02" or "Z3"
                // detail; bills paid that way show their member inside the card section below.
                VipMemberModel vipMember = item.VipMember;
                if (vipMember != null && !string.IsNullOrEmpty(vipMember.Memberno))
                {
                    if (!item.Details.Any(x => x.PayModeNo == "02") && !item.Details.Any(x => x.PayModeNo == "Z3"))
                    {
                        if (orderModel != null)
                        {
                            // These counter totals cover every dish of the first table, whoever
                            // ordered it; the card section below narrows them to the card's member
                            // number.
                            decimal dhmcount = orderModel.Tables[0].OrderDishes.ToList().FindAll(d => d.ChMcountflag == "C").Sum(x => x.NumMcount.TryDec());//累计
                            decimal dhjfcount = orderModel.Tables[0].OrderDishes.ToList().FindAll(d => d.ChMcountflag == "Y").Sum(x => x.NumMcount.TryDec());//兑换

                            // Point lines need the bill to have accumulated or exchanged points;
                            // 本次积分 also needs a non-zero SingleIntegral, and 剩余积分 needs
                            // PrintOldInformation.
                            if (item.AccumulatingPoint != 0 || item.ChangeDishPoint != 0)
                            {
                                #region 打印本次积分
                                if (item.SingleIntegral != decimal.Zero)
                                {
                                    str = "本次积分:" + item.SingleIntegral.ToString("0.00");
                                    sTmp = PrintString.PrintStrAlign(str, _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                                    printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, sTmp, _billSetting.LastSize));
                                }

                                if (_billSetting.PrintOldInformation)
                                {
                                    sTmp = "剩余积分:" + vipMember.Point.ToString("0.00");
                                    str = PrintString.PrintStrAlign(sTmp, _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                                    printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, str, _billSetting.LastSize));
                                }
                                #endregion
                            }
                            //消费次数
                            if (dhmcount != decimal.Zero || dhjfcount != decimal.Zero)
                            {
                                // Both counters print once either is non-zero: the "Y" total goes
                                // under 累计数量, the "C" total under 兑换数量, then the member's Mcount.
                                str = PrintString.PrintStrAlign("累计数量:" + dhjfcount.ToString("0.00"), _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                                printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, str, _billSetting.LastSize));
                                str = PrintString.PrintStrAlign("兑换数量:" + dhmcount.ToString("0.00"), _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                                printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, str, _billSetting.LastSize));

                                str = PrintString.PrintStrAlign("累计总量:" + vipMember.Mcount.ToString("0.00"), _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                                printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, str, _billSetting.LastSize));
                            }
                        }
                        // Name and card number print even when orderModel is null; the number is
                        // formatted by GPosDevice.GetMemberString with _billSetting before
                        // printing.
                        str = PrintString.PrintStrAlign("会员:" + GPosDevice.GetMemberNameString(vipMember.Member), _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                        printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, str, _billSetting.LastSize));
                        str = PrintString.PrintStrAlign("会员卡号:" + GPosDevice.GetMemberString(vipMember.Memberno.Trim(), _billSetting), _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                        printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, str, _billSetting.LastSize));
                        printStrList.Add(new PrintString("".PadLeft(_billSetting.PrintPaperWidth < 0 ? 0 : _billSetting.PrintPaperWidth, '-')));
                    }
                }
                #endregion
                #region 付款明细
                // Nothing is printed in the payment block for a bill whose Details is null or
                // empty.
                if (item.Details != null && item.Details.Count > 0)
                {
                    // One IVipMember proxy is created per bill that has details and is used only
                    // for card member lookups.
                    IVipMember vipMemberAdapter = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
                    var tempDetails = item.Details.ToList().FindAll(x => x.PayName.Equals("充值卡"));
                    decimal amt = 0M;
                    VipMemberModel czInfo = null;
                    // For this bill, czDic caches the looked-up member per MemberNo, so repeated
                    // card rows for one member make one service call, and memberczDic keeps the
                    // running card amount each member has already paid.
                    Dictionary<string, decimal> memberczDic = new Dictionary<string, decimal>();
                    Dictionary<string, VipMemberModel> czDic = new Dictionary<string, VipMemberModel>();
                    /*统计支付方式总数，打印总数不打印明细*/
                    decimal Payamount;//本次付款
                    // When CheckDetailSum is on, sumPrint records the pay-mode numbers already
                    // summed, so each mode prints only once.
                    ArrayList sumPrint = new ArrayList();
                    decimal usePoint = 0M;
                    foreach (CheckoutDetailModel checkDetail in item.Details)
                    {
                        // usePoint is reset for every detail so that point figures from one card
                        // row do not carry into the next.
                        usePoint = 0M;
                        PayModeModel paymodel = checkDetail.PayMode;
                        // Rows without a PayMode and "ZP" rows print nothing.
                        if (paymodel == null)
                        {
                            continue;
                        }
                        //如果是积分支付金额不打印
                        if ("ZP".Equals(checkDetail.PayModeNo))
                        {
                            continue;
                        }
                        #region 充值卡
                        else if ("02".Equals(checkDetail.PayModeNo)
                            || "Z3".Equals(checkDetail.PayModeNo))
                        {
                            // A card member is looked up only the first time its MemberNo appears
                            // in this bill; an empty MemberNo skips the lookup, leaves nothing
                            // cached, and the row prints nothing.
                            if (!string.IsNullOrEmpty(checkDetail.MemberNo) && !czDic.ContainsKey(checkDetail.MemberNo))
                            {
                                amt = 0;
                                List<VipMemberModel> vipMemberModels = vipMemberAdapter.GetMultMember(checkDetail.MemberNo, ClientConfig.Current.BranchNo,
                                    true, false);
                                // If the service returns no members, a bare 充值卡 amount and the
                                // formatted member number are printed and the row ends; nothing is
                                // cached, so a later row for the same number calls the service
                                // again.
                                if (vipMemberModels == null || vipMemberModels.Count < 1)
                                {
                                    str = "充值卡:" + checkDetail.RealAmount.ToString("0.00");
                                    sTmp = PrintString.PrintStrAlign(str, _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                                    printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, sTmp, _billSetting.LastSize));
                                    string member = GPosDevice.GetMemberString(checkDetail.MemberNo.Trim(), _billSetting);
                                    str = PrintString.PrintStrAlign("会员:" + member, _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                                    printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, str, _billSetting.LastSize));
                                    continue;
                                }
                                else if (vipMemberModels.Count >= 1)
                                {
                                    // Only an exact Memberno match is taken; SingleOrDefault
                                    // throws InvalidOperationException if two members match, and
                                    // no match makes the row print nothing.
                                    czInfo = vipMemberModels.Where(x => x.Memberno.Equals(checkDetail.MemberNo)).SingleOrDefault();
                                }
                                if (czInfo == null)
                                {
                                    continue;
                                }
                                czDic.Add(checkDetail.MemberNo, czInfo);
                            }
                            // Once the cache holds the member, czInfo for this row is always read
                            // from it.
                            if (!string.IsNullOrEmpty(checkDetail.MemberNo) && czDic.ContainsKey(checkDetail.MemberNo))
                            {
                                czInfo = czDic[checkDetail.MemberNo];
                            }
                            else
                            {
                                czInfo = null;
                            }
                            if (czInfo == null)
                            {
                                continue;
                            }
                            // amt becomes what earlier rows of this bill already drew from this
                            // member's card, so the previous balance can be backed out.
                            if (!string.IsNullOrEmpty(czInfo.Memberno) && memberczDic.ContainsKey(czInfo.Memberno))
                            {
                                amt = memberczDic[czInfo.Memberno];
                            }

                            string czMemo = "";
                            // A row whose Memo contains 积分付款 prints as a points payment and
                            // records its usePoint; balances follow only when it has a
                            // PayRealAmount, a negative RealAmount, or the bill state is "T".
                            if (!string.IsNullOrEmpty(checkDetail.Memo) && checkDetail.Memo.Contains("积分付款"))
                            {
                                str = PrintString.PrintStrAlign("积分付款:" + checkDetail.RealAmount.ToString("0.00"), _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);

                                usePoint = checkDetail.usePoint.TryDec();
                                printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, str, _billSetting.LastSize));
                                if (checkDetail.PayRealAmount != 0 || checkDetail.RealAmount < 0 || item.State.Equals("T"))
                                {
                                    if (_billSetting.PrintOldInformation)
                                    {
                                        // Worked example: CardRemain 100, with 30 already drawn by
                                        // an earlier row of the same member in this bill, prints a
                                        // previous balance of 70.00.
                                        sTmp = "充值卡上次余额:" + (checkDetail.CardRemain - amt).ToString("0.00");
                                        str = PrintString.PrintStrAlign(sTmp, _billSetting.PrintPaperWidth,
                                    System.Drawing.ContentAlignment.MiddleLeft);
                                        printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, str, _billSetting.LastSize));
                                    }

                                    // For state "T" the balance shown is CardRemain minus
                                    // RealAmount; otherwise CardAccountAmt is printed as given
                                    // when present, else CardRemain.
                                    if (item.State.Equals("T"))
                                    {
                                        czMemo = "充值卡余额:" + (checkDetail.CardRemain - checkDetail.RealAmount).ToString("0.00");

                                    }
                                    else
                                    {
                                        if (!string.IsNullOrEmpty(checkDetail.Memo) && checkDetail.Memo.Contains("积分付款"))
                                        {
                                            if (!string.IsNullOrEmpty(checkDetail.CardAccountAmt))
                                            {
                                                czMemo = "充值卡余额:" + checkDetail.CardAccountAmt;
                                            }
                                            else
                                            {
                                                czMemo = "充值卡余额:" + checkDetail.CardRemain.ToString("0.00");
                                            }
                                        }
                                        else
                                        {
                                            czMemo = "充值卡余额:" + (checkDetail.CardRemain - checkDetail.RealAmount).ToString("0.00");

                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A normal card row prints its amount and, with VipPayRealAmount,
                                // the paid amount and the difference; e.g. RealAmount 50 and
                                // PayRealAmount 40 print 消费实付差 10.00.
                                str = PrintString.PrintStrAlign("充值卡:" + checkDetail.RealAmount.ToString("0.00"), _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                                printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, str, _billSetting.LastSize));
                                if (_billSetting.VipPayRealAmount)
                                {
                                    sTmp = "实付金额:" + checkDetail.PayRealAmount.ToString("0.00");
                                    str = PrintString.PrintStrAlign(sTmp, _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                                    printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, str, _billSetting.LastSize));

                                    sTmp = "消费实付差:" + (checkDetail.RealAmount - checkDetail.PayRealAmount).ToString("0.00");
                                    str = PrintString.PrintStrAlign(sTmp, _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                                    printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, str, _billSetting.LastSize));
                                }
                                // Balances for a normal card row appear only when PayRealAmount is
                                // non-zero; the new balance is the looked-up member's Num_Amount
                                // and the previous one is CardRemain as it stands.
                                if (checkDetail.PayRealAmount != 0)
                                {
                                    if (_billSetting.PrintOldInformation)
                                    {
                                        sTmp = "充值卡上次余额:" + checkDetail.CardRemain.ToString("0.00");
                                        str = PrintString.PrintStrAlign(sTmp, _billSetting.PrintPaperWidth,
                                        System.Drawing.ContentAlignment.MiddleLeft);
                                        printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, str, _billSetting.LastSize));
                                    }
                                    czMemo = "充值卡余额:" + czInfo.Num_Amount.ToString("0.00");
                                }
                            }
                            // Only non-points rows add to amt, so a points payment does not lower
                            // the previous balance shown for later rows of the same member.
                            if (string.IsNullOrEmpty(checkDetail.Memo) || !checkDetail.Memo.Contains("积分付款"))
                            {
                                amt += checkDetail.RealAmount;//两种充值卡一起累加
                            }
                            // When the card belongs to the bill's own member and this row moved
                            // points, 本次积分 is printed here, because the member block above is
                            // skipped for bills with card rows.
                            if (vipMember != null && czInfo.Memberno.Equals(vipMember.Memberno)
                                && item.SingleIntegral != decimal.Zero
                                && (checkDetail.Point != decimal.Zero || usePoint != decimal.Zero))
                            {
                                str = PrintString.PrintStrAlign("本次积分:" + item.SingleIntegral.ToString("0.00"), _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                                printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, str, _billSetting.LastSize));
                            }

                            decimal sumPoint = 0M;
                            //会员、积分
                            if (vipMember != null && czInfo.Memberno.Equals(vipMember.Memberno) && (checkDetail.Point != decimal.Zero || usePoint != decimal.Zero))
                            {
                                sumPoint = item.TotalPoint + item.ChangeDishPoint;
                                string cardsj = "";
                                if (_billSetting.PrintOldInformation)
                                {
                                    // For state "T", 剩余积分 shows the member's Point as it stands;
                                    // otherwise this row's usePoint is taken off first, e.g. Point
                                    // 500 and usePoint 120 print 380.00.
                                    if (item.State.Equals("T"))
                                    {
                                        cardsj = "剩余积分:" + vipMember.Point.ToString("0.00");
                                    }
                                    else
                                    {
                                        cardsj = "剩余积分:" + (vipMember.Point - usePoint).ToString("0.00");
                                    }
                                    printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, cardsj, _billSetting.LastSize));
                                }
                            }
                            // The balance text is appended after the point lines, and it stays
                            // empty when no branch above filled it.
                            printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, czMemo, _billSetting.LastSize));

                            if (orderModel != null)
                            {
                                // Unlike the member block's totals, these include only dishes
                                // ordered under this card's member number.
                                decimal dhmcount = orderModel.Tables[0].OrderDishes.ToList().FindAll(d => d.ChMcountflag == "C" && d.VchMemberno == czInfo.Memberno).Sum(x => x.NumMcount.TryDec());//累计
                                decimal dhjfcount = orderModel.Tables[0].OrderDishes.ToList().FindAll(d => d.ChMcountflag == "Y" && d.VchMemberno == czInfo.Memberno).Sum(x => x.NumMcount.TryDec());//兑换
                                if (dhmcount != decimal.Zero || dhjfcount != decimal.Zero)
                                {
                                    str = PrintString.PrintStrAlign("累计数量:" + dhjfcount.ToString("0.00"), _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                                    printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, str, _billSetting.LastSize));
                                    str = PrintString.PrintStrAlign("兑换数量:" + dhmcount.ToString("0.00"), _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                                    printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, str, _billSetting.LastSize));
                                }
                            }
                            // Each card row ends with the formatted member number, the member name
                            // and a rule.
                            string shownMemberNo = GPosDevice.GetMemberString(czInfo.Memberno.Trim(), _billSetting);
                            str = PrintString.PrintStrAlign("会员编号:" + shownMemberNo, _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                            printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, str, _billSetting.LastSize));
                            str = PrintString.PrintStrAlign("会员名称:" + GPosDevice.GetMemberNameString(czInfo.Member), _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                            printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, str, _billSetting.LastSize));
                            printStrList.Add(new PrintString("".PadLeft(_billSetting.PrintPaperWidth < 0 ? 0 : _billSetting.PrintPaperWidth, '-')));
                            // The running amount for this member is replaced; Remove then Add
                            // works the same as assigning by key.
                            if (memberczDic.ContainsKey(czInfo.Memberno))
                            {
                                memberczDic.Remove(czInfo.Memberno);
                            }
                            memberczDic.Add(czInfo.Memberno, amt);
                        }
                        #endregion
                        #region 其它
                        else
                        {
                            // "XX" rows never get a payment line here; their amount reaches the
                            // printout only through the summary wipe total, and only when the
                            // bill's own Wipe field is zero.
                            if (checkDetail.PayModeNo.ToUpper() == "XX")
                            {
                                continue;
                            }
                            // With CheckDetailSum on, a mode prints one line at its first row,
                            // using the RealAmount of all its rows, and no change lines or rules
                            // follow; e.g. two rows of 20 and 30 print 50.00.
                            if (_billSetting.CheckDetailSum)//统计支付方式总数
                            {
                                if (!sumPrint.Contains(checkDetail.PayModeNo))
                                {
                                    var rdetail = item.Details.ToList().FindAll(x => x.PayModeNo == checkDetail.PayModeNo);
                                    if (rdetail != null && rdetail.Count > 0)
                                    {
                                        Payamount = rdetail.Sum(x => x.RealAmount);
                                        sTmp = paymodel.Paymode + ":" + Payamount.ToString("0.00");
                                        PrintHeaderDetail(printStrList, sTmp, "", _billSetting.LastSize);
                                    }
                                    sumPrint.Add(checkDetail.PayModeNo);
                                }
                            }
                            else
                            {
                                if (checkDetail.PayModeNo.ToUpper() == "XX" && !_billSetting.ShowCheckoutChange)
                                {
                                    continue;
                                }
                                // "00" rows pair the tendered Payamount with the change on one
                                // line.
                                if ("00".Equals(checkDetail.PayModeNo))
                                {
                                    strTmp = paymodel.Paymode + ":" + (checkDetail.Payamount).ToString(
                                       "0.00");
                                    sTmp = "找零:" + (checkDetail.Change).ToString("0.00");
                                    PrintHeaderDetail(printStrList, strTmp, sTmp, _billSetting.LastSize);
                                }
                                else if ("88" == checkDetail.PayModeNo)
                                {
                                    // "88" rows print the voucher name with RealAmount; the face
                                    // value is added only when it differs from RealAmount, and
                                    // GenTicket.Busamt only when it is non-zero and differs from
                                    // the face.
                                    string strPayname = string.Format("代金券({0})", checkDetail.VoucherName);
                                    sTmp = strPayname + ":" + (checkDetail.RealAmount).ToString("0.00");
                                    PrintHeaderDetail(printStrList, sTmp, "", _billSetting.LastSize);
                                    string strFace = "";
                                    if (checkDetail.RealAmount != checkDetail.Face)
                                    {
                                        strFace = "券面额：" + checkDetail.Face.ToString("0.00");
                                    }
                                    string strGenTicket = "";
                                    // A null GenTicket counts as a bought amount of zero, so no
                                    // 购券额 text is built.
                                    decimal buySumMoney = (checkDetail.GenTicket == null ? decimal.Zero : checkDetail.GenTicket.Busamt.TryDec());
                                    if (buySumMoney != decimal.Zero && buySumMoney != checkDetail.Face)
                                    {
                                        strGenTicket = "购券额：" + buySumMoney.ToString("0.00");
                                    }
                                    // When both extra texts are set they share a line as a pair;
                                    // when only one is set the other is empty, so the
                                    // concatenation prints just that one.
                                    if (!string.IsNullOrWhiteSpace(strFace) || !string.IsNullOrWhiteSpace(strGenTicket))
                                    {
                                        if (!string.IsNullOrWhiteSpace(strFace) && !string.IsNullOrWhiteSpace(strGenTicket))
                                        {
                                            PrintHeaderDetail(printStrList, strFace, strGenTicket, _billSetting.LastSize);
                                        }
                                        else
                                        {
                                            PrintHeaderDetail(printStrList, strFace + strGenTicket, "", _billSetting.LastSize);
                                        }
                                    }
                                }
                                else
                                {
                                    // Other modes print Payamount with any change: 原币找零 for
                                    // positive Change and RMB找零 for positive ChangeRmb, and when
                                    // both are positive the RMB text goes on its own line.
                                    strTmp = paymodel.Paymode + ":" + (checkDetail.Payamount).ToString(
                                        "0.00");
                                    string changeText = string.Empty;
                                    // When both change values are zero, only the pay line is
                                    // printed.
                                    if (checkDetail.Change == decimal.Zero && checkDetail.ChangeRmb == decimal.Zero)
                                    {
                                        PrintHeaderDetail(printStrList, strTmp, "", _billSetting.LastSize);
                                    }
                                    else
                                    {
                                        if (checkDetail.Change > decimal.Zero)
                                        {
                                            changeText = "原币找零:" + checkDetail.Change.ToString("0.00");
                                            PrintHeaderDetail(printStrList, strTmp, changeText, _billSetting.LastSize);
                                        }
                                        if (checkDetail.ChangeRmb > decimal.Zero)
                                        {
                                            if (string.IsNullOrEmpty(changeText))
                                            {
                                                changeText = "RMB找零:" + checkDetail.ChangeRmb.ToString("0.00");
                                                PrintHeaderDetail(printStrList, strTmp, changeText, _billSetting.LastSize);
                                            }
                                            else
                                            {
                                                changeText = "RMB找零:" + checkDetail.ChangeRmb.ToString("0.00");
                                                PrintHeaderDetail(printStrList, changeText, "", _billSetting.LastSize);
                                            }
                                        }
                                    }
                                    //挂账方式，打印会员挂账情况
                                    if ("01".Equals(checkDetail.PayModeNo))
                                    {
                                        // "01" rows query a separate hang service; MemberName is
                                        // filled through the ref argument and stays empty when
                                        // there is no lookup.
                                        IMemberHangService memberHangService = ServiceProxy.Create<IMemberHangService>(ClientConfig.Current.ServerAddress);
                                        string MemberName = string.Empty;
                                        // Without a member number, the hangable amount is 0 and no
                                        // lookup is made. The "挂账人" line treats a missing MemberNo
                                        // as empty.
                                        decimal supperamt = !string.IsNullOrEmpty(checkDetail.MemberNo) ?
                                            memberHangService.GetMemberHangAlready(checkDetail.MemberNo.Trim(), checkDetail.TicketNo, ref MemberName) : 0.00M;

                                        // DispHung shows the amount the lookup returned, and
                                        // HangNo shows the name together with the formatted member
                                        // number.
                                        if (_billSetting.DispHung)
                                        {
                                            str = PrintString.PrintStrAlign("可挂账额:" + supperamt.ToString("0.00"), _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                                            printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, str, _billSetting.LastSize));
                                        }
                                        if (_billSetting.HangNo)
                                        {
                                            string member = GPosDevice.GetMemberString((checkDetail.MemberNo ?? string.Empty).Trim(), _billSetting);
                                            str = PrintString.PrintStrAlign("挂账人:" + MemberName + "(" + member + ")", _billSetting.PrintPaperWidth, System.Drawing.ContentAlignment.MiddleLeft);
                                            printStrList.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, str, _billSetting.LastSize));
                                        }
                                    }
                                }
                                // In per-row mode every printed payment row, "00" and "88"
                                // included, is closed by a rule.
                                printStrList.Add(new PrintString("".PadLeft(_billSetting.PrintPaperWidth < 0 ? 0 : _billSetting.PrintPaperWidth, '-')));//横线
                            }
                        }
                        #endregion
                    }
                }
                //每桌账单之间打印空行
                printStrList.Add(new PrintString("\r\n"));
                #endregion
            }
            #endregion
            //签名选项
            if (_billSetting.UnderWrite)
            {
                // With UnderWrite on, a 签名 line and a blank line leave room for a signature.
                printStrList.Add(new PrintString("签名:", _billSetting.LastSize));
                printStrList.Add(new PrintString("\r\n"));
            }
            //标题停车信息
            str = _billSetting.End;
            int index = 0;
            if (!string.IsNullOrEmpty(str))
            {
                List<string> ends = str.Split('|').ToList();
                if (ends.Count < 1)
                {
                    List<PrintString> ps = PrintString.GetPrintString(_billSetting.PrintPaperWidth, str, _billSetting.LastSize);
                    foreach (var p in ps)
                    {
                        // Each wrapped piece is rebuilt as a centred line so that the footer
                        // alignment does not depend on how GetPrintString laid it out.
                        printStrList.Add(new PrintString(p.PrtSrt, _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleCenter,
                            _billSetting.LastSize, isMart));
                    }
                }
                else
                {
                    foreach (string end in ends)
                    {
                        if (end.Contains("|"))
                            index = end.IndexOf('|');
                        if (index > 0 && index < end.Length)
                        {
                            str = end.Substring(0, index);
                        }
                        else
                        {
                            str = end;
                        }
                        List<PrintString> ps = PrintString.GetPrintString(_billSetting.PrintPaperWidth, str, _billSetting.LastSize);
                        foreach (var p in ps)
                        {
                            printStrList.Add(new PrintString(p.PrtSrt, _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleCenter,
                                _billSetting.LastSize, isMart));
                        }
                    }
                }
            }
            // With the Evmetor setting on, a blank line and then a fixed centred branding line are
            // added.
            if (_billSetting.Evmetor)
            {
                printStrList.Add(new PrintString("\r\n"));
                printStrList.Add(new PrintString("示例科技", _billSetting.PrintPaperWidth,
                        _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleCenter, _billSetting.LastSize, isMart));
            }
            // Agent and EvmetorTel are trimmed and joined with nothing between them, then split on
            // '|' like the End text; e.g. Agent "X|Y" and tel "Z" print "X" and then "YZ".
            str = string.Empty;
            if (!string.IsNullOrEmpty(_billSetting.Agent))
            {
                str += _billSetting.Agent.Trim();
            }
            if (!string.IsNullOrEmpty(_billSetting.EvmetorTel))
            {
                str += _billSetting.EvmetorTel.Trim();
            }
            if (!string.IsNullOrEmpty(str))
            {
                List<string> ends = str.Split('|').ToList();
                if (ends.Count < 1)
                {
                    List<PrintString> ps = PrintString.GetPrintString(_billSetting.PrintPaperWidth, str, _billSetting.LastSize);
                    foreach (var p in ps)
                    {
                        printStrList.Add(new PrintString(p.PrtSrt, _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleCenter,
                            _billSetting.LastSize, isMart));
                    }
                }
                else
                {
                    foreach (string end in ends)
                    {
                        if (end.Contains("|"))
                            index = end.IndexOf('|');
                        if (index > 0 && index < end.Length)
                        {
                            str = end.Substring(0, index);
                        }
                        else
                        {
                            str = end;
                        }
                        List<PrintString> ps = PrintString.GetPrintString(_billSetting.PrintPaperWidth, str, _billSetting.LastSize);
                        foreach (var p in ps)
                        {
                            printStrList.Add(new PrintString(p.PrtSrt, _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleCenter,
                                _billSetting.LastSize, isMart));
                        }
                    }
                }
            }
            //隔行选择
            printStrList.Add(new PrintString("\r\n"));
            // LastCount extra blank lines follow the closing one; zero or a negative count adds
            // none.
            if (_billSetting.LastCount > 0)
            {
                for (int i = 0; i < _billSetting.LastCount; i++)
                {
                    printStrList.Add(new PrintString("\r\n"));
                }
            }
            return printStrList;
        }
    }
}
