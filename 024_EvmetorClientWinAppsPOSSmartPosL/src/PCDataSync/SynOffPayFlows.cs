/*
 * One payment line of a synced bill, with payment, currency and amount fields. It carries its own
 * BillNo to link it to that bill by value.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.PCDataSync
{
    using System.Runtime.CompilerServices;

    public class SynOffPayFlows
    {
        public long Id { get; set; }
        public long TenantId { get; set; }
        public long BranchId { get; set; }
        /// <summary>
        /// RowNo is a string here, whereas SynSaleFlowData declares RowNo as an int.
        /// </summary>
        public string RowNo { get; set; }
        public int PayFlag { get; set; }
        public long PaymentId { get; set; }
        public string PaymentCode { get; set; }
        public string PaymentName { get; set; }
        public long CurrencyId { get; set; }
        public string CurrencyCode { get; set; }
        public string CurrencyName { get; set; }
        public decimal CurrencyRate { get; set; }
        public decimal PayAmt { get; set; }
        public string PayCardNo { get; set; }
        public string BillNo { get; set; }
    }
}
