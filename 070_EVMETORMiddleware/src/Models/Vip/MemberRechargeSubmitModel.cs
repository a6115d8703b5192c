
namespace EVMETOR.Middleware.Models.Vip
{
    /// <summary>
    /// Recharge request sent when a member tops up. It carries the member, the amounts and the plan
    /// that applies. RechargeMoney is kept as its own field and is not computed here from
    /// RealPayMoney and PresentMoney.
    /// </summary>
    public class MemberRechargeSubmitModel
    {
        /// <summary>
        /// 点值充值方案
        /// </summary>
        public string multiMP { get; set; }

        /// <summary>
        /// 会员信息
        /// </summary>
        public VipMemberModel CurrentMember { get; set; }
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal RealPayMoney { get; set; }

        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal PresentMoney { get; set; }

        /// <summary>
        /// 到账金额
        /// </summary>
        public decimal RechargeMoney { get; set; }
        /// <summary>
        /// 积分赠送
        /// </summary>
        public decimal Point { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string OperID { get; set; }
        /// <summary>
        /// 营业部门
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 冲正操作员
        /// </summary>
        public string RedOperId { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string PayModeNo { get; set; }
        /// <summary>
        /// 计算机名
        /// </summary>
        public string Computer { get; set; }
        /// <summary>
        /// 会员基本方案T_BASIC_PLAN信息
        /// </summary>
        public BasicPlanDetailModel CurrentPlan { get; set; }

        /// <summary>
        /// Carried as given. This model does not check it or fill it in.
        /// </summary>
        public string FlowNo_UUID { get; set; }

        /// <summary>
        /// 会员支付方式类型的MarkID
        /// </summary>
        public string MarkId { get; set; }

        /// <summary>
        /// 支付门店ID
        /// </summary>
        public virtual string PayShopid { get; set; }
    }
}
