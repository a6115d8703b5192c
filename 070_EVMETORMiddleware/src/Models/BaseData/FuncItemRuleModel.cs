using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.BaseData
{
    /// <summary>
    /// 功能价格规则
    /// </summary>
    [Serializable]
    public class FuncItemRuleModel : BaseViewModel
    {
        /// <summary>
        /// 规则编号
        /// </summary>
        public virtual string RuleNo { get; set; }
        /// <summary>
        /// 规则名称
        /// </summary>
        public virtual string RuleName { get; set; }
        /// <summary>
        /// 明细项(假)
        /// </summary>
        public virtual List<FuncItemRuleDetailModel> Detail { get; set; }
    }
    /// <summary>
    /// 功能项目-批量修改实体
    /// </summary>
    public class FuncItemMultUpdate
    {
        /// <summary>
        /// 是否修改计费规则编号
        /// </summary>
        public bool IsUpdateRuleNo { get; set; }
        /// <summary>
        /// 计费规则编号
        /// </summary>
        public string RuleNo { get; set; }
        /// <summary>
        /// 是否修改标志
        /// </summary>
        public bool IsUpdateStopFlag { get; set; }
        /// <summary>
        /// 标志
        /// </summary>
        public string StopFlag { get; set; }
    }
}
