using Newtonsoft.Json;

using EVMETOR.Food.Middleware.Models.MemberTool;

namespace EVMETOR.Food.Middleware.Models.MemberTool
{
    /// <summary>
    /// 充值赠送规则
    /// </summary>
    public class DepositPresentRule
    {
        /// <summary>
        /// RuleId identifies the rule. TypeNo ties it to a member level.
        /// </summary>
        public int RuleId { get; set; }
        /// <summary>
        /// 当前登级
        /// </summary>
        public string TypeNo { get; set; }

        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal DepositAmount { get; set; }

        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal PresentAmount { get; set; }

        /// <summary>
        /// 赠送比率
        /// </summary>
        public decimal PresentRate { get; set; }
    }
}
