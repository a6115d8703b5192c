using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Model
{
    /// <summary>
    /// 微信支付明细信息
    /// </summary>
    public class WXPayTransactionDetail
    {
        /// <summary>
        /// 交易时间
        /// </summary>
        public DateTime TransactionTime { get; set; }

        /// <summary>
        /// 公众账号
        /// </summary>
        public string PublicNo { get; set; }

        /// <summary>
        /// 商户号(微信支付分配的商户号)
        /// </summary>
        public string MerchantNo { get; set; }

        /// <summary>
        /// 特约商户号(微信支付分配的子商户号)
        /// </summary>
        public string SpecialMerchantNo { get; set; }

        /// <summary>
        /// 设备号
        /// </summary>
        public string DeviceNo { get; set; }

        /// <summary>
        /// 微信订单号
        /// </summary>
        public string WeChatOrderNo { get; set; }

        /// <summary>
        /// 商户订单号
        /// </summary>
        public string MerchantOrderNo { get; set; }

        /// <summary>
        /// 用户标识(用户在该公众账户下的唯一标识)
        /// </summary>
        public string UserFlag { get; set; }

        /// <summary>
        /// 交易类型
        /// </summary>
        public string BusinessType { get; set; }

        /// <summary>
        /// 交易状态
        /// </summary>
        public string BusinessState { get; set; }

        /// <summary>
        /// 付款银行
        /// </summary>
        public string Bank { get; set; }

        /// <summary>
        /// 币种
        /// </summary>
        public string CurrencyType { get; set; }

        /// <summary>
        /// 应结订单金额(总交易金额)
        /// </summary>
        public decimal SettlementAmount { get; set; }

        /// <summary>
        /// 代金券金额
        /// </summary>
        public decimal CashCouponAmount { get; set; }

        /// <summary>
        /// 微信退款单号
        /// </summary>
        public string WeChatRefundNo { get; set; }

        /// <summary>
        /// 商户退款单号
        /// </summary>
        public string MerchantRefundNo { get; set; }

        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal RefundAmount { get; set; }

        /// <summary>
        /// 充值券退款金额
        /// </summary>
        public decimal RechargeVoucherRefundAmount { get; set; }

        /// <summary>
        /// 退款类型
        /// </summary>
        public decimal RefundType { get; set; }

        /// <summary>
        /// 退款状态
        /// </summary>
        public decimal RefundState { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string TradeName { get; set; }

        /// <summary>
        /// 商户数据包
        /// </summary>
        public string MerchantDataBag { get; set; }

        /// <summary>
        /// 手续费
        /// </summary>
        public decimal ServiceCharge { get; set; }

        /// <summary>
        /// 费率(例如：0.006 表示 0.6%)
        /// </summary>
        public decimal Rate { get; set; }

        /// <summary>
        /// 费率金额
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// 申请退款金额
        /// </summary>
        public decimal ApplyRefundAmount { get; set; }

        public string RateRemark { get; set; }
    }
}
