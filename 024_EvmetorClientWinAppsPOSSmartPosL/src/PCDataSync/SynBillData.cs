/*
 * Flat carrier for a sale bill passed during PC data sync, holding header fields as numbers and
 * strings plus the bill's sale lines and payment flows. Sale type, state, pay state and discount
 * type are held as ints here, whereas SaleOrderData uses enums for them. Dates and times are plain
 * strings.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.PCDataSync
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// 用来做参数传递的账单
    /// </summary>
    public class SynBillData
    {
        /// <summary>
        /// Id is a string here, while TenantId, BranchId, MemberId and OperId are longs.
        /// </summary>
        public string Id { get; set; }
        public long TenantId { get; set; }
        public long BranchId { get; set; }
        public int SaleType { get; set; }
        public string BillNo { get; set; }
        public string FlowNo { get; set; }
        public string ThirdFlowNo { get; set; }
        public string BillDate { get; set; }
        public string TimeSegment { get; set; }
        public int FromType { get; set; }
        public decimal SaleMoney { get; set; }
        public string DiscountScheme { get; set; }
        public int DiscountType { get; set; }
        public int DiscountRate { get; set; }
        public long MemberId { get; set; }
        public string CardNo { get; set; }
        public int ConsumerCount { get; set; }
        /// <summary>
        /// IsPackage is an int here, whereas SaleOrderData uses a bool, so the flag must be mapped
        /// to a number when filling this object.
        /// </summary>
        public int IsPackage { get; set; }
        public string Customer_CustomerName { get; set; }
        public string Customer_Telephone { get; set; }
        public string Customer_ArriveAddress { get; set; }
        public string Customer_ArriveNote { get; set; }
        public string Memo { get; set; }
        public int State { get; set; }
        public int PayState { get; set; }
        public long OperId { get; set; }
        public string CreateTime { get; set; }
        public string UpdateTime { get; set; }
        public string OperCode { get; set; }
        public string MembeCode { get; set; }
        public string ClientCode { get; set; }
        public string ReturnReason { get; set; }
        public int UploadStatus { get; set; }
        public int Frequency { get; set; }
        public string SourceBillNo { get; set; }

        /// <summary>
        /// Both lists are auto-properties with no initializer, so they are null until assigned and
        /// readers must check before iterating.
        /// </summary>
        public List<SynSaleFlowData> SaleFlowList { get; set; }
        public List<SynOffPayFlows> PayFlowList { get; set; }
    }
}
