/*
 * Applies full-amount promotions to a member checkout, resets dish discounts, and encrypts strings
 * by pay type. CaculatePromotion reads the "full_promotion" parameter and loads the branch's
 * current promotion for the member into checkoutMaster.Promotion once. In mode "1" it writes
 * discounts from a discount project onto order dishes; in mode "2" it computes a reduction amount
 * and records it as a settlement detail. ClearDiscount blanks member numbers on all dishes and
 * restores price and a discount of 100 on dishes that pass its filters. Errors in those two
 * methods are logged, not thrown, so partial changes to the order stay.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Core;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using System.Linq;
using EVMETOR.Client.Common;
using EVMETOR.Middleware.Models.Vip;
using GalriNex;
using ObneNex;
using DalreVo;
using Newtonsoft.Json;

namespace EVMETOR.AutoOrder.UCControl
{
    /// <summary>
    /// 会员结算
    /// </summary>
    public partial class UCMemberPay : UserControl
    {
        #region 方法


        /// <summary>
        /// 计算满额促销
        /// </summary>
        /// <param name="checkoutMaster">结算信息</param>
        /// <param name="order">订单对象</param>
        private void CaculatePromotion(CheckoutMasterModel checkoutMaster, OrderMasterModel order)
        {
            try
            {
                // Once the checkout is flagged IsExitChcekout, nothing is recalculated and any
                // existing promotion detail is left as it is.
                if (checkoutMaster.IsExitChcekout)
                {
                    return;
                }

                ISysParameterService syspar = ServiceProxy.Create<ISysParameterService>();
                IDiscountProjectService discountSrv = ServiceProxy.Create<IDiscountProjectService>();
                IPromotionService promSrv = ServiceProxy.Create<IPromotionService>();
                
                // "1" applies per-dish discounts from a project and "2" subtracts an amount; an
                // empty value falls back to "2". Any other value leaves diff at zero, which
                // removes an earlier promotion detail below.
                string limitConsumptionType = syspar.GetSysParmsValue("full_promotion");
                if (string.IsNullOrEmpty(limitConsumptionType))
                {
                    limitConsumptionType = "2";
                }
                // The promotion is fetched only while the cached value is null, so later calls
                // reuse it.
                if (checkoutMaster.Promotion == null)
                {
                    //获取满额促销信息
                    checkoutMaster.Promotion = promSrv.GetCurrentPromotions(ClientConfig.Current.BranchNo, limitConsumptionType,checkoutMaster.VipMember);
                }
                //满额促销 
                if (checkoutMaster.Promotion != null)
                {
                    // sumReamount is the amount that counts toward the promotion thresholds, and
                    // every tier comparison below uses it.
                    decimal sumReamount = order.CalcuatePromotionSum(checkoutMaster);
                    //折扣叠加选择方式:TYPE=1满额折 TYPE=2满额减
                    decimal diff = 0;
                    if (limitConsumptionType.Equals("1"))
                    {
                        if (checkoutMaster.Promotion.Details != null && checkoutMaster.Promotion.Details.Count > 0)
                        {
                            //递减级次
                            PromotionProModel curPromsd = null;
                            // Tiers are tried by descending Id, not by Amount, and the first whose
                            // Amount does not exceed the sum wins. Example: Id1 Amount 100 and Id2
                            // Amount 200 with sum 250 picks Id2; sum 150 picks Id1; sum 50 picks
                            // nothing and no dish changes.
                            var proDetails = checkoutMaster.Promotion.Details.OrderByDescending(a => a.Id);
                            // Count() and ElementAt(i) each re-run the ordering query over Details
                            // on every pass.
                            for (int i = 0; i < proDetails.Count(); i++)
                            {
                                var curPromotion = proDetails.ElementAt(i);
                                if (curPromotion.Amount <= sumReamount)
                                {

                                    curPromsd = curPromotion;
                                    break;
                                }
                            }
                            // A matched tier without a project number changes no dish.
                            if (curPromsd != null && !string.IsNullOrEmpty(curPromsd.Projectno))
                            {
                                //查询折扣方案
                                var promProject = discountSrv.GetDiscountProjectByNo(curPromsd.Projectno);
                                // This return leaves the whole method, so the zero-diff cleanup of
                                // an earlier promotion detail also does not run.
                                if (promProject == null)
                                {
                                    return ;
                                }
                                {
                                    // The excluded category numbers are trimmed here and compared
                                    // against trimmed dish category numbers.
                                    var outtypes = new List<string>();
                                    if (checkoutMaster.Promotion.ExcludeTypes != null && checkoutMaster.Promotion.ExcludeTypes.Count > 0)
                                    {
                                        foreach (var item in checkoutMaster.Promotion.ExcludeTypes)
                                            outtypes.Add(item.Typeno.Trim());
                                    }
                                    //循环订单的每一项菜品进行折扣,会员价、套餐和赠送的菜品不参入折扣

                                    foreach (var table in order.Tables)
                                    {
                                        // Only dishes returned by GetDiscountProOrderDishes are
                                        // considered, and member-price, suit and present dishes
                                        // among them are skipped.
                                        foreach (var dish in table.OrderDishes.GetDiscountProOrderDishes())
                                        {
                                            if (dish.IfMemberPrice || dish.IfSuit || dish.IfPresent)
                                                continue;

                                            //排除该方案下不能参加的菜品大类
                                            if (outtypes.Count > 0)
                                            {
                                                if (outtypes.Contains(dish.Dish.ChTypeno.Trim()))
                                                    continue;
                                            }
                                            // Of the project details for the dish's category, the
                                            // one with the highest Discount value is used. For
                                            // example, values 90 and 80 give 90. A dish whose
                                            // category has no detail is left unchanged.
                                            DiscountProjectDetailModel detail = promProject.Details.Where(a => a.TypeNo.Trim().Equals(dish.Dish.ChTypeno.Trim())).OrderByDescending(a => a.Discount).FirstOrDefault();
                                            if (detail != null)
                                            {
                                                // Set as soon as any detail matches, even if the
                                                // Dishflag branch then skips the dish because its
                                                // ChDiscount flag is off.
                                                checkoutMaster.DiscountType = "B";
                                                //判断是否对菜品生效，还是对单品生效
                                                if (promProject.Dishflag.IsTrue())
                                                {
                                                    //是否打折
                                                    if (dish.Dish.ChDiscount.IsTrue())
                                                    {
                                                        // This is reached only when the project's Dishflag
                                                        // is true and the dish allows discounting.
                                                        // Suit-flagged dishes keep their current NumPrice;
                                                        // others restart from NumPriceOrg1, so the discount
                                                        // applies to the original price.
                                                        if (!dish.ChSuitflag.IsTrue())
                                                        {
                                                            //恢复菜品原价
                                                            dish.NumPrice = dish.NumPriceOrg1.TryDec();
                                                        }
                                                        //折扣
                                                        dish.IntDiscount = detail.Discount;
                                                        dish.ChSpecialflagM = "N"; //将是否改价去掉
                                                        dish.vch_reason = string.Empty;
                                                        // The current operator is recorded as the authorizer
                                                        // of the discount.
                                                        dish.vch_impower = _oper.VchOperID;
                                                        // The discount value is appended to the name here.
                                                        // For example, project "A" with 90 gives "A90"; the
                                                        // other branch stores the name alone.
                                                        dish.ProjectName = promProject.ProjectName + detail.Discount.ToString();
                                                        if (dish.Logs == null)
                                                        {
                                                            dish.Logs = new List<OrderDishLogModel>();
                                                        }
                                                        // Earlier log entries on the dish are dropped, so it
                                                        // carries only this one discount log.
                                                        dish.Logs.Clear();
                                                        // The log type is the discount enum member written
                                                        // as its integer string, and Upflag starts as "N".
                                                        var log = new OrderDishLogModel
                                                        {
                                                            OrderDishId = dish.UUID,
                                                            Operdate = DateTime.Now,
                                                            OperID = _oper.VchOperID,
                                                            Upflag = "N",
                                                            Memo = string.Format("折扣方案:{0}", promProject.ProjectName),
                                                            Impower = _oper.VchOperID,
                                                            Reason = string.Empty,
                                                            Type = ((int)OrderDishLogType.折扣).ToString()
                                                        };
                                                        dish.Logs.Add(log);
                                                    }
                                                }
                                                else
                                                {
                                                    // Without Dishflag, every dish in a matching
                                                    // category is discounted whatever its own ChDiscount
                                                    // flag.
                                                    if (!dish.ChSuitflag.IsTrue())
                                                    {
                                                        //恢复菜品原价
                                                        dish.NumPrice = dish.NumPriceOrg1.TryDec();
                                                    }
                                                    //折扣
                                                    dish.IntDiscount = detail.Discount;
                                                    dish.ChSpecialflagM = "N"; //将是否改价去掉
                                                    // Unlike the Dishflag branch, the reason field holds
                                                    // the project name here.
                                                    dish.vch_reason = promProject.ProjectName;
                                                    dish.vch_impower = _oper.VchOperID;
                                                    dish.ProjectName = promProject.ProjectName;
                                                    if (dish.Logs == null)
                                                    {
                                                        dish.Logs = new List<OrderDishLogModel>();
                                                    }
                                                    dish.Logs.Clear();
                                                    var log = new OrderDishLogModel
                                                    {
                                                        OrderDishId = dish.UUID,
                                                        Operdate = DateTime.Now,
                                                        OperID = _oper.VchOperID,
                                                        Upflag = "N",
                                                        Memo = string.Format("折扣方案:{0}", promProject.ProjectName),
                                                        Impower = _oper.VchOperID,
                                                        Reason = string.Empty,
                                                        Type = ((int)OrderDishLogType.折扣).ToString()
                                                    };
                                                    dish.Logs.Add(log);
                                                }
                                            }

                                        }
                                    }

                                }
                            }

                        }
                    }
                    else if (limitConsumptionType.Equals("2"))
                    {
                        // With More "Y", only the first detail is used, and its reduction is
                        // multiplied by the whole number of times the sum reaches Amount. Null
                        // Details or an Amount of zero throws here, and the handler below logs it.
                        if (checkoutMaster.Promotion.More == "Y")
                        {
                            //累计..只会有一个金额段的数据
                            var curPromsd = checkoutMaster.Promotion.Details.FirstOrDefault();
                            if (curPromsd != null)
                            {
                                // Example: Amount 100, Minus 10 and sum 350 give multiple 3 and
                                // diff 30, while a sum of 90 gives 0 and no reduction.
                                var multiple = Math.Floor(sumReamount / curPromsd.Amount);
                       
                                if (multiple > 0)
                                {
                                    diff = curPromsd.Minus * multiple;
                                  
                                }

                            }
                        }
                        else
                        {
                            //递减级次
                            var proDetails = checkoutMaster.Promotion.Details.OrderByDescending(a => a.Id);
                            // The same tier choice as mode "1" is used, but the chosen tier's
                            // Minus is taken once. Example: Id1 Amount 100 Minus 10 and Id2 Amount
                            // 300 Minus 50 give 50 for sum 350 and 10 for sum 150.
                            for (int i = 0; i < proDetails.Count(); i++)
                            {
                                var curPromotion = proDetails.ElementAt(i);
                                if (curPromotion.Amount <= sumReamount)
                                {
                                    diff = curPromotion.Minus;
                                  
                                    break;
                                }
                            }

                        }
                    }
                    //添加满额促销结算方式
                    if (diff == decimal.Zero)
                    {
                         // With no reduction, only a "YY" detail flagged FlagIsManE is removed, so
                         // one entered without that flag stays.
                         var limitDetail = checkoutMaster.Details.ToList().Find(x =>
                            {
                                return x.PayModeNo.Equals("YY")
                                    && x.FlagIsManE;
                            });
                        if (limitDetail != null)
                        {
                            checkoutMaster.Details.Remove(limitDetail);
                        }
                    }
                    else
                    {
                        var isCanAdd = true;
                        // Any existing "YY" detail is reused whatever its flag, so this pass
                        // updates one detail instead of adding another.
                        var limitDetail = checkoutMaster.Details.ToList().Find(x =>
                        {
                            return x.PayModeNo.Equals("YY");
                        });
                        if (limitDetail == null)
                        {
                            limitDetail = new CheckoutDetailModel();
                        }
                        else
                        {
                            // An unflagged "YY" detail larger than the promotion is kept
                            // untouched. Example: an existing 50 against diff 30 stays; an
                            // existing 20 is overwritten to 30 and flagged.
                            if (limitDetail.RealAmount > diff && !limitDetail.FlagIsManE)
                            {
                                //下单的金额大于优惠满减金额，而且会员方面没有直接修改减免金额，则取会员方面的
                                isCanAdd = false;
                            }
                        }

                        if (isCanAdd)
                        {
                            limitDetail.DtOperdate = DateTime.Now;
                            limitDetail.Face = diff;
                            // The number is the list count plus one even for a reused detail
                            // already in the list. For example, three details give 4.
                            limitDetail.FlowID = checkoutMaster.Details.Count + 1;
                            limitDetail.OperID = _oper.VchOperID;
                            var paySrv = ServiceProxy.Create<IPayModeService>();
                            // The pay mode comes from GetMDPayModel, and PayModeNo is copied from
                            // it two lines below.
                            limitDetail.PayMode = paySrv.GetMDPayModel();
                            // Face, Payamount and RealAmount all equal diff, with rate 1 and no
                            // change or difference amounts.
                            limitDetail.Payamount = diff;
                            limitDetail.RealAmount = diff;
                            limitDetail.PayModeNo = limitDetail.PayMode.Paymodeno;
                            limitDetail.Memo = string.Format("满额促销:{0}", checkoutMaster.Promotion.Salename);
                            limitDetail.Rate = 1;
                            limitDetail.Upflag = "N";
                            limitDetail.AmountDiff = decimal.Zero;
                            limitDetail.Change = decimal.Zero;
                            limitDetail.ChangeRmb = decimal.Zero;
                            // This flag marks the detail as promotion-made, so a later zero-diff
                            // pass removes it and the RealAmount guard above does not protect it.
                            limitDetail.FlagIsManE = true;
                            //添加结算明细
                            if (!checkoutMaster.Details.Contains(limitDetail))
                            {
                                // The Contains check keeps a reused detail from being added to
                                // Details twice.
                                checkoutMaster.Details.Add(limitDetail);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // The full exception text goes to the auto-order log and the caller gets no
                // indication of failure.
                Logger.AutoOrderLog(string.Format("CaculatePromotion异常：{0}", exc.ToString()));
            }
        }


        /// <summary>
        /// 清除折扣
        /// </summary>
        /// <param name="checkoutMaster">结算信息</param>
        /// <param name="curOrder">订单对象</param>
        private void ClearDiscount(CheckoutMasterModel checkoutMaster, OrderMasterModel curOrder)
        {
            try
            {
                // A null argument leaves everything unchanged.
                if (checkoutMaster == null || curOrder == null)
                {
                    return;
                }
                // The discount type is cleared before any dish is touched.
                checkoutMaster.DiscountType = "";
                //清除会员号
                curOrder.Tables.ToList().ForEach(x =>
                {
                    // Member numbers are cleared on every dish, not only on the filtered dishes
                    // reset below.
                    x.OrderDishes.ToList().ForEach(d =>
                    {
                        d.VchMemberno = null;
                    });

                });
                // The dishes reset below are collected table by table and must pass every filter
                // in the chain.
                var listDetail = new List<OrderDishModel>();
                curOrder.Tables.ToList().ForEach(x =>
                {
                    listDetail.AddRange(x.OrderDishes
                     .ToList().
                     Where(orderDish =>
                     {
                         // A dish qualifies if it is not a present, or if both its ChDishflag and
                         // ChPresentflag equal the EmnPrsentFlag.Y text.
                         return !orderDish.ChPresentflag.IsTrue() ||
                             (orderDish.ChDishflag == EmnPrsentFlag.Y.ToString() &&
                             orderDish.ChPresentflag == EmnPrsentFlag.Y.ToString());

                     }).Where(orderDish =>
                     {
                         // Dishes already at 100 need no reset.
                         return orderDish.IntDiscount != 100;

                     }).Where(orderDish =>
                     {

                         // This excludes ChConsult values found inside "12", meaning "1", "2",
                         // "12" and also the empty string, since IndexOf of an empty string
                         // returns 0. A null ChConsult throws, and the handler logs it.
                         return "12".IndexOf(orderDish.ChConsult) < 0;
                     }).Where(orderDish =>
                     {
                         return !orderDish.ChFaviurable.IsTrue();
                     }).Where(orderDish =>
                     {
                         // Dishes whose special flag is true or "H" keep their discount.
                         return !orderDish.ChSpecialflag.IsTrue() &&
                             !orderDish.ChSpecialflag.ToUpper().Equals("H");
                     }).Where(orderDish =>
                     {
                         // The EmnBarCodeType.P text is compared ignoring case.
                         return !EmnBarCodeType.P.ToString().Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase);
                     }).Where(orderDish =>
                     {
                         return !orderDish.ChAllowanceflag.IsTrue();
                     }).Where(orderDish =>
                     {
                         // A dish is skipped while any non-suit dish on the same table has it as
                         // its parent, matching ParentFlowid to IntId.
                         return x.OrderDishes.Count(d => !d.ChSuitflag.IsTrue() && d.ParentFlowid == orderDish.IntId) == 0;
                     }).ToList());

                });

                // Non-suit dishes go back to NumPriceOrg, while CaculatePromotion restores from
                // NumPriceOrg1. Every collected dish gets a discount of 100.
                listDetail.ForEach(d =>
                {
                    if (!d.ChSuitflag.IsTrue())
                    {
                        //恢复菜品原价
                        d.NumPrice = d.NumPriceOrg;
                    }
                    //折扣
                    d.IntDiscount = 100;
                    
                });
            }
            catch (Exception exc)
            {
                // Errors are logged with the method name and swallowed like CaculatePromotion's.
                Logger.AutoOrderLog(string.Format("ClearDiscount异常：{0}", exc.ToString()));
            }
        }

        
        /// <summary>
        /// 参数转换
        /// </summary>
        /// <param name="payType">支付类型</param>
        /// <param name="str"></param>
        /// <returns></returns>
        public string RsaEncryptStr(string payType, string str)
        {
            // The fixed key string is in the .NET XML RSA key format and is passed unchanged to
            // whichever encryptor is chosen.
            string key = "<RSAKeyValue><Modulus>jwDTGTipWmpJFo30j9taGaM5Be799yfEc7DB/t9OEAqygAgkBJPrFx7Kidpygf/djaaBgYfkQz0qd3fzTkARIaUCaMvVDpsy367lecCZKa1oWMHLIX17ac3wRYQvArgiBXsg83ycyYhcW4e8sA+9RX6Adxkl0qWosrEK4l7lbpM=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
            string encStr = string.Empty;
            // The pay type is lower-cased before matching, so a null payType throws here with no
            // handler.
            switch (payType.ToLower())
            {
                case "dalrevo":
                    // For "dalrevo" the DalreVo library's DllChecker does the encryption.
                    encStr = DalreVo.DllChecker.RsaEncryptStr(str, key);
                    break;
                case "obnenex":
                    // For "obnenex" the ObneNex library's DllChecker does the encryption with the
                    // same key.
                    encStr = ObneNex.DllChecker.RsaEncryptStr(str, key);
                    break;
            }
            // An unrecognised pay type returns an empty string rather than failing.
            return encStr;
        }
        #endregion
    }
}
