using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao.ApiRequest.MeiTuan
{
    /// <summary>
    /// 更新退单信息
    /// </summary>
    public class ClientUpdateRefundStatusRequest
    {
        /// <summary>
        /// m_subStoreId starts null. The getter below then falls back to storeId.
        /// </summary>
        private string m_subStoreId;
        public ClientUpdateRefundStatusRequest()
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
        /// 外部单号（存在则为必填）
        /// </summary>
        public string extOrderId
        {
            get; set;
        }
        /// <summary>
        /// 退单ID（存在则为必填）
        /// </summary>
        public string refundId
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
        /// 品牌ID
        /// </summary>
        public int brandId
        {
            get; set;
        }
        /// <summary>
        /// 外部应用标识,该参数为空时，由系统自动判断
        /// </summary>
        public string fromType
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
        /// 门店ID
        /// </summary>
        public string subStoreId
        {
            // Whenever the stored value is null or empty, the getter returns storeId, so an unset
            // store ID is sent as the brand ID.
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
        /// 退单详情
        /// </summary>
        public string refundReason
        {
            get; set;

        }
        /// <summary>
        /// 退单拒绝理由
        /// </summary>
        public string refuseReason
        {
            get; set;

        }
        /// <summary>
        /// 退单通过理由
        /// </summary>
        public string agreeReason
        {
            get; set;

        }


        /// <summary>
        /// 退单类型 1-全单退 2-商品退
        /// </summary>
        public TakeawayRefundType refundType
        {
            // refundType 1 is a whole-order refund and 2 is a product refund. orderRefundProducts
            // holds the refunded product lines.
            get;set;
        }
        /// <summary>
        /// 退单金额
        /// </summary>
        public decimal refundPrice
        {
            // refundPrice is a decimal, so cent amounts stay exact, unlike the double and float
            // prices in the other models.
            get; set;
        }
        /// <summary>
        /// 1-待审核 2已通过 3已驳
        /// </summary>
        public TakeawayOrderRefundStatus status
        {
            // status 1 is pending, 2 is approved and 3 is rejected. refuseReason and agreeReason
            // go with the rejected and approved outcomes.
            get;set;
        }
        /// <summary>
        /// 用户真实手机号
        /// </summary>
        public string consigneePhone
        {
            get; set;
        }
        /// <summary>
        /// 订单退单商品列表
        /// </summary>
        public List<TakeawayOrderRefundProduct> orderRefundProducts { get; set; }

        /// <summary>
        /// 加盟商ID
        /// </summary>
        public string channel { get; set; }
    }


}
