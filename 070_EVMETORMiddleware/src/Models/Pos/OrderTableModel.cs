/*
 * Holds one table's bill, meaning its header fields plus the dish lines in OrderDishes, and works
 * out amounts from those lines. Most calculation methods pass OrderDishes to list extension
 * methods of the same name. The allowance and point totals instead filter for lines whose
 * remaining quantity (NumNum minus NumBack) is above zero. CalcuatePromotion and
 * GetNoDiscountDishList each rebuild the dish list through a serialize/deserialize round trip,
 * then drop or shrink lines by the same eligibility test. When a gifted quantity is larger than a
 * main dish line, both call CalcPresentDish to spread it over other lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware.Models.BaseData;

namespace EVMETOR.Middleware.Models.Pos
{
	[Serializable]
    public class OrderTableModel
	{
        /// <summary>
        /// 账单号
        /// </summary>
        public virtual string Billno { get; set; }

        /// <summary>
        /// 餐桌号
        /// </summary>
        public virtual string TableNo { get; set; }

        /// <summary>
        /// 餐桌名称
        /// </summary>
        public virtual string TableName { get; set; }

        /// <summary>
        /// 台位类型(服务费)与服务费菜品
        /// </summary>
        public TableTypeModel TableType { get; set; }
        public DishModel ServiceDishModel { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public virtual string State { get; set; }

        /// <summary>
        /// 人数
        /// </summary>
        public virtual int Person { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 账单备注
        /// </summary>
        public virtual string BillnoMemo { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperID { get; set; }

        /// <summary>
        /// 服务员
        /// </summary>
        public virtual string Waiter { get; set; }

        public virtual string MarkId { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime DtOperdate { get; set; }

        /// <summary>
        /// 是否取消
        /// </summary>
        public virtual string Cancel { get; set; }

        /// <summary>
        /// 取消时间
        /// </summary>
        public virtual DateTime? DtCancel { get; set; }

        /// <summary>
        /// 打印标志
        /// </summary>
        public virtual int Print { get; set; }

        /// <summary>
        /// 最低消费额度
        /// </summary>
        public virtual decimal Cost { get; set; }

        /// <summary>
        /// 付款信息
        /// </summary>
        public virtual string PayNo { get; set; }

        /// <summary>
        /// 定金
        /// </summary>
        public virtual decimal Deposit { get; set; }

        /// <summary>
        /// 续房标志
        /// </summary>
        public virtual string Continue { get; set; }

        /// <summary>
        /// 责任人编码
        /// </summary>
        public virtual string Workno { get; set; }

        /// <summary>
        /// 上传标识
        /// </summary>
        public virtual string Upflag { get; set; }

        public virtual string WayNo { get; set; }

        public virtual string WayName { get; set; }

        /// <summary>
        /// Trims both parts and skips blank ones. For example, TableNo " A01 " with WayNo "2" gives
        /// "A01(2)", a blank WayNo gives "A01", and both blank give an empty string.
        /// </summary>
        public virtual string TablenoAndWayno
        {
            get
            {
                var result = "";

                if (!string.IsNullOrWhiteSpace(TableNo))
                {
                    result += TableNo.Trim();
                }

                if (!string.IsNullOrWhiteSpace(WayNo))
                {
                    result += "(" + WayNo.Trim() + ")";
                }

                return result;
            }
        }

        public virtual string ChOrigin { get; set; }

        /// <summary>
        /// 宴会类型编号
        /// </summary>
        public virtual string BanquetTypeNo { get; set; }

        #region 临时成员
        /// <summary>
        /// 账单明细
        /// </summary>
        public IList<OrderDishModel> OrderDishes { get; set; }

        internal decimal CalcuateDiscountAmount()
        {
            // Each of these wrappers only forwards OrderDishes to the extension method of the same
            // name, so OrderDishes must not be null when they are called.
            var discount = OrderDishes.CalcuateDiscountAmount();
            return discount;
        }

        internal decimal CalcuateDiscountAmountDzq()
        {
            var discount = OrderDishes.CalcuateDiscountAmountDzq();
            return discount;
        }

        internal decimal CalcuateDiscountAmountMP()
        {
            var discount = OrderDishes.CalcuateDiscountAmountMP();
            return discount;
        }

        /// <summary>
        /// Counts only allowance-flagged lines that still have quantity standing. A line with
        /// NumNum 3 and NumBack 1 counts, but NumNum 3 and NumBack 3 leaves 0, so that line is
        /// skipped.
        /// </summary>
        internal decimal CalcuateAllowAnceAmount()
        {
            var Allowance = OrderDishes.Where(x => x.ChAllowanceflag.IsTrue() && x.NumNum - x.NumBack > 0).Sum(o => o.NumAllowance);
            return Allowance;
        }

        internal decimal CalcuateAllowAnceAmountDzq()
        {
            // Uses the same filter as CalcuateAllowAnceAmount, but each kept line supplies its own
            // Dzq amount instead of NumAllowance.
            var Allowance = OrderDishes.Where(x => x.ChAllowanceflag.IsTrue() && x.NumNum - x.NumBack > 0).Sum(o => o.CalcuateAllowAnceAmountDzq());
            return Allowance;
        }

        internal decimal CalcuateAllowAnceAmountMP()
        {
            // Uses the same filter again, with each kept line supplying its MP amount.
            var Allowance = OrderDishes.Where(x => x.ChAllowanceflag.IsTrue() && x.NumNum - x.NumBack > 0).Sum(o => o.CalcuateAllowAnceAmountMP());
            return Allowance;
        }

        internal decimal CalcuatePointAmount()
        {
            // Stricter than CalcuateAllowAnceAmount: a line must carry both ChAllowanceflag and
            // ChDishflag, as well as a positive remaining quantity.
            var Allowance = OrderDishes.Where(x => x.ChAllowanceflag.IsTrue() && x.ChDishflag.IsTrue() && (x.NumNum - x.NumBack) > 0).Sum(o => o.NumAllowance);
            return Allowance;
        }

        internal decimal CalcuatePresentAmount()
        {
            var present = OrderDishes.CalcuatePresentAmount();
            return present;
        }

        internal decimal CalcuatePresentAmountDzq()
        {
            var present = OrderDishes.CalcuatePresentAmountDzq();
            return present;
        }

        internal decimal CalcuatePresentAmountMP()
        {
            var present = OrderDishes.CalcuatePresentAmountMP();
            return present;
        }

        /// <summary>
        /// Unlike the Dzq and MP variants, this writes the total into Cost before returning it, so
        /// calling it replaces whatever Cost held before.
        /// </summary>
        public decimal CalcuateCostAmount()
        {
            Cost = OrderDishes.CalcuateCostAmount();
            return Cost;
        }

        public decimal CalcuateCostAmountDzq()
        {
            return OrderDishes.CalcuateCostAmountDzq();
        }

        public decimal CalcuateCostAmountMP()
        {
            return OrderDishes.CalcuateCostAmountMP();
        }

        /// <summary>
        /// 计算当前账单的低消，客户验证低消是否达标
        /// </summary>
        /// <param name="checkout"></param>
        /// <returns></returns>
        internal decimal CalcuatePromotion(CheckoutMasterModel checkout)
        {
            // The result stays 0 when checkout or its Promotion is null, so a bill with no
            // promotion reads as zero here.
            var cost = 0M;

            if (checkout != null)
            {
                var promotion = checkout.Promotion;
                if (promotion != null)
                {
                    // Collects the lines that count toward the cost. Later steps both add entries
                    // to it and shrink or remove entries already in it.
                    var orderDishList = new List<OrderDishModel>();

                    // Only an exact "Y" turns this mode on; any other value, including null, takes
                    // the non-Fav path below.
                    var fav = promotion.Fav == "Y";
                    var excludes = new List<string>();
                    if (promotion.ExcludeTypes != null)
                    {
                        if (promotion.ExcludeTypes.Count > 0)
                        {
                            // Type codes are trimmed here, and the dish's ChTypeno is trimmed when
                            // compared, so padding on either side does not prevent a match.
                            foreach (var m in promotion.ExcludeTypes)
                                excludes.Add(m.Typeno.Trim());
                        }
                    }
                    OrderMasterModel orderM = new OrderMasterModel();
                    byte[] buffer = SerializationHelper.SerializeObjectToBytes(OrderDishes);
                    // The loop runs over the list rebuilt from the byte round trip rather than
                    // over OrderDishes itself. The NumNum reductions and removals below act on the
                    // rebuilt list's items.
                    List<OrderDishModel> newOrderDishList = SerializationHelper.DeserializeObjectFromBytes<List<OrderDishModel>>(buffer);
                    foreach (var orderDish in newOrderDishList)
                    {
                        // With Fav set, a line comes here if it has no Dish or fails the plain
                        // test. To pass, a line needs no allowance, gift, special, suit or
                        // favourable mark, a ChSpecialflagM other than "P", no parent, ChConsult
                        // "0", and either member price or IntDiscount 100. Lines taken here are
                        // never added to the list; they can only trim their parent.
                        if (fav && (!(!orderDish.IfAllowance && orderDish.ChSpecialflagM != "P" && !orderDish.IfPresent && !orderDish.IfSpecial && !orderDish.IfSuit && orderDish.ChFaviurable != "Y" && orderDish.ParentFlowid == null && orderDish.ChConsult == "0" && (orderDish.IfMemberPrice || orderDish.IntDiscount == 100)) || orderDish.Dish == null))
                        {
                            if (orderDish.ParentFlowid != null)
                            {
                                // The parent is looked up among lines kept so far. It is found
                                // only if it came earlier in the list and was itself kept;
                                // otherwise this child has no effect.
                                var mainOrderDish = orderDishList.FirstOrDefault(a => a.IntId == orderDish.ParentFlowid);
                                if (mainOrderDish != null)
                                {
                                    if (orderDish.IfPresent && !string.IsNullOrEmpty(orderDish.VchMemo))
                                    {
                                        var num = 0M;
                                        // VchMemo carries the gifted quantity. A memo that fails
                                        // to parse leaves num at 0, which falls to the branch that
                                        // removes the parent entirely.
                                        decimal.TryParse(orderDish.VchMemo, out num);
                                        if (num >= 1)
                                        {
                                            // Example: a memo of 5 against a parent with NumNum 4
                                            // and NumBack 1 (3 left) removes the parent and passes
                                            // 2 on to CalcPresentDish. The int cast drops any
                                            // fraction of the parent's remainder before
                                            // subtracting.
                                            if (num > mainOrderDish.NumNum - mainOrderDish.NumBack)
                                            {
                                                orderDishList.Remove(mainOrderDish);
                                                //不够减一直循环减下去
                                                num -= (int)(mainOrderDish.NumNum - mainOrderDish.NumBack);
                                                //递归找主菜
                                                CalcPresentDish(orderDishList, mainOrderDish, num);
                                            }
                                            else
                                            {
                                                if (num == mainOrderDish.NumNum - mainOrderDish.NumBack)
                                                {
                                                    orderDishList.Remove(mainOrderDish);
                                                }
                                                else
                                                {
                                                    // Only NumNum shrinks while NumBack stays the same,
                                                    // so the remaining quantity drops by exactly num.
                                                    // For example, 5 ordered, 1 returned and a memo of 2
                                                    // leaves NumNum 3 and 2 remaining.
                                                    mainOrderDish.NumNum -= num;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            orderDishList.Remove(mainOrderDish);
                                        }
                                    }
                                    else
                                    {
                                        // A child that is not a gift with a quantity memo takes
                                        // its whole parent out of the cost base.
                                        orderDishList.Remove(mainOrderDish);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (orderDish.IfPresent)
                            {
                                // With Fav off every line reaches this point, so gifts are skipped
                                // whatever their other flags are.
                                continue;
                            }
                            else
                            {
                                if (excludes.Count > 0)
                                {
                                    // Dish can be null here only with fav off, since a null Dish
                                    // takes the first branch whenever fav is set; with fav off every
                                    // line reaches this point, and a line without Dish is kept.
                                    if (orderDish.Dish != null && excludes.Contains(orderDish.Dish.ChTypeno.Trim()))
                                    {
                                        continue;
                                    }
                                }
                                orderDishList.Add(orderDish);
                            }
                        }
                    }

                    cost = orderDishList.CalcuateCostAmount();// 计算消费总额

                    if (!fav)
                    {
                        // This allowance is summed over all of OrderDishes, not over
                        // orderDishList, so lines dropped for an excluded type or a gift still
                        // count toward it.
                        var Allowance = OrderDishes.Where(x => x.ChAllowanceflag.IsTrue() && x.NumNum - x.NumBack > 0).Sum(o => o.NumAllowance);
                        cost = cost - orderDishList.CalcuateDiscountAmount() - orderDishList.CalcuatePresentAmount() - Allowance;// 减去折扣金额

                    }
                    else
                    {
                        // With Fav set, every kept line has passed the plain test. That means only
                        // member-price lines can have IntDiscount below 100 and trigger this
                        // subtraction.
                        if (orderDishList.Any(x => x.IfMemberPrice && x.IntDiscount < 100))
                        {
                            cost -= orderDishList.CalcuateDiscountAmount(); // 理论上用不到
                        }
                    }

                }
            }
            return cost;
        }

        public List<OrderDishModel> GetNoDiscountDishList(CheckoutMasterModel checkout)
        {
            List<OrderDishModel> dishList = new List<OrderDishModel>();
            // The checkout is only checked for null. A null checkout returns an empty list, and
            // any other value lets every line be considered.
            if (checkout != null)
            {
                OrderMasterModel orderM = new OrderMasterModel();
                byte[] buffer = SerializationHelper.SerializeObjectToBytes(OrderDishes);
                List<OrderDishModel> newOrderDishList = SerializationHelper.DeserializeObjectFromBytes<List<OrderDishModel>>(buffer);
                foreach (var orderDish in newOrderDishList)
                {
                    // Every line is added first and removed afterwards if it qualifies. As a
                    // result, later children can find a parent only if that parent is still in the
                    // list.
                    dishList.Add(orderDish);
                    // A line qualifies for removal when it fails the same plain test as
                    // CalcuatePromotion, has no Dish, or has a Dish with ChCurflag set. Unlike
                    // CalcuatePromotion, there is no Fav switch here.
                    if (!(!orderDish.IfAllowance && orderDish.ChSpecialflagM != "P" && !orderDish.IfPresent && !orderDish.IfSpecial && !orderDish.IfSuit && orderDish.ChFaviurable != "Y" && orderDish.ParentFlowid == null && orderDish.ChConsult == "0" && (orderDish.IfMemberPrice || orderDish.IntDiscount == 100)) ||
                        (orderDish.Dish == null || orderDish.Dish.ChCurflag.IsTrue()))
                    {
                        // For a child line only its parent is trimmed. The child itself stays
                        // unless it is a gift, which the check after this block removes.
                        if (orderDish.ParentFlowid != null)
                        {
                            var mainOrderDish = dishList.FirstOrDefault(a => a.IntId == orderDish.ParentFlowid);
                            if (mainOrderDish != null)
                            {
                                if (orderDish.IfPresent && !string.IsNullOrEmpty(orderDish.VchMemo))
                                {
                                    var num = 0M;
                                    decimal.TryParse(orderDish.VchMemo, out num);
                                    if (num >= 1)
                                    {
                                        if (num > mainOrderDish.NumNum - mainOrderDish.NumBack)
                                        {
                                            dishList.Remove(mainOrderDish);
                                            //不够减一直循环减下去
                                            num -= (int)(mainOrderDish.NumNum - mainOrderDish.NumBack);
                                            //递归找主菜
                                            CalcPresentDish(dishList, mainOrderDish, num);
                                        }
                                        else
                                        {
                                            if (num == mainOrderDish.NumNum - mainOrderDish.NumBack)
                                            {
                                                dishList.Remove(mainOrderDish);
                                            }
                                            else
                                            {
                                                mainOrderDish.NumNum -= num;
                                            }
                                        }

                                    } else
                                    {
                                        dishList.Remove(mainOrderDish);
                                    }
                                }
                                else
                                {
                                    dishList.Remove(mainOrderDish);
                                }
                                
                            }
                        }
                        else
                        {
                            // A qualifying line without a parent is taken out of the list
                            // entirely.
                            dishList.Remove(orderDish);
                        }
                    }
                    // This runs for every line. A gift already removed above is simply not found
                    // again, since Remove on a missing item only returns false.
                    if (orderDish.IfPresent)
                    {
                        //订单包含赠送菜品删除
                        dishList.Remove(orderDish);
                    }

                }
            }
            return dishList;
        }

        /// <summary>
        /// Finds the first line with the same ChDishno and VchSpec as the main dish. If baseNum
        /// covers that line's remaining quantity, it removes the line and recurses with the rest;
        /// otherwise it lowers NumNum by baseNum and stops. Example: baseNum 4 over lines with 3
        /// and 2 left removes the first and cuts the second's NumNum by 1.
        /// </summary>
        public void CalcPresentDish(List<OrderDishModel> list, OrderDishModel mainOrderDish, decimal baseNum)
        {
            // Matching is by dish number and spec, not IntId, so any same-dish line absorbs the
            // remainder. Each call either removes a line or returns, so the recursion always ends.
            OrderDishModel orderDish = list.Find(x => x.ChDishno == mainOrderDish.ChDishno && x.VchSpec == mainOrderDish.VchSpec);
            if (orderDish != null)
            {
                // Because the comparison is >=, a matching line with nothing remaining is removed
                // even when baseNum is 0. Any baseNum left after no line matches is discarded.
                if (baseNum >= orderDish.NumNum - orderDish.NumBack)
                {
                    list.Remove(orderDish);
                    baseNum -= orderDish.NumNum - orderDish.NumBack;
                    CalcPresentDish(list, mainOrderDish, baseNum);
                }
                else
                {
                    orderDish.NumNum -= baseNum;
                }
            } 
        }
        #endregion

        public OrderTableModel()
        {
            // Starting with an empty list lets the calculation methods run on a new object without
            // a null check. The other fields below keep these defaults until a caller sets them.
            OrderDishes = new List<OrderDishModel>();
            TableNo = "Q000";
            Person = 1;
            Upflag = "N";
            State = "1";
            ChOrigin = "XX";
            BanquetTypeNo = "";
        }

    }
}
