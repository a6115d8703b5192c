namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao.ApiRequest.MeiTuan
{
    /// <summary>
    /// 更新订单状态请求
    /// </summary>
    public class ClientUpdateOrderStatusRequest
    {
        /// <summary>
        /// m_subStoreId starts empty, so subStoreId falls back to storeId until it is set.
        /// </summary>
        private string m_subStoreId = string.Empty;
        public ClientUpdateOrderStatusRequest()
        {
        }
        /// <summary>
        /// 订单号（存在则为必填）
        /// </summary>
        public string orderId
        {
            get; set;
        }
        /// <summary>
        /// 外部单号
        /// </summary>
        public string extOrderId
        {
            get; set;
        }
        /// <summary>
        /// CRQE订单号
        /// </summary>
        public string orderNo
        {
            get; set;
        }
        /// <summary>
        /// 外部订单号
        /// </summary>
        public string extOrderNo
        {
            get; set;
        }
        /// <summary>
        /// 订单序号
        /// </summary>
        public string sn
        {
            get; set;
        }
        /// <summary>
        /// 外部应用标识,该参数为空时，由系统自动判断
        /// </summary>
        public string thirdSn
        {
            get; set;
        }
        /// <summary>
        /// 品牌ID
        /// </summary>
        public int brandId
        {
            get; set;
        }

        /// <summary>
        ///最后收到该门店的 storeId 、subStoreId 判断，如两者一致的话，使用其中任意一个；若不一致，取 storeId
        /// </summary>
        public string storeId
        {
            get; set;
        }
        /// <summary>
        ///  门店ID
        /// </summary>
        public string subStoreId
        {
            // Whenever the stored value is null or empty, the getter returns storeId. Setting null
            // or "" brings the fallback back, and the serialized subStoreId equals storeId in that
            // case.
            get
            {
                if (!string.IsNullOrEmpty(m_subStoreId))
                {
                    return m_subStoreId;
                }
                else
                {
                    return storeId;
                }
            }
            set { m_subStoreId = value; }
        }

        /// <summary>
        /// 订单状态，
        /// null-待确认、
        /// 2-确认
        /// 3-取消
        /// 6-完成
        /// 异常情况需要重新返回待确认状态
        /// 由大订单发起配送，配送平台返回后线上端根据配送状态自己处理， 服务端不做处理
        /// </summary>
        public TakeawayOrderStatus status
        {
            // status 2 confirms, 3 cancels and 6 completes. The cancel fields below only matter
            // when status is 3.
            get; set;
        }
        /// <summary>
        /// 接单的情况下-取餐码
        /// </summary>
        public int takeNo
        {
            // takeNo is an int, so it is sent as 0 when no pickup code is set.
            get; set;
        }
        /// <summary>
        /// 完成时间
        /// </summary>
        public string pickUpTime { get; set; }
        /// <summary>
        /// 订单取消原因，状态为取消（status=3）时
        /// </summary>
        public TakeawayCancelReason cancelReason
        {
            get; set;
        }
        /// <summary>
        /// 订单取消原因名称，状态为取消（status=3）时
        /// </summary>
        public string cancelReasonName
        {
            get; set;
        }
        /// <summary>
        /// 订单取消备注，状态为取消（status=3）时
        /// </summary>
        public string cancelNote
        {
            get; set;
        }
        /// <summary>
        /// 收单通知时间
        /// </summary>
        public string updateTime
        {
            // updateTime and pickUpTime are plain strings. Their format is left to the caller.
            get; set;
        }

        /// <summary>
        /// 加盟商ID
        /// </summary>
        public string channel { get; set; }
    }
}
