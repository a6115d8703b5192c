/*
 * Records one reservation account transaction: tenant, optional branch, member, a type code,
 * master and bill references, total, paid and discount amounts, a sign byte, and optional
 * operator, date, memo and reference fields. All members are auto-properties without checks.
 * Nullable members stay null when unset, while TenantId, MemberId, MasterId, the amounts and the
 * bytes default to 0.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.BookupFlow
{
    /// <summary>
    /// 预约账户流水
    /// </summary>
    [Serializable]
    public class BookupFlow
    {
        public long TenantId { get; set; }
        /// <summary>
        /// Nullable, unlike TenantId and MemberId, so a record may carry no branch at all.
        /// </summary>
        public long? BranchId { get; set; }
        public long MemberId { get; set; }
        /// <summary>
        /// 类型：0,
        /// 1预约支付
        /// 2预约退款
        /// 3预约充值
        /// 4预约消费
        /// </summary>
        public byte TransType { get; set; }
        public long MasterId { get; set; }
        public string BillNo { get; set; }
        public long? SourceBillId { get; set; }
        /// <summary>
        /// 记账总金额
        /// </summary>
        public decimal BookAllAmt { get; set; }
        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal PayAmt { get; set; }
        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal DiscountBookAmt { get; set; }
        /// <summary>
        /// 正负号
        /// </summary>
        public byte PaySign { get; set; }
        public long? OperId { get; set; }
        public DateTime? OperDate { get; set; }
        public string Memo { get; set; }
        public long? RefId { get; set; }
        public DateTime? ClientDate { get; set; }
        /// <summary>
        /// 服务开始时间
        /// </summary>
        public DateTime? SeltteDate { get; set; }
    }
}
