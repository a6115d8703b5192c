/*
 * Item sales analysis result: a Total count and a list of rows, each with a date, quantity, amount
 * and gross amount.
 */
using System;
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.NPop
{
    public class AnalyzeItemSummaryModel
    {
        public int Total { get; set; }

        public IList<AnalyzeItemDetail> Rows { get; set; }
    }

    public class AnalyzeItemDetail
    {
        public DateTime Date { get; set; }

        public double Qty { get; set; }

        public double Amt { get; set; }

        public double GrossAmt { get; set; }

    }
}
