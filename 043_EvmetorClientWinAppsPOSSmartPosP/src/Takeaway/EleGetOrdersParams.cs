/*
 * Carries the query parameters for an order lookup on the Ele.me takeaway platform. It has five
 * plain fields, each read and written through a property that adds no logic. It does no validation
 * of its own, so an empty id, an unknown filter or status word, or an out-of-range page size is
 * passed on exactly as it was set.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway
{
    /// <summary>
    /// 饿了么接口EleGetOrders参数
    /// </summary>
    public class EleGetOrdersParams
    {
        /// <summary>
        /// Holds one or more order ids as a single string. It stays null until it is set.
        /// </summary>
        private string m_orderid;
        /// <summary>
        /// Holds the filter keyword exactly as given. Nothing here checks it against the documented
        /// values.
        /// </summary>
        private string m_filter;
        private string m_status;
        /// <summary>
        /// Both paging fields default to zero when they are not set.
        /// </summary>
        private int m_page;
        private int m_pagesize;

        /// <summary>
        /// 多个订单id
        /// 默认为空
        /// </summary>
        public string orderId
        {
            set
            {
                this.m_orderid = value;
            }
            get
            {
                return this.m_orderid;
            }
        }
        /// <summary>
        /// 获取全部：ShopAll
        /// 获取待接单：ToBeConfirmed
        /// 获取已取消：Cancelled
        /// 获取已完成：Finished
        /// 获取配送中：Delivery
        /// </summary>
        public string filter
        {
            set
            {
                this.m_filter = value;
            }
            get
            {
                return this.m_filter;
            }
        }
        /// <summary>
        /// 订单状态
        /// 全部订单：All
        /// 待支付：Prepay
        /// 待接单：Unconfirmed
        /// 待仓库出库：WaitWarehouse
        /// 配送中：WaitDelivery
        /// 已完成：Delivered
        /// 已取消：Canceled
        /// 售后申诉：Complaint
        /// 送货超时：DeliverTimeOut
        /// 等待平台审核：WaitPlatformVerify
        ///  
        /// 包装材料对应的分页查询条件
        /// 待备货：WaitWarehouse
        /// 待出库：WaitDelivery
        /// </summary>
        public string status
        {
            set
            {
                this.m_status = value;
            }
            get
            {
                return this.m_status;
            }
        }
        /// <summary>
        /// 页码跳转到指定页面
        /// </summary>
        public int page
        {
            set
            {
                this.m_page = value;
            }
            get
            {
                return this.m_page;
            }
        }
        /// <summary>
        /// pageSize 页大小
        /// 取值范围为 [1,50] 
        /// </summary>
        public int pageSize
        {
            set
            {
                // The value is stored as given, so the documented range of 1 to 50 is not enforced
                // in this class.
                this.m_pagesize = value;
            }
            get
            {
                return this.m_pagesize;
            }
        }
    }
}
