/*
 * Serializable detail line that compares a system quantity with a checked quantity for one
 * material, priced at CostPrice. The constructor zeroes the quantities and prices and sets the
 * flag fields to "N". Four computed properties derive the system amount, checked amount, amount
 * difference and quantity difference from those values, and each one discards any value assigned
 * to it.
 */
using System;
namespace EVMETOR.Middleware.Models.Stm
{
    [Serializable]
    public class PdDetailModel : BaseViewModel
    {
        /// <summary>
        /// All nullable quantities and prices start at 0 rather than null. SalesCheck is the
        /// exception: it is not set here and stays null.
        /// </summary>
        public PdDetailModel()
        {
            SysNum = 0M;
            CheckNum = 0M;
            SalesUnit = 0M;
            CostPrice = 0M;
            CurChkCost = 0M;
            PreChkQty = 0M;
            StockQty = 0M;
            ReturnQty = 0M;
            DrawoutQty = 0M;
            DrawretQty = 0M;
            WasteQty = 0M;
            Store2Flag = "N";
            AutoSubtract = "N";
            State = "N";
            Daycheck = "N";
        }

        public virtual string Branchno { get; set; }
        public virtual string Subno { get; set; }
        public virtual string Spec { get; set; }
        public virtual string Checkno { get; set; }
        public virtual string Materialno { get; set; }
        public virtual decimal? SysNum { get; set; }
        public virtual decimal? CheckNum { get; set; }
        public virtual decimal? SalesUnit { get; set; }
        public virtual decimal? CostPrice { get; set; }
        public virtual decimal? CurChkCost { get; set; }
        public virtual decimal? PreChkQty { get; set; }
        public virtual decimal? StockQty { get; set; }
        public virtual decimal? ReturnQty { get; set; }
        public virtual decimal? DrawoutQty { get; set; }
        public virtual decimal? DrawretQty { get; set; }
        public virtual decimal? WasteQty { get; set; }
        public virtual string Store2Flag { get; set; }
        public virtual string AutoSubtract { get; set; }
        public virtual string State { get; set; }
        public virtual decimal? SalesCheck { get; set; }
        public virtual string Stockflag { get; set; }
        public virtual string Auditing { get; set; }
        public virtual DateTime? Audit { get; set; }
        public virtual string Reason { get; set; }
        public virtual string Daycheck { get; set; }
        public virtual string DetailMemo { get; set; }
        public virtual string StockUnit { get; set; }
        public virtual string PurchaseStock { get; set; }
        public virtual string DistributionUnitNo { get; set; }
        public virtual string DistributionUnitName { get; set; }
        /// <summary>
        /// SendRate is non-nullable and not set by the constructor, so it starts at 0.
        /// </summary>
        public virtual decimal SendRate { get; set; }
        public virtual string MaterialUnitNo { get; set; }
        public virtual string MaterialName { get; set; }
        public virtual decimal SysAmt
        {
            // Convert.ToDecimal returns 0 for a null boxed value, so a null SysNum or CostPrice
            // yields 0. SysNum 10 at CostPrice 2.5 gives 25.
            get { return Convert.ToDecimal(SysNum) * Convert.ToDecimal(CostPrice); }
            // Writing to this property has no effect, because the amount always follows SysNum and
            // CostPrice.
            set
            {
            }
        }
        public virtual decimal CheckAmt
        {
            // Computed like SysAmt: CheckNum 8 at CostPrice 2.5 gives 20, and a null count or
            // price counts as 0.
            get { return Convert.ToDecimal(CheckNum) * Convert.ToDecimal(CostPrice); }
            set
            {
            }
        }
        public virtual decimal DiffAmt
        {
            // Positive when more was counted than the system holds: CheckNum 8, SysNum 10 and
            // CostPrice 2.5 give (8 - 10) × 2.5 = -5, which equals CheckAmt minus SysAmt.
            get { return (Convert.ToDecimal(CheckNum) - Convert.ToDecimal(SysNum)) * Convert.ToDecimal(CostPrice); }
            set
            {
            }
        }
        public virtual decimal CheckDiffNum
        {
            // The same difference without the price: 8 - 10 = -2 in the example above, with null
            // treated as 0.
            get { return Convert.ToDecimal(CheckNum) - Convert.ToDecimal(SysNum); }
            set
            {
            }
        }
        public virtual string MaterialSeriesNo { get; set; }
        public virtual string MaterialTypeNo { get; set; }

        public string MaterialSeriesName { get; set; }

        public string MaterialTypeName { get; set; }
    }
}
