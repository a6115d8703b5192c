/*
 * Paged result for the discount detail report: Total is the overall count, and Rows holds one page
 * of rows.
 */
using System;
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.Boss
{
    //折扣明细报表
    public class DiscountReportQueryModel
    {
        public int Total { get; set; }
        public List<DiscountReportModel> Rows { get; set; }
    }
    public class DiscountReportModel
    {
        public int Total { get; set; }
        public string SheetNo { get; set; }
        public Decimal DiscountedAmount { get; set; }
        public Decimal Amount { get; set; }
        /// <summary>
        /// This is a decimal rate, stored as given and not computed here.
        /// </summary>
        public decimal DiscountRate { get; set; }
    }
}
