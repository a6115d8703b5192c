namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    /// <summary>
    /// 会员充值实体model
    /// </summary>
    public class MemberRechargeSubmitModel
    {
        /// <summary>
        /// 如果是自校正，true为可以自校正，false为不可以自我校正
        /// </summary>
        public string multiMP { get; set; }
        /// <summary>
        /// 当前会员
        /// </summary>
        public VipMemberModel CurrentMember { get; set; }
        /// <summary>
        /// 实付金额
        /// </summary>
        public decimal RealPayMoney { get; set; }
        /// <summary>
        /// 充值赠送金额
        /// </summary>
        public decimal PresentMoney { get; set; }
        /// <summary>
        /// 充值本金
        /// </summary>
        public decimal RechargeMoney { get; set; }
        /// <summary>
        /// 赠送积分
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
        /// 门店编号
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 冲账操作员编号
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
        /// 选择的基本计划
        /// </summary>
        public BasicPlanDetailModel CurrentPlan { get; set; }
        /// <summary>
        /// 唯一编码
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
