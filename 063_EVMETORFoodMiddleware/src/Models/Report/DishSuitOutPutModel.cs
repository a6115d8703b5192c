/*
 * Holds one report row for a dish or suit item per store: the dish and suit numbers, name, spec
 * and unit, the count, total, discount, present and allowance figures, the amount paid, the
 * original price, and the received amounts. num is an int while the other figures are decimal.
 * IsSubtotalRow is an int flag rather than a bool. No value is derived here, so each amount must
 * be filled by the caller.
 */
using System.Web;

namespace EVMETOR.Food.Middleware.Models.Report
{
    public class DishSuitOutPutModel
    {
        public string branchno { get; set; }
        public string branchName { get; set; }
        public string dishno { get; set; }
        public string suitno { get; set; }
        public string dishname { get; set; }
        public string spec { get; set; }
        public string unitname { get; set; }
        public int num { get; set; }
        public decimal total { get; set; }
        public decimal discount { get; set; }
        public decimal present { get; set; }
        public decimal num_allowance { get; set; }
        public decimal totalpay { get; set; }
        public decimal orgPrice { get; set; }
        public decimal discountAmount { get; set; }
        public int IsSubtotalRow { get; set; }
        public string ch_branchno { get; set; }
        public string ch_payno { get; set; }
        public string tableNo { get; set; }
        public decimal num_price_suit { get; set; }
        public decimal discountAmount_suit { get; set; }
        public decimal num_received { get; set; }
        public decimal num_suit_received { get; set; }
    }
}
