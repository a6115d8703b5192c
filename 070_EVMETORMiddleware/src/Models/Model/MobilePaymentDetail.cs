using System;

namespace EVMETOR.Middleware.Models.Model
{
    public class MobilePaymentDetail
    {
        public string RowIndex { get; set; }

        /// <summary>
        /// 记账日期
        /// </summary>
        /// <returns></returns>
        public DateTime? OperDate { get; set; }


        /// <summary>
        /// 分店编码
        /// </summary>
        /// <returns></returns>
        public string BranchNo { get; set; }

        /// <summary>
        /// 交易商编码
        /// </summary>
        /// <returns></returns>
        public string TradingParty { get; set; }

        /// <summary>
        /// 核算主体编码
        /// </summary>
        /// <returns></returns>
        public string AccountingBodyId { get; set; }

        /// <summary>
        /// 业务大类  QQ Yipay AliPay Wintopay
        /// </summary>
        /// <returns></returns>
        public string BusinessType { get; set; }

        /// <summary>
        /// 业务大类
        /// </summary>
        /// <returns></returns>
        public string BusinessTypeName => BusinessType == "AliPay" ? "支付宝支付" : "微信支付";

        /// <summary>
        /// 交易大类 Payment pay 付款 Refund 退款
        /// </summary>
        /// <returns></returns>
        public string TradingSubType { get; set; }

        /// <summary>
        /// 付款金额
        /// </summary>
        /// <returns></returns>
        public decimal PaymentAmount { get; set; }

        /// <summary>
        /// 退款金额
        /// </summary>
        /// <returns></returns>
        public decimal RefundAmount { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        /// <returns></returns>
        public string SoftBusinessNo { get; set; }

        /// <summary>
        /// 平台业务编码 支付宝/微信系统的单号
        /// </summary>
        /// <returns></returns>
        public string PlatformBusinessNo { get; set; }

        /// <summary>
        /// 业务日期
        /// </summary>
        /// <returns></returns>
        public string BusinessDate { get; set; }
    }
}
