/*
 * Serializable flat record linking a bill number to its tenant, branch, desk and area, with a
 * guest count and original, discount and sale amounts. Every member is an auto-property with no
 * checks, so SaleAmount is not computed from the other two amounts.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder
{
    [Serializable]
    public class SaleCardNoFlow
    {
        public int Id { get; set; }

        public long TenantId { get; set; }

        public long BranchId { get; set; }

        public string BillNo { get; set; }

        public long DeskId { get; set; }

        public string DeskName { get; set; }

        public long AreaId { get; set; }

        public string AreaName { get; set; }

        public int ConsumerCount { get; set; }

        public decimal OriginalAmount { get; set; }

        public decimal DiscountAmount { get; set; }

        public decimal SaleAmount { get; set; }

    }
}
