namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 会员模型
    /// </summary>
    public class PointRecord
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
        /// 积分
        /// </summary>
        public decimal count { get; set; }

    }
}
