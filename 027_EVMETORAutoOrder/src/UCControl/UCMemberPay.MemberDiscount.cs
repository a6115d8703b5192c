/*
 * Applies member pricing to the dishes of an order when a member card is used, editing each dish's
 * price, discount and flag fields in place. A valid plus membership is tried first. Its
 * preferential type gives dishes a fixed discount, a per-category discount or a special price,
 * using the member-day variants when verifyMemberDay accepts the type. If the plus rules priced
 * every eligible dish, the method stops there. Otherwise it merges server and local special-dish
 * records, picks one matching record per dish and settles on the lowest non-zero price, after
 * which the member type's Favourable value selects member prices, one flat discount or a discount
 * project.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Client.Common;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Utils;
using EVMETOR.Win;

namespace EVMETOR.AutoOrder.UCControl
{
    public partial class UCMemberPay : UserControl
    {
        /// <summary>
        /// 计算会员价折扣
        /// </summary>
        private void CalcMemberDiscount(CheckoutMasterModel checkoutMaster, OrderMasterModel Order)
        {
            // Every stage below edits the OrderDishModel objects reached through Order.Tables in
            // place and nothing is returned, so each early return simply keeps the edits made up
            // to that point.
            try
            {
                // Becomes true once a valid plus membership is found and is cleared by any
                // eligible dish the plus rules cannot price; if it is still true after the plus
                // stage, standard member pricing is skipped entirely.
                bool AllPlusPrice = false;  //餐厅是否全部为会员价
                ISpecialDishService client1 = ServiceProxy.Create<ISpecialDishService>(ClientConfig.Current.ServerAddress);
                // The plus type is fetched before the membership checks, and a null result alone
                // is enough to skip the plus stage; client1 is reused later to load the special
                // dishes.
                PlusMemberTypeModel pmType = client1.GetPMType(InputMember.PMID);
                //优惠活动，会员升级时赠送的
                if (this.InputMember.PMID != "" && this.InputMember.InvalidTime > DateTime.Now && this.InputMember.Status != "N" && pmType != null)
                {
                    // Set optimistically: only preferential types 2 and 3 can clear it, so a type
                    // 1 membership, or a preferentialType outside 1 to 3, always ends the method
                    // at the AllPlusPrice check.
                    AllPlusPrice = true;

                    // When verifyMemberDay accepts the plus type, the member-day fields
                    // FixedDiscountMD and MarketingNOMD are used; the else branch repeats the same
                    // three cases with FixedDiscount and MarketingNO.
                    if (verifyMemberDay(pmType))
                    {
                        //会员生日活动时间
                        //将消费金额定额优惠
                        if (pmType.preferentialType == "1")
                        {
                            // Type 1 gives every new normal dish still flagged N the same fixed
                            // discount; no dish can fail here, so AllPlusPrice stays true.
                            Order.Tables.ToList().ForEach(x =>
                            {
                                x.OrderDishes.GetNewNormalOrderDishes().ToList().ForEach(d =>
                                {
                                    if ("N".Equals(d.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        d.IntDiscount = pmType.FixedDiscountMD;
                                        d.IfMemberPrice = true;
                                        d.VchMemberno = this.InputMember.Memberno;
                                        // Changing the flag from N to Z means the N tests in later
                                        // passes no longer match this dish, so it is not
                                        // discounted a second time.
                                        d.ChSpecialflag = "Z";
                                        d.isPlusPrice = true;
                                    }
                                });
                            });
                        }

                        //将消费金额折扣优惠
                        if (pmType.preferentialType == "2")
                        {
                            // The discount list is keyed by dish type number; a dish whose type
                            // has no entry keeps its price and clears AllPlusPrice, which sends
                            // the method on to standard member pricing.
                            var discountP = client1.GetPMDiscount(pmType.MarketingNOMD);
                            Order.Tables.ToList().ForEach(x =>
                            {
                                x.OrderDishes.GetNormalOrderDishes().ToList().ForEach(d =>
                                {
                                    if ("N".Equals(d.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // The first entry whose DishTypeNO equals the dish's
                                        // ChTypeno wins; this comparison is exact and does not
                                        // trim either side.
                                        var pe = discountP.Where(s => s.DishTypeNO.Equals(d.Dish.ChTypeno)).FirstOrDefault();
                                        if (pe != null)
                                        {
                                            d.IntDiscount = pe.Discount;
                                            d.IfMemberPrice = true;
                                            d.VchMemberno = this.InputMember.Memberno;
                                            d.ChSpecialflag = "Z";
                                            d.isPlusPrice = true;
                                        }
                                        else
                                        {
                                            AllPlusPrice = false;
                                        }
                                    }

                                });
                            });
                        }

                        //将消费金额特别优惠
                        if (pmType.preferentialType == "3")
                        {
                            // Special prices are looked up per dish number and spec, so unlike
                            // type 2 the match is on the individual dish, not its category.
                            var specialP = client1.GetPMSpecial(pmType.MarketingNOMD);
                            Order.Tables.ToList().ForEach(x =>
                            {
                                x.OrderDishes.GetNormalOrderDishesForPriceYH().ToList().ForEach(d =>
                                {
                                    if ("N".Equals(d.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // Both dish number and spec are trimmed before comparing,
                                        // and a null spec on the dish is compared as an empty one,
                                        // so a dish without a spec only matches an entry whose
                                        // trimmed Spec is also empty.
                                        var pe = specialP.Where(s => s.DishNO.Trim().Equals(d.ChDishno.Trim())).Where(s => s.Spec.Trim().Equals((d.VchSpec ?? "").Trim())).FirstOrDefault();
                                        if (pe != null)
                                        {
                                            // The special price becomes the charged price while
                                            // MemberPrice is kept in NumPriceOrg; unlike types 1
                                            // and 2, VchMemberno is not set on these dishes.
                                            d.NumPrice = pe.SpecialPrice;
                                            d.NumPriceOrg = pe.MemberPrice;
                                            d.ChSpecialflag = "Z";
                                            d.IfMemberPrice = true;
                                            d.isPlusPrice = true;
                                        }
                                        else
                                        {
                                            // One unmatched dish is enough to clear the flag, even
                                            // when every other dish in the order matched.
                                            AllPlusPrice = false;
                                        }
                                    }

                                });
                            });
                        }
                    }
                    else
                    {
                        //将消费金额定额优惠
                        if (pmType.preferentialType == "1")
                        {
                            // Same fixed-discount rule as the member-day case, but with the
                            // regular FixedDiscount value.
                            Order.Tables.ToList().ForEach(x =>
                            {
                                x.OrderDishes.GetNewNormalOrderDishes().ToList().ForEach(d =>
                                {
                                    if ("N".Equals(d.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        d.IntDiscount = pmType.FixedDiscount;
                                        d.IfMemberPrice = true;
                                        d.VchMemberno = this.InputMember.Memberno;
                                        d.ChSpecialflag = "Z";
                                        d.isPlusPrice = true;
                                    }
                                });
                            });
                        }

                        //将消费金额折扣优惠
                        if (pmType.preferentialType == "2")
                        {
                            // The regular marketing number selects the discount list here instead
                            // of the member-day one.
                            var discountP = client1.GetPMDiscount(pmType.MarketingNO);
                            Order.Tables.ToList().ForEach(x =>
                            {
                                x.OrderDishes.GetNormalOrderDishes().ToList().ForEach(d =>
                                {
                                    if ("N".Equals(d.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        var pe = discountP.Where(s => s.DishTypeNO.Equals(d.Dish.ChTypeno)).FirstOrDefault();
                                        if (pe != null)
                                        {
                                            d.IntDiscount = pe.Discount;
                                            d.IfMemberPrice = true;
                                            d.VchMemberno = this.InputMember.Memberno;
                                            d.ChSpecialflag = "Z";
                                            d.isPlusPrice = true;
                                        }
                                        else
                                        {
                                            AllPlusPrice = false;
                                        }
                                    }

                                });
                            });
                        }

                        //将消费金额特别优惠
                        if (pmType.preferentialType == "3")
                        {
                            // The regular marketing number selects the special-price list here
                            // instead of the member-day one.
                            var specialP = client1.GetPMSpecial(pmType.MarketingNO);
                            Order.Tables.ToList().ForEach(x =>
                            {
                                x.OrderDishes.GetNormalOrderDishesForPriceYH().ToList().ForEach(d =>
                                {
                                    if ("N".Equals(d.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        var pe = specialP.Where(s => s.DishNO.Trim().Equals(d.ChDishno.Trim())).Where(s => s.Spec.Trim().Equals((d.VchSpec ?? "").Trim())).FirstOrDefault();
                                        if (pe != null)
                                        {
                                            d.NumPrice = pe.SpecialPrice;
                                            d.NumPriceOrg = pe.MemberPrice;
                                            d.ChSpecialflag = "Z";
                                            d.IfMemberPrice = true;
                                            d.isPlusPrice = true;
                                        }
                                        else
                                        {
                                            AllPlusPrice = false;
                                        }
                                    }

                                });
                            });
                        }
                    }
                }


                // True here only for a valid plus membership where every eligible dish received a
                // plus price; without this exit the standard stages below would run on top of the
                // plus pricing.
                if (AllPlusPrice)
                {
                    return;
                }

                //获取所有特价品项和会员价品项数据
                IList<DishSpecialModel> serverSpecialDishes = client1.GetAllSpecialDish(ClientConfig.Current.BranchNo);

                // Union keeps each record once according to DishSpecialModel's own equality, so
                // records present both on the server and locally are matched only once.
                var temp = serverSpecialDishes.Union(_allSpecialDishes);//联合本地服务器数据，防止特价品项未下发，保证多几个点。
                //会员类型为空则跳过
                if (string.IsNullOrEmpty(InputMember.MType.Typeno))
                {
                    // Without a member type number there is nothing to match the records against,
                    // so neither the special-dish stage nor any Favourable stage runs.
                    return;
                }
                //会员设置 须锁定指定分类，带Z开头的，为给计时会员设计的
                string permitTypeNO = "Z" + InputMember.MType.Typeno.Trim();
                // permitTypeNO and TypeNO are trimmed, but they are compared with MTypeno as it
                // stands, so a record whose MTypeno carries spaces does not match.
                string TypeNO = InputMember.MType.Typeno.Trim();

                // With no records at all the per-dish matching is skipped and only the Favourable
                // stages below run.
                if (temp.Count() > 0)
                {
                    Order.Tables.ToList<OrderTableModel>().ForEach(x =>
                    {
                        x.OrderDishes.GetNormalOrderDishesForPriceYH().FilterPlusPrice().ToList().ForEach(t =>
                        {
                            // A candidate record must match the dish number and spec after
                            // trimming, with a null dish spec treated as empty, and must be tied
                            // to the member's type, its Z-prefixed form or the literal Y.
                            var dishSpecials = temp.Where(s => s.DishNo.Trim().Equals(t.ChDishno.Trim())).Where(s => s.Spec.Trim().Equals((t.VchSpec ?? "").Trim()))
                                .Where(s => permitTypeNO.Equals(s.MTypeno) || TypeNO.Equals(s.MTypeno) || "Y".Equals(s.MTypeno)).ToList();

                            DishSpecialModel dishSpecial = null;
                            //本餐厅的会员制度

                            if (dishSpecials != null && dishSpecials.Count > 0)
                            {
                                // Records whose MemberBirthday sorts highest, such as Y over N,
                                // come first, then by IsMemberDay the same way, then the newest
                                // OperDate, so the loop below tries the most specific records
                                // first.
                                dishSpecials = dishSpecials.OrderByDescending(a => a.MemberBirthday).ThenByDescending(a => a.IsMemberDay).ThenByDescending(a => a.OperDate).ToList();
                                // The loop takes the first usable record: a birthday record only
                                // on the member's birthday, a member-day record only on a listed
                                // day, and any other record at once; a birthday record that fails
                                // its check is skipped even if it is also a member-day record.
                                for (int w = 0; w < dishSpecials.Count(); w++)
                                {
                                    if (dishSpecials[w].MemberBirthday == "Y")//生日日
                                    {
                                        if (InputMember == null)
                                        {
                                            continue;
                                        }
                                        if (InputMember.Birthday == null)
                                        {
                                            continue;
                                        }
                                        // MemberBirthUtil decides from the member's data whether
                                        // today counts as the birthday; if it does not, the next
                                        // record is tried.
                                        if (MemberBirthUtil.IsMemberBirth(InputMember))//生日
                                        {
                                            dishSpecial = dishSpecials[w];
                                            break;
                                        }
                                        else
                                        {
                                            continue;
                                        }

                                    }

                                    if (dishSpecials[w].IsMemberDay == "Y")//会员日 打折
                                    {
                                        var daysArray = dishSpecials[w].MemberDay.Split(',');
                                        // Days are compared as text with DateTime.Now.Day, which
                                        // has no leading zero: on the 5th the list "1,5,20"
                                        // matches but "05" does not, and an empty MemberDay
                                        // matches every day.
                                        if (daysArray.Contains(DateTime.Now.Day.ToString()) || dishSpecials[w].MemberDay == "")
                                        {
                                            dishSpecial = dishSpecials[w];
                                            break;
                                        }
                                        else
                                        {
                                            continue;
                                        }

                                    }
                                    // A record flagged for neither birthday nor member day is used
                                    // directly, ending the search.
                                    dishSpecial = dishSpecials[w];
                                    break;
                                }
                            }

                            if (dishSpecial == null)
                            {
                                // This return is inside the ForEach lambda, so it only skips the
                                // current dish and the loop moves on to the next one.
                                return;
                            }
                            // Dishes already flagged Y compare three prices (current, member,
                            // record's Price1); every other dish goes to the two-price branch
                            // below.
                            if ("Y".Equals(t.ChSpecialflag))
                            {
                                decimal[] allPirce = new decimal[3];
                                if (InputMember.MType.Favourable == "1")
                                {
                                    allPirce[0] = t.NumPrice; allPirce[1] = t.NumMPrice; allPirce[2] = dishSpecial.Price1;
                                }
                                else
                                {
                                    // With Favourable not 1 the member slot is set one above the
                                    // current price, so whenever the current price is non-zero it
                                    // can never be the lowest, and the result is either the
                                    // current price or Price1.
                                    allPirce[0] = t.NumPrice; allPirce[1] = t.NumPrice + Decimal.One; allPirce[2] = dishSpecial.Price1;
                                }

                                // This value is replaced below: it becomes zero when the current
                                // price is zero, and otherwise the lowest non-zero slot.
                                decimal minPirce = allPirce.Min();

                                if (Decimal.Zero == t.NumPrice)
                                {
                                    minPirce = 0;
                                }
                                else
                                {
                                    // Zero slots count as no price: current 30, member 25 and
                                    // Price1 0 give nozero {30, 25}, so the result is 25.
                                    var nozero = (from p in allPirce where p != Decimal.Zero select p).ToArray();
                                    if (nozero != null && nozero.Count() > 0)
                                    {
                                        minPirce = nozero.Min();
                                    }
                                }

                                t.NumPrice = minPirce;
                                // Slots are tested in the order current, Price1, member, so on a
                                // tie the current price wins first, then Price1 (flag P) over the
                                // member price (flag Y); for 30, 25 and 28 the result 25 matches
                                // the member slot, giving ChSpecialflagM Y and the member number.
                                if (minPirce == allPirce[0])
                                {
                                    t.ChSpecialflag = "Y";
                                    t.ChSpecialflagM = "N";
                                    t.IfMemberPrice = false;
                                }
                                else if (minPirce == allPirce[2])
                                {
                                    t.ChSpecialflag = "Y";
                                    t.ChSpecialflagM = "P";
                                    t.IfMemberPrice = true;
                                    t.VchMemberno = InputMember.Memberno;
                                }
                                else if (minPirce == allPirce[1])
                                {
                                    t.ChSpecialflag = "Y";
                                    t.ChSpecialflagM = "Y";
                                    t.IfMemberPrice = true;
                                    t.VchMemberno = InputMember.Memberno;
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
                                decimal[] allPirce = new decimal[2];
                                if (InputMember.MType.Favourable == "1")
                                {
                                    allPirce[0] = t.NumMPrice; allPirce[1] = dishSpecial.Price1;
                                }
                                else
                                {
                                    // The member slot is zero and counts as no price, so Price1 is
                                    // used whenever it is above zero.
                                    allPirce[0] = Decimal.Zero; allPirce[1] = dishSpecial.Price1;
                                }
                                // Replaced in both branches below, since a zero slot would
                                // otherwise always be the minimum.
                                decimal minPirce = allPirce.Min();
                                // The dish is marked as member-priced up front; these marks are
                                // undone below if neither slot holds a price.
                                t.ChSpecialflag = "Y";
                                t.ChSpecialflagM = "Y";
                                t.IfMemberPrice = true;
                                t.VchMemberno = InputMember.Memberno;
                                var nozero = (from p in allPirce where p != Decimal.Zero select p).ToArray();
                                if (nozero != null && nozero.Count() > 0)
                                {
                                    minPirce = nozero.Min();
                                    // A tie between the member price and Price1 counts as Price1
                                    // and sets flag P; member price 0 with Price1 20 gives nozero
                                    // {20}, so the price is 20 with flag P.
                                    if (minPirce == allPirce[1])
                                    {
                                        t.ChSpecialflagM = "P";
                                    }
                                }
                                else
                                {
                                    // When both slots are zero the dish falls back to NumPriceOrg1
                                    // converted by TryDec and loses all of its member markings.
                                    minPirce = t.NumPriceOrg1.TryDec();
                                    t.ChSpecialflag = "N";
                                    t.ChSpecialflagM = "N";
                                    t.VchMemberno = "";
                                    t.IfMemberPrice = false;
                                }

                                // Both the charged price and the original price take the chosen
                                // value, so the dish carries no separate reference price
                                // afterwards.
                                t.NumPrice = minPirce;
                                t.NumPriceOrg = minPirce;
                            }
                        });
                    });
                }

                //设置折扣
                if (InputMember.MType.Favourable == "1")
                {
                    //优惠折扣
                    if (string.IsNullOrEmpty(InputMember.MType.Typeno))
                    {
                        return;
                    }

                    // Favourable 1 works out the member price of each dish again and applies it
                    // only where it beats the price the dish already carries.
                    Order.Tables.ToList<OrderTableModel>().ForEach(x =>
                    {
                        x.OrderDishes.GetNormalOrderDishesForPriceYH().FilterPlusPrice().ToList().ForEach(d =>
                        {
                            // Resets any earlier discount to 100 and keeps the special flag in
                            // RenbenorSpecFlag before it is rewritten.
                            d.IntDiscount = 100;
                            d.RenbenorSpecFlag = d.ChSpecialflag;
                            // Only dishes with a spec reload NumMPrice from their spec; a dish
                            // without a spec keeps whatever NumMPrice it already holds.
                            if (!string.IsNullOrEmpty(d.VchSpec))
                            {
                                // SingleOrDefault throws if two specs of the dish share the same
                                // trimmed name; the outer catch then ends pricing for every dish
                                // that follows.
                                var dishspec = d.Dish.DishSpecs.Where(p => p.VchSpec.Trim().Equals(d.VchSpec.Trim())).SingleOrDefault();
                                if (dishspec != null)
                                {
                                    // A spec whose member price NumMPrice1 converts to zero falls
                                    // back to its normal price NumPrice1.
                                    d.NumMPrice =
                                    dishspec.NumMPrice1.TryDec() == 0 ? dishspec.NumPrice1.TryDec() : dishspec.NumMPrice1.TryDec();
                                }
                                else
                                {
                                    Logger.Error("会员刷卡异常：品项信息缺失（规格数据问题）", new Exception(), true);
                                    // With no matching spec the member price is zeroed, so the
                                    // checks below leave this dish's price unchanged.
                                    d.NumMPrice = 0;
                                }

                            }


                            // A special dish switches to the member price only when that price is
                            // set and strictly lower. Equal prices keep the special price.
                            if ("Y".Equals(d.ChSpecialflag))
                            {
                                if (d.NumMPrice <= 0 || d.NumMPrice >= d.NumPrice)
                                {
                                    d.NumPrice = d.NumPrice;
                                    d.ChSpecialflag = "Y";
                                    d.ChSpecialflagM = "N";
                                    d.IfMemberPrice = false;
                                }
                                else
                                {
                                    //设置会员选项
                                    d.NumPrice = d.NumMPrice;
                                    d.ChSpecialflag = "Y";
                                    d.ChSpecialflagM = "Y";
                                    d.IfMemberPrice = true;
                                    d.VchMemberno = InputMember.Memberno;
                                }
                            }
                            else
                            {
                                // A regular dish takes the member price only if it is positive and
                                // strictly lower: 38 with member price 32 becomes 32, and unlike
                                // the special branch NumPriceOrg is updated as well.
                                if (d.NumMPrice > Decimal.Zero && d.NumMPrice < d.NumPrice)
                                {
                                    //设置会员选项
                                    d.NumPrice = d.NumMPrice;
                                    d.NumPriceOrg = d.NumMPrice;
                                    d.ChSpecialflag = "Y";
                                    d.ChSpecialflagM = "Y";
                                    d.IfMemberPrice = true;
                                    d.VchMemberno = InputMember.Memberno;
                                }
                            }
                        });
                    });
                }
                // Favourable holds one value, so at most one of these stages runs; Favourable 2
                // puts the member type's single discount on each new normal dish still flagged N
                // and leaves its price as it is.
                if (InputMember.MType.Favourable == "2")//优惠折扣
                {
                    Order.Tables.ToList<OrderTableModel>().ForEach(x =>
                    {
                        x.OrderDishes.GetNewNormalOrderDishes().FilterPlusPrice().ToList<OrderDishModel>().ForEach(d =>
                        {
                            if ("N".Equals(d.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                            {
                                d.IntDiscount = InputMember.MType.Discount;
                                d.IfMemberPrice = true;
                                d.ChSpecialflagM = "N";
                                d.VchMemberno = InputMember.Memberno;
                            }
                        });
                    });
                }

                if (InputMember.MType.Favourable == "3")//优惠折扣
                {
                    // Favourable 3 looks for a discount project tied to this member, and falls
                    // back to the member type's project when the member's project discounts no
                    // dish.
                    IDiscountProjectService discountProjectService = ServiceProxy.Create<IDiscountProjectService>(ClientConfig.Current.ServerAddress);
                    var memberdis = discountProjectService.GetMemberDiscount(InputMember);
                    bool isUse = false;
                    if (memberdis != null)
                    {
                        // The project number is stored on the member even if no dish ends up being
                        // discounted by it.
                        InputMember.VipMemberDiscountProjectNo = memberdis.Projectno;
                        Order.Tables.ToList().ForEach(x =>
                        {
                            x.OrderDishes.GetDiscountProOrderDishes().FilterPlusPrice().ToList().ForEach(d =>
                            {
                                // When the project's Dishflag is true only dishes whose own
                                // ChDiscount is true qualify; the return skips just this dish.
                                if (memberdis.Dishflag.IsTrue() && !d.Dish.ChDiscount.IsTrue())
                                {
                                    return;
                                }

                                if ("N".Equals(d.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    // Details are ordered by Discount descending before filtering
                                    // by the trimmed dish type, so when a type has several details
                                    // the one with the largest Discount value is used.
                                    var te = memberdis.Details.OrderByDescending(detail => detail.Discount).Where(detail => detail.TypeNo.Trim() == d.Dish.ChTypeno.Trim()).FirstOrDefault();
                                    if (te != null)
                                    {
                                        // Records that at least one dish was discounted; if none
                                        // was, the fallback project below is tried.
                                        isUse = true;
                                        d.IntDiscount = te.Discount;
                                        d.IfMemberPrice = true;
                                        d.VchMemberno = InputMember.Memberno;
                                        d.ChSpecialflagM = "N";
                                    }
                                }
                            });
                        });
                    }

                    if (!isUse)
                    {
                        // Only projects that are currently in effect are loaded for the fallback.
                        var list = ServiceProxy.Create<IDiscountProjectService>().GetAllDiscountProject(true);//获取当前生效的优惠
                        // The listed ProjectNo is trimmed but the member type's Projectno is not,
                        // and SingleOrDefault throws if two effective projects match.
                        var project = list.Where(p => p.ProjectNo.Trim().Equals(InputMember.MType.Projectno)).SingleOrDefault();
                        if (project != null)
                        {
                            Order.Tables.ToList().ForEach(x =>
                            {
                                //找到所有栏位的菜
                                x.OrderDishes.GetDiscountProOrderDishes().FilterPlusPrice().ToList().ForEach(d =>
                                {
                                    // Same Dishflag rule as above: only dishes whose own
                                    // ChDiscount is true qualify, and the return skips just this
                                    // dish.
                                    if (project.Dishflag.IsTrue() && !d.Dish.ChDiscount.IsTrue())
                                    {
                                        return;
                                    }

                                    if ("N".Equals(d.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // Same largest-Discount choice as above, comparing the
                                        // trimmed type numbers with Equals.
                                        var te = project.Details.OrderByDescending(detail => detail.Discount).Where(detail => detail.TypeNo.Trim().Equals(d.Dish.ChTypeno.Trim())).FirstOrDefault();
                                        if (te != null)
                                        {
                                            d.IntDiscount = te.Discount;
                                            d.IfMemberPrice = true;
                                            d.VchMemberno = InputMember.Memberno;
                                            d.ChSpecialflagM = "N";
                                        }
                                    }
                                });
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends pricing at that point and is only logged; dishes edited
                // before the failure keep their new values and the caller gets no signal.
                Logger.AutoOrderLog($"CalcMemberDiscount异常：{ex.ToString()}");
            }
        }
    }
}
