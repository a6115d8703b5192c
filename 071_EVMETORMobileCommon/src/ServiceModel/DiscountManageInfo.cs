/*
 * Adds a numeric discount type, a ratio held as a string, and a plan string to the inherited table
 * and operator fields.
 */
using System;

namespace EVMETOR.Mobile.Common.ServiceModel
{
    [Serializable]
    public class DiscountManageInfo : TableManageTable
    {
        /// <summary>
        /// 折扣类型
        /// </summary>
        public int DiscountType { get; set; }
        /// <summary>
        /// 折扣比率
        /// </summary>
        public string DiscountRatio { get; set; }

        public string DiscountPlan { get; set; }
    }
}
