using System;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan
{
    /// <summary>
    /// 灿道退款订单
    /// </summary>
    public class CanDaoRefundOrder
    {
        #region 属性
        /// <summary>
        /// orderId, refundId and orderNo are aggregator identifiers, while the ext fields hold each
        /// delivery platform's own identifiers. Match records on one family only; do not mix the
        /// two.
        /// </summary>
        private string m_orderId;//String	Y闪迪平台订单号
        private string m_refundId;//String	Y灿道系统退款ID
        /// <summary>
        /// Optional, so it may be null even when refundId is set.
        /// </summary>
        private string m_extRefundId;// String	N各外卖平台退款ID
        private string m_orderNo;//String	Y灿道系统订单编号
        private string m_extOrderNo;//String	Y各外卖平台编号
        private string m_fromType;//String	Y退款订单来源
        /// <summary>
        /// brandId is a number, while the store identifiers are strings. Keep these types when
        /// copying values into other records.
        /// </summary>
        private int m_brandId;//Number	Y品牌ID
        private string m_storeId;//String	Y店铺ID
        private string m_subStoreId;//String	Y子门店ID 其实就是 SubstoreId
        private string m_extOrderId;// String	Y各平台订单号
        private string m_refundReason;//String	Y退款原因
        /// <summary>
        /// Only one of these two reasons is filled: refuseReason on rejection, agreeReason on
        /// agreement. The other stays null.
        /// </summary>
        private string m_refuseReason;//String	N拒绝退款时返回拒绝原因
        private string m_agreeReason;//String	N同意退款时，返回的原因
        /// <summary>
        /// The refund total includes delivery, while merchantRefundPrice excludes it, so the two
        /// differ whenever a delivery fee is refunded.
        /// </summary>
        private decimal m_refundPrice;// decimal	Y退款金额
        private decimal m_merchantRefundPrice;//decimal Y商户退款实收(不含配送费),单位元
        private TakeawayCandaoRefundType m_refundType;// TakeawayCandaoRefundType	Y退款类型(0全单退款，1部分退款)
        /// <summary>
        /// The list may be null. When it holds several images, the first one is the one to use.
        /// </summary>
        private List<string> m_pics;//String	N当refundStatus==6时，通过refundPic返回退款凭证图片，多图时取数组第一位
        private TakeawayCandaoOrderRefundStatus m_status;//TakeawayCandaoOrderRefundStatus	Y退款状态
        /// <summary>
        /// Filled only when refundType is partial. Expect null or empty for a full refund.
        /// </summary>
        private List<CandaoOrderRefundProduct> m_orderRefundProducts;//Array	Y退单商品列表，退款类型为部分退款时有值
        /// <summary>
        /// The update time is kept as raw text. Comparing these strings orders them correctly only
        /// while every value uses the same fixed-width format.
        /// </summary>
        private string m_updateTime;//String	Y退款更新时间
        #endregion

        /// <summary>
        /// The parameterless constructor lets a deserializer create the object and then fill it
        /// through the setters.
        /// </summary>
        public CanDaoRefundOrder()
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
        /// 各平台订单号
        /// </summary>
        public string extOrderId
        {
            get { return m_extOrderId; }
            set { m_extOrderId = value; }
        }

        /// <summary>
        /// 灿道系统退款ID
        /// </summary>
        public string refundId
        {
            get { return m_refundId; }
            set { m_refundId = value; }
        }

        /// <summary>
        /// 各外卖平台退款ID
        /// </summary>
        public string extRefundId
        {
            get { return m_extRefundId; }
            set { m_extRefundId = value; }
        }

        /// <summary>
        /// 灿道系统订单编号
        /// </summary>
        public string orderNo
        {
            get { return m_orderNo; }
            set { m_orderNo = value; }
        }

        /// <summary>
        /// 各外卖平台编号
        /// </summary>
        public string extOrderNo
        {
            get { return m_extOrderNo; }
            set { m_extOrderNo = value; }
        }

        /// <summary>
        /// 退款订单来源
        /// </summary>
        public string fromType
        {
            get { return m_fromType; }
            set { m_fromType = value; }
        }

        /// <summary>
        /// 品牌ID
        /// </summary>
        public int brandId
        {
            get { return m_brandId; }
            set { m_brandId = value; }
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
        /// 子门店ID 其实就是 SubstoreId
        /// </summary>
        public string subStoreId
        {
            get { return m_subStoreId; }
            set { m_subStoreId = value; }
        }

        /// <summary>
        /// 退款原因
        /// </summary>
        public string refundReason
        {
            get { return m_refundReason; }
            set { m_refundReason = value; }
        }

        /// <summary>
        /// 拒绝退款时返回拒绝原因
        /// </summary>
        public string refuseReason
        {
            get { return m_refuseReason; }
            set { m_refuseReason = value; }
        }

        /// <summary>
        /// 同意退款时，返回的原因
        /// </summary>
        public string agreeReason
        {
            get { return m_agreeReason; }
            set { m_agreeReason = value; }
        }

        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal refundPrice
        {
            get { return m_refundPrice; }
            set { m_refundPrice = value; }
        }

        public decimal merchantRefundPrice
        {
            get { return m_merchantRefundPrice; }
            set { m_merchantRefundPrice = value; }
        }

        /// <summary>
        /// 退款类型(0全单退款，1部分退款)
        /// </summary>
        public TakeawayCandaoRefundType refundType
        {
            get { return m_refundType; }
            set { m_refundType = value; }
        }

        /// <summary>
        /// 当refundStatus==6时，通过refundPic返回退款凭证图片，多图时取数组第一位
        /// </summary>
        public List<string> pics
        {
            get { return m_pics; }
            set { m_pics = value; }
        }

        /// <summary>
        /// 退款状态
        /// </summary>
        public TakeawayCandaoOrderRefundStatus status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        /// <summary>
        /// 退单商品列表，退款类型为部分退款时有值
        /// </summary>
        public List<CandaoOrderRefundProduct> orderRefundProducts
        {
            get { return m_orderRefundProducts; }
            set { m_orderRefundProducts = value; }
        }

        /// <summary>
        /// 退款更新时间
        /// </summary>
        public string updateTime
        {
            get { return m_updateTime; }
            set { m_updateTime = value; }
        }

    }
}
