/*
 * One sale line of a synced bill: item identity, and prices, quantities and amounts as decimals,
 * plus status, salesman and printer fields.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.PCDataSync
{
    using System.Runtime.CompilerServices;

    public class SynSaleFlowData
    {
        public long Id { get; set; }
        public long TenantId { get; set; }
        public long BranchId { get; set; }
        public string BillNo { get; set; }
        public int RowNo { get; set; }
        public long ParentNo { get; set; }
        public long CategoryId { get; set; }
        public long ItemId { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public decimal OriginalPrice { get; set; }
        public decimal SalePrice { get; set; }
        public decimal SaleQty { get; set; }
        public decimal SaleMoney { get; set; }
        public int DiscountType { get; set; }
        public string Memo { get; set; }
        public int ProgressState { get; set; }
        public long SalesmanId { get; set; }
        public decimal SalesmanAmt { get; set; }
        /// <summary>
        /// Extra properties travel as a JSON string that this class does not parse.
        /// </summary>
        public string AttachPropertyJson { get; set; }
        public int ServerRowNo { get; set; }
        public string PrinterNo { get; set; }
        public decimal Amount { get; set; }
        public decimal ReturnQty { get; set; }
        /// <summary>
        /// SaleFlag is a string while ProgressState and DiscountType are ints, so enum values must
        /// be converted by whoever fills this object.
        /// </summary>
        public string SaleFlag { get; set; }
        public decimal AttachAmount {get;set;}
    }
}
