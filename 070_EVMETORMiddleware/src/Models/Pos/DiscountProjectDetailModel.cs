/*
 * Plain data for one detail line of a discount scheme, linked to its scheme by ProjectNo; it holds
 * type, series and dish-type codes and a whole-number discount, with no logic.
 */
using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// 打折方案明细
    /// </summary>
    [Serializable]
    public class DiscountProjectDetailModel
    {
        /// <summary>
        /// 打折方案编号
        /// </summary>
        public virtual string ProjectNo { get; set; }

        public virtual string TypeNo { get; set; }

        public virtual string TypeName { get; set; }

        public virtual string SeriesNo { get; set; }

        /// <summary>
        /// 折扣
        /// </summary>
        public virtual int Discount { get; set; }

        public virtual string DishTypeNO { get; set; }
    }
}
