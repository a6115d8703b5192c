/*
 * One item row with stock quantity, stock amount and an integer count held in UnusualDay.
 */
namespace SCM.MiddleWare.Models.NPop
{
    public class AnalyzeStockWorstModel
    {
        public string ItemNo { get; set; }

        public string ItemName { get; set; }

        public double StockQty { get; set; }

        public double StockAmt { get; set; }

        public int UnusualDay { get; set; }
    }
}
