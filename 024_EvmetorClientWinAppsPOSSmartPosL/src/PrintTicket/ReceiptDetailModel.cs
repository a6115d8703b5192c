/*
 * Layout options for the detail section of a printed receipt. There is one bool per field that
 * turns its printing on or off, a decimal width for each column, a paper width and an int
 * print-page setting. Every property passes straight through to its private field with no checks.
 * Widths can therefore be zero or negative, or add up to more than BillPagerWidth; nothing in this
 * class keeps them consistent.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.PrintTicket
{
    using System.Runtime.CompilerServices;

    public class ReceiptDetailModel
    {
        /// <summary>
        /// Twelve print switches follow, all false by default, so a fresh instance turns every one
        /// of these fields off until it is set.
        /// </summary>
        private bool isbillprintname;
        private bool isbillprintqty;
        private bool isbillprintprice;
        private bool isbillprintsaleprice;
        private bool isbillprintpayamount;
        private bool isbillprintspecialamount;
        private bool isbillprintpaytip;
        private bool isbillprintpayname;
        private bool isbillprinttowrow;
        private bool isbillprintsaleamount;
        private bool isbillprintcategory;
        private bool isbillprintmembercode;
        /// <summary>
        /// Column widths are decimal, so fractional values such as 12.5 are stored exactly; each
        /// defaults to 0.
        /// </summary>
        private decimal billitemwidth;
        private decimal billqtywidth;
        private decimal billpricewidth;
        private decimal billsalepricewidth;
        private decimal billtipwidth;
        private decimal billpaywaywidth;
        private decimal billpayamountwidth;
        private decimal billsaleamountwidth;
        /// <summary>
        /// Paper width for the detail section; it also defaults to 0, and no column width is
        /// checked against it.
        /// </summary>
        private decimal billpagerwidth;

        /// <summary>
        /// BillPrintPage is a plain int and defaults to 0; no range is enforced on it.
        /// </summary>
        private int billprintpage;

        public bool IsBillPrintName
        {
            get { return this.isbillprintname; }
            set { this.isbillprintname = value; }
        }

        public bool IsBillPrintQty
        {
            get { return this.isbillprintqty; }
            set { this.isbillprintqty = value; }
        }

        public bool IsBillPrintPrice
        {
            get { return this.isbillprintprice; }
            set { this.isbillprintprice = value; }
        }

        public bool IsBillPrintSalePrice
        {
            get { return this.isbillprintsaleprice; }
            set { this.isbillprintsaleprice = value; }
        }

        public bool IsBillPrintSpecialAmount
        {
            get { return this.isbillprintspecialamount; }
            set { this.isbillprintspecialamount = value; }
        }

        public bool IsBillPrintPayTip
        {
            get { return this.isbillprintpaytip; }
            set { this.isbillprintpaytip = value; }
        }

        public bool IsBillPrintPayName
        {
            get { return this.isbillprintpayname; }
            set { this.isbillprintpayname = value; }
        }

        /// <summary>
        /// The property order differs from the field order; each property is bound to its field by
        /// name, so reordering either changes nothing.
        /// </summary>
        public bool IsBillPrintPayAmount
        {
            get { return this.isbillprintpayamount; }
            set { this.isbillprintpayamount = value; }
        }

        public bool IsBillPrintTowRow
        {
            get { return this.isbillprinttowrow; }
            set { this.isbillprinttowrow = value; }
        }

        public bool IsBillPrintSaleAmount
        {
            get { return this.isbillprintsaleamount; }
            set { this.isbillprintsaleamount = value; }
        }

        public bool IsBillPrintCategory
        {
            get { return this.isbillprintcategory; }
            set { this.isbillprintcategory = value; }
        }

        public bool IsBillPrintMemberCode
        {
            get { return this.isbillprintmembercode; }
            set { this.isbillprintmembercode = value; }
        }

        public decimal BillItemWidth
        {
            get { return this.billitemwidth; }
            set { this.billitemwidth = value; }
        }

        public decimal BillQtyWidth
        {
            get { return this.billqtywidth; }
            set { this.billqtywidth = value; }
        }

        public decimal BillPriceWidth
        {
            get { return this.billpricewidth; }
            set { this.billpricewidth = value; }
        }

        public decimal BillSalePriceWidth
        {
            get { return this.billsalepricewidth; }
            set { this.billsalepricewidth = value; }
        }

        public decimal BillTipWidth
        {
            get { return this.billtipwidth; }
            set { this.billtipwidth = value; }
        }

        public decimal BillPayWayWidth
        {
            get { return this.billpaywaywidth; }
            set { this.billpaywaywidth = value; }
        }

        public decimal BillPayAmountWidth
        {
            get { return this.billpayamountwidth; }
            set { this.billpayamountwidth = value; }
        }

        public decimal BillSaleAmountWidth
        {
            get { return this.billsaleamountwidth; }
            set { this.billsaleamountwidth = value; }
        }

        public decimal BillPagerWidth
        {
            get { return this.billpagerwidth; }
            set { this.billpagerwidth = value; }
        }

        public int BillPrintPage
        {
            get { return this.billprintpage; }
            set { this.billprintpage = value; }
        }
    }
}
