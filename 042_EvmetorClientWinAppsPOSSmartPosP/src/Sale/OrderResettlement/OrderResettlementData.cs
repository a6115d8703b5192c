/*
 * Records one order resettlement as three orders side by side: the original, the refund order and
 * the new order, each with its number, amounts and dates, together with the reason, status, upload
 * status and operator details.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.OrderResettlement
{
    [Serializable]
    public class OrderResettlementData
    {
        public long Id { set; get; }
        public long TenantId { set; get; }

        public long BranchId { set; get; }

        public string OrigOrderNo { set; get; }

        /// <summary>
        /// Every date here is a non-nullable DateTime, so an unset date reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime OrigBillingDate { set; get; }

        public decimal OrigOrderOrigAmt { set; get; }


        public decimal OrigOrderPayAmt { set; get; }


        public DateTime OrigSettlementDate { set; get; }

        public long OrigPayOperId { set; get; }

        public string RefundOrderNo { set; get; }

        public decimal RefundOrderOrigAmt { set; get; }

        public decimal RefundOrderPayAmt { set; get; }

        public DateTime RefundOrderDate { set; get; }
        public string NewOrderNo { set; get; }

        public DateTime NewBillingDate { set; get; }

        public decimal NewOrderOrigAmt { set; get; }


        public decimal NewOrderPayAmt { set; get; }


        public DateTime NewSettlementDate { set; get; }


        public long NewPayOperId { set; get; }


        public string Reason { set; get; }


        /// <summary>
        /// Status and UploadStatus are plain ints that OrderResettlementQuery also filters on.
        /// </summary>
        public int Status { set; get; }


        public int UploadStatus { set; get; }


        /// <summary>
        /// OperCount is only stored; nothing in this class increments it.
        /// </summary>
        public int OperCount { set; get; }


        public long OperId { set; get; }


        public DateTime OperDate { set; get; }


        public long LastOperId { set; get; }
        
        public DateTime LastOperDate { set; get; }
    }
}
