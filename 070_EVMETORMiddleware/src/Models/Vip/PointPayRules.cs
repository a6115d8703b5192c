/*
 * Holds a point-deduction rule set. PointPayRules bundles a list of excluded dish type numbers,
 * one store-wide rule and a list of per-dish rules. Each rule carries a start time, an end time
 * and two rates. VipMicorOnlineResponse is a separate result shape with a state flag, a code, a
 * message and a string payload.
 */
using EVMETOR.Middleware.Models.Vip.Xiaoxiang;
using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.Vip
{
    /// <summary>
    /// 积分抵扣规则（注：按数据库设计可能会有多个总积分抵扣和菜品积分抵扣规则，但是与业务沟通，优惠已删除应用场景，所以目前设计为只有一个也可以使用的规则）
    /// </summary>
    [Serializable]
    public class PointPayRules
    {
        /// <summary>
        /// 不参与积分抵扣的菜品类型编号（赠送积分配置的菜品类型也不参与积分抵扣）
        /// </summary>
        public List<string> NoPointPayDishPrentType { get; set; }

        /// <summary>
        /// 有效的总积分抵扣规则
        /// </summary>
        public BranchPointPayRule BranchPointPayRuleModel
        {
            get;
            set;
        }

        /// <summary>
        /// 菜品特殊积分抵扣规则（赠送积分可抵扣，赠送积分不参与优惠）
        /// </summary>
        public List<BranchDishPointPayRule> BranchDishPointPayRuleList
        {
            get;
            set;
        }
    }

    /// <summary>
    /// 门店总积分抵扣规则
    /// </summary>
    [Serializable]
    public class BranchPointPayRule
    {
        /// <summary>
        /// Dt_Stime and Dt_Etime are non-nullable, so an unset rule has DateTime.MinValue for both.
        /// </summary>
        public DateTime Dt_Stime { get; set; }
        public DateTime Dt_Etime { get; set; }
        /// <summary>
        /// 1积分抵扣多少元
        /// </summary>
        public decimal Num_PointPayRate { get; set; }
        
        public decimal Num_PayRate { get; set; }
    }

    /// <summary>
    /// 菜品积分抵扣规则
    /// </summary>
    [Serializable]
    public class BranchDishPointPayRule
    {
        /// <summary>
        /// Besides the time window and rates, a per-dish rule names a DishNo and a Spec, which the
        /// store-wide rule lacks.
        /// </summary>
        public DateTime Dt_Stime { get; set; }
        public DateTime Dt_Etime { get; set; }
        /// <summary>
        /// 菜品编号
        /// </summary>
        public string DishNo { get; set; }
        /// <summary>
        /// 菜品规格
        /// </summary>
        public string Spec { get; set; }
        /// <summary>
        /// 1积分抵扣多少元
        /// </summary>
        public decimal Num_PointPayRate { get; set; }
        
        public decimal Num_PayRate { get; set; }
    }

    public class VipMicorOnlineResponse
    {
        public bool State { get; set; }
        public string Code { get; set; }
        public string Msg { get; set; }
        /// <summary>
        /// Data is a raw string, so the caller must parse any structured payload.
        /// </summary>
        public string Data { get; set; }
    }
}
