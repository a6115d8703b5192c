namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 会员模型
    /// </summary>
    public class AmountRecord
    {
        /// <summary>
        /// 日期时间
        /// </summary>
        public string date { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string desc { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal amount { get; set; }

    }
}
