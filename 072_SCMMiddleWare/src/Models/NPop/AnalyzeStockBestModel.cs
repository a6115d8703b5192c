/*
 * One item row for stock analysis: number, name, quantity, amount and gross amount.
 */
namespace SCM.MiddleWare.Models.NPop
{
    public class AnalyzeStockBestModel
    {
        public string ItemNo { get; set; }

        public string ItemName { get; set; }

        public double Qty { get; set; }

        public double Amt { get; set; }

        public double GrossAmt { get; set; }
    }
}
