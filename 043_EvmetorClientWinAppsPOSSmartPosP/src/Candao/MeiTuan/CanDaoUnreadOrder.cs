using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan
{
    /// <summary>
    /// 灿道未处理订单
    /// </summary>
    public class CanDaoUnreadOrder
    {
        #region 属性
        /// <summary>
        /// An unread new order as pulled from the platform, holding only summary fields; the full
        /// order content is not part of this record.
        /// </summary>
        private string m_orderId;//String	Y闪迪平台订单号
        private string m_storeId;//String	Y店铺ID
        /// <summary>
        /// The new-order state uses the shared TakeawayOrderStatus enum.
        /// </summary>
        private TakeawayOrderStatus m_status;//TakeawayOrderStatus	Y新单状态
        /// <summary>
        /// This is a non-nullable bool, so an absent value reads as false.
        /// </summary>
        private bool m_isChanged;//Boolean？Y是否已改价，组合单该字段为null
        /// <summary>
        /// The amount actually charged: the changed price if the order was repriced, otherwise the
        /// original price. Being a decimal, an absent value reads as 0.
        /// </summary>
        private decimal m_price;//Number？	N订单实收,改价为改价实际价格，否则为原价(单位元）组合单该字段为null
        /// <summary>
        /// The sub-store identifier; it can be used to match this order to the store profile.
        /// </summary>
        private string m_subStoreId;//String	?	Y35343-（门店ID）
        private string m_storeName;//String	Y门店名称
        /// <summary>
        /// The cancel reason is a string code, for example "5" for delivery not supported. Compare
        /// it as text, not as a number.
        /// </summary>
        private string m_cancelReason;//String	N取消订单原因 5=不支持配送
        /// <summary>
        /// Time kept as text in yyyy-MM-dd HH:mm:ss form. Parse it with that exact format and the
        /// invariant culture.
        /// </summary>
        private string m_orderTime;//String	Y下单时间 2021-03-01 11:30:22
        /// <summary>
        /// The price change, signed. For example, an original price of 48 with a change of 2 gives
        /// a price of 50, and a change of -3 gives 45.
        /// </summary>
        private decimal m_changedPrice;//Number？	Y改价差额 正数加价 负数减价
        /// <summary>
        /// The update time is kept as raw text and is not parsed here.
        /// </summary>
        private string m_updateTime;//String	Y订单更新时间
        #endregion


        public CanDaoUnreadOrder()
        {
        }

        /// <summary>
        /// 灿道系统
        /// </summary>
        public string orderId
        {
            get { return m_orderId; }
            set { m_orderId = value; }
        }

        /// <summary>
        /// 店铺ID
        /// </summary>
        public string storeId
        {
            get { return m_storeId; }
            set { m_storeId = value; }
        }

        /// <summary>
        /// 新单状态
        /// </summary>
        public TakeawayOrderStatus status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        /// <summary>
        /// 是否已改价，组合单该字段为null
        /// </summary>
        public bool isChanged
        {
            get { return m_isChanged; }
            set { m_isChanged = value; }
        }

        /// <summary>
        /// 订单实收,改价为改价实际价格，否则为原价(单位元）组合单该字段为null
        /// </summary>
        public decimal price
        {
            get { return m_price; }
            set { m_price = value; }
        }

        /// <summary>
        /// 35343-（门店ID）
        /// </summary>
        public string subStoreId
        {
            get { return m_subStoreId; }
            set { m_subStoreId = value; }
        }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string storeName
        {
            get { return m_storeName; }
            set { m_storeName = value; }
        }

        /// <summary>
        /// 取消订单原因 5=不支持配送
        /// </summary>
        public string cancelReason
        {
            get { return m_cancelReason; }
            set { m_cancelReason = value; }
        }

        /// <summary>
        /// 下单时间 2021-03-01 11:30:22
        /// </summary>
        public string orderTime
        {
            get { return m_orderTime; }
            set { m_orderTime = value; }
        }

        /// <summary>
        /// 改价差额 正数加价 负数减价
        /// </summary>
        public decimal changedPrice
        {
            get { return m_changedPrice; }
            set { m_changedPrice = value; }
        }

        /// <summary>
        /// 订单更新时间
        /// </summary>
        public string updateTime
        {
            get { return m_updateTime; }
            set { m_updateTime = value; }
        }

    }
}
