using System;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan
{
    /// <summary>
    /// A refund request as pulled from the platform, before the store has handled it. Its item list
    /// uses CandaoOrderProduct, not the CandaoOrderRefundProduct used by CanDaoRefundOrder.
    /// </summary>
    public class CanDaoRefundApplyOrder
    {
        #region 属性
        private string m_orderId;//String	Y闪迪平台订单号
        private string m_fromType;//String	Y订单来源（meituan=“美团外卖”，18=“饿了么”,candao=灿道点餐）
        private string m_extOrderId;// String	Y各平台订单号
        private string m_refundReason;//String	Y退款原因
        /// <summary>
        /// The refund total includes delivery, while the merchant figure below excludes it. For
        /// example, a 30 yuan refund that includes a 5 yuan delivery fee would show 25 as the
        /// merchant amount.
        /// </summary>
        private decimal m_refundPrice;// decimal	Y退款金额
        private decimal m_merchantRefundPrice;//decimal Y商户退款实收(不含配送费),单位元
        /// <summary>
        /// 0 is a full refund and 1 a partial refund. Only partial refunds carry an item list.
        /// </summary>
        private TakeawayCandaoRefundType m_refundType;// TakeawayCandaoRefundType	Y退款类型(0全单退款，1部分退款)
        private TakeawayCandaoOrderRefundStatus m_status;//TakeawayCandaoOrderRefundStatus	Y退款状态
        /// <summary>
        /// The list may be null. When it holds several images, the first one is the one to use.
        /// </summary>
        private List<string> m_pics;//String	N当refundStatus==6时，通过refundPic返回退款凭证图片，多图时取数组第一位
        /// <summary>
        /// Both flags default to false, so a record whose read state was never set reads as unread.
        /// </summary>
        private bool m_isHandleIsRead;//Boolean	Y操作记录已读状态（拉取后有值）
        private bool m_isApplyIsRead;
        /// <summary>
        /// This list is null or empty for full refunds. Check refundType before iterating it.
        /// </summary>
        private List<CandaoOrderProduct> m_orderRefundProducts;//Array	Y退单商品列表，退款类型为部分退款时有值
        #endregion

        public CanDaoRefundApplyOrder()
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
        /// 订单来源（meituan=“美团外卖”，18=“饿了么”,candao=灿道点餐）
        /// </summary>
        public string fromType
        {
            get { return m_fromType; }
            set { m_fromType = value; }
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
        /// 退款原因
        /// </summary>
        public string refundReason
        {
            get { return m_refundReason; }
            set { m_refundReason = value; }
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
        /// 退款状态
        /// </summary>
        public TakeawayCandaoOrderRefundStatus status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        /// <summary>
        /// 当refundStatus==5时，通过refundPic返回退款凭证图片，多图时取数组第一位
        /// </summary>
        public List<string> pics
        {
            get { return m_pics; }
            set { m_pics = value; }
        }

        /// <summary>
        /// 操作记录已读状态（拉取后有值）
        /// </summary>
        public bool isHandleIsRead
        {
            get { return m_isHandleIsRead; }
            set { m_isHandleIsRead = value; }
        }

        public bool isApplyIsRead
        {
            get { return m_isApplyIsRead; }
            set { m_isApplyIsRead = value; }
        }

        /// <summary>
        /// 退单商品列表，退款类型为部分退款时有值
        /// </summary>
        public List<CandaoOrderProduct> orderRefundProducts
        {
            get { return m_orderRefundProducts; }
            set { m_orderRefundProducts = value; }
        }
    }
}
