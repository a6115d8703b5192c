/*
 * Serializable line of a stock price adjustment sheet: material, stock unit, quantities, and
 * stock, average and adjusted prices, with difference amount, tax and adjustment rates, all held
 * as nullable decimals.
 */
using System;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Stm
{
    [Serializable]
    public class StockPriceAdjustSectionDetailModel : BaseViewModel
    {
        public virtual string SheetNO { get; set; }

        public virtual string BranchNO { get; set; }

        public virtual string materialNO { get; set; }
        public virtual string materialName { get; set; }

        public virtual string StockUnitName { get; set; }

        public decimal? stockNum { get; set; }
        public decimal? stockPrice { get; set; }
        public decimal? qtyTotal { get; set; }
        public decimal? AvgPrice { get; set; }
        public decimal? AdjustPrice { get; set; }
        /// <summary>
        /// DifferenceAmount is stored as given; nothing in this class derives it from the prices or
        /// quantities.
        /// </summary>
        public decimal? DifferenceAmount { get; set; }
        public decimal? TaxRate { get; set; }
        public decimal? AdjustRate { get; set; }
    }
}
