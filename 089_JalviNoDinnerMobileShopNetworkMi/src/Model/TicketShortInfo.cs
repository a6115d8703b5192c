namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 优惠券短信模型
    /// </summary>
    public class TicketShortInfo
    {
        /// <summary>
        /// 有效期
        /// </summary>
        public string expiredate { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string name { get; set; }

    }
}
