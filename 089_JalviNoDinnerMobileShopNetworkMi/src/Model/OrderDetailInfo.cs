namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 订单详情
    /// </summary>
    public class OrderDetailInfo : Order
    {
        /// <summary>
        /// 门店名称
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// 门店图片
        /// </summary>
        public string BranchPic { get; set; }

        /// <summary>
        /// 地址Id
        /// </summary>
        public int AddressId { get; set; }

        /// <summary>
        /// These hide Order.Memo and Order.AddRess with new members of the same type; a value set
        /// through an Order reference is not seen here.
        /// </summary>
        public string Memo { get; set; }

        public string AddRess { get; set; }

        /// <summary>
        /// 地址联系人
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 联系人电话
        /// </summary>
        public string Mobile { get; set; }

        /// <summary>
        /// 配送时间
        /// </summary>
        public string deliveryTime { get; set; }

        /// <summary>
        /// 评论
        /// </summary>
        public t_comment comment { get; set; }


    }
}
