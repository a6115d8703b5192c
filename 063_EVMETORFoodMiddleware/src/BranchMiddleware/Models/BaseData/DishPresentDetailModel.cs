/*
 * Flat record of a gift-dish detail line: identifiers, dish number, spec, quantity, name and unit
 * price. It has no logic.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData
{
    /// <summary>
    /// 菜品赠送模型
    /// </summary>
    [Serializable]
    public class DishPresentDetailModel
    { 
        public virtual string guid_flowid { get; set; } 
        public virtual int int_flowID { get; set; }
        public virtual string ch_dishno { get; set; }
        public virtual string vch_spec { get; set; }
        public virtual decimal num_qty { get; set; } 
        public virtual string vch_dishname { get; set; } 
        public virtual decimal num_price1 { get; set; }
    }
}
