/*
 * Paged reduced-price report: Total is the overall count, and Rows holds one page of per-sheet
 * original and discounted amounts.
 */
using System;
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.Boss
{
    public class ReducePriceReportModel
    {
        public int Total { get; set; }
        public List<ReducePriceModel> Rows { get; set; }
    }
    public class ReducePriceModel
    {
        public int Total { get;set;}
        public string SheetNo { get; set; }
        public Decimal OriginalPrice { get; set; }
        public Decimal DiscountedAmount { get; set; }
    }
}
