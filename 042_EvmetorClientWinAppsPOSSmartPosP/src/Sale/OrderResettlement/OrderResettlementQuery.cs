/*
 * Filter for resettlement records by tenant, branch, status, upload status, the three kinds of
 * order number and an optional end date.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.OrderResettlement
{
    [Serializable]
    public class OrderResettlementQuery
    {
        public long TenantId { get; set; }

        public long BranchId { get; set; }

        public int Status { get; set; }
        
        public int UploadStatus { get; set; }

        public string OrigOrderNos { get; set; }

        public string RefundOrderNos { get; set; }

        public string NewOrderNos { get; set; }

        /// <summary>
        /// Nullable, so the end date can be left out.
        /// </summary>
        public DateTime? EndDate { get; set; }
    }
}
