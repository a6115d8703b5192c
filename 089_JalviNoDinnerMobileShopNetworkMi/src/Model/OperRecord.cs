namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 操作模型
    /// </summary>
    public class OperRecord
    {
        /// <summary>
        /// 日期时间
        /// </summary>
        public string date { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string desc { get; set; }

    }
}
