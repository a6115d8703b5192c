/*
 * Describes moving a bill from one desk and area to another. TransferItemModel holds the source
 * and target desk, area and bill number, with the time, the operator id and the amount. It lists
 * the moved items as TransferItemDetailModel rows.
 */
using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder
{
    public class TransferItemModel
    {
        public long TenantId { get; set; }

        public long BranchId { get; set; }

        public DateTime TransferTime { get; set; }

        public long TransferOperId { get; set; }

        public long FromDeskId { get; set; }

        public string FromDeskName { get; set; }

        public long FromAreaId { get; set; }

        public string FromAreaName { get; set; }

        public string FromBillNo { get; set; }

        public long ToDeskId { get; set; }

        public string ToDeskName { get; set; }

        public long ToAreaId { get; set; }

        public string ToAreaName { get; set; }

        public string ToBillNo { get; set; }

        public decimal Amount { get; set; }

        /// <summary>
        /// The class does not create this list, so it is null until assigned, and callers must set
        /// it before adding rows.
        /// </summary>
        public List<TransferItemDetailModel> TransferItemDetails { get; set; }
    }

    /// <summary>
    /// One moved item with its sale type, quantity and amount. MasterId is a plain long that
    /// nothing here checks against a parent record.
    /// </summary>
    public class TransferItemDetailModel
    {

        public long TenantId { get; set; }

        public long MasterId { get; set; }

        public long ItemId { get; set; }

        public int ItemSaleType { get; set; }

        public decimal Qty { get; set; }

        public decimal Amount { get; set; }
    }
}
