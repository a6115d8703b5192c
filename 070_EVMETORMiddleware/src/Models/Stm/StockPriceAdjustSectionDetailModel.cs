/*
 * One material line of a stock price adjustment sheet, keyed by SheetNO, BranchNO and materialNO.
 * It holds the stock quantity and price, the totals, the average and adjusted prices, their
 * difference, and the tax and adjust rates; no value is computed here.
 */
using System;
using System.Data.SqlClient;
using EVMETOR.Middleware.Services.Stm;

namespace EVMETOR.Middleware.Models.Stm
{
    [Serializable]
    public class StockPriceAdjustSectionDetailModel:BaseViewModel
    {
        public virtual string SheetNO { get; set; }
        public virtual string BranchNO { get; set; }
        public virtual string materialNO { get; set; }
        public virtual string materialName { get; set; }
        public virtual string StockUnitName { get; set; }
        /// <summary>
        /// These decimals are nullable, so missing figures stay null instead of reading as zero.
        /// </summary>
        public System.Nullable<decimal> stockNum { get; set; }
        public System.Nullable<decimal> stockPrice { get; set; }
        public System.Nullable<decimal> qtyTotal { get; set; }
        public System.Nullable<decimal> AvgPrice { get; set; }
        public System.Nullable<decimal> AdjustPrice { get; set; }
        public System.Nullable<decimal> DifferenceAmount { get; set; }
        public System.Nullable<decimal> TaxRate { get; set; }
        public System.Nullable<decimal> AdjustRate { get; set; }
    }
}
