/*
 * One category row for stock analysis: type number, name, quantity, amount and gross amount.
 */
namespace SCM.MiddleWare.Models.NPop
{
    public class AnalyzeStockSummaryModel
    {
        public string TypeNo { get; set; }

        public string TypeName { get; set; }

        public double Qty { get; set; }

        public double Amt { get; set; }

        public double GrossAmt { get; set; }
    }
}
