/*
 * Pairs one plan-discount master record with its detail rows. Both properties start null until a
 * caller assigns them.
 */
using System.Collections.Generic;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    public class PlanDiscount
    {
        /// <summary>
        /// 方案折扣主表
        /// </summary>
        public Selrofen_bt_project master { get; set; }

        /// <summary>
        /// 方案折扣明细
        /// </summary>
        public List<Selrofen_bt_project_detail> details { get; set; }
    }
}
