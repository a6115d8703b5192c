namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 充值方案模型
    /// </summary>
    public class Charge
    {
        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal amount { get; set; }

        /// <summary>
        /// 会员方案：赠送金额
        /// </summary>
        public decimal present { get; set; }

        /// <summary>
        /// 会员方案：增加积分
        /// </summary>
        public decimal point { get; set; }

        /// <summary>
        /// 会员方案：充值方案ID
        /// </summary>
        public string planid { get; set; }

        /// <summary>
        /// 会员方案：描述
        /// </summary>
        public string desc { get; set; }

        /// <summary>
        /// 安全编码，预留的
        /// </summary>
        public string sk { get; set; }

    }
}
