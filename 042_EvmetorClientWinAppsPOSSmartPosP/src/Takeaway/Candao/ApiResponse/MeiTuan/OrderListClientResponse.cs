namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao.ApiResponse.MeiTuan
{
    /// <summary>
    /// 订单列表响应数据
    /// </summary>
    public class OrderListClientResponse
    {
        /// <summary>
        /// One order row in the list. status codes 1 to 6 are kept as a plain int, so other values
        /// pass through unchecked. totalPrice is a float.
        /// </summary>
        public OrderListClientResponse()
        {
        }
        /// <summary>
        /// 订单Id
        /// </summary>
        public string orderId
        {
            get; set;
        }
        /// <summary>
        /// 品牌ID
        /// </summary>
        public string storeId
        {
            get; set;
        }
        /// <summary>
        /// 门店Id
        /// </summary>
        public string subStoreId
        {
            get; set;
        }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string storeName
        {
            get; set;
        }
        /// <summary>
        /// 订单状态，1=待确认，2=已确认，3=已取消，4=已退款，5=配送中，6=已完成
        /// </summary>
        public int status
        {
            get; set;
        }
        /// <summary>
        /// 下单时间
        /// </summary>
        public string createTime
        {
            get; set;
        }
        /// <summary>
        /// 订单总金额
        /// </summary>
        public float totalPrice
        {
            get; set;
        }
        /// <summary>
        /// 订单取消原因，仅当订单状态已取消或者已退款 时返回
        /// </summary>
        public string cancelReason
        {
            // cancelReason is only returned for status 3 or 4, so it is null on other rows.
            get; set;
        }
    }
}
