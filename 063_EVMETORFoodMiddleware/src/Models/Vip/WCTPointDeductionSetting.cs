/*
 * One point-deduction row for a member type: a flow id, a type number, a point amount and a money
 * amount, all plain properties.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Vip
{
    /// <summary>
    /// 会员类型积分抵扣设置
    /// </summary>
    [Serializable]
    public class WCTPointDeductionSetting
    {
        public int int_flowid { get; set; }
        public string ch_typeno { get; set; }
        public decimal num_point { get; set; }
        public decimal num_amt { get; set; }
    }
}
