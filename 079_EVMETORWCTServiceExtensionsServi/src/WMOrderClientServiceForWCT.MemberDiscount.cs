/*
 * Applies a member's pricing rules to every dish of an order held in memory, changing each dish's
 * price, discount and flag fields in place. When the member holds a valid plus membership, only
 * the plus-type rule fetched from the server runs and the method returns. Otherwise member special
 * prices from the merged special-dish lists are applied first, then the member type's Favourable
 * mode: "1" member price, "2" flat discount, "3" discount project. ChSpecialflagM is the shared
 * marker between these steps: later passes skip dishes whose marker is set and not "N", so the
 * special-price pass must run before the member-price pass. On any exception the error is logged,
 * errMsg is filled and false is returned.
 */
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.WCT3.ClientService.Services;
using System.Linq;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Client.Common;
using System;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.Client;
using JalviNo.Dinner.SocketMiddleware;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Utils;
using EVMETOR.Core;
using System.IO;
using EVMETOR.Middleware.Models.Vip;

namespace EVMETOR.WCTServiceExtensions.Service
{
    public partial class WMOrderClientServiceForWCT : BaseService, IWMOrderClientService
    {
        /// <summary>
        /// Writes its results straight into the order's dish objects and reports failure through
        /// the return value and errMsg rather than by throwing.
        /// </summary>
        private bool CalcMemberDiscount(VipMemberModel CurrentMember, OrderTempMasterModel Order, ref string errMsg)
        {
            // flag stays false until the whole non-plus path finishes, so the early exit on an
            // empty type number returns false with errMsg still empty.
            bool flag = false;
            errMsg = string.Empty;
            try
            {
                // Two forms of the member type number are matched against special-dish rows: the
                // trimmed number with a "Z" prefix and the plain trimmed number. A null Typeno
                // throws here and ends in the catch.
                var curNoTypeNo = "Z" + CurrentMember.MType.Typeno.Trim();
                var renbenorTypeNo = CurrentMember.MType.Typeno.Trim();
                // This list comes from a proxy created without an address, while the one read
                // further down comes from the proxy bound to the configured server address. This
                // list is fetched before the plus check, although only the non-plus path reads it.
                var localDps = ServiceProxy.Create<ISpecialDishService>().GetAllSpecialDish(ClientConfig.Current.BranchNo);
                var dps = ServiceProxy.Create<ISpecialDishService>(ClientConfig.Current.ServerAddress);
                // A plus membership counts only with a non-empty PMID, an expiry still in the
                // future and a Status other than "N". When it counts, only the plus rule runs and
                // true is returned, so the special-price and Favourable steps are skipped. An
                // unknown preferentialType changes nothing but still returns true.
                if (CurrentMember.PMID != "" && CurrentMember.InvalidTime > DateTime.Now && CurrentMember.Status != "N")
                {
                    var memberPlus = dps.GetPMType(CurrentMember.PMID);
                    #region 菜品加价
                    // Type "1": every dish yielded by GetNewNormalOrderDishes whose ChSpecialflag
                    // is "N" in any case gets the plus type's fixed discount and is tagged with
                    // the member number.
                    if (memberPlus.preferentialType == "1")
                    {
                        Order.Tables.ToList().ForEach(x =>
                        {
                            GetNewNormalOrderDishes(x.OrderDishes).ToList().ForEach(d =>
                            {
                                if ("N".Equals(d.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    d.IntDiscount = memberPlus.FixedDiscount;
                                    d.IfMemberPrice = true;
                                    d.VchMemberno = CurrentMember.Memberno;
                                    d.ChSpecialflagM = "N";
                                }
                            });
                        });
                    }
                    #endregion
                    #region 菜品促销
                    if (memberPlus.preferentialType == "2")
                    {
                        // Type "2": the marketing discount rows are keyed by dish type. The first
                        // row whose DishTypeNO equals the dish's type number exactly, with no
                        // trimming, sets the discount. Dishes with no row stay unchanged.
                        var discountP = dps.GetPMDiscount(memberPlus.MarketingNO);
                        Order.Tables.ToList().ForEach(x =>
                        {
                            GetNormalOrderDishes(x.OrderDishes).ToList().ForEach(d =>
                            {
                                var disp = discountP.Where(s => s.DishTypeNO.Equals(d.Dish.ChTypeno)).FirstOrDefault();
                                if (disp != null)
                                {
                                    d.IntDiscount = disp.Discount;
                                    d.IfMemberPrice = true;
                                    d.VchMemberno = CurrentMember.Memberno;
                                    d.ChSpecialflagM = "N";
                                }
                            });
                        });
                    }
                    #endregion
                    #region 菜品特价（需考虑特殊情况）
                    //优选 会员特价，单品特价，店内特价
                    if (memberPlus.preferentialType == "3")
                    {
                        // Type "3": special rows are matched by trimmed dish number and trimmed
                        // spec, with a null spec treated as empty, and the first match supplies
                        // the prices.
                        var specialP = dps.GetPMSpecial(memberPlus.MarketingNO);
                        Order.Tables.ToList().ForEach(x =>
                        {
                            GetNormalOrderDishesForPriceYH(x.OrderDishes).ToList().ForEach(d =>
                            {
                                var disp = specialP.Where(s => s.DishNO.Trim().Equals(d.ChDishno.Trim())).Where(s => s.Spec.Trim().Equals((d.VchSpec ?? "").Trim())).FirstOrDefault();
                                // Only the two prices change here; the special flags are left as
                                // they were.
                                if (disp != null)
                                {
                                    d.NumPrice = disp.SpecialPrice; //当前价格
                                    d.NumPriceOrg = disp.MemberPrice;//原价(会员)
                                }
                            });
                        });
                    }
                    #endregion
                    return true;
                }

                var localDp = dps.GetAllSpecialDish(ClientConfig.Current.BranchNo);
                // Union yields each row once, with duplicates judged by the row type's default
                // equality. Count() then walks the combined sequence.
                var temp = localDp.Union(localDps);
                #region 菜品特价（需增加是否包含会员日或者生日）

                if (temp.Count() > 0)
                {
                    Order.Tables.ToList().ForEach(x =>
                    {
                        GetNormalOrderDishesForPriceYH(x.OrderDishes).ToList().ForEach(t =>
                        {
                            // A ChSpecialflagM other than empty or "N" means an earlier step
                            // already priced the dish, so it is skipped here and again in the
                            // member-price pass.
                            if (!string.IsNullOrEmpty(t.ChSpecialflagM) && t.ChSpecialflagM != "N") //已经不是原价了，不处理
                                return;

                            // A row applies when dish number and spec match after trimming, and
                            // its MTypeno equals the "Z"-prefixed type number, the plain type
                            // number or the literal "Y".
                            var disps = temp.Where(s => s.DishNo.Trim().Equals(t.ChDishno.Trim()))
                            .Where(s => s.Spec.Trim().Equals((t.VchSpec ?? "").Trim()))
                            .Where(s => curNoTypeNo.Equals(s.MTypeno) || renbenorTypeNo.Equals(s.MTypeno) || "Y".Equals(s.MTypeno)).ToList();

                            DishSpecialModel dp = null;
                            if (disps != null && disps.Count > 0)
                            {
                                // Sorting descending on the "Y"/"N" flags puts birthday rows
                                // first, then member-day rows, and within each group the newest
                                // OperDate first. The loop below therefore takes the
                                // highest-ranked row whose conditions hold.
                                disps = (from a in disps orderby a.MemberBirthday descending, a.IsMemberDay descending, a.OperDate descending select a).ToList();
                                for (int fors = 0; fors < disps.Count(); fors++)
                                {
                                    // A birthday row is skipped unless the member has a birthday
                                    // and MemberBirthUtil reports it for today. In that case the
                                    // loop moves on to lower-ranked rows.
                                    if (disps[fors].MemberBirthday == "Y")//优先判定生日(会员等级仅上限一个)
                                    {
                                        if (CurrentMember == null || (!CurrentMember.Birthday.HasValue || !MemberBirthUtil.IsMemberBirth(CurrentMember)))
                                            continue;
                                        dp = disps[fors];
                                        break;
                                    }

                                    if (disps[fors].IsMemberDay == "Y")
                                    {
                                        // MemberDay is a comma-separated list of day-of-month
                                        // numbers compared as strings with today's day, so "5,20"
                                        // applies on the 5th and the 20th. An empty MemberDay
                                        // applies every day.
                                        var iiii = disps[fors].MemberDay.Split(',');

                                        if (!iiii.Contains(DateTime.Now.Day.ToString()) && disps[fors].MemberDay != "")
                                            continue;
                                        dp = disps[fors];
                                        break;
                                    }
                                    // A row with neither flag set is taken at once.
                                    dp = disps[fors];
                                    break;
                                }
                            }
                            // Dishes with no applicable row keep their current price and flags.
                            if (dp == null)
                                return;

                            Middleware.Logger.WriteWCT3WMLog(string.Format("存在会员外卖特价: 菜品:{5} 当前标记 ：t.ChSpecialflag： {0} t.ChSpecialflagM：{1}  当前价格:{2}  会员价:{3} 会员外卖特价：{4}",
                                   t.ChSpecialflag, t.ChSpecialflagM, t.NumPrice, t.NumMPrice, dp.Price2, t.ChDishno + t.ChDishName));
                            // The dish already carries a plain special price, so the lowest of the
                            // current price, the member price and the takeaway special price
                            // Price2 wins.
                            if ("Y".Equals(t.ChSpecialflag) && (string.IsNullOrEmpty(t.ChSpecialflagM) || t.ChSpecialflagM == "N")) //已经是特价了，不处理
                            {
                                decimal[] arrEnd = new decimal[3];
                                // When Favourable is not "1", the member-price slot holds NumPrice
                                // + 1. It can never be the minimum, so only the current price and
                                // Price2 compete.
                                if (CurrentMember.MType.Favourable == "1")
                                {
                                    arrEnd[0] = t.NumPrice;
                                    arrEnd[1] = t.NumMPrice;
                                    arrEnd[2] = dp.Price2;
                                }
                                else
                                {
                                    arrEnd[0] = t.NumPrice;
                                    arrEnd[1] = t.NumPrice + 1;
                                    arrEnd[2] = dp.Price2;
                                }
                                // Example: NumPrice 30, NumMPrice 25 and Price2 28 give arrEnd
                                // {30, 25, 28}. The non-zero minimum is 25, so the price becomes
                                // 25 and the checks below mark it as member price "Y".
                                var arrMin = arrEnd.Min();
                                #region 金额为0 ===ignore
                                // A zero current price stays zero. Otherwise zeros are dropped
                                // before taking the minimum, so a Price2 or member price of 0
                                // cannot win.
                                if (0 == t.NumPrice)
                                    arrMin = 0;
                                else
                                {
                                    var arrNotZeroes = arrEnd.Where(p => p != 0).ToArray();
                                    if (arrNotZeroes != null && arrNotZeroes.Count() > 0)
                                        arrMin = arrNotZeroes.Min();
                                }
                                #endregion
                                // The new price is written before the checks below; arrEnd still
                                // holds the old values for the comparison.
                                t.NumPrice = arrMin;
                                #region 判断最小价格是否特价
                                // The checks run in slot order 0, 2, 1. On a tie the current
                                // special price beats the takeaway price, which in turn beats the
                                // member price.
                                if (arrMin == arrEnd[0])
                                {
                                    t.ChSpecialflag = "Y";
                                    t.ChSpecialflagM = "N";//恢复原价
                                    t.IfMemberPrice = false;
                                }
                                else if (arrMin == arrEnd[2])
                                {
                                    t.ChSpecialflag = "Y";
                                    t.ChSpecialflagM = "P";//外卖价
                                    t.IfMemberPrice = true;
                                }
                                else if (arrMin == arrEnd[1])
                                {
                                    t.ChSpecialflag = "Y";
                                    t.ChSpecialflagM = "Y"; //会员价
                                    t.IfMemberPrice = true;
                                }
                                else
                                {
                                    t.ChSpecialflag = "Y";
                                    t.ChSpecialflagM = "N";//恢复原价
                                    t.IfMemberPrice = false;
                                }
                                #endregion
                            }
                            else
                            {
                                #region 特价相关逻辑判断
                                // The dish is not yet special, so only the member price and Price2
                                // compete. The dish is marked member-priced unless both candidates
                                // are zero.
                                decimal[] arrEnds = new decimal[2];
                                if (CurrentMember.MType.Favourable == "1")
                                {
                                    arrEnds[0] = t.NumMPrice;
                                    arrEnds[1] = dp.Price2;
                                }
                                else
                                {
                                    // When Favourable is not "1", the first slot is Price2 + 1, so
                                    // a non-zero Price2 always wins.
                                    arrEnds[0] = dp.Price2 + 1;
                                    arrEnds[1] = dp.Price2;
                                }
                                var arrMin = arrEnds.Min();

                                t.ChSpecialflag = "Y";
                                t.ChSpecialflagM = "Y"; //会员价
                                t.IfMemberPrice = true;
                                // Example with Favourable "1": NumMPrice 20 and Price2 22 give a
                                // minimum of 20 and marker "Y". With Price2 18 the minimum is 18
                                // and the marker becomes "P".
                                var arrNotZeroes = arrEnds.Where(p => p != 0).ToArray();
                                if (arrNotZeroes != null && arrNotZeroes.Count() > 0)
                                {
                                    var arrNotZeroesMin = arrNotZeroes.Min();
                                    arrMin = arrNotZeroesMin;
                                    if (arrMin == arrEnds[1])
                                    {
                                        t.ChSpecialflagM = "P";//外卖价
                                    }
                                }
                                else
                                {
                                    // When both candidates are zero, the price falls back to
                                    // NumPriceOrg1 and all member flags are cleared.
                                    arrMin = t.NumPriceOrg1.TryDec();//无效计算
                                    t.ChSpecialflag = "N";
                                    t.ChSpecialflagM = "N";
                                    t.IfMemberPrice = false;
                                }

                                t.NumPrice = arrMin;
                                t.NumPriceOrg = arrMin;//代金券兑换时原价格<会员在优惠逻辑中>
                                #endregion
                            }
                            Middleware.Logger.WriteWCT3WMLog(string.Format("存在会员外卖特价:菜品:{3}  处理后 ：t.ChSpecialflag： {0} t.ChSpecialflagM：{1}  当前价格:{2} ",
                                t.ChSpecialflag, t.ChSpecialflagM, t.NumPrice, t.ChDishno + t.ChDishName));
                        });//子逐条菜品

                    });//子逐条桌台
                }
                #endregion
                /*标准会员折扣开始*/
                if (CurrentMember.MType.Favourable == "1")
                {
                    // With Favourable "1" and an empty type number, the method stops here and
                    // returns false.
                    if (string.IsNullOrEmpty(CurrentMember.MType.Typeno))
                        return flag;

                    // This member-price pass runs after the special pass, so dishes that pass
                    // marked "P" or "Y" are skipped by the check below.
                    Order.Tables.ToList().ForEach(x =>
                    {
                        GetNormalOrderDishesForPriceYH(x.OrderDishes).ToList().ForEach(d =>
                        {
                            if (!string.IsNullOrEmpty(d.ChSpecialflagM) && d.ChSpecialflagM != "N") //已经不是原价了，不处理
                                return;

                            #region 菜品会员价
                            // The discount is reset to 100, and the current special flag is copied
                            // into RenbenorSpecFlag before the branches below may overwrite it.
                            d.IntDiscount = 100;
                            d.RenbenorSpecFlag = d.ChSpecialflag;
                            if (!string.IsNullOrEmpty(d.VchSpec))
                            {
                                // SingleOrDefault throws if two specs match after trimming, and
                                // that fails the whole calculation through the catch. Dishes
                                // without a spec keep the NumMPrice they already carry.
                                var mm = d.Dish.DishSpecs.Where(p => p.VchSpec.Trim().Equals(d.VchSpec.Trim())).SingleOrDefault();
                                if (mm != null)
                                {
                                    // The spec's member price is used, falling back to the spec's
                                    // normal price when the member price is 0. For example,
                                    // NumMPrice1 "0" and NumPrice1 "18" give a member price of 18.
                                    d.NumMPrice = mm.NumMPrice1.TryDec() == 0 ? mm.NumPrice1.TryDec() : mm.NumMPrice1.TryDec();
                                }
                                else
                                {
                                    // A missing spec is logged with a new empty exception, and
                                    // NumMPrice falls back to the current price. The special
                                    // branch below then treats that price as not lower.
                                    Middleware.Logger.Error("会员刷卡异常：品项信息缺失（规格数据问题）", new Exception(), true);
                                    d.NumMPrice = d.NumPrice;
                                }



                            }
                            #endregion
                            Middleware.Logger.WriteWCT3WMLog(string.Format("存在会员价: 菜品:{4} 当前标记 ：t.ChSpecialflag： {0} t.ChSpecialflagM：{1}  当前价格:{2}  会员价:{3} ",
                                d.ChSpecialflag, d.ChSpecialflagM, d.NumPrice, d.NumMPrice, d.ChDishno + d.ChDishName));
                            if ("Y".Equals(d.ChSpecialflag) && (string.IsNullOrEmpty(d.ChSpecialflagM) || d.ChSpecialflagM == "N")) //已经是特价了，不处理
                            {
                                // When the dish is already a special price, the member price
                                // replaces it only if it is set and strictly lower.
                                if (d.NumMPrice <= 0 || d.NumMPrice >= d.NumPrice)
                                {
                                    d.NumPrice = d.NumPrice;
                                    d.ChSpecialflag = "Y";
                                    d.ChSpecialflagM = "N";
                                    d.IfMemberPrice = false;
                                }
                                else
                                {
                                    d.NumPrice = d.NumMPrice;
                                    d.ChSpecialflag = "Y";
                                    d.ChSpecialflagM = "Y";
                                    d.IfMemberPrice = true;
                                }
                            }
                            else if (string.IsNullOrEmpty(d.ChSpecialflagM) || d.ChSpecialflagM == "N")
                            {
                                // A dish that is not special takes the member price only if it is
                                // positive, and that price also becomes NumPriceOrg. Otherwise the
                                // dish keeps its price and flags.
                                if (d.NumMPrice > 0)
                                {
                                    d.NumPrice = d.NumMPrice;
                                    d.NumPriceOrg = d.NumMPrice;
                                    d.ChSpecialflag = "Y";
                                    d.ChSpecialflagM = "Y";
                                    d.IfMemberPrice = true;
                                }
                            }

                            Middleware.Logger.WriteWCT3WMLog(string.Format("存在会员价:菜品:{3}  处理后 ：t.ChSpecialflag： {0} t.ChSpecialflagM：{1}  当前价格:{2} ",
                            d.ChSpecialflag, d.ChSpecialflagM, d.NumPrice, d.ChDishno + d.ChDishName));
                        });
                    });

                }
                /*标准会员折扣结束*/
                else if (CurrentMember.MType.Favourable == "2")
                {
                    // Favourable "2": the member type's flat Discount goes on every dish from
                    // GetNewNormalOrderDishes whose ChSpecialflag is "N". Unlike the plus path,
                    // VchMemberno is not set.
                    Order.Tables.ToList().ForEach(x =>
                    {
                        GetNewNormalOrderDishes(x.OrderDishes).ToList().ForEach(d =>
                        {
                            if ("N".Equals(d.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                            {
                                d.IntDiscount = CurrentMember.MType.Discount;
                                d.IfMemberPrice = true;
                                d.ChSpecialflagM = "N";
                            }
                        });
                    });
                }
                else if (CurrentMember.MType.Favourable == "3")
                {
                    // Favourable "3": the member-specific discount project comes from the server
                    // first. Only if it gives no dish a discount is the project named by the
                    // member type used instead.
                    var dmlogic = ServiceProxy.Create<IDiscountProjectService>(ClientConfig.Current.ServerAddress);
                    var memberdis = dmlogic.GetMemberDiscount(CurrentMember);
                    bool useMember = false;
                    if (memberdis != null)
                    {
                        // The project number is recorded on the member as soon as a project is
                        // returned, even if no dish ends up discounted by it.
                        CurrentMember.VipMemberDiscountProjectNo = memberdis.Projectno; //使用的会员优惠方案
                        Order.Tables.ToList().ForEach(x =>
                        {
                            GetDiscountProOrderDishes(x.OrderDishes).ToList().ForEach(d =>
                            {
                                // When Dishflag is true, only dishes whose own ChDiscount is true
                                // can be discounted.
                                if (memberdis.Dishflag.IsTrue() && !d.Dish.ChDiscount.IsTrue())
                                    return;

                                if ("N".Equals(d.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    // Among the project's details for the dish's trimmed type
                                    // number, the highest Discount value is taken. For details 90
                                    // and 85, the dish gets 90.
                                    var listt = (from detail in memberdis.Details
                                                 where detail.TypeNo.Trim() == d.Dish.ChTypeno.Trim()
                                                 orderby detail.Discount descending
                                                 select detail);
                                    var detaiFirst = listt.FirstOrDefault();
                                    if (detaiFirst != null)
                                    {
                                        // useMember becomes true only when at least one dish
                                        // received a detail, and that is what prevents the
                                        // fallback below.
                                        useMember = true;
                                        d.IntDiscount = detaiFirst.Discount;
                                        d.IfMemberPrice = true;
                                        d.ChSpecialflagM = "N";
                                    }
                                }
                            });
                        });

                    }
                    if (!useMember)
                    {
                        var lstProjects = ServiceProxy.Create<IDiscountProjectService>().GetAllDiscountProject(true);
                        // The fallback project is looked up by the member type's Projectno.
                        // SingleOrDefault throws if that number appears more than once, which ends
                        // in the catch.
                        var project = lstProjects.Where(p => p.ProjectNo.Equals(CurrentMember.MType.Projectno)).SingleOrDefault();
                        if (project != null)
                        {
                            Order.Tables.ToList().ForEach(x =>
                            {
                                GetDiscountProOrderDishes(x.OrderDishes).ToList().ForEach(d =>
                                {
                                    if (project.Dishflag.IsTrue() && !d.Dish.ChDiscount.IsTrue())
                                        return;

                                    if ("N".Equals(d.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        var listt = (from detail in project.Details
                                                     where detail.TypeNo.Trim().Equals(d.Dish.ChTypeno.Trim())
                                                     orderby detail.Discount descending
                                                     select detail);
                                        var detaiFirst = listt.FirstOrDefault();
                                        if (detaiFirst != null)
                                        {
                                            d.IntDiscount = detaiFirst.Discount;
                                            d.IfMemberPrice = true;
                                            d.ChSpecialflagM = "N";
                                        }

                                    }
                                });
                            });
                        }
                    }
                }
                // This line is reached for any Favourable value, including values that match no
                // branch, so an unmatched type still reports success.
                flag = true;
            }
            catch (Exception exception1)
            {
                // Any exception, including one from a service call or a SingleOrDefault, is logged
                // and turned into a false result with its message in errMsg. Dish changes made
                // before the failure stay in place.
                Middleware.Logger.Error("会员计算折扣失败", exception1, true);
                errMsg = "会员计算折扣失败:" + exception1.Message;
                return false;
            }
            return flag;
        }
    }
}
