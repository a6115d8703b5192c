/*
 * Works out member pricing for every table of an order, writing discounts, prices and flags
 * straight onto the order's dish lines. The first member dish ticket is tried first; when its
 * discount project is found, that project is applied and the method returns. Otherwise a valid
 * paid-membership type applies its member-day or regular scheme, and returns early unless a scheme
 * 2 or 3 dish found no matching entry. Remaining dishes then get the best matching special offer,
 * followed by the member type's own scheme (price replacement, flat discount or discount project).
 * ChSpecialflag and ChSpecialflagM on each dish carry state from one pass to the next, so the
 * order of the passes matters.
 */
using EVMETOR.Client.Common;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.Middleware.Utils;
using JALVINO.BCP;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.WCT3.ClientService.Services;
using System;
using System.Linq;

namespace EVMETOR.WCTServiceExtensions.Service
{
    public partial class OrderClientServiceForWCT : BaseService, IOrderClientService, ISocketServiceBase
    {


        #region
        /// <summary>
        /// Returns true when the ticket or paid-membership pass finishes the job, or when all
        /// passes complete. Returns false with errMsg set if any step throws, and false with errMsg
        /// empty when scheme 1 meets a member type with an empty Typeno. Order is edited in place,
        /// so changes made before an early return or an exception stay on its dishes.
        /// </summary>
        private bool CalcMemberDiscount(VipMemberModel CurrentMember, ref OrderTempMasterModel Order, ref string errMsg)
        {
            // Set true once a valid paid membership is found. Schemes 2 and 3 clear it when any
            // dish lacks a matching entry, and while it stays true the method stops after the
            // paid-membership pass.
            bool allPlusPrice = false;
            var rtnValue = false;
            errMsg = string.Empty;
            try
            {
                // Special-dish rows may name a member type either with a leading Z or bare, so
                // both forms are kept for the MTypeno match in the special-price pass. Example:
                // Typeno " 03 " gives "Z03" and "03".
                string memberTypeNo = string.Format("Z{0}", CurrentMember.MType.Typeno.Trim());
                string memberTypeNo1 = string.Format("{0}", CurrentMember.MType.Typeno.Trim());

                #region 检查是否存在会员日折扣
                // This proxy is created without a server address, unlike the later ones. Its
                // branch specials are merged with the server's list in the special-price pass.
                var memberSpecService = ServiceProxy.Create<ISpecialDishService>();
                var memberSpecials = memberSpecService.GetAllSpecialDish(ClientConfig.Current.BranchNo);
                #endregion

                #region 检查是否存在会员菜品折扣券
                IVipMember iSvc = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
                // Tickets are looked up by branch and member number with the "1" argument. Only
                // the first ticket returned is considered; one without a project number, or whose
                // project cannot be found, falls through to the paid-membership logic.
                var dishTickets = iSvc.GetDishDiscountTicketsByMemNoAndBranchNo(ClientConfig.Current.BranchNo, CurrentMember.Memberno, "1");
                if (dishTickets != null && dishTickets.Count > 0)
                {
                    //默认取第一个券
                    string projectNo = dishTickets[0].DiscountProjectNo;
                    if (!string.IsNullOrWhiteSpace(projectNo))
                    {
                        IDiscountProjectService disSvc = ServiceProxy.Create<IDiscountProjectService>(ClientConfig.Current.ServerAddress);
                        //会员菜品折扣券使用
                        DiscountProjectModel projectMode = disSvc.GetDiscountProjectByNo(projectNo);
                        if (projectMode != null)
                        {
                            // The ticket is kept in the instance field only after the project
                            // lookup succeeded, so a ticket with an unknown project is never
                            // recorded.
                            _CurUseVipDishTicketModel = dishTickets[0];
                            //启用折扣券
                            //直接按照券上的折扣方案计算
                            Order.Tables.ToList().ForEach(x => FilterPlusPrice(GetDiscountProOrderDishes(x.OrderDishes)).ToList().ForEach(d =>
                            {
                                // When the project's Dishflag is true, dishes whose ChDiscount is
                                // not true are skipped entirely.
                                if (projectMode.Dishflag.IsTrue() && !d.Dish.ChDiscount.IsTrue())
                                    return;
                                if ("N".Equals(d.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    // Among the project's details for the dish's type (both
                                    // trimmed), the one with the largest Discount is taken;
                                    // details of 90 and 85 for the same type give 90. Dishes whose
                                    // type has no detail keep their price unchanged.
                                    var discountItem = projectMode.Details.OrderByDescending(detail => detail.Discount).Where(detail => detail.TypeNo.Trim().Equals(d.Dish.ChTypeno.Trim())).FirstOrDefault();
                                    if (discountItem != null)
                                    {
                                        d.IntDiscount = discountItem.Discount;
                                        d.IfMemberPrice = true;
                                        d.ChSpecialflagM = "N";
                                    }
                                }
                            }));
                            // Returning here skips the paid-membership, special-price and
                            // member-type passes, so a used ticket replaces them rather than
                            // stacking with them.
                            return true;
                        }
                    }
                }
                #endregion

                #region 升级1.2版,多级会员，优先级比较
                ISpecialDishService _SpecialDishSvc = ServiceProxy.Create<ISpecialDishService>(ClientConfig.Current.ServerAddress);

                // GetPMType is called before PMID is checked, so the lookup runs even for a member
                // with an empty PMID; its result is used only inside the check below.
                PlusMemberTypeModel pmType = _SpecialDishSvc.GetPMType(CurrentMember.PMID);

                if (CurrentMember.PMID != "")
                {
                    // The paid scheme applies only while InvalidTime is still in the future,
                    // Status is not "N" and the type lookup returned a record. Otherwise
                    // allPlusPrice stays false and pricing continues with specials.
                    if (CurrentMember.InvalidTime > DateTime.Now && CurrentMember.Status != "N" && pmType != null)                    //status N时，记录累计金额
                    {
                        // This is assumed to hold until a dish proves otherwise. With
                        // preferentialType "1", or any value other than "1" to "3", nothing clears
                        // it, so the method returns true right after this block.
                        allPlusPrice = true;
                        #region 是否过会员日
                        // Member days use the MD variants of the settings (FixedDiscountMD,
                        // MarketingNOMD); other days use FixedDiscount and MarketingNO with the
                        // same three schemes.
                        if (verifyMemberDay(pmType))
                        {
                            if (pmType.preferentialType == "1")                             // 是会员日，优惠方案一
                            {
                                // Unlike the regular-day scheme 1, this pass takes its dishes from
                                // GetNewNormalOrderDishes. Only dishes whose ChSpecialflag is "N",
                                // in any case, get the fixed discount.
                                Order.Tables.ToList().ForEach(x => GetNewNormalOrderDishes(x.OrderDishes).ToList().ForEach(d =>
                                {
                                    if (@"N".Equals(d.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        d.IntDiscount = pmType.FixedDiscountMD;                         //固定折扣进入明细
                                        d.IfMemberPrice = true;
                                        d.VchMemberno = CurrentMember.Memberno;
                                        d.ChSpecialflagM = "N";
                                        d.isPlusPrice = true;
                                    }
                                }));
                            }
                            if (pmType.preferentialType == "2")                             // 是会员日，优惠方案二
                            {
                                var discountP = _SpecialDishSvc.GetPMDiscount(pmType.MarketingNOMD);

                                Order.Tables.ToList().ForEach(x => GetNormalOrderDishes(x.OrderDishes).ToList().ForEach(d =>
                                {
                                    // Scheme 2 matches each dish by dish type against the
                                    // marketing discount list, without checking its special flag,
                                    // and uses the first entry for that type.
                                    var _t = discountP.Where(s => s.DishTypeNO.Equals(d.Dish.ChTypeno)).FirstOrDefault();
                                    if (_t != null)
                                    {
                                        d.IntDiscount = _t.Discount;
                                        d.IfMemberPrice = true;
                                        d.VchMemberno = CurrentMember.Memberno;
                                        d.ChSpecialflagM = "N";
                                        d.isPlusPrice = true;
                                    }
                                    else
                                    {
                                        // One unmatched dish is enough to clear the flag, so the
                                        // order then also goes through the special-price and
                                        // member-type passes. Dishes already matched keep their
                                        // plus discount.
                                        allPlusPrice = false;
                                    }
                                }));
                            }
                            if (pmType.preferentialType == "3")                             // 是会员日，优惠方案三
                            {
                                var specialP = _SpecialDishSvc.GetPMSpecial(pmType.MarketingNOMD);
                                Order.Tables.ToList().ForEach(x => GetNormalOrderDishesForPriceYH(x.OrderDishes).ToList().ForEach(d =>
                                {
                                    // Scheme 3 matches by trimmed dish number and spec, treating a
                                    // null VchSpec as empty. It replaces the unit price outright
                                    // and keeps the old one in NumPriceOrg.
                                    var _t = specialP.Where(s => s.DishNO.Trim().Equals(d.ChDishno.Trim())).Where(s => s.Spec.Trim().Equals((d.VchSpec ?? "").Trim())).FirstOrDefault();
                                    if (_t != null)                    //判断明细记录是否搜索到对应的特价方案
                                    {
                                        d.NumPriceOrg = d.NumPrice;
                                        d.NumPrice = _t.SpecialPrice;
                                        d.isPlusPrice = true;
                                    }
                                    else
                                    {
                                        allPlusPrice = false;
                                    }
                                }));
                            }
                        }
                        #endregion
                        else
                        {
                            // Same as the member-day scheme 1, but with FixedDiscount and with
                            // dishes from GetNormalOrderDishes.
                            if (pmType.preferentialType == "1")                         // 优惠方案一
                            {
                                Order.Tables.ToList().ForEach(x => GetNormalOrderDishes(x.OrderDishes).ToList().ForEach(d =>
                                {
                                    if (@"N".Equals(d.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        d.IntDiscount = pmType.FixedDiscount;                         //固定折扣进入明细
                                        d.IfMemberPrice = true;
                                        d.VchMemberno = CurrentMember.Memberno;
                                        d.ChSpecialflagM = "N";
                                        d.isPlusPrice = true;
                                    }
                                }));
                            }
                            if (pmType.preferentialType == "2")                         // 优惠方案二
                            {
                                // Regular-day scheme 2 reads the discount list for MarketingNO.
                                // Matching and the clearing of allPlusPrice follow the member-day
                                // version.
                                var discountP = _SpecialDishSvc.GetPMDiscount(pmType.MarketingNO);
                                Order.Tables.ToList().ForEach(x => GetNormalOrderDishes(x.OrderDishes).ToList().ForEach(d =>
                                {
                                    var _t = discountP.Where(s => s.DishTypeNO.Equals(d.Dish.ChTypeno)).FirstOrDefault();
                                    if (_t != null)
                                    {
                                        d.IntDiscount = _t.Discount;
                                        d.IfMemberPrice = true;
                                        d.VchMemberno = CurrentMember.Memberno;
                                        d.ChSpecialflagM = "N";
                                        d.isPlusPrice = true;
                                    }
                                    else
                                    {
                                        allPlusPrice = false;
                                    }
                                }));
                            }
                            if (pmType.preferentialType == "3")                         // 优惠方案三
                            {
                                // Regular-day scheme 3 reads the special prices for MarketingNO
                                // and matches dish number and spec as on member days.
                                var specialP = _SpecialDishSvc.GetPMSpecial(pmType.MarketingNO);
                                Order.Tables.ToList().ForEach(x => GetNormalOrderDishesForPriceYH(x.OrderDishes).ToList().ForEach(d =>
                                {
                                    var _t = specialP.Where(s => s.DishNO.Trim().Equals(d.ChDishno.Trim())).Where(s => s.Spec.Trim().Equals((d.VchSpec ?? "").Trim())).FirstOrDefault();
                                    if (_t != null)
                                    {
                                        d.NumPriceOrg = d.NumPrice;
                                        d.NumPrice = _t.SpecialPrice;
                                        d.isPlusPrice = true;
                                    }
                                    else
                                    {
                                        allPlusPrice = false;
                                    }
                                }));
                            }
                        }
                    }
                }
                #endregion

                #region 是否全部商品都按照定制后价格享受会员优惠
                //这个验证商品是否符合优惠方案的，不满足，要让菜品按照正常优惠

                if (allPlusPrice) return true;
                #endregion

                // Reached when the paid-membership pass did not apply or left a dish unmatched.
                // Server specials for the branch are combined with the ones read at the start, and
                // Union drops duplicates by the element type's equality.
                var specials = _SpecialDishSvc.GetAllSpecialDish(ClientConfig.Current.BranchNo);
                var temp = specials.Union(memberSpecials);
                #region 最有利惠政策方案
                if (temp.Count() > 0)
                {
                    Order.Tables.ToList().ForEach(x => FilterPlusPrice(GetNormalOrderDishesForPriceYH(x.OrderDishes)).ToList().ForEach(t =>
                    {
                        // Dishes whose ChSpecialflagM is set to anything but "N" are left alone;
                        // this pass itself sets "Y" or "P".
                        if (!String.IsNullOrEmpty(t.ChSpecialflagM) && t.ChSpecialflagM != "N") return;
                        // Candidates must match the dish number and spec (null spec as empty).
                        // They must also be for this member type, in either form, or carry "Y" in
                        // MTypeno.
                        var tmpSpecs = temp.Where(s => s.DishNo.Trim().Equals(t.ChDishno.Trim())).Where(s => s.Spec.Trim().Equals((t.VchSpec ?? "").Trim())).Where(s => memberTypeNo.Equals(s.MTypeno) || memberTypeNo1.Equals(s.MTypeno) || "Y".Equals(s.MTypeno)).ToList();
                        DishSpecialModel tmpSpecial = null;
                        if (tmpSpecs != null && tmpSpecs.Count > 0)
                        {
                            // Descending string order puts "Y" before "N", so birthday offers are
                            // tried first, then member-day offers, then the rest, each group
                            // highest OperDate first. The loop takes the first offer that applies
                            // today.
                            tmpSpecs = tmpSpecs.OrderByDescending(a => a.MemberBirthday).ThenByDescending(a => a.IsMemberDay).ThenByDescending(a => a.OperDate).ToList();
                            for (int m = 0; m < tmpSpecs.Count(); m++)
                            {
                                if (tmpSpecs[m].MemberBirthday == "Y")
                                {
                                    // A birthday offer counts only if the member has a Birthday
                                    // and MemberBirthUtil.IsMemberBirth accepts it; otherwise the
                                    // next candidate is tried.
                                    if (CurrentMember != null && CurrentMember.Birthday != null && MemberBirthUtil.IsMemberBirth(CurrentMember))
                                    {
                                        tmpSpecial = tmpSpecs[m];
                                        break;
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                else if (tmpSpecs[m].IsMemberDay == "Y")
                                {
                                    // MemberDay is a comma-separated list of days of the month
                                    // compared as untrimmed strings. With "1,15" the offer applies
                                    // on the 15th but not on the 5th, and an empty MemberDay
                                    // applies every day.
                                    string[] containerDay = tmpSpecs[m].MemberDay.Split(',');
                                    if (containerDay.Contains(DateTime.Now.Day.ToString()) || tmpSpecs[m].MemberDay == "")
                                    {
                                        tmpSpecial = tmpSpecs[m];
                                        break;
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                else
                                {
                                    // A plain offer needs no date check. Because it sorts after
                                    // birthday and member-day offers, it is reached only when none
                                    // of those apply.
                                    tmpSpecial = tmpSpecs[m];
                                    break;
                                }
                            }
                        }
                        if (tmpSpecial != null)
                        {
                            //特价价格、会员定制价格和会员折扣价格，取其三中最低的，使得对门店和会员而已，都是优惠的目的
                            if ("Y".Equals(t.ChSpecialflag))
                            {
                                // For a dish already on special, three prices compete: the current
                                // price, the member price and the special's Price1.
                                decimal[] prices = new decimal[3];

                                if (CurrentMember.MType.Favourable == "1")
                                {
                                    prices[0] = t.NumPrice;
                                    prices[1] = t.NumMPrice;
                                    prices[2] = tmpSpecial.Price1;
                                }
                                else
                                {
                                    // When the member type does not use price replacement, the
                                    // member slot holds the current price plus 1, which can never
                                    // be the lowest. Only the current price and Price1 then really
                                    // compete.
                                    prices[0] = t.NumPrice;
                                    prices[1] = t.NumPrice + 1.00M;
                                    prices[2] = tmpSpecial.Price1;
                                }
                                var tmpprice = prices.Min();
                                // A free dish stays free. Otherwise zero entries are ignored, so
                                // an unset member price or Price1 cannot win; prices of 30, 25 and
                                // 0 give 25.
                                if (0.00M == t.NumPrice)
                                    tmpprice = 0.00M;
                                else
                                {
                                    var tmpprices = prices.Where(p => p != 0.00M).ToArray();
                                    if (tmpprices != null && tmpprices.Count() > 0)
                                    {
                                        tmpprice = tmpprices.Min();
                                    }
                                }
                                t.NumPriceOrg = t.NumPrice;
                                t.NumPrice = tmpprice;
                                // The checks run in this order. A tie with the current price keeps
                                // the dish an ordinary special with ChSpecialflagM "N", and a tie
                                // between Price1 and the member price is marked "P". In the
                                // example, 25 equals the member price, giving ChSpecialflagM "Y".
                                if (tmpprice == prices[0])
                                {
                                    t.ChSpecialflag = "Y";
                                    t.ChSpecialflagM = "N";
                                    t.IfMemberPrice = false;
                                }
                                else if (tmpprice == prices[2])
                                {
                                    t.ChSpecialflag = "Y";
                                    t.ChSpecialflagM = "P";
                                    t.IfMemberPrice = true;
                                }
                                else if (tmpprice == prices[1])
                                {
                                    t.ChSpecialflag = "Y";
                                    t.ChSpecialflagM = "Y";
                                    t.IfMemberPrice = true;
                                }
                                else
                                {
                                    t.ChSpecialflag = "Y";
                                    t.ChSpecialflagM = "N";
                                    t.IfMemberPrice = false;
                                }
                            }
                            else
                            {
                                // For a dish not on special, the member price competes with
                                // Price1. When the type does not replace prices, Price1 plus 1
                                // takes the member slot instead. The dish is marked special and
                                // member-priced before the comparison.
                                decimal[] prices = new decimal[2];
                                if (CurrentMember.MType.Favourable == "1")
                                {
                                    prices[0] = t.NumMPrice;
                                    prices[1] = tmpSpecial.Price1;
                                }
                                else
                                {
                                    prices[0] = tmpSpecial.Price1 + 1.00M;
                                    prices[1] = tmpSpecial.Price1;
                                }



                                var tmpprice = prices.Min();
                                t.ChSpecialflag = "Y";
                                t.ChSpecialflagM = "Y";
                                t.IfMemberPrice = true;
                                // Zero prices are again ignored. A member price of 20 and Price1
                                // of 18 give 18, which equals Price1 and sets ChSpecialflagM to
                                // "P"; a tie also gives "P".
                                var tmpprices = prices.Where(p => p != 0.00M).ToArray();
                                if (tmpprices != null && tmpprices.Count() > 0)
                                {
                                    tmpprice = tmpprices.Min();
                                    if (tmpprice == prices[1])
                                    {
                                        t.ChSpecialflagM = "P";
                                    }
                                }
                                else
                                {
                                    // When both prices are zero, the price falls back to
                                    // NumPriceOrg1 and the special and member flags are reset.
                                    tmpprice = t.NumPriceOrg1.TryDec();
                                    t.ChSpecialflag = "N";
                                    t.ChSpecialflagM = "N";
                                    t.IfMemberPrice = false;
                                }
                                // NumPriceOrg takes the price from before this pass, and it is
                                // overwritten with the current NumPrice on the fallback path as
                                // well.
                                t.NumPriceOrg = t.NumPrice;
                                t.NumPrice = tmpprice;
                            }
                        }
                    }));
                }
                #endregion
                #region 方案一
                // Only one member-type scheme runs, chosen by Favourable. A value other than "1",
                // "2" or "3" applies none and still returns true.
                if (CurrentMember.MType.Favourable == "1")
                {
                    // An empty Typeno ends the method with false, and any special prices already
                    // set on the order stay in place.
                    if (String.IsNullOrEmpty(CurrentMember.MType.Typeno)) return rtnValue;
                    Order.Tables.ToList().ForEach(x => FilterPlusPrice(GetNormalOrderDishesForPriceYH(x.OrderDishes)).ToList().ForEach(d =>
                    {
                        // Dishes flagged "Y" or "P" in ChSpecialflagM by the special pass are
                        // skipped, so the member price never overrides an offer chosen there.
                        if (!String.IsNullOrEmpty(d.ChSpecialflagM) && d.ChSpecialflagM != "N") return;
                        d.IntDiscount = 100;               //这种会员的优惠改为直接替换价格

                        // The special flag is saved in RenbenorSpecFlag before this block may set it to
                        // "Y".
                        d.RenbenorSpecFlag = d.ChSpecialflag;

                        if (!string.IsNullOrEmpty(d.VchSpec))
                        {
                            // The member price is refreshed from the spec with the same trimmed
                            // name. SingleOrDefault throws if two specs share that name, which
                            // ends in the catch block with a false result. Dishes without a spec
                            // keep the NumMPrice they already carry.
                            var specModel = d.Dish.DishSpecs.Where(p => p.VchSpec.Trim().Equals(d.VchSpec.Trim())).SingleOrDefault();
                            if (specModel != null)
                            {
                                // A zero member price on the spec falls back to the spec's normal
                                // price; NumMPrice1 of 0 with NumPrice1 of 32 gives 32.
                                d.NumMPrice = (specModel.NumMPrice1.TryDec() == decimal.Zero) ? specModel.NumPrice1.TryDec() : specModel.NumMPrice1.TryDec();
                            }
                            else
                            {
                                // With no matching spec the member price becomes zero, which
                                // leaves the dish at its current price in both branches below.
                                Logger.Error("会员刷卡异常：品项信息缺失（规格数据问题）", new Exception(), true);
                                d.NumMPrice = 0.00M;
                            }
                        }
                        /** 替换价格后，要判断菜品是否特价了 **/
                        if (@"Y".Equals(d.ChSpecialflag))
                        {
                            // A dish already on special keeps its special price unless the member
                            // price is set and strictly lower.
                            if (d.NumMPrice <= 0 || d.NumMPrice >= d.NumPrice)
                            {
                                d.NumPriceOrg = d.NumPrice;
                                d.NumPrice = d.NumPrice;
                                d.ChSpecialflag = "Y";
                                d.ChSpecialflagM = "N";
                                d.IfMemberPrice = false;
                            }
                            else
                            {
                                d.NumPriceOrg = d.NumPrice;
                                d.NumPrice = d.NumMPrice;
                                d.ChSpecialflag = "Y";
                                d.ChSpecialflagM = "Y";
                                d.IfMemberPrice = true;
                            }
                        }
                        else
                        {
                            // A dish not on special takes any positive member price and is then
                            // marked special too, so afterwards ChSpecialflag "Y" also covers
                            // member-priced dishes. With a zero member price, nothing but
                            // IntDiscount changes.
                            if (d.NumMPrice > 0.00M)
                            {
                                d.NumPriceOrg = d.NumPrice;
                                d.NumPrice = d.NumMPrice;
                                d.ChSpecialflag = "Y";
                                d.ChSpecialflagM = "Y";
                                d.IfMemberPrice = true;

                            }
                        }
                    }));
                }
                #endregion
                #region 方案二
                else if (CurrentMember.MType.Favourable == "2")
                {
                    // Scheme 2 gives each dish whose ChSpecialflag is "N" the member type's flat
                    // Discount. Dishes come from GetNewNormalOrderDishes, as in member-day plus
                    // scheme 1.
                    Order.Tables.ToList().ForEach(x => FilterPlusPrice(GetNewNormalOrderDishes(x.OrderDishes)).ToList().ForEach(d =>
                    {
                        if (@"N".Equals(d.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                        {
                            d.IntDiscount = CurrentMember.MType.Discount;
                            d.IfMemberPrice = true;
                            d.ChSpecialflagM = "N";
                        }

                    }));
                }

                #endregion
                #region 方案三
                else if (CurrentMember.MType.Favourable == "3")
                {
                    var discountService = ServiceProxy.Create<IDiscountProjectService>(ClientConfig.Current.ServerAddress);
                    // The server is asked for a discount project tied to this member. Its number
                    // is written back to CurrentMember.VipMemberDiscountProjectNo even if no dish
                    // ends up using it.
                    var memberdis = discountService.GetMemberDiscount(CurrentMember);
                    bool useMember = false;
                    if (memberdis != null)          //会员在折扣方案中存在编号
                    {
                        CurrentMember.VipMemberDiscountProjectNo = memberdis.Projectno;
                        Order.Tables.ToList().ForEach(x => FilterPlusPrice(GetDiscountProOrderDishes(x.OrderDishes)).ToList().ForEach(d =>
                        {
                            if (memberdis.Dishflag.IsTrue() && !d.Dish.ChDiscount.IsTrue())
                                return;
                            if (@"N".Equals(d.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                            {
                                // This follows the same rule as the dish ticket: each non-special
                                // dish of an allowed kind gets the largest Discount among the
                                // project's details for its type.
                                var discountItem = memberdis.Details.OrderByDescending(detail => detail.Discount).Where(detail => detail.TypeNo.Trim() == d.Dish.ChTypeno.Trim()).FirstOrDefault();
                                if (discountItem != null)
                                {
                                    // This is set when at least one dish got a discount from the
                                    // member's own project. If none did, the member type's default
                                    // project is applied below instead.
                                    useMember = true;
                                    d.IntDiscount = discountItem.Discount;
                                    d.IfMemberPrice = true;
                                    d.ChSpecialflagM = "N";
                                }
                            }
                        }));
                    }
                    if (!useMember)                 //不存在或方案项目中未找到折扣的，使用会员等级的默认方案
                    {
                        // All projects are loaded through a proxy with no server address and
                        // filtered by the member type's Projectno. SingleOrDefault throws on
                        // duplicate numbers, which ends in the catch block. An unknown Projectno
                        // leaves the dishes undiscounted.
                        var projects = ServiceProxy.Create<IDiscountProjectService>().GetAllDiscountProject(true);
                        var project = projects.Where(p => p.ProjectNo.Equals(CurrentMember.MType.Projectno)).SingleOrDefault();
                        if (project != null)
                        {
                            Order.Tables.ToList().ForEach(x => FilterPlusPrice(GetDiscountProOrderDishes(x.OrderDishes)).ToList().ForEach(d =>
                            {
                                if (project.Dishflag.IsTrue() && !d.Dish.ChDiscount.IsTrue())
                                    return;
                                if (@"N".Equals(d.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    var discountItem = project.Details.OrderByDescending(detail => detail.Discount).Where(detail => detail.TypeNo.Trim().Equals(d.Dish.ChTypeno.Trim())).FirstOrDefault();
                                    if (discountItem != null)
                                    {
                                        d.IntDiscount = discountItem.Discount;
                                        d.IfMemberPrice = true;
                                        d.ChSpecialflagM = "N";
                                    }
                                }
                            }));
                        }
                    }
                }
                #endregion
                // Reached after the special-price pass and the member-type scheme, including when
                // Favourable matches no scheme.
                rtnValue = true;
            }
            catch (Exception ex)
            {
                // Any exception from a service call or LINQ query lands here. The caller gets
                // false and a message with the exception text, while changes already made to the
                // order remain.
                Logger.Error("会员计算折扣失败", ex, true);
                errMsg = "会员计算折扣失败:" + ex.Message;
                rtnValue = false;
            }
            return rtnValue;
        }
        #endregion


    }
}
