/*
 * Builds the ordered list of print lines for an order receipt. An optional block of per-series
 * dish subtotals comes first, then a totals block summed over one or more settlements, then
 * member, card and payment lines for each settlement, then the footer. Layout choices come from
 * _billSetting and printer traits from _myPrter, and every line is appended in print order to one
 * list that is returned. A null checkOutMaster ends the receipt after the series block.
 * Settlements, stored-value card records and credit amounts are fetched through ServiceProxy
 * services while the lines are built, so this method blocks on those calls.
 */
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.Hardware.Printer;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace EVMETOR.Client.Common
{
    public partial class PrintPaper
    {
        #region 波兰纸打印信息
        /// <summary>
        /// 波兰纸点菜单打印
        /// </summary>
        public List<PrintString> PrintOrderDishDetail(OrderMasterModel orderModel, CheckoutMasterModel checkOutMaster, IList<OrderDishModel> FoodClassOrderDishList, PrintFooterModel footerModel, string PrintCheckOrderEnd,bool isMart=false,string sheetName="")
        {
            // Each return path hands back this list, and each ends it with a PrintString holding a
            // bare "\r\n" line.
            List<PrintString> res = new List<PrintString>();
          
            // ConsumStr is scratch text reused for nearly every aligned line below, while
            // PayableStr is set only once for the first totals row.
            string ConsumStr = string.Empty;
            string PayableStr = string.Empty;
            // str holds the series line first and is later reused to assemble the footer text.
            string str = string.Empty;
            #region 菜类名称打印

            string nameStr = string.Empty; 
            // The series subtotal block prints only when the FoodClass bill setting is on, and it
            // works on the FoodClassOrderDishList passed in, not on orderModel.
            if (_billSetting.FoodClass)
            {
                // Rows with ChSuitflag "Y" are left out, the rest are grouped by the dish's series
                // number, and each group collapses to its first row, whose NumAmount is
                // overwritten with the group total. Example: rows (NumNum 2, NumBack 1, price 10,
                // add 1) and (1, 0, 5, 0) give (2-1)*10+1 + 1*5+0 = 16.00. Because GroupBy yields
                // the caller's own objects, that first dish of each series keeps the summed
                // NumAmount after this call.
                var orderDishes = FoodClassOrderDishList
                                     .Where(x => !"Y".Equals(x.ChSuitflag))
                                     .GroupBy(x => x.Dish.ChSeriesno)
                                     .Select(g =>
                                     {
                                         var dd = g.FirstOrDefault();
                                         dd.NumAmount = g.Sum(o => (o.NumNum - o.NumBack) * o.NumPrice + o.NumPriceAdd);
                                         return dd;
                                     }).ToList();
                if (orderDishes != null && orderDishes.Count > 0)
                {
                    foreach (var od in orderDishes)
                    {
                        // Each series prints as name, colon and its total with two decimals,
                        // padded left-aligned to the paper width and turned into lines at the
                        // detail font size.
                        str = od.Dish.ChSeriesName + ":" + od.NumAmount.ToString("0.00");
                        nameStr = PrintString.PrintStrAlign(str, _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                        res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, nameStr, _billSetting.DetailSize));
                    }
                    // The dash separator is as wide as the paper, and a negative width is clamped
                    // to 0 because string.PadLeft throws on a negative length. It prints only when
                    // at least one series line was written.
                    res.Add(new PrintString("".PadLeft(_billSetting.PrintPaperWidth < 0 ? 0 : _billSetting.PrintPaperWidth, '-')));
                }
            }
            #endregion
            // Without a settlement nothing past the series block prints: no totals, payments,
            // member lines or footer, only a trailing blank line.
            if (checkOutMaster == null)
            {
                res.Add(new PrintString("\r\n"));
                return res;
            }

            #region 合计打印
            //明细表账单汇总金额
            List<CheckoutMasterModel> checkouts = new List<CheckoutMasterModel>();
            #region 根据账单找其下所有结账单
            // With multi-bill printing on, every settlement of the bill number is fetched from the
            // order service and all of them feed the totals and the per-settlement section. A null
            // or empty result ends the receipt the same way as a missing settlement.
            if (ClientConfig.Current.IsPrintMultBill)
            {
                var op = ServiceProxy.Create<IOrderMasterService>();
                checkouts = op.GetAllCheckOutMaster(checkOutMaster.Billno);

                if (checkouts == null || checkouts.Count == 0)
                {
                    res.Add(new PrintString("\r\n"));
                    return res;
                }
            }
            else
            {
                // Otherwise the single settlement passed in is the only one summed and printed.
                checkouts.Add(checkOutMaster);
            }
            #endregion
            // These accumulators total the matching fields over every settlement in checkouts, so
            // with several settlements each printed figure covers the whole bill.
            decimal WWAmt = 0;//无需返现金额
            //消费 
            decimal Cost = 0;

            decimal Present = 0;//赠送 
            decimal Discount = 0;//折扣
            decimal Wipe = 0;//抹零
            decimal Allowance = 0;//折让金额
            decimal PointAmount = 0;//积分兑换金额

            decimal realityAmt = 0;//合计金额
            decimal wmDisAmt = 0;//外卖优惠
            decimal RealAmount = 0;//实收合计
            checkouts.ForEach(x =>
            {
                Cost += x.Cost;//消费 
                Present += x.Present;//赠送 
                Discount += x.Discount;//折扣
                // When a settlement has no Wipe value, the wipe is taken from its detail rows
                // whose PayModeNo upper-cased is "XX", summing their RealAmount. If that query
                // throws, for example on a null PayModeNo, the settlement is logged as JSON with
                // the exception and adds nothing to Wipe.
                if (x.Wipe == 0)
                {
                    try
                    {
                        Wipe += x.Details.Where(t => t.PayModeNo.ToUpper() == "XX").Sum(d => d.RealAmount);//抹零
                    }
                    catch (Exception ex)
                    {

                        Logger.ErrorLog("查询结帐抹零出错：" + Newtonsoft.Json.JsonConvert.SerializeObject(x), ex);
                    }
                }
                else
                    Wipe += x.Wipe;//抹零
                Allowance += x.Allowance;//折让金额
                PointAmount += x.PointAmount;//积分兑换金额
                wmDisAmt += x.WMDiscount;
                // Only detail rows whose pay mode has Incomeflag "Y", in any case, add to
                // RealAmount, the figure printed as 实收合计. Rows with code "WW", matched exactly,
                // are summed into WWAmt separately.
                x.Details.ToList().ForEach(y =>
                {
                    if (y.PayMode != null && !string.IsNullOrEmpty(y.PayMode.Incomeflag) && y.PayMode.Incomeflag.ToUpper().Equals("Y"))
                    {
                        RealAmount += y.RealAmount;
                    }
                    if (y.PayModeNo == "WW")
                    {
                        WWAmt += y.RealAmount;
                    }
                });

            });

            // The existing comment says Allowance already contains the point amount, so it is
            // reduced here to keep points from being taken off twice. Example: Allowance 30 and
            // PointAmount 10 leave Allowance 20, and the payable line below then subtracts 20 + 10
            // = 30 in total.
            Allowance = Allowance - PointAmount;//由于两者取值一致的，折让实际包含积分
            ConsumStr = PrintString.PrintStrAlign("消费:" + Cost.ToString("0.00"), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
            // Example: Cost 100, Present 5, Discount 10, Wipe 0.50, adjusted Allowance 4 and
            // PointAmount 0 give a payable of 100 - 5 - 10 - 0.50 - 4 - 0 = 80.50.
            decimal payableAmt = Cost - Present - Discount - Wipe - Allowance - PointAmount;//应收金额
            PayableStr = PrintString.PrintStrAlign("应收:" + (realityAmt == 0 ? payableAmt.ToString("0.00") : realityAmt.ToString("0.00")), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);//应收
            // Consumption and payable are passed together to PrintHeaderDetail as one pair of
            // strings at the LastSize font.
            PrintHeaderDetail(res, ConsumStr, PayableStr, _billSetting.LastSize);

            // Each of the following totals lines prints only when its amount is nonzero, so a bill
            // without gifts or discounts shows just consumption and payable.
            if (Present != 0)
            {
                ConsumStr = PrintString.PrintStrAlign("赠送:" + Present.ToString("0.00"), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                PrintHeaderDetail(res, ConsumStr, "", _billSetting.LastSize);
            }
            if (Discount != 0)
            {
                ConsumStr = PrintString.PrintStrAlign("折扣:" + Discount.ToString("0.00"), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                PrintHeaderDetail(res, ConsumStr, "", _billSetting.LastSize);
            }
            // The wipe line needs two things: a nonzero wipe and the ShowCheckoutChange setting
            // turned on.
            if (_billSetting.ShowCheckoutChange)
            {
                if (Wipe != 0)
                {
                    ConsumStr = PrintString.PrintStrAlign("抹零:" + Wipe.ToString("0.00"), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                    PrintHeaderDetail(res, ConsumStr, "", _billSetting.LastSize);
                }
            }
            // Allowance and points are shown as alternatives. Example: Allowance 20 with
            // PointAmount 10 prints only 积分兑换:10.00, and the allowance line appears only on bills
            // with no point redemption.
            if (Allowance != 0 && PointAmount == 0)
            {
                ConsumStr = PrintString.PrintStrAlign("折让券额:" + Allowance.ToString("0.00"), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                res.Add(new PrintString(ConsumStr, _billSetting.LastSize));
            }
            if (PointAmount != 0)
            {
                ConsumStr = PrintString.PrintStrAlign("积分兑换:" + PointAmount.ToString("0.00"), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                res.Add(new PrintString(ConsumStr, _billSetting.LastSize));
            }

            if (wmDisAmt != 0)
            {
                // The discount label depends only on whether sheetName contains "口碑". With the
                // default empty sheetName the 外卖优惠 label is used.
                if (sheetName.Contains("口碑"))
                    ConsumStr = PrintString.PrintStrAlign("口碑优惠:" + wmDisAmt.ToString("0.00"), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                else
                    ConsumStr = PrintString.PrintStrAlign("外卖优惠:" + wmDisAmt.ToString("0.00"), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, ConsumStr, _billSetting.LastSize));
            }

            #region 会员优惠
            if (_billSetting.ShowMemberYH && orderModel != null)
            {
                // Member savings are taken only from the first table's dishes, and only from those
                // tied to a member number. Without an order model no savings line prints.
                List<OrderDishModel> die = orderModel.Tables[0].OrderDishes.ToList().FindAll(d => !string.IsNullOrEmpty(d.VchMemberno));
                // Rules per member dish: ChConsult "E" adds the whole line value,
                // price*(NumNum-NumBack)+NumPriceAdd, and skips the rest. Example: price 20,
                // NumNum 3, NumBack 1, add 2 gives 42. "G" adds NumAllowance and still goes on to
                // the checks below. Special flag "Y" or "P" adds (NumPriceOrg1-NumPrice)*quantity,
                // so 30 vs 25 for 2 gives 10. All other dishes add CalcuateDiscount() unless
                // IntDiscount is 100.
                decimal discounts = 0;
                foreach (OrderDishModel dish in die)
                {
                    if (dish.ChConsult == "E")
                    {
                        discounts = discounts + dish.NumPrice * (dish.NumNum - dish.NumBack) + dish.NumPriceAdd;
                        continue;
                    }
                    else if (dish.ChConsult == "G")
                    {
                        discounts += dish.NumAllowance;
                    }
                    if (dish.ChSpecialflagM == "Y" || dish.ChSpecialflagM == "P")
                    {
                        //该类菜品是重价菜 会员优惠等于（重价价格-售价）*数量
                        discounts = discounts + (decimal)(dish.NumPriceOrg1 - dish.NumPrice) * (dish.NumNum - dish.NumBack);
                        continue;
                    }
                    else
                    {
                        if (dish.IntDiscount == 100)//折扣为100打印小票时不显示会员优惠
                        {
                            continue;
                        }

                        else
                            discounts = discounts + dish.CalcuateDiscount();
                    }

                   
                }

                // Only a positive total prints, so a zero or net negative member saving leaves no
                // line.
                if (discounts > 0)
                {
                    ConsumStr = PrintString.PrintStrAlign("会员优惠:" + discounts.ToString("0.00"), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                    res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, ConsumStr, _billSetting.LastSize));
                }
            }
            #endregion

            // The income-flagged total from the settlement details goes out through the
            // PrintString constructor that takes the paper width, the printer kind flags, an
            // alignment and isMart, not through PrintStrAlign.
            if (_billSetting.PayRealAmount)
            {
                res.Add(new PrintString("实收合计:" + RealAmount.ToString("0.00"), _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleLeft, true,isMart));
            }

            // Only the first distinct non-empty ProjectName on the first table is printed, even
            // when several dishes carry different projects.
            if (_billSetting.DisProject)
            {
                if (orderModel != null)
                {
                    var ll = orderModel.Tables[0].OrderDishes.Where(x => !string.IsNullOrEmpty(x.ProjectName)).Select(x => x.ProjectName).Distinct();
                    if (ll != null && ll.ToList().Count > 0)
                    {
                        ConsumStr = PrintString.PrintStrAlign("折扣方案:" + ll.ToList()[0].ToString(), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                        res.Add(new PrintString(ConsumStr));
                    }
                }
            }
            // Discount reasons print only when no dish on the first table has a ProjectName. The
            // first distinct vch_reason is used, and the order's DiscountMemo only when no dish
            // has a reason. Each reason line has a separator above it.
            if (_billSetting.DisReason)
            {
                if (orderModel != null)
                {
                    var ll = orderModel.Tables[0].OrderDishes.Where(x => !string.IsNullOrEmpty(x.ProjectName)).Select(x => x.ProjectName).Distinct().ToList();
                    if (ll == null || ll.Count < 1)
                    {
                        ll = orderModel.Tables[0].OrderDishes.Where(x => !string.IsNullOrEmpty(x.vch_reason)).Select(x => x.vch_reason).Distinct().ToList();
                        if (ll != null && ll.ToList().Count > 0)
                        {
                            res.Add(new PrintString("".PadLeft(_billSetting.PrintPaperWidth < 0 ? 0 : _billSetting.PrintPaperWidth, '-')));
                            ConsumStr = PrintString.PrintStrAlign("其它优惠原因:" + ll.ToList()[0].ToString(), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                            res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, ConsumStr, _billSetting.LastSize));
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(orderModel.DiscountMemo))
                            {
                                res.Add(new PrintString("".PadLeft(_billSetting.PrintPaperWidth < 0 ? 0 : _billSetting.PrintPaperWidth, '-')));
                                ConsumStr = PrintString.PrintStrAlign("其它优惠原因:" + orderModel.DiscountMemo, _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                                res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, ConsumStr, _billSetting.LastSize));
                            }
                        }
                    }

                    // The refund reason comes from checkOutMaster alone, even when several
                    // settlements were fetched. It prints only when DisReason is on and orderModel
                    // is present.
                    if (!string.IsNullOrEmpty(checkOutMaster.Reason))
                    {
                        res.Add(new PrintString("".PadLeft(_billSetting.PrintPaperWidth < 0 ? 0 : _billSetting.PrintPaperWidth, '-')));
                        ConsumStr = PrintString.PrintStrAlign("退单原因:" + checkOutMaster.Reason, _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                        res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, ConsumStr, _billSetting.LastSize));
                    }
                }
            }
            #endregion

            // The rest of the body repeats once for each settlement: a separator, the member
            // block, the card and payment lines, then a blank line.
            foreach (var u in checkouts)
            {
                // With more than one settlement, an empty one is skipped: zero cost, zero due, and
                // a single detail row of mode "00" with amount 0. A lone settlement is never
                // skipped.
                if (checkouts.Count != 1 && u.Cost == 0 && u.Due == 0 && u.Details.Count == 1 && u.Details[0].PayModeNo == "00" && u.Details[0].RealAmount == 0)
                {
                    continue;
                }
                res.Add(new PrintString("".PadLeft(_billSetting.PrintPaperWidth < 0 ? 0 : _billSetting.PrintPaperWidth, '-')));
                VipMemberModel vipMember = u.VipMember;
                if (vipMember != null && !string.IsNullOrEmpty(vipMember.Memberno))
                {
                    // The member block is skipped when the settlement has a "02" or "Z3" detail,
                    // because the card section below prints the member number and name for those
                    // rows.
                    if (!(u.Details.Any(x => x.PayModeNo == "02") || u.Details.Any(x => x.PayModeNo == "Z3")))
                    {
                        //显示积分信息
                        if (orderModel != null)
                        {
                            #region 查询菜品重计数量
                            // D sums NumMcount, converted with TryDec, over first-table dishes
                            // flagged "C", and MC does the same for dishes flagged "Y". Unlike the
                            // per-card counts further down, these are not filtered by member.
                            decimal D = orderModel.Tables[0].OrderDishes.ToList().FindAll(d => d.ChMcountflag == "C")//该菜品转换为实际消费的积分（有重计）
                            .Sum(x => x.NumMcount.TryDec());
                            decimal MC = orderModel.Tables[0].OrderDishes.ToList().FindAll(d => d.ChMcountflag == "Y")//该菜品没有转换为实际消费的积分
                           .Sum(x => x.NumMcount.TryDec());
                            #endregion
                            // Point lines need the settlement to have nonzero AccumulatingPoint or
                            // ChangeDishPoint. Within that, this visit's points print only when
                            // SingleIntegral is nonzero, and the member's current Point only when
                            // PrintOldInformation is on.
                            if (u.AccumulatingPoint != 0 || u.ChangeDishPoint != 0)
                            {
                                if (u.SingleIntegral != 0)
                                {
                                    ConsumStr = PrintString.PrintStrAlign("本次积分:" + u.SingleIntegral.ToString("0.00"), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                                    res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, ConsumStr, _billSetting.LastSize));
                                }
                                if (_billSetting.PrintOldInformation)
                                {
                                    ConsumStr = PrintString.PrintStrAlign("剩余积分:" + vipMember.Point.ToString("0.00"), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                                    res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, ConsumStr, _billSetting.LastSize));
                                }
                            }

                            if (D != 0 || MC != 0)
                            {
                                // The labels map crosswise to the sums: 累计数量 shows MC, the "Y"
                                // flagged dishes, and 兑换数量 shows D, the "C" flagged dishes,
                                // followed by the member's overall Mcount.
                                ConsumStr = PrintString.PrintStrAlign("累计数量:" + MC.ToString("0.00"), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                                res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, ConsumStr, _billSetting.LastSize));
                                ConsumStr = PrintString.PrintStrAlign("兑换数量:" + D.ToString("0.00"), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                                res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, ConsumStr, _billSetting.LastSize));

                                ConsumStr = PrintString.PrintStrAlign("累计总量:" + vipMember.Mcount.ToString("0.00"), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                                res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, ConsumStr, _billSetting.LastSize));
                            }


                        }

                        // Name and card number are formatted by the GPosDevice helpers, the number
                        // using the bill settings. These lines print even when orderModel is null,
                        // and a separator closes the member block.
                        ConsumStr = PrintString.PrintStrAlign("会员:" + GPosDevice.GetMemberNameString(vipMember.Member), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                        res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, ConsumStr, _billSetting.LastSize));
                        ConsumStr = PrintString.PrintStrAlign("会员卡号:" + GPosDevice.GetMemberString(vipMember.Memberno.Trim(), _billSetting), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                        res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, ConsumStr, _billSetting.LastSize));
                        res.Add(new PrintString("".PadLeft(_billSetting.PrintPaperWidth < 0 ? 0 : _billSetting.PrintPaperWidth, '-')));
                    }

                }

                if (u.Details != null && u.Details.Count > 0)
                {
                    // The member service proxy is created once per settlement that has detail
                    // rows, before the loop, whether or not any card row follows.
                    IVipMember memberInfoService = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
                    //循环打印充值卡内容
                    var CardList = u.Details.ToList().FindAll(x => x.PayName.Equals("充值卡"));
                    // ConsumStrAmount is the amount already charged to the current card by earlier
                    // rows of this settlement. It is subtracted so each row's previous-balance
                    // line steps back correctly.
                    decimal ConsumStrAmount = 0;//计算存在重复的充值卡搜索规则显示的额度不正确
                    VipMemberModel czInfo = null;
                    // TempList keeps that running amount per card number across rows, and
                    // TempVipDic caches each card's member record so the service is asked at most
                    // once per card per settlement, for successful lookups.
                    var TempList = new Dictionary<string, decimal>();//充值卡临时存储列表 key卡号,value 充值卡消费额
                    var TempVipDic = new Dictionary<string, VipMemberModel>();//充值卡临时存储对象（一张卡号只读取一次）
                    decimal IntegralUsed = 0;
                    ArrayList pays = new ArrayList();
                    foreach (var item in u.Details)
                    {
                        // IntegralUsed is reset for each row so points spent on one card row never
                        // reduce the remaining points shown for another.
                        IntegralUsed = 0;
                        PayModeModel payModel = item.PayMode;
                        // Rows with no PayMode, and rows with code "ZP", produce no output at all,
                        // card rows included.
                        if(payModel == null)
                        {
                            continue;
                        }
                        if ("ZP".Equals(item.PayModeNo))
                        {
                            continue;
                        }
                        if ("02".Equals(item.PayModeNo) || "Z3".Equals(item.PayModeNo))
                        {
                            #region 打印会员充值信息
                            // On the first row for a card number the running amount is reset and
                            // the card is fetched for this store's branch. If nothing comes back,
                            // a bare card amount and member number are printed and the card is not
                            // cached, so each later row for that card asks the service again.
                            if (!string.IsNullOrEmpty(item.MemberNo) && !TempVipDic.ContainsKey(item.MemberNo))
                            {
                                ConsumStrAmount = 0;
                                //更改读取充值卡信息方式（指向这个门店使用的）
                                var memberALL = memberInfoService.GetMultMember(item.MemberNo, ClientConfig.Current.OwnerBranch.ChBranchno, true, false);
                                if (memberALL == null || memberALL.Count < 1)
                                {
                                    ConsumStr = PrintString.PrintStrAlign("充值卡:" + item.RealAmount.ToString("0.00"), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                                    res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, ConsumStr, _billSetting.LastSize));
                                    string cardMemberStr = GPosDevice.GetMemberString(item.MemberNo.Trim(), _billSetting);
                                    ConsumStr = PrintString.PrintStrAlign("会员:" + cardMemberStr, _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                                    res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, ConsumStr, _billSetting.LastSize));
                                    continue;
                                }
                                if (memberALL.Count >= 1)
                                {
                                    // Only the record whose Memberno equals the row's number
                                    // exactly is taken. SingleOrDefault throws if more than one
                                    // record matches, and when none does the row is skipped
                                    // without printing.
                                    czInfo = memberALL.Where(x => x.Memberno.Equals(item.MemberNo)).SingleOrDefault();
                                }
                                if (czInfo == null) continue;
                                TempVipDic.Add(item.MemberNo, czInfo);
                            }
                            // Cached rows reuse the stored record. A row with an empty MemberNo
                            // ends with czInfo null and is skipped.
                            if (!string.IsNullOrEmpty(item.MemberNo) && TempVipDic.ContainsKey(item.MemberNo))
                            {
                                czInfo = TempVipDic[item.MemberNo];
                            }
                            else
                            {
                                czInfo = null;
                            }
                            if (czInfo == null) continue;
                            // For a card already charged by an earlier row, the running amount is
                            // restored from TempList. Otherwise it stays at the 0 set when the
                            // card was first fetched.
                            if (!string.IsNullOrEmpty(czInfo.Memberno) && TempList.ContainsKey(czInfo.Memberno))
                            {
                                ConsumStrAmount = TempList[czInfo.Memberno];
                            }
                            string LastLine = "";
                            #region 增加积分付费判断
                            // A row whose Memo contains 积分付款 is treated as a point payment: its
                            // amount prints under that label and usePoint, converted with TryDec,
                            // becomes IntegralUsed for the remaining-points line.
                            if (!string.IsNullOrEmpty(item.Memo) && item.Memo.Contains("积分付款"))
                            {
                                ConsumStr = PrintString.PrintStrAlign("积分付款:" + item.RealAmount.ToString("0.00"), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                                IntegralUsed = item.usePoint.TryDec();
                                res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, ConsumStr, _billSetting.LastSize));

                                //会员通用
                                if (item.PayRealAmount != 0 || item.RealAmount < 0 || u.State.Equals("T"))//充值退卡
                                {
                                    if (_billSetting.PrintOldInformation)
                                    {
                                        ConsumStr = PrintString.PrintStrAlign("充值卡上次余额:" + (item.CardRemain - ConsumStrAmount).ToString("0.00"), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                                        res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, ConsumStr, _billSetting.LastSize));
                                    }
                                    // In state "T" the balance is CardRemain minus this row's
                                    // RealAmount. Otherwise the stored CardAccountAmt text is
                                    // printed as-is when present, and CardRemain when it is not.
                                    if (u.State.Equals("T"))
                                    {
                                        LastLine = "充值卡余额:" + (item.CardRemain - item.RealAmount).ToString("0.00");
                                    }
                                    else
                                    {
                                        if (!string.IsNullOrEmpty(item.Memo) && item.Memo.Contains("积分付款"))
                                        {
                                            if (!string.IsNullOrEmpty(item.CardAccountAmt))
                                            {
                                                LastLine = "充值卡余额:" + item.CardAccountAmt;
                                            }
                                            else
                                            {
                                                LastLine = "充值卡余额:" + (item.CardRemain).ToString("0.00");
                                            }
                                        }
                                        else
                                        {
                                            LastLine = "充值卡余额:" + (item.CardRemain - item.RealAmount).ToString("0.00");
                                        }
                                    }
                                }


                            }
                            else
                            {
                                // An ordinary card payment prints its amount. With
                                // VipPayRealAmount on it also prints the paid amount and the
                                // difference, so RealAmount 100 with PayRealAmount 80 shows
                                // 消费实付差:20.00.
                                ConsumStr = PrintString.PrintStrAlign("充值卡:" + item.RealAmount.ToString("0.00"), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                                res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, ConsumStr, _billSetting.LastSize));
                                if (_billSetting.VipPayRealAmount)
                                {
                                    ConsumStr = PrintString.PrintStrAlign("实付金额:" + item.PayRealAmount.ToString("0.00"), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                                    res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, ConsumStr, _billSetting.LastSize));
                                    ConsumStr = PrintString.PrintStrAlign("消费实付差:" + (item.RealAmount - item.PayRealAmount).ToString("0.00"), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                                    res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, ConsumStr, _billSetting.LastSize));
                                }

                                // Balance lines here need a nonzero PayRealAmount. The new balance
                                // comes from the freshly fetched card record's Num_Amount, not
                                // from arithmetic on the row, and when PayRealAmount is 0 LastLine
                                // stays empty.
                                if (item.PayRealAmount != 0)//（非小费）充值
                                {
                                    if (_billSetting.PrintOldInformation)
                                    {
                                        ConsumStr = PrintString.PrintStrAlign("充值卡上次余额:" + item.CardRemain.ToString("0.00"), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                                        res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, ConsumStr, _billSetting.LastSize));
                                    }
                                    LastLine = "充值卡余额:" + czInfo.Num_Amount.ToString("0.00");
                                }
                            }

                            // Only non-point rows add to the card's running amount, so a point
                            // payment does not lower the previous balance shown for later rows of
                            // the same card.
                            if (string.IsNullOrEmpty(item.Memo) || !item.Memo.Contains("积分付款"))
                            {
                                ConsumStrAmount += item.RealAmount;
                            }
                            // Point lines here apply only when the settlement has a member.
                            if (vipMember != null && czInfo.Memberno.Equals(vipMember.Memberno))
                            {
                                // This visit's points print on each card row of the settlement's
                                // own member that earned or spent points, provided SingleIntegral
                                // is nonzero.
                                if (u.SingleIntegral != 0 && (item.Point != 0 || IntegralUsed != 0))  //会员通用
                                {
                                    ConsumStr = PrintString.PrintStrAlign("本次积分:" + u.SingleIntegral.ToString("0.00"), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                                    res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, ConsumStr, _billSetting.LastSize));
                                }
                            }

                            decimal IntegralRemain = 0;//记录该单的当前会员积分(账单下的会员)用于更新界面上显示的会员积分;
                            if (vipMember != null && czInfo.Memberno.Equals(vipMember.Memberno) && (item.Point != 0 || IntegralUsed != 0))
                            {
                                IntegralRemain = u.TotalPoint + u.ChangeDishPoint;
                                //解决退卡时打印会员积分的问题（跟加盟兑换积分叠加）退卡积分应该<=会员积分
                                if (_billSetting.PrintOldInformation)
                                {
                                    // In state "T" the member's Point is shown unchanged.
                                    // Otherwise the points spent on this row are taken off, so
                                    // Point 300 with 50 used shows 250.00.
                                    if (u.State.Equals("T"))
                                    {
                                        ConsumStr = "剩余积分:" + (vipMember.Point).ToString("0.00");
                                    }
                                    else
                                    {
                                        ConsumStr = "剩余积分:" + (vipMember.Point - IntegralUsed).ToString("0.00");
                                    }

                                    res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, ConsumStr, _billSetting.LastSize));
                                }

                            }

                            // The balance text built above goes out after the point lines, at the
                            // LastSize font.
                            res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, LastLine, _billSetting.LastSize));

                            #region  计算该桌台账单下该会员 新增的 兑换菜品数量 累计菜品数量
                            if (orderModel != null)
                            {
                                //菜品积分，会员应返积分=计算前的累积菜品积分
                                decimal mCount = orderModel.Tables[0].OrderDishes.ToList().FindAll(d => d.ChMcountflag == "C" && d.VchMemberno == czInfo.Memberno)//该菜品转换为实际消费的积分（有重计）
                                  .Sum(x => x.NumMcount.TryDec());

                                decimal mc = orderModel.Tables[0].OrderDishes.ToList().FindAll(d => d.ChMcountflag == "Y" && d.VchMemberno == czInfo.Memberno)//该菜品没有转换为实际消费的积分
                                 .Sum(x => x.NumMcount.TryDec());
                                if (mCount != 0 || mc != 0)
                                {
                                    ConsumStr = PrintString.PrintStrAlign("累计数量:" + mc.ToString("0.00"), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                                    res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, ConsumStr, _billSetting.LastSize));
                                    ConsumStr = PrintString.PrintStrAlign("兑换数量:" + mCount.ToString("0.00"), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                                    res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, ConsumStr, _billSetting.LastSize));
                                }
                            }
                            #endregion


                            // Each card row ends with the card's member number and name, followed
                            // by a separator.
                            string memberNumStr = GPosDevice.GetMemberString(czInfo.Memberno.Trim(), _billSetting);
                            ConsumStr = PrintString.PrintStrAlign("会员编号:" + memberNumStr, _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                            res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, ConsumStr, _billSetting.LastSize));
                            ConsumStr = PrintString.PrintStrAlign("会员名称:" + GPosDevice.GetMemberNameString(czInfo.Member), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                            res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, ConsumStr, _billSetting.LastSize));
                            res.Add(new PrintString("".PadLeft(_billSetting.PrintPaperWidth < 0 ? 0 : _billSetting.PrintPaperWidth, '-')));
                            #endregion
                            // The running amount for the card is replaced, not added to. Example:
                            // card rows of 100 then 50 print previous balances CardRemain-0 and
                            // CardRemain-100, and leave 150 stored.
                            if (TempList.ContainsKey(czInfo.Memberno))
                            {
                                TempList.Remove(czInfo.Memberno);
                            }
                            TempList.Add(czInfo.Memberno, ConsumStrAmount);
                            #endregion

                        }
                        else
                        {
                            // Rows with code "XX" print nothing here, since their amount already
                            // feeds the wipe line in the totals.
                            if (item.PayModeNo.ToUpper() == "XX")
                                continue;
                            // With CheckDetailSum on, each pay mode code prints once with the
                            // RealAmount of all its rows in this settlement summed. Rows of 30 and
                            // 20 in one mode give a single 50.00 line. pays records the codes
                            // already printed, and the continue also leaves out the per-row
                            // separator.
                            if (_billSetting.CheckDetailSum)
                            {
                                if (pays.Contains(item.PayModeNo)) continue;
                                var ks = u.Details.ToList().FindAll(x => x.PayModeNo == item.PayModeNo);
                                if (ks != null && ks.Count > 0)
                                {
                                    decimal amt = ks.Sum(x => x.RealAmount);
                                    string xsLine2 = payModel.Paymode + ":" + amt.ToString("0.00");
                                    PrintHeaderDetail(res, xsLine2, "", _billSetting.LastSize);
                                }
                                pays.Add(item.PayModeNo);
                                continue;
                            }
                            else
                            {
                                if (item.PayModeNo.ToUpper() == "XX" && !_billSetting.ShowCheckoutChange)
                                {
                                    continue;
                                }

                                // Code "00" prints the tendered Payamount beside its change, and
                                // the change shows even when it is 0.00.
                                if ("00".Equals(item.PayModeNo))
                                {
                                    string xsLine2 = payModel.Paymode + ":" + item.Payamount.ToString("0.00");
                                    string xsLine3 = "找零:" + item.Change.ToString("0.00");
                                    PrintHeaderDetail(res, xsLine2, xsLine3, _billSetting.LastSize);

                                }
                                else
                                {
                                    string xsLine2 = payModel.Paymode + ":" + item.Payamount.ToString("0.00");
                                    string xsLine3 = string.Empty;
                                    // For other codes, change lines print only for positive
                                    // amounts. When both original-currency and RMB change exist,
                                    // the RMB change gets its own row after the paired one.
                                    if (item.Change == 0 && item.ChangeRmb == 0)
                                    {
                                        PrintHeaderDetail(res, xsLine2, "", _billSetting.LastSize);
                                    }
                                    else
                                    {
                                        if (item.Change > 0)
                                        {
                                            xsLine3 = "原币找零:" + item.Change.ToString("0.00");
                                            PrintHeaderDetail(res, xsLine2, xsLine3, _billSetting.LastSize);
                                        }
                                        if (item.ChangeRmb > 0)
                                        {
                                            if (string.IsNullOrEmpty(xsLine3))
                                            {
                                                xsLine3 = "RMB找零:" + item.ChangeRmb.ToString("0.00");
                                                PrintHeaderDetail(res, xsLine2, xsLine3, _billSetting.LastSize);
                                            }
                                            else
                                            {
                                                string xsLine4 = "RMB找零:" + item.ChangeRmb.ToString("0.00");
                                                PrintHeaderDetail(res, xsLine4, "", _billSetting.LastSize);
                                            }
                                        }
                                    }

                                    // For "01", the credit already used is looked up by member and
                                    // ticket. The call also fills in the member name. Without a
                                    // member number the amount shown is 0.00 and no creditor line
                                    // is printed.
                                    if ("01".Equals(item.PayModeNo))
                                    {
                                        IMemberHangService memberhangSv = ServiceProxy.Create<IMemberHangService>(ClientConfig.Current.ServerAddress);
                                        string memberName = string.Empty;
                                        decimal maxAmount = string.IsNullOrEmpty(item.MemberNo) ? 0.00M : memberhangSv.GetMemberHangAlready(item.MemberNo.Trim(), item.TicketNo, ref memberName);
                                        // The amount line depends on DispHung, and the creditor
                                        // line needs HangNo plus a non-empty member number. The
                                        // name in it is the one filled in by the lookup.
                                        if (_billSetting.DispHung)
                                        {
                                            ConsumStr = PrintString.PrintStrAlign("可挂账额:" + maxAmount.ToString("0.00"), _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                                            res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, ConsumStr, _billSetting.LastSize));
                                        }
                                        if (_billSetting.HangNo && !string.IsNullOrEmpty(item.MemberNo))
                                        {
                                            string memberNumStr = GPosDevice.GetMemberString(item.MemberNo.Trim(), _billSetting);
                                            ConsumStr = PrintString.PrintStrAlign("挂账人:" + memberName + "(" + memberNumStr + ")", _billSetting.PrintPaperWidth, ContentAlignment.MiddleLeft);
                                            res.AddRange(PrintString.GetPrintString(_billSetting.PrintPaperWidth, ConsumStr, _billSetting.LastSize));
                                        }
                                    }
                                }
                                // Without summing, each printed payment row is followed by its own
                                // separator.
                                res.Add(new PrintString("".PadLeft(_billSetting.PrintPaperWidth < 0 ? 0 : _billSetting.PrintPaperWidth, '-')));
                            }
                        }
                    }
                }

                // A blank line closes each settlement that was not skipped, whether or not it had
                // any detail rows.
                res.Add(new PrintString("\r\n"));
            }
            #region 结尾部分
            // The caller's closing text prints at the LastSize font, followed by a separator and a
            // blank line, only when it is non-empty.
            if (!string.IsNullOrEmpty(PrintCheckOrderEnd))
            {
                res.Add(new PrintString(PrintCheckOrderEnd, _billSetting.LastSize));
                res.Add(new PrintString("".PadLeft(_billSetting.PrintPaperWidth < 0 ? 0 : _billSetting.PrintPaperWidth, '-')));
                res.Add(new PrintString("\r\n"));
            }

            // With UnderWrite on, a signature label and a blank line follow for a handwritten
            // signature.
            if (_billSetting.UnderWrite)
            {
                res.Add(new PrintString("签名:", _billSetting.LastSize));
                res.Add(new PrintString("\r\n"));
            }


            str = _billSetting.End;
            int pos = 0;
            if (!string.IsNullOrEmpty(str))
            {

                // The End setting is split on '|', and each segment prints as its own centered
                // block. "A|B" gives two centered groups, while text without '|' gives one.
                var strList = str.Split('|').ToList();
                if (strList.Count < 1)
                {
                    var lList = PrintString.GetPrintString(_billSetting.PrintPaperWidth, str, _billSetting.LastSize);
                    foreach (var ps in lList)
                    {
                        res.Add(new PrintString(ps.PrtSrt, _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleCenter, _billSetting.LastSize,isMart));
                    }
                }
                else
                {
                    foreach (var ss in strList)
                    {
                        if (ss.Contains("|")) pos = ss.IndexOf('|');
                        if (pos > 0 && pos < ss.Length)
                        {
                            str = ss.Substring(0, pos);
                        }
                        else
                        {
                            str = ss;
                        }
                        var lList = PrintString.GetPrintString(_billSetting.PrintPaperWidth, str, _billSetting.LastSize);
                        foreach (var ps in lList)
                        {
                            res.Add(new PrintString(ps.PrtSrt, _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleCenter, _billSetting.LastSize, isMart));
                        }
                    }
                }

            }
            if (_billSetting.Evmetor)
            {
                res.Add(new PrintString("\r\n"));
                // With the Evmetor setting on, a fixed centered label prints after a blank line.
                res.Add(new PrintString("示例收银系统", _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleCenter, _billSetting.LastSize,isMart));
            }
            str = string.Empty;
            // Agent and EvmetorTel are trimmed and joined with nothing between them. Only a '|'
            // inside either value starts a new centered line, so "Shop|" plus "123" prints as two
            // lines.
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
                var strList = str.Split('|').ToList();
                if (strList.Count < 1)
                {
                    var lList = PrintString.GetPrintString(_billSetting.PrintPaperWidth, str, _billSetting.LastSize);
                    foreach (var ps in lList)
                    {
                        res.Add(new PrintString(ps.PrtSrt, _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleCenter, _billSetting.LastSize,isMart));
                    }
                }
                else
                {
                    foreach (var ss in strList)
                    {
                        if (ss.Contains("|")) pos = ss.IndexOf('|');
                        if (pos > 0 && pos < ss.Length)
                        {
                            str = ss.Substring(0, pos);
                        }
                        else
                        {
                            str = ss;
                        }
                        var lList = PrintString.GetPrintString(_billSetting.PrintPaperWidth, str, _billSetting.LastSize);
                        foreach (var ps in lList)
                        {
                            res.Add(new PrintString(ps.PrtSrt, _billSetting.PrintPaperWidth, _myPrter.IsWindowPrinter, _myPrter.isHzPrinter, ContentAlignment.MiddleCenter, _billSetting.LastSize,isMart));
                        }
                    }
                }
            }
            // A final blank line is added, then LastCount more. A zero or negative LastCount adds
            // none, as the loop never runs.
            res.Add(new PrintString("\r\n"));
            if (_billSetting.LastCount > 0)
            {
                for (int i = 0; i < _billSetting.LastCount; i++)
                {
                    res.Add(new PrintString("\r\n"));
                }
            }
            #endregion
            return res;
        }
        #endregion
    }
}
