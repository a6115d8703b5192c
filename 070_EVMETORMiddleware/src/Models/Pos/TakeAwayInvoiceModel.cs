/*
 * Invoice request details for a takeaway order: order id, business and invoice type, invoice
 * title, InvoiceEin, a make-invoice flag and the local branch number. All properties are plain
 * strings with no logic.
 */
using System;

namespace EVMETOR.Middleware.Models.Pos
{
    [Serializable]
    public class TakeAwayInvoiceModel
    {
        public string OrderId { get; set; }
        public string BusinessType { get; set; }
        public string InvoiceType { get; set; }
        public string InvoiceTitle { get; set; }
        public string InvoiceEin { get; set; }
        public string Is_MakeInvoice { get; set; }

        public string LocalBranchNo { get; set; }
    }
}
