using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Model
{
    /// <summary>
    /// 移动支付对账明细
    /// </summary>
    public class MobilePaymentDetail
    {
        /// <summary>
        /// 序号
        /// </summary>
        public string RowIndex { get; set; }

        /// <summary>
        /// 发生时间
        /// </summary>
        public DateTime? OperDate { get; set; }

        /// <summary>
        /// 门店
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 收款方
        /// </summary>
        public string TradingParty { get; set; }

        /// <summary>
        /// 核算主体
        /// </summary>
        public string AccountingBodyId { get; set; }

        /// <summary>
        /// 业务类型
        /// </summary>
        public string BusinessType { get; set; }

        public string BusinessTypeName
        {
            get
            {
                return BusinessType == "AliPay" ? "支付宝支付" : "微信支付";
            }
        }

        /// <summary>
        /// 交易类型
        /// </summary>
        public string TradingSubType { get; set; }

        /// <summary>
        /// 付款金额
        /// </summary>
        public decimal PaymentAmount { get; set; }

        public decimal RefundAmount { get; set; }

        /// <summary>
        /// 商家交易单号
        /// </summary>
        public string SoftBusinessNo { get; set; }

        /// <summary>
        /// 平台交易单号
        /// </summary>
        public string PlatformBusinessNo { get; set; }

        public string BusinessDate { get; set; }
    }
}
