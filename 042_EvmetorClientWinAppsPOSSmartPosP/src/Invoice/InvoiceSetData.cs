/*
 * Holds one branch's invoice settings, keyed by tenant and branch: service URL, tax number,
 * credentials and seller details, plus print and submission switches. It has no behaviour of its
 * own. A new instance starts with the defaults shown here until each value is assigned.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Invoice
{
    public class InvoiceSetData
    {
        public long Id { get; set; }

        public long TenantId { get; set; }

        public long BranchId { get; set; }

        public string BusinessUrl { get; set; }

        public string TaxNumber { get; set; }

        public string IdentityStr { get; set; }

        public string AppSecret { get; set; }

        public string SellerAddress { get; set; }

        public string SellerPhone { get; set; }

        public string SellerBankCardNumber { get; set; }

        /// <summary>
        /// The switches are strings holding "Y" or "N" rather than bools, so any check on them has
        /// to compare text.
        /// </summary>
        public string IsPrintTotalBill { get; set; } = "N";

        public string IsPrintCheckOut { get; set; } = "N";

        public string IsSubmitInvoiceDetail { get; set; } = "Y";

        public string IsFillClerk { get; set; } = "N";

        public string IsPrintTakeaway { get; set; } = "Y";

        public int Validity { get; set; } = 30;

        public long Revision { get; set; }

        public int InvoiceType { get; set; }

    }
}
