/*
 * Expands set-meal orders into component lines, adds free gift lines from timed give-present
 * rules, and opens a promotion picker for an ordered dish. All three methods work on the control's
 * shared list _ListCurrentOrderDish and advance the shared counter OrderDishIndex, which numbers
 * each new line. GivePresent weighs how much of a trigger dish is eligible against gifts already
 * given. It then removes excess gifts or appends new ones, and may let the user swap the gift in a
 * dialog first. CheckDishPromotion loads promotion details for a plain dish line and shows them
 * modally.
 */
using EVMETOR.Client.Common;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using static EVMETOR.Win.Images;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows.Forms;


using FaceRecognition;

namespace EVMETOR.AutoOrder.UCControl
{
    public partial class UCOrderDish : UserControl
    {

        #region 每次点单绑定的数据源
        #endregion

        /// <summary>
        /// Appends one child order line per entry in suitDish.SuitDetails, each linked back to the
        /// parent through SuitMainId and ChSuitno. isPromotion forces parent-quantity scaling of
        /// every child.
        /// </summary>
        internal void AddSuitDishDetails(OrderDishModel suitDish, bool isPromotion = false)
        {
            // The parent is marked "P" and each child "Y"; GivePresent treats both flags as
            // set-meal lines and adds no gifts for them.
            suitDish.ChSuitflag = "P";
            if (suitDish.SuitDetails.Count > 0)
                foreach (var item in suitDish.SuitDetails)
                {
                    // The index advances before the dish lookup, so a detail whose dish is absent
                    // from AllDishes still consumes a number.
                    OrderDishIndex += 1;
                    DishSpecModel dishSpec = null;
                    if (!string.IsNullOrEmpty(item.Spec))
                    {
                        var specs = _dishSpecService.GetDishSpecs(item.Dishno.Trim(), true);
                        if (specs != null && specs.Count > 0)
                        {
                            // SingleOrDefault throws if two specs share the same trimmed name; a
                            // null spec name compares as empty.
                            dishSpec = specs.Where(x => (string.IsNullOrEmpty(x.VchSpec) ? "" : x.VchSpec.Trim()).Equals((item.Spec.Trim()))).SingleOrDefault();
                        }
                    }
                    var dish = AllDishes.Where(d => d.ChDishno.Trim().Equals(item.Dishno.Trim())).SingleOrDefault();
                    if (dish == null)
                    {
                        Logger.AutoOrderLog($"警告:点项中发现异常=套菜:{item.Dishno}停用");
                        continue;
                    }

                    var detail = new OrderDishModel
                    {
                        ChDishno = dish.ChDishno.Trim(),
                        Dish = dish,
                        IntId = OrderDishIndex,
                        DtOperdate = DateTime.Now
                    };
                    // Example: parent quantity 2 and item Num 3 give 6 when promoting or when the
                    // parent is an electronic-scale dish, otherwise 3.
                    detail.NumNum = isPromotion ? suitDish.NumNum * item.Num : (suitDish.Dish.ChElectscale.IsTrue() ? suitDish.NumNum * item.Num : item.Num);
                    detail.VchComputer = AutoOrderConfig.Current.ComputerName;
                    detail.PosNo = ClientConfig.Current.PosNo;
                    detail.ChOrderstate = "1";
                    detail.ChAlreadypay = "N";
                    detail.ChDishflag = "N";
                    detail.ChSaveflag = "0";
                    detail.VchOperID = suitDish.VchOperID;
                    detail.ChSuitflag = "Y";
                    detail.VchSpec = item.Spec == null ? "" : item.Spec;
                    detail.ChSuitno = suitDish.ChDishno.Trim();
                    detail.IntSuititem = item.Suititem;
                    detail.NumPriceAddSuit = item.PriceAdd == null ? decimal.Zero : item.PriceAdd.Value;
                    // A per-unit surcharge; Num 0 is treated as 1 to avoid dividing by zero.
                    // PriceAdd 6 with Num 3 gives 2.
                    detail.NumPerPriceAddSuit = item.PriceAdd == null ? decimal.Zero : item.PriceAdd.Value / (item.Num == 0 ? 1 : item.Num);
                    detail.NumChangamt = item.PriceAdd == null ? decimal.Zero : item.PriceAdd.Value;
                    detail.SuitMainId = suitDish.IntId;
                    // The spec's NumPrice1 wins when a spec matched and has a price; otherwise the
                    // dish's base price is used. The next two lines repeat this choice.
                    detail.NumPriceOrg = dishSpec != null && dishSpec.NumPrice1.HasValue ? Convert.ToDecimal(dishSpec.NumPrice1) : dish.NumPrice1;
                    detail.NumPriceOrg1 = dishSpec != null && dishSpec.NumPrice1.HasValue ? Convert.ToDecimal(dishSpec.NumPrice1) : dish.NumPrice1;
                    detail.NumOrgChangePrice = dishSpec != null && dishSpec.NumPrice1.HasValue ? Convert.ToDecimal(dishSpec.NumPrice1) : dish.NumPrice1;
                    _ListCurrentOrderDish.Add(detail);
                }
        }

        /// <summary>
        /// Reconciles gift lines for one trigger line. With isDeleteItem true it only removes
        /// excess gifts and never adds any.
        /// </summary>
        private void GivePresent(OrderDishModel orderDish, bool isDeleteItem = false)
        {
            //为空
            if (orderDish == null)
            {
                return;
            }

            //为时价
            if (orderDish.Dish.ChCurflag.IsTrue())
            {
                return;
            }

            //为称重
            if (orderDish.Dish.ChElectscale.IsTrue())
            {
                return;
            }

            //为套菜
            if ("P".Equals(orderDish.ChSuitflag) || orderDish.ChSuitflag.IsTrue())
            {
                return;
            }

            // Only rules for the same dish number and trimmed spec whose time window contains the
            // current time apply; rule.DishNo itself is compared untrimmed.
            var rules = _dishGivePresentRules.Where(r => r.DishNo.Equals(orderDish.ChDishno.Trim()) && r.Spec.Equals(orderDish.VchSpec.Trim()) && DateTime.Now.IsBetweenTime(r.BeginTime, r.EndTime)).ToList();
            if (rules == null || rules.Count == 0)
            {
                return;
            }
            // Only the first rule flagged "Y" picks the gift dish, price and Base, but every
            // matched rule still counts given gifts below.
            DishPresentModel rule = rules.Where(r => r.PresentFlag == "Y").FirstOrDefault();
            if (rule == null) return;
            // The gift dish must exist in AllDishes and, if the rule names a spec, own a spec with
            // that trimmed name; otherwise nothing is given.
            DishModel dish = AllDishes.Where(d => d.ChDishno.Trim().Equals(rule.PresentNo.Trim())
                                               && (string.IsNullOrEmpty(rule.PreSpec)
                                              ||
                                             d.DishSpecs.Any(s => s.VchSpec.Trim().Equals(rule.PreSpec.Trim())))).SingleOrDefault();

            if (dish == null)
            {
                return;
            }
            // For multi-spec dishes, the rule's spec name and prices are copied onto the gift dish
            // object used for the new lines.
            if (dish.DishSpecs != null && dish.DishSpecs.Count > 1 && rule.PreSpec != null)
            {
                var specMdoel = dish.DishSpecs.Where(P => P.VchSpec.Trim().Equals(rule.PreSpec.Trim())).FirstOrDefault();
                if (specMdoel != null && !string.IsNullOrEmpty(specMdoel.VchSpec))
                {
                    dish.VchSpec = specMdoel.VchSpec;
                    dish.NumPrice1 =  specMdoel.NumPrice1.TryDec();
                    dish.NumMPrice1 =  specMdoel.NumMPrice1.TryDec();
                    dish.NumOutprice =  specMdoel.NumOutprice.TryDec();
                }
            }
            // Eligible quantity is the net count (NumNum minus NumBack) of matching trigger lines.
            // Those lines must be at full price (IntDiscount 100), special flag "N", and not
            // favourable, allowance, set-meal or hand-given. Lines whose ChConsult is a substring
            // of "12", including empty, are excluded, as are lines whose computer name contains
            // the marker text.
            decimal baseNum = _ListCurrentOrderDish.Where(d => d.IntDiscount == 100
                                               && "12".IndexOf(d.ChConsult) < 0
                                              && !d.ChFaviurable.IsTrue()
                                              && "N".Equals((d.ChSpecialflag), StringComparison.CurrentCultureIgnoreCase)
                                              && !d.ChAllowanceflag.IsTrue() && !d.ChSuitflag.IsTrue() && !d.ChHand.IsTrue() && d.ChDishno.Trim().Equals(rule.DishNo) && d.VchSpec.Trim().Equals(rule.Spec.Trim())
                                              && !(string.IsNullOrWhiteSpace(d.VchComputer) ? "" : d.VchComputer.Trim()).Contains("小程序扫码单")).Sum(d => (d.NumNum - d.NumBack));

            //减去退菜
            var myNum = _ListCurrentOrderDish.Where(d => d.ChDishno.Trim().Equals(orderDish.ChDishno.Trim()) && d.VchSpec.Trim().Equals(orderDish.VchSpec.Trim())
                                            && "H".Equals((d.ChSpecialflag), StringComparison.CurrentCultureIgnoreCase)).Sum(d => (d.NumNum - d.NumBack));

            //1.消减赠菜总量
            baseNum = baseNum - myNum;

            // Existing gifts are hand-given lines tied to this trigger's dish number and spec with
            // positive net quantity; the query is deferred and re-evaluated on each use.
            var givedList = _ListCurrentOrderDish.Where(d => (d.ChHand.IsTrue()) && (d.ChOrdishno == null ? "".Equals(orderDish.ChDishno.Trim()) : d.ChOrdishno.Trim().Equals(orderDish.ChDishno.Trim())) && ((d.VchOrdishSpec != null) && d.VchOrdishSpec.Trim().Equals(orderDish.VchSpec.Trim())) && ((d.NumNum - d.NumBack) > decimal.Zero));
            decimal givedNum = 0;
            foreach (OrderDishModel i in givedList)
            {
                // Each gift counts as the Base of the rule matching its dish and spec, falling
                // back to the main rule's Base. Two gifts at Base 3 give 6.
                givedNum = givedNum + (rules.Where(a => ((a.PresentNo.Equals(i.ChDishno)) && ((a.PreSpec ?? "").Equals(i.VchSpec)))).FirstOrDefault()?.Base ?? rule.Base);
            }

            // Over-giving removes the oldest gifts. givedNum 6, baseNum 4, Base 3 gives ceil(2/3)
            // = 1 line removed, lowest IntId first.
            if (givedNum > baseNum)
            {
                int count = Convert.ToInt32(Math.Ceiling((givedNum - baseNum) / rule.Base));
                foreach (var item in givedList.OrderBy(d => d.IntId).Take(count))
                {
                    _ListCurrentOrderDish.Remove(item);
                }
                return;
            }
            if (isDeleteItem) return;
            //2.赠菜数量=可赠总量-已赠量
            decimal myGiveNum = baseNum - givedNum;

            // Example: baseNum 7, givedNum 0, Base 3 gives 7/3 = 2.33, floored to 2 gift lines.
            // When myGiveNum is below Base, no gift is added.
            var perPresentNum = myGiveNum / rule.Base;
            perPresentNum = Convert.ToInt32(Math.Floor(perPresentNum));

            decimal givenNumber = (myGiveNum < rule.Base ? decimal.Zero : perPresentNum);

            // A template holding the rule's default gift and quantity; it is also offered as one
            // choice in the swap dialog.
            var currentPresent = new DishPresentDetailModel
            {
                ch_dishno = rule.PresentNo.Trim(),
                int_flowID = rule.FlowID,
                num_price1 = dish.NumPrice1,
                num_qty = rule.Num,//赠菜数量
                vch_dishname = dish.VchDishname,
                vch_spec = rule.PreSpec,
                guid_flowid="defaut"
            };
            //查询是否选择换菜
            if (givenNumber > decimal.Zero)
            {
                // Alternatives for this rule's flow; the default gift is appended so the user can
                // keep it.
                var lstDishPresent = _dishPresentService.GetDishPresentDetail(rule.FlowID);

                if (lstDishPresent != null && lstDishPresent.Count > 0)
                {
                    lstDishPresent.Add(currentPresent);
                    var ucDishPresentDetail = new Forms.FrmDishPresentDetail(lstDishPresent);
                    // ClientConfig.Current._f is shown over this control's form and becomes the
                    // owner of the modal dialog.
                    ClientConfig.Current._f.Show(this.FindForm());
                    ucDishPresentDetail._pForm = ClientConfig.Current._f;
                    ucDishPresentDetail.ShowDialog(ClientConfig.Current._f);
                    this.Focus();
                    // On Yes the gift dish, spec and quantity are replaced by the chosen entry. If
                    // the chosen dish is not found, the method returns without adding any gift.
                    if (ucDishPresentDetail.DialogResult == DialogResult.Yes)
                    {
                        dish = AllDishes.Where(d => d.ChDishno.Trim().Equals(ucDishPresentDetail._CurrentPresent.ch_dishno.Trim())
                                                 && (string.IsNullOrEmpty(ucDishPresentDetail._CurrentPresent.vch_spec) ||
                                                d.DishSpecs.Any(s => s.VchSpec.Trim().Equals(ucDishPresentDetail._CurrentPresent.vch_spec.Trim())))).SingleOrDefault();
                        if (dish == null) return;
                        currentPresent.num_qty = ucDishPresentDetail._CurrentPresent.num_qty;
                        currentPresent.vch_spec = ucDishPresentDetail._CurrentPresent.vch_spec;
                        currentPresent.ch_dishno = ucDishPresentDetail._CurrentPresent.ch_dishno;
                        if (dish.DishSpecs != null && dish.DishSpecs.Count > 1)
                        {
                            var specMdoel = dish.DishSpecs.Where(P => P.VchSpec.Trim().Equals(currentPresent.vch_spec.Trim())).FirstOrDefault();
                            if (specMdoel != null && !string.IsNullOrEmpty(specMdoel.VchSpec))
                            {
                                dish.VchSpec = specMdoel.VchSpec;
                                dish.NumPrice1 = specMdoel.NumPrice1.TryDec();
                                dish.NumMPrice1 = specMdoel.NumMPrice1.TryDec();
                                dish.NumOutprice = specMdoel.NumOutprice.TryDec();
                            }
                        }
                    }
                }
            }
            // Each iteration adds one separate gift line of num_qty units, so the loop count is
            // the number of qualifying multiples.
            for (int i = 0; i < Convert.ToInt64(givenNumber); i++)
            {
                OrderDishIndex += 1;
                // ParentFlowid links the gift to the trigger's IntId, and VchMemo stores the
                // rule's Base as text.
                var present = new OrderDishModel
                {
                    IntId = OrderDishIndex,
                    ChDishno = dish.ChDishno.Trim(),
                    VchSpec = (currentPresent.vch_spec ?? ""),
                    Dish = dish,
                    NumNum = currentPresent.num_qty,
                    NumPrice = dish.NumPrice1,
                    ChPresentflag = "Y",
                    ChHand = "Y",
                    ChOrdishno = orderDish.ChDishno,
                    VchOrdishSpec = (orderDish.VchSpec ?? ""),
                    PosNo = ClientConfig.Current.PosNo,
                    VchComputer = AutoOrderConfig.Current.ComputerName,
                    VchOperID = orderDish.VchOperID,
                    DtOperdate = DateTime.Now,
                    NumPriceOrg = dish.NumPrice1,
                    NumPriceOrg1 = dish.NumPrice1,
                    ParentFlowid = orderDish.IntId,
                    VchMemo = rule.Base.ToString(),
                    IntOldid = OrderDishIndex
                };

                // A rejected warning check rolls back the index and stops, keeping any gift lines
                // already added in this loop.
                if (!CheckDishWarn(present, false))
                {
                    OrderDishIndex -= 1;
                    return;
                }

                _ListCurrentOrderDish.Add(present);
            }


        }
        /// <summary>
        /// Offers promotions for one plain ordered line by showing FrmDishPromotion modally with
        /// the details found for its dish and spec.
        /// </summary>
        internal void CheckDishPromotion(OrderDishModel dishModel)
        {
            if (dishModel == null)
            {
                return;
            }
            // A null or empty special flag counts as "N"; any other flag skips promotions.
            if (!"N".Equals(dishModel.ChSpecialflag.IsNullOrEmpty() ? "N" : dishModel.ChSpecialflag))
            { return; }

            //如果是退菜或是赠菜或是转菜，不触发促销
            if (dishModel.ParentFlowid != null && dishModel.ParentFlowid > 0)
            {
                return;
            }

            // Reached only by lines without a positive ParentFlowid. Gift lines from GivePresent
            // carry one, so they never trigger promotions.
            var details = _proService.GetDishPromotionDetail((dishModel.ChDishno.Trim()), (dishModel.VchSpec == null ? "" : dishModel.VchSpec));
            if (details.Count == 0)
            {
                return;
            }
            // The form receives this control along with the dish, which gives it a way back to the
            // order; its Name is set to "ucDishPromotion".
            var ucDishPromotion = new Forms.FrmDishPromotion(dishModel, this)
            {
                _lstProDetail = details,
                Name = "ucDishPromotion"
            };
            ClientConfig.Current._f.Show(this.FindForm());
            ucDishPromotion._pForm = ClientConfig.Current._f;
            // ShowDialog blocks until the promotion form closes, after which focus returns to this
            // control.
            ucDishPromotion.ShowDialog(ClientConfig.Current._f);
            this.Focus();
        }
    }
}
