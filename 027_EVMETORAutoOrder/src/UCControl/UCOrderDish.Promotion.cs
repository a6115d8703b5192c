/*
 * Builds a WeChat-pay checkout for the dishes on the current order, with marketing discounts and
 * full-amount promotions applied first. EditPayModelsBeforeWXPay checks the dishes and the
 * mobile-pay settings, then builds new _checkout and _currentOrder objects from
 * _ListCurrentOrderDish and the table fields. It then calls YHInit, which runs
 * InitUseMarketingDisProject and then CaculatePromotion, before it calls _checkout.Calcuate with
 * "WP". Both discount steps write price, discount, reason and log fields straight onto the dish
 * objects. CaculatePromotion adds or edits a promotion payment detail on the checkout, or spreads
 * the reduction over the dishes as allowances. On success the amount still to pay is left in
 * _dCurAmt; on each failure a message box is shown and false is returned.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware;
using EVMETOR.AutoOrder.Forms;
using EVMETOR.Core.Utils;
using EVMETOR.Core;
using EVMETOR.Client.Common;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Services;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Services.BaseData;
using System.Linq;
using System.IO;
using EVMETOR.Hardware;
using EVMETOR.Win;

namespace EVMETOR.AutoOrder.UCControl
{
    public partial class UCOrderDish : UserControl
    {
        /// <summary>
        /// 模似选择微信，然后结帐
        /// </summary>
        /// <returns></returns>
        private bool EditPayModelsBeforeWXPay()
        {
            try
            {
                // An empty order cannot be paid, so the method stops before any setting is checked
                // or any checkout is built.
                var newOrderList = _ListCurrentOrderDish;
                if (newOrderList.Count < 1) return false;
                List<OrderDishModel> tempOrderList = new List<OrderDishModel>();
                foreach (var model in newOrderList)
                {
                    // Only the first line of each dish number and spec pair is checked, so
                    // CheckDishWarn runs once per distinct pair. For example, two lines of the
                    // same dish with the same spec give one check. The first warning that fails
                    // ends the method.
                    if (tempOrderList.Where(a => a.ChDishno.Equals(model.ChDishno) && a.VchSpec.Equals(model.VchSpec)).Count() == 0)
                    {
                        if (!CheckDishWarn(model, true))
                        {
                            return false;
                        }
                        tempOrderList.Add(model);
                    }
                }
                //门店后台系统设置处开启微信支付后才能使用
                _wxPayWay = _allPayMode.Where(p => p.Paymodeno.Equals("WP")).SingleOrDefault();
                // A value of "0" means WeChat pay is switched off in the store settings. The
                // lookup above has already run, but the result is not used on this path.
                if (_mobliePaySetting.IsUseWeiXinPay == "0")
                {
                    // The rejection happens before any checkout object is built, so earlier state
                    // is left as it was.
                    MessageBoxEX.Show("前台未开启使用微信支付！不能使用！");
                    return false;
                }
                // All five values (app id, merchant id, sub-merchant id, app key and server
                // address) must be present. Any one empty value blocks the payment.
                if (string.IsNullOrEmpty(_mobliePaySetting.Appid) || string.IsNullOrEmpty(_mobliePaySetting.WXPayMchId) || string.IsNullOrEmpty(_mobliePaySetting.wxpay_sub_mch_id) || string.IsNullOrEmpty(_mobliePaySetting.WXAppkey) || string.IsNullOrEmpty(_mobliePaySetting.WXServerip))
                {
                    MessageBoxEX.Show("微信支付相关参数未设置，请到门店系统—“系统设置”—“移动支付设置”页面中设置!");
                    return false;
                }
                //微信支付不能为空
                if (_wxPayWay == null || string.IsNullOrEmpty(_wxPayWay.ToString()))
                {
                    // This branch covers a store whose pay-mode list has no "WP" entry.
                    // SingleOrDefault returns null when nothing matches, and it throws when more
                    // than one entry matches; the catch below then returns false.
                    MessageBoxEX.Show("微信支付付款方式残缺！");
                    return false;
                }
                // 创建桌台账单
                _checkout = new CheckoutMasterModel()
                {
                    OperID = _oper.VchOperID,
                    DtOperdate = System.DateTime.Now,
                    Discount = decimal.Zero,
                    Present = decimal.Zero,
                    PayDiscount = decimal.Zero,
                    State = "Y",
                    Computer = AutoOrderConfig.Current.ComputerName,
                    PosNo = ClientConfig.Current.PosNo,
                    Gift = decimal.Zero,
                    Giftflag = "N",
                    Upflag = "N",
                    DtDate = ClientConfig.Current.CurrentSettime
                };
                // The order and the checkout are rebuilt on every call. Because of this,
                // CaculatePromotion always sees a null Promotion here and fetches it again.
                _currentOrder = new OrderMasterModel()
                {
                    OperDate = System.DateTime.Now,
                    OperID = _oper.VchOperID
                };
                var orderDishes = _ListCurrentOrderDish;
                // The table cost is each line's net quantity times its price, plus its price
                // add-on. For example, 3 ordered, 1 returned, price 10 and add-on 2 give
                // (3-1)*10+2 = 22.
                _currentOrder.Tables.Add(new OrderTableModel()
                {
                    TableNo = _tableNo,
                    Person = _person,
                    TableName = _tableName,
                    OperID = _oper.VchOperID,
                    DtOperdate = System.DateTime.Now,
                    Upflag = "N",
                    State = "1",
                    OrderDishes = orderDishes,
                    Cost = orderDishes.Sum(o => (o.NumNum - o.NumBack) * o.NumPrice + o.NumPriceAdd)
                });

                bool isKitchenPrint = false;
                string endUserName = string.Empty;
                bool isWMAdditionalSelected = false;
                // The three flags are fixed locals here. The order fields, and the branch YHInit
                // takes, therefore follow from these literal values.
                _currentOrder.IsKitchenPrint = isKitchenPrint;
                _currentOrder.TogoOperID = endUserName;
                _currentOrder.IsWMAdditionalSelected = isWMAdditionalSelected;



                // YHInit runs before Calcuate, so the dish discounts and any promotion payment
                // detail already exist when the checkout is calculated for "WP".
                YHInit(isWMAdditionalSelected, _checkout, _currentOrder);
                //获取当前支付方式【微信支付WP】
                _checkout.Calcuate(_currentOrder, _cashSetting, "WP");

                // Due is the cost minus the present, discount, wipe and allowance amounts. For
                // example, cost 100, discount 10, wipe 0.5 and the rest 0 give Due 89.5. The
                // invoice amount is set to the same value.
                _checkout.Due = _checkout.Cost - _checkout.Present - _checkout.Discount - _checkout.Wipe - _checkout.Allowance;
                _checkout.Invoice = _checkout.Due;

                //判断如果存在其他支付方式，就不允许使用第三方支付
                if (_checkout != null && _checkout.Details.Count > 1)
                {
                    // More than one payment detail after Calcuate means another tender sits beside
                    // WeChat pay. The discounts applied above are then cleared, so the order is
                    // not left discounted after the rejection.
                    MessageBoxEX.Show("已存在其它支付方式,不能使用微信支付!");
                    if (isWMAdditionalSelected)
                    {
                        ChangePrice("NumPriceOrg1");
                    }
                    ClearDiscount(_checkout, _currentOrder);
                    return false;
                }
                if (_checkout.Due <= decimal.Zero)
                {
                    // A fully discounted or negative order cannot be sent to WeChat pay. Discounts
                    // are cleared here as well before false is returned.
                    MessageBoxEX.Show("应付金额小于等于0，不能使用微信支付！");
                    if (isWMAdditionalSelected)
                    {
                        ChangePrice("NumPriceOrg1");
                    }
                    ClearDiscount(_checkout, _currentOrder);
                    return false;
                }

                // _dCurAmt is the due amount minus everything the existing payment details already
                // cover. For example, Due 89.5 and a 20 promotion detail leave 69.5 to charge.
                decimal dCurAmt = _checkout.Details.Sum(d => d.RealAmount);
                _dCurAmt = _checkout.Due - dCurAmt;

                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and false is returned. _checkout and _currentOrder may
                // still hold a partly built state after this.
                Logger.ErrorLog("EditPayModelsBeforeWXPay发生异常！", ex);
                return false;
            }
        }

        private void YHInit(bool isWMAdditionalSelected, CheckoutMasterModel checkoutMaster, OrderMasterModel curOrder)
        {
            // The special flag is copied into RenbenorSpecFlag before the marketing discount runs. The
            // promotion step runs either way.
            if (!isWMAdditionalSelected)
            {
                // The table list is enumerated through a ToList snapshot. The flag copy runs only
                // when the additional-selection flag is false.
                foreach (OrderTableModel orderTable in curOrder.Tables.ToList())
                {
                    foreach (OrderDishModel orderDish in orderTable.OrderDishes)
                    {
                        orderDish.RenbenorSpecFlag = orderDish.ChSpecialflag;
                    }
                }
                InitUseMarketingDisProject(checkoutMaster, curOrder);
            }
            // The promotion runs after the marketing discount. A full-amount-reduction project can
            // therefore overwrite the IntDiscount, price and log that the marketing step set on
            // the same dish.
            CaculatePromotion(checkoutMaster, curOrder);
        }

        /// <summary>
        /// 使用营销类折扣方案
        /// </summary>
        /// <param name="checkoutMaster">结账单</param>
        /// <param name="curOrder">点单</param>
        private void InitUseMarketingDisProject(CheckoutMasterModel checkoutMaster, OrderMasterModel curOrder)
        {
            DiscountProjectModel SelectedProjectDiscount;//获取最接近当前日期的启用的营销类折扣方案
            try
            {
                // Without an operator nothing is changed, because every dish update and log
                // records the operator ID.
                if (_oper == null)
                    return;
                var discounProjectSrv = ServiceProxy.Create<IDiscountProjectService>();
                // A null project, meaning no enabled marketing project, leaves the order
                // unchanged.
                SelectedProjectDiscount = discounProjectSrv.GetNearestMarketingDisProject();//获取最接近当前日期的启用的营销类折扣方案
                //如果没有获取到启用的折扣方案
                if (SelectedProjectDiscount == null)
                    return;
                foreach (OrderTableModel orderTable in curOrder.Tables)
                {
                    // Only the dishes returned by GetDiscountProOrderDishes are considered. The
                    // foreach is run on a ToList copy of them.
                    orderTable.OrderDishes.GetDiscountProOrderDishes().ToList().ForEach(d =>
                    {
                        // The project detail whose trimmed TypeNo equals the dish's trimmed type
                        // number is chosen. When several match, the one with the largest Discount
                        // wins, so details of 90 and 85 for one type give 90.
                        DiscountProjectDetailModel FitSelectedDiscountDetail = SelectedProjectDiscount.Details.OrderByDescending(detail => detail.Discount)
                            .Where(detail => detail.TypeNo.Trim().Equals(d.Dish.ChTypeno.Trim())).FirstOrDefault();
                        if (FitSelectedDiscountDetail != null)
                        {
                            // DiscountType is set to "B" as soon as a detail matches. This happens
                            // even when the per-dish branch below then skips the dish because it
                            // does not allow discounts.
                            checkoutMaster.DiscountType = "B";
                            // In per-dish mode only dishes whose ChDiscount is true are changed.
                            // In the else branch every matching dish is changed.
                            if (SelectedProjectDiscount.Dishflag.IsTrue()) //单品
                            {
                                if (d.Dish.ChDiscount.IsTrue()) //允许为折扣菜
                                {
                                    // Dishes that are not set-meal lines get their price reset to
                                    // NumPriceOrg1, so the discount is applied to that stored
                                    // original price and not to an already changed one.
                                    if (!d.ChSuitflag.IsTrue())
                                    {
                                        d.NumPrice = d.NumPriceOrg1.TryDec();
                                    }
                                    d.IntDiscount = FitSelectedDiscountDetail.Discount;
                                    d.ChSpecialflagM = "N";
                                    d.vch_reason = string.Empty;
                                    d.vch_impower = _oper.VchOperID;
                                    // In per-dish mode the discount value is appended to the
                                    // project name. The whole-order branch below stores the plain
                                    // name.
                                    d.ProjectName = SelectedProjectDiscount.ProjectName + FitSelectedDiscountDetail.Discount.ToString();

                                    if (d.Logs == null)
                                        d.Logs = new List<OrderDishLogModel>();
                                    // Earlier log entries are cleared, so each discounted dish
                                    // keeps exactly one log entry. That entry records this
                                    // project.
                                    d.Logs.Clear();

                                    d.Logs.Add(new OrderDishLogModel()
                                    {
                                        OrderDishId = d.UUID,
                                        Operdate = DateTime.Now,
                                        OperID = _oper.VchOperID,
                                        Upflag = "N",
                                        Memo = "折扣方案:" + SelectedProjectDiscount.ProjectName,
                                        Impower = _oper.VchOperID,
                                        Reason = string.Empty,
                                        Type = Convert.ToInt32(OrderDishLogType.整单折扣).ToString()
                                    });
                                }
                            }
                            else //整单折扣
                            {
                                if (!d.ChSuitflag.IsTrue())
                                {
                                    d.NumPrice = d.NumPriceOrg1.TryDec();
                                }
                                d.IntDiscount = FitSelectedDiscountDetail.Discount;
                                d.ChSpecialflagM = "N";
                                d.vch_reason = string.Empty;
                                d.vch_impower = _oper.VchOperID;
                                d.ProjectName = SelectedProjectDiscount.ProjectName;

                                if (d.Logs == null)
                                    d.Logs = new List<OrderDishLogModel>();
                                d.Logs.Clear();

                                d.Logs.Add(new OrderDishLogModel()
                                {
                                    OrderDishId = d.UUID,
                                    Operdate = DateTime.Now,
                                    OperID = _oper.VchOperID,
                                    Upflag = "N",
                                    Memo = "折扣方案:" + SelectedProjectDiscount.ProjectName,
                                    Impower = _oper.VchOperID,
                                    Reason = string.Empty,
                                    Type = Convert.ToInt32(OrderDishLogType.整单折扣).ToString()
                                });
                            }
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed. Dishes already changed before the failure keep
                // their new values.
                Logger.AutoOrderLog("全场折扣异常：" + ex.ToString());
            }

        }

        /// <summary>
        /// 计算满减促销，然后进行分摊
        /// </summary>
        /// <param name="checkoutMaster">结账单</param>
        /// <param name="order">点单</param>
        private void CaculatePromotion(CheckoutMasterModel checkoutMaster, OrderMasterModel order)
        {
            // A checkout with IsExitChcekout set is left untouched.
            if (checkoutMaster.IsExitChcekout)
                return; ;
            var syssrv = ServiceProxy.Create<ISysParameterService>();////系统参数服务
            var disprojsrv = ServiceProxy.Create<IDiscountProjectService>();//折扣方案服务
            var promosrv = ServiceProxy.Create<IPromotionService>();//促销服务
            // The system parameter chooses the promotion kind. An empty value falls back to "2",
            // and any value other than "1" or "2" leaves promominus at zero.
            string promotype = syssrv.GetSysParmsValue("full_promotion");
            if (string.IsNullOrEmpty(promotype))
                promotype = "2";//默认为满就送

            #region 获取指定的满额促销
            // The promotion is fetched for this branch, promotion kind and member only when the
            // checkout has none yet. A checkout that is reused keeps its first result.
            if (checkoutMaster.Promotion == null)
                checkoutMaster.Promotion = promosrv.GetCurrentPromotions(ClientConfig.Current.BranchNo, promotype, checkoutMaster.VipMember);
            #endregion
            if (checkoutMaster.Promotion != null)
            {
                // totalamt is the qualifying amount computed by the order. Every tier threshold
                // below is compared against it.
                decimal totalamt = order.CalcuatePromotionSum(checkoutMaster); //满足促销条件的菜品总金额
                decimal promominus = 0M;//满减促销价
                if (promotype.Equals("1")) //满额减
                {
                    if (checkoutMaster.Promotion.Details != null && checkoutMaster.Promotion.Details.Count > 0)
                    {
                        PromotionProModel fitdetail = null;
                        // Tiers are tried in descending Id order, and the first one whose Amount
                        // is at most totalamt is taken. For example, with Id 1 at 50 and Id 2 at
                        // 100, a total of 80 skips Id 2 and takes Id 1.
                        var detailsorted = checkoutMaster.Promotion.Details.OrderByDescending(a => a.Id);
                        for (int i = 0; i < detailsorted.Count(); i++)
                        {
                            var detail = detailsorted.ElementAt(i);
                            if (detail.Amount <= totalamt)
                            {
                                fitdetail = detail;
                                break;
                            }
                        }

                        // In this kind the tier names a discount project instead of a cash
                        // reduction. promominus therefore stays zero, and the zero branch further
                        // down still runs.
                        if (fitdetail != null && !string.IsNullOrEmpty(fitdetail.Projectno))
                        {
                            var proj = disprojsrv.GetDiscountProjectByNo(fitdetail.Projectno);
                            // A missing project returns at once. The zero-reduction cleanup of an
                            // earlier promotion payment detail is then skipped as well.
                            if (proj == null)
                                return;

                            bool isfavnow = checkoutMaster.Promotion.Fav == "Y";

                            // The excluded type numbers are trimmed so that they compare equal to
                            // the trimmed dish type numbers below.
                            List<string> typenolist = new List<string>();//除外类别
                            if (checkoutMaster.Promotion.ExcludeTypes != null && checkoutMaster.Promotion.ExcludeTypes.Count > 0)
                            {
                                foreach (var extypeno in checkoutMaster.Promotion.ExcludeTypes)
                                {
                                    typenolist.Add(extypeno.Typeno.Trim());
                                }
                            }

                            foreach (OrderTableModel orderTable in order.Tables)
                            {
                                orderTable.OrderDishes.GetDiscountProOrderDishes().ToList().ForEach(d =>
                                {
                                    if (!d.IfMemberPrice && !d.IfSuit && !d.IfPresent)//会员特价菜、套菜、赠送菜 不计算参与互斥折扣
                                    {
                                        // The return leaves only the lambda, so just this dish is
                                        // skipped and the loop goes on to the next one.
                                        if (typenolist.Count > 0 && typenolist.Contains(d.Dish.ChTypeno.Trim()))
                                            return;
                                        // Within the project, the detail with the largest Discount
                                        // for the dish type is chosen, the same rule as in
                                        // InitUseMarketingDisProject.
                                        DiscountProjectDetailModel FitSelectedDiscountDetail = proj.Details.OrderByDescending(detail => detail.Discount)
                                        .Where(detail => detail.TypeNo.Trim().Equals(d.Dish.ChTypeno.Trim())).FirstOrDefault();
                                        if (FitSelectedDiscountDetail != null)
                                        {
                                            checkoutMaster.DiscountType = "B";
                                            if (proj.Dishflag.IsTrue()) //单品
                                            {
                                                if (d.Dish.ChDiscount.IsTrue()) //允许为折扣菜
                                                {
                                                    if (!d.ChSuitflag.IsTrue())
                                                    {
                                                        d.NumPrice = d.NumPriceOrg1.TryDec();
                                                    }
                                                    d.IntDiscount = FitSelectedDiscountDetail.Discount;
                                                    d.ChSpecialflagM = "N";
                                                    d.vch_reason = string.Empty;
                                                    d.vch_impower = _oper.VchOperID;
                                                    d.ProjectName = proj.ProjectName + FitSelectedDiscountDetail.Discount.ToString();

                                                    if (d.Logs == null)
                                                        d.Logs = new List<OrderDishLogModel>();
                                                    d.Logs.Clear();

                                                    d.Logs.Add(new OrderDishLogModel()
                                                    {
                                                        OrderDishId = d.UUID,
                                                        Operdate = DateTime.Now,
                                                        OperID = _oper.VchOperID,
                                                        Upflag = "N",
                                                        Memo = "折扣方案:" + proj.ProjectName,
                                                        Impower = _oper.VchOperID,
                                                        Reason = string.Empty,
                                                        Type = Convert.ToInt32(OrderDishLogType.整单折扣).ToString()
                                                    });
                                                }
                                            }
                                            else //整单折扣
                                            {
                                                if (!d.ChSuitflag.IsTrue())
                                                {
                                                    d.NumPrice = d.NumPriceOrg1.TryDec();
                                                }
                                                d.IntDiscount = FitSelectedDiscountDetail.Discount;
                                                d.ChSpecialflagM = "N";
                                                // In whole-order mode the project name is also
                                                // written into vch_reason. The marketing step clears
                                                // that field instead.
                                                d.vch_reason = proj.ProjectName;
                                                d.vch_impower = _oper.VchOperID;
                                                d.ProjectName = proj.ProjectName;

                                                if (d.Logs == null)
                                                    d.Logs = new List<OrderDishLogModel>();
                                                // Clearing the log drops any entry the marketing
                                                // step wrote for this dish. The new entry names the
                                                // promotion's project.
                                                d.Logs.Clear();

                                                d.Logs.Add(new OrderDishLogModel()
                                                {
                                                    OrderDishId = d.UUID,
                                                    Operdate = DateTime.Now,
                                                    OperID = _oper.VchOperID,
                                                    Upflag = "N",
                                                    Memo = "折扣方案:" + proj.ProjectName,
                                                    Impower = _oper.VchOperID,
                                                    Reason = string.Empty,
                                                    Type = Convert.ToInt32(OrderDishLogType.整单折扣).ToString()
                                                });
                                            }
                                        }
                                    }
                                });
                            }

                        }
                    }
                }
                else if (promotype.Equals("2")) //满就送
                {
                    // With More set to "Y", only the first detail is used, and its Minus is
                    // granted once for each whole multiple of Amount. For example, Amount 100,
                    // Minus 10 and total 250 give beishu 2 and promominus 20. The Amount must not
                    // be zero, because decimal division by zero throws.
                    if (checkoutMaster.Promotion.More == "Y") //按倍计算
                    {
                        var detail = checkoutMaster.Promotion.Details.FirstOrDefault();
                        if (detail != null)
                        {
                            decimal beishu = Math.Floor(totalamt / detail.Amount);
                            if (beishu > 0)
                            {
                                promominus = detail.Minus * beishu;//实际满减金额
                            }
                        }
                    }
                    else
                    {
                        // Otherwise the first tier reached in descending Id order gives a single
                        // Minus. For example, tiers Id 1 (100, 10) and Id 2 (200, 30) with a total
                        // of 250 give 30.
                        var detailsorted = checkoutMaster.Promotion.Details.OrderByDescending(a => a.Id);
                        for (int i = 0; i < detailsorted.Count(); i++)
                        {
                            var detail = detailsorted.ElementAt(i);
                            if (detail.Amount <= totalamt)
                            {
                                promominus = detail.Minus;
                                break;
                            }
                        }
                    }
                }
                if (promominus == decimal.Zero)
                {
                    // When there is no reduction, a "YY" detail marked with FlagIsManE is removed,
                    // so a reduction granted earlier is withdrawn. Only the first such detail is
                    // removed.
                    var payd = checkoutMaster.Details.ToList().Find(x => x.PayModeNo.Equals("YY") && x.FlagIsManE == true);
                    if (payd != null)
                    {
                        //本人工录入满减
                        checkoutMaster.Details.Remove(payd);
                        return;
                    }
                }
                else
                {
                    // The IsTicketSplitMoney key in section para of Data\HidePara.ini under the
                    // startup path chooses the mode. "1" spreads the reduction across the dishes
                    // as allowances, and anything else, or a missing key (default "0"), adds a
                    // payment detail instead.
                    if (IniFileHelper.GetLocalSysParam("para", "IsTicketSplitMoney", "0", Application.StartupPath + "\\Data\\HidePara.ini").ToString() == "1")
                    {
                        //结账分摊实收计算;
                        checkoutMaster.Calcuate(order, _cashSetting, "");
                        decimal fettotal = 0;
                        // Only the first table's dishes receive shares. The loop walks them in
                        // list order.
                        for (int k = 0; k < order.Tables[0].OrderDishes.Count; k++)
                        {
                            var item = order.Tables[0].OrderDishes[k];
                            if (k == order.Tables[0].OrderDishes.Count - 1)
                            {
                                item.ChAllowanceflag = "Y";
                                item.ChAllowanceno = "满减分摊";
                                // The last dish takes the remainder, so the shares add up to
                                // promominus exactly despite the rounding. For example, promominus
                                // 10, Due 30 and three dishes of 10 give 3.33, 3.33 and then 10 -
                                // 6.66 = 3.34.
                                item.NumAllowance = promominus - fettotal;
                            }
                            else
                            {
                                // Each other dish's share is its TotalAmount times promominus
                                // divided by Due. It is rounded to two places, with halves rounded
                                // away from zero.
                                decimal fet = Math.Round(item.TotalAmount * (promominus / checkoutMaster.Due), 2, MidpointRounding.AwayFromZero);
                                item.ChAllowanceflag = "Y";
                                item.ChAllowanceno = "满减分摊";
                                item.NumAllowance = fet;
                                fettotal = fettotal + fet;
                            }
                        }
                        // The checkout is calculated again so that its totals include the
                        // allowances just written. The return then skips the payment-detail path.
                        checkoutMaster.Calcuate(order, _cashSetting, "");
                        return;
                    }
                    bool isok = true;
                    // An existing "YY" detail is reused rather than a second one being added.
                    var payd2 = checkoutMaster.Details.ToList().Find(x => x.PayModeNo.Equals("YY"));
                    if (payd2 == null)
                    {
                        payd2 = new CheckoutDetailModel();
                    }
                    else
                    {
                        // An existing detail that is larger than the new reduction and not marked
                        // FlagIsManE is left as it is. For example, an unmarked 15 stays when the
                        // new reduction is 10.
                        if (payd2.RealAmount > promominus && payd2.FlagIsManE == false)
                            isok = false;
                    }

                    if (isok)
                    {
                        payd2.DtOperdate = DateTime.Now;
                        payd2.Face = promominus;
                        // FlowID is one more than the current number of details. A reused detail
                        // therefore gets a new FlowID too.
                        payd2.FlowID = checkoutMaster.Details.Count + (long)1;
                        payd2.OperID = _oper.VchOperID;
                        var paymodesrv = ServiceProxy.Create<IPayModeService>();
                        // The pay mode comes from GetMDPayModel, and the detail's PayModeNo is
                        // taken from that pay mode rather than being set directly.
                        payd2.PayMode = paymodesrv.GetMDPayModel();
                        payd2.Payamount = promominus;
                        payd2.RealAmount = promominus;
                        payd2.PayModeNo = payd2.PayMode.Paymodeno;
                        payd2.Memo = string.Format("满额促销:{0}", checkoutMaster.Promotion.Salename);
                        payd2.Rate = 1M;
                        payd2.Upflag = "N";
                        payd2.AmountDiff = 0;
                        payd2.Change = 0;
                        payd2.ChangeRmb = 0;
                        // FlagIsManE marks this detail as written by this method. A later pass
                        // with no reduction then removes it, and a later pass with a reduction may
                        // overwrite it.
                        payd2.FlagIsManE = true;
                        // The Contains check keeps a reused detail from being added twice to the
                        // checkout's detail list.
                        if (!checkoutMaster.Details.Contains(payd2))
                            checkoutMaster.Details.Add(payd2);
                    }

                }

            }
        }

    }
}
