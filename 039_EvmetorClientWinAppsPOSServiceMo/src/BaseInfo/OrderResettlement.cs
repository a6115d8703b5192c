using System;

namespace Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo
{
    /// <summary>
    /// 订单改价信息存储
    /// </summary>
    public class OrderResettlement
    {
        /// <summary>
        /// Id
        /// </summary>
        public Int64 Id { get; set; }
        /// <summary>
        /// 租户Id
        /// </summary>
        public Int64 TenantId { get; set; }
        /// <summary>
        /// 门店Id
        /// </summary>
        public Int64 BranchId { get; set; }
        /// <summary>
        /// 原订单编号
        /// </summary>
        public string OrigOrderNo { get; set; }
        /// <summary>
        /// 原订单账单日期
        /// </summary>
        public DateTime OrigBillingDate { get; set; }
        /// <summary>
        /// 原订单原价金额
        /// </summary>
        public decimal OrigOrderOrigAmt { get; set; }
        /// <summary>
        /// 原订单支付金额
        /// </summary>
        public decimal OrigOrderPayAmt { get; set; }
        /// <summary>
        /// 原订单支付时间
        /// </summary>
        public DateTime OrigSettlementDate { get; set; }
        /// <summary>
        /// 原订单收银员ID
        /// </summary>
        public Int64 OrigPayOperId { get; set; }
        /// <summary>
        /// 生成的退货订单编号
        /// </summary>
        public string RefundOrderNo { get; set; }
        /// <summary>
        /// 退货订单原价金额正数
        /// </summary>
        public decimal RefundOrderOrigAmt { get; set; }
        /// <summary>
        /// 退货订单支付金额正数
        /// </summary>
        public decimal RefundOrderPayAmt { get; set; }
        /// <summary>
        /// 退货订单操作时间
        /// </summary>
        public DateTime RefundOrderDate { get; set; }
        /// <summary>
        /// 新订单编号
        /// </summary>
        public string NewOrderNo { get; set; }
        /// <summary>
        /// 新订单账单日期
        /// </summary>
        public DateTime NewBillingDate { get; set; }
        /// <summary>
        /// 新订单原价金额
        /// </summary>
        public decimal NewOrderOrigAmt { get; set; }
        /// <summary>
        /// 新订单支付金额
        /// </summary>
        public decimal NewOrderPayAmt { get; set; }
        /// <summary>
        /// 新订单支付时间
        /// </summary>
        public DateTime NewSettlementDate { get; set; }
        /// <summary>
        /// 新订单收银员ID
        /// </summary>
        public Int64 NewPayOperId { get; set; }
        /// <summary>
        /// 改价原因
        /// </summary>
        public string Reason { get; set; }
        /// <summary>
        /// 状态(0:原订单已退货 1:新订单已收款)
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// 操作次数(默认1，每次提交的时候自动加1)
        /// </summary>
        public int OperCount { get; set; }
        /// <summary>
        /// 操作员ID
        /// </summary>
        public Int64 OperId { get; set; }
        /// <summary>
        /// 首次操作时间
        /// </summary>
        public DateTime OperDate { get; set; }
        /// <summary>
        /// 最后操作员ID
        /// </summary>
        public Int64 LastOperId { get; set; }
        /// <summary>
        /// 最后操作时间
        /// </summary>
        public DateTime LastOperDate { get; set; }
    }
}
