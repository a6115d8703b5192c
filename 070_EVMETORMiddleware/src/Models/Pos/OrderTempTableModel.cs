/*
 * Holds an open table's order header and dish list, and works out the table's money totals from
 * those dishes. CalcuateServiceAmount is the main path: it takes the cost, present, discount and
 * allowance totals, rounds each to two places, forms a service base, then applies the table type's
 * rate, an optional whole-bill discount and a cap. CalcuatePromotion filters the dishes that
 * qualify for a promotion before totalling them. The static OrderTempDishExtensions compute cost,
 * present and discount totals over sequences of OrderTempDishModel, where child suit rows take
 * their quantity from the suit's main row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Core;
using EVMETOR.Middleware.Models.BaseData;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// This object is for the table "LST_OrderTempTable".
    /// </summary>
    [Serializable]
    public class OrderTempTableModel
    {
        #region Constructors
        /// <summary>
        /// Sets the defaults for a new table. TableNo "Q000" makes CalcuateServiceAmount return 0,
        /// so a table that never gets a real number is charged no service fee.
        /// </summary>
        public OrderTempTableModel()
        {
            // The list starts empty so the total methods can enumerate it without a null check.
            OrderDishes = new List<OrderDishModel>();
            TableNo = "Q000";
            Person = 1;
            Upflag = "N";
            State = "1";
            Print = 0;
            Cost = 0;
            Deposit = 0;
            ChOrigin = "XX";
            IsSelected = false;
            BanquetTypeNo = "";
        }
        #endregion
 

        #region Properties


        /// <summary>
        /// Billno.
        /// </summary>
        public virtual string Billno { get; set; }

        /// <summary>
        /// 台号.
        /// </summary>
        public virtual string TableNo { get; set; }

        /// <summary>
        /// 台位名称.
        /// </summary>
        public virtual string TableName { get; set; }

        /// <summary>
        /// 占用状态.
        /// </summary>
        public virtual string State { get; set; }

        /// <summary>
        /// 人数.
        /// </summary>
        public virtual int Person { get; set; }

        /// <summary>
        /// 备注.
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 台位备注.
        /// </summary>
        public virtual string BillnoMemo { get; set; }

        /// <summary>
        /// 操作人.
        /// </summary>
        public virtual string OperID { get; set; }

        /// <summary>
        /// 服务员.
        /// </summary>
        public virtual string Waiter { get; set; }

        /// <summary>
        /// 餐台标记.
        /// </summary>
        public virtual string MarkId { get; set; }

        /// <summary>
        /// 操作时间.
        /// </summary>
        public virtual System.DateTime DtOperdate { get; set; }

        /// <summary>
        /// 退单标记.
        /// </summary>
        public virtual string Cancel { get; set; }

        /// <summary>
        /// 退单日期时间.
        /// </summary>
        public virtual Nullable<System.DateTime> DtCancel { get; set; }

        /// <summary>
        /// 账单打印次数.
        /// </summary>
        public virtual int Print { get; set; }

        /// <summary>
        /// 成本.
        /// </summary>
        public virtual decimal Cost { get; set; }

        /// <summary>
        /// 结账编号.
        /// </summary>
        public virtual string PayNo { get; set; }

        /// <summary>
        /// 订金.
        /// </summary>
        public virtual decimal Deposit { get; set; }

        /// <summary>
        /// 继续发票打印标识.
        /// </summary>
        public virtual string Continue { get; set; }

        public virtual string Workno { get; set; }

        /// <summary>
        /// ShowName shows this in parentheses only when WayName is blank.
        /// </summary>
        public virtual string WayNo { get; set; }

        /// <summary>
        /// ShowName prefers this, trimmed, over WayNo.
        /// </summary>
        public virtual string WayName { get; set; }

        /// <summary>
        /// 上传标示.
        /// </summary>
        public virtual string Upflag { get; set; }

        public virtual string LockFlag { get; set; }

        /// <summary>
        /// 订单来源
        /// </summary>
        public virtual string ChOrigin { get; set; }

        /// <summary>
        /// 宴会类别(这儿不是没有ID字段吗?).
        /// </summary>
        public virtual string BanquetTypeNo { get; set; }

        /// <summary>
        /// 预付菜品数量
        /// </summary>
        public int PrePayDishCount { get; set; }

        /// <summary>
        /// 该pos是否要打印桌签二维码[0 都不打印,1 外卖前台打印 ,2 预置单打印,3 都要打印,4 点菜宝打印]
        /// </summary>
        public bool IsOpenTablePrintOrderdishQRCode { get; set; }

        /// <summary>
        /// 附加表备注（多次收款合并以“，”分隔）
        /// </summary>
        public virtual string ch_paymodeno { get; set; }

        /// <summary>
        /// 合并单包房押金备注（多次收款合并以“，”分隔）
        /// </summary>
        public virtual string DepositMemo { get; set; }

        /// <summary>
        /// 会员卡编号.
        /// </summary>
        public virtual string MemberNo { get; set; }
        #endregion

        #region 对象属性

        /// <summary>
        /// 临时菜单----
        /// </summary>
        public IList<OrderDishModel> OrderDishes { get; set; }


        /// <summary>
        /// 是否选中
        /// </summary>
        public Boolean IsSelected { get; set; }

        /// <summary>
        /// 显示名称
        /// </summary>
        public string ShowName
        {
            get
            {
                // Example: TableName " A1 ", WayName null and WayNo "3" give "A1(3)". A blank
                // TableName falls back to TableNo, and a blank WayNo adds nothing.
                string sn = "";
                if (string.IsNullOrWhiteSpace(TableName))
                {
                    sn += TableNo;
                }
                else
                {
                    sn += TableName.Trim();
                }
                if (string.IsNullOrWhiteSpace(WayName))
                {
                    sn += string.IsNullOrWhiteSpace(WayNo) ? "" : "(" + WayNo + ")";
                }
                else
                {
                    sn += "(" + WayName.Trim() + ")";
                }

                return sn;
            }
        }

        /// <summary>
        /// 台位类型
        /// </summary>
        public TableTypeModel TableType { get; set; }

        /// <summary>
        /// 上菜服务费菜品
        /// </summary>
        public DishModel ServiceDishModel { get; set; }

        /// <summary>
        /// 是否整单折扣
        /// </summary>
        public Boolean IsAllDiscount { get; set; }

        /// <summary>
        /// 折扣计算值
        /// </summary>
        public Int32 DiscountVal { get; set; }

        #endregion

        #region 方法  
        /// <summary>
        /// 计算评估有折扣的金额
        /// </summary>
        /// <returns></returns>
        internal decimal CalcuateDiscountAmount()
        {
            return this.OrderDishes.CalcuateDiscountAmount();
        }

        /// <summary>
        /// 计算评估有折免的金额
        /// </summary>
        /// <returns></returns>
        internal decimal CalcuateAllowAnceAmount()
        {
            // Only dishes whose allowance flag passes IsTrue contribute, each adding its
            // NumAllowance.
            return this.OrderDishes.Where(x => x.ChAllowanceflag.IsTrue()).Sum(o => o.NumAllowance);
        }

        /// <summary>
        /// 计算评估赠送的金额
        /// </summary>
        /// <returns></returns>
        internal decimal CalcuatePresentAmount()
        {
            return this.OrderDishes.CalcuatePresentAmount();
        }

        /// <summary>
        /// 总消费计算
        /// </summary>
        public decimal CalcuateCostAmount()
        {
            // Also stores the total in Cost, so any call here refreshes the Cost field, including
            // the one made inside CalcuateServiceAmount.
            Cost = this.OrderDishes.CalcuateCostAmount();
            return Cost;
        }

        /// <summary>
        /// 计算促销打折金额
        /// </summary>
        /// <returns></returns>
        internal decimal CalcuatePromotion(PromotionModel promotion)
        {
            decimal res = 0;
            // A null promotion yields 0.
            if (promotion != null)
            {
                List<OrderDishModel> ds = new List<OrderDishModel>();
                // A favourable bill ("Y") applies the stricter exclusion rules below and ends up
                // using the total without discount.
                bool isFavBill = (promotion.Fav == "Y") ? true : false;

                List<string> ts = new List<string>();
                // The excluded type numbers are trimmed here and compared with trimmed dish type
                // numbers further down.
                if (promotion.ExcludeTypes != null && promotion.ExcludeTypes.Count > 0)
                {
                    foreach (var item in promotion.ExcludeTypes)
                    {
                        ts.Add(item.Typeno.Trim());
                    }
                }

                OrderMasterModel cor = new OrderMasterModel();

                foreach (var orderDish in OrderDishes)
                {
                    //划菜时：赠菜、折菜、折让菜、分档会员菜、满就送下的菜、套餐菜不参与参低消
                    if (isFavBill)
                    {
                        // On a favourable bill these dishes are skipped: allowance, staff special
                        // discount "P", present, special, suit, favourable "Y", child rows, and
                        // self-service rows (ChConsult other than "0").
                        if (orderDish.IfAllowance || orderDish.ChSpecialflagM == "P" || orderDish.IfPresent || orderDish.IfSpecial || orderDish.IfSuit ||
                            orderDish.ChFaviurable == "Y" || orderDish.ParentFlowid.HasValue || orderDish.ChConsult != "0")
                        {
                            // A skipped child row also removes its parent, matched by IntId
                            // against ParentFlowid. This works only if the parent came earlier in
                            // the list and was already added.
                            if (orderDish.ParentFlowid.HasValue)
                            {
                                OrderDishModel temp = ds.FirstOrDefault(a => a.IntId == orderDish.ParentFlowid);
                                if (temp != null)
                                {
                                    ds.Remove(temp);
                                }
                            }
                            continue;
                        }
                    }
                    // Present dishes never count, even on a non-favourable bill. Other dishes
                    // count unless their type is on the exclusion list.
                    if (!orderDish.IfPresent)
                    {
                        if (ts.Count <= 0 || !ts.Contains(orderDish.Dish.ChTypeno.Trim()))
                        {
                            ds.Add(orderDish);
                        }
                    }
                }

                //划菜时计算金额 
                res = ds.CalcuateCostAmount();

                // On a favourable bill, the discounted total above is replaced by the total
                // without discount.
                if (isFavBill)
                {
                    res = ds.CalcuateCostAmountWithoutDiscount();
                }
            }
            return res;
        }

        /// <summary>
        /// 上菜服务费计算
        /// </summary>
        /// <returns></returns>
        public decimal CalcuateServiceAmount()
        {
            if (TableNo == "Q000")
            {
                return 0;
            }

            decimal res = 0;

            // With no table type, or a rate of zero or less, there is no service fee.
            if (TableType != null && TableType.Rate > 0)
            {
                decimal tCost = Math.Round(this.CalcuateCostAmount(), 2, MidpointRounding.AwayFromZero);
                decimal tPreent = Math.Round(this.CalcuatePresentAmount(), 2, MidpointRounding.AwayFromZero);
                decimal tDiscount = Math.Round(this.CalcuateDiscountAmount(), 2, MidpointRounding.AwayFromZero);
                decimal tAllowance = Math.Round(this.CalcuateAllowAnceAmount(), 2, MidpointRounding.AwayFromZero);

                // Example: cost 200, present 20 and allowance 10 give 170. When ServiceFlag is "Y"
                // and the discount is 30, the base becomes 140.
                decimal ySize = tCost - tPreent - tAllowance;

                //是否计算折扣
                if (TableType.ServiceFlag == "Y")
                {
                    ySize = ySize - tDiscount;
                }

                // Rate is a percentage: a base of 140 at rate 10 gives 14.00.
                res = Math.Round(ySize * TableType.Rate.GetValueOrDefault() / 100, 2, MidpointRounding.AwayFromZero);

                //如果全单折扣，则上菜服务费也要按比例折扣
                if (IsAllDiscount && TableType.ServiceDiscountflag == "Y")
                {
                    // DiscountVal is read as a percentage, so 14.00 at 90 becomes 12.60.
                    res = Math.Round(res * (this.DiscountVal / (decimal)100), 2, MidpointRounding.AwayFromZero);
                }

                // The cap applies only when MaxService is positive. With MaxService 10, 12.60
                // becomes 10.
                if (TableType.MaxService > 0 && res > TableType.MaxService)
                {
                    res = TableType.MaxService.GetValueOrDefault();
                }
                return res;
            }
            return 0;
        }
        #endregion
    }
    /// <summary>
    /// 单据菜扩展
    /// </summary>
    public static class OrderTempDishExtensions
    {
        /// <summary>
        /// 计算菜品的成本金额
        /// </summary>
        /// <returns></returns>
        public static decimal CalcuateCostAmount(this IEnumerable<OrderTempDishModel> orderDishes)
        {
            // Each row adds its net quantity times price, plus NumPriceAdd, plus NumAllowance.
            // OrderTempDishModel.NumPriceAdd already subtracts NumAllowance, so the net extra is
            // just the memo and suit additions.
            return orderDishes.Sum(o =>
             {
                 if (o.ChSuitflag.IsTrue())
                 {
                     OrderTempDishModel cOrderDishX = null;
                     // Searches from the end for the main suit row: ChDishno equal to this row's
                     // ChSuitno and ChSuitflag "P". The last such row in the sequence wins.
                     for (int i = orderDishes.Count() - 1; i >= 0; i--)
                     {
                         if (orderDishes.ToList()[i].ChDishno.Trim().Equals(o.ChSuitno.Trim()) && orderDishes.ToList()[i].ChSuitflag.Equals("P"))
                         {
                             cOrderDishX = orderDishes.ToList()[i];
                             break;
                         }
                     }
                     // A child suit row uses the main row's quantity. Example: main 2 ordered and
                     // 0 returned, child price 5 and NumPriceAdd 1 give 11.
                     return (cOrderDishX.NumNum - cOrderDishX.NumBack) * o.NumPrice + o.NumPriceAdd + o.NumAllowance;
                 }
                 else
                 {
                     return (o.NumNum - o.NumBack) * o.NumPrice + o.NumPriceAdd + o.NumAllowance;
                 }
             });
        }

        /// <summary>
        /// 计算菜品的赠送金额
        /// </summary>
        /// <returns></returns>
        public static decimal CalcuatePresentAmount(this IEnumerable<OrderTempDishModel> orderDishes)
        {
            // Only rows whose present flag passes IsTrue are summed, each at its discounted value.
            return orderDishes.Where(d => d.ChPresentflag.IsTrue()).Sum(o =>
            {
                if (o.ChSuitflag.IsTrue())
                {
                    OrderTempDishModel cOrderDishX = null;
                    for (int i = orderDishes.Count() - 1; i >= 0; i--)
                    {
                        if (orderDishes.ToList()[i].ChDishno.Trim().Equals(o.ChSuitno.Trim()) && orderDishes.ToList()[i].ChSuitflag.Equals("P"))
                        {
                            cOrderDishX = orderDishes.ToList()[i];
                            break;
                        }
                    }
                    // Example: main quantity 1, child price 30 and IntDiscount 80 give 24, plus
                    // NumPriceAdd. NumPriceAdd is added undiscounted.
                    return (cOrderDishX.NumNum - cOrderDishX.NumBack) * o.NumPrice * o.IntDiscount * (decimal)0.01 + o.NumPriceAdd;
                }
                else
                {
                    // Same formula as a plain row, using the row's own net quantity.
                    return (o.NumNum - o.NumBack) * o.NumPrice * o.IntDiscount * (decimal)0.01 + o.NumPriceAdd;
                }
            });
        }

        /// <summary>
        /// 计算菜品的折扣金额
        /// </summary>
        /// <returns></returns>
        public static decimal CalcuateDiscountAmount(this IEnumerable<OrderTempDishModel> orderDishes)
        {
            return orderDishes.Sum(o =>
            {
                // CalcuateDiscount also writes the row's DiscountAmt. It takes the discounted-away
                // share (100 - IntDiscount)% of the original-price amount plus the suit additions,
                // and adds the same share of the memo extras.
                return o.CalcuateDiscount();
            });           
        }
    }

}
