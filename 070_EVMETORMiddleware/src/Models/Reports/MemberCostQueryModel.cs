/*
 * Carries member activity totals for a report as plain counters and sums. Each count is an int,
 * and the point and money totals are decimals. Nothing here computes or checks the values.
 */
namespace EVMETOR.Middleware.Models.Reports
{
    public class MemberCostQueryModel
    {
        public int MemCount { get; set; }
        public int AddMemCount { get; set; }
        public int PayCount { get; set; }
        public decimal AddPoint { get; set; }
        public int PointCount { get; set; }
        public decimal SumPoint { get; set; }
        public int ExchangeCount { get; set; }
        public decimal ExchangeMoney { get; set; }
        public int RechargeCount { get; set; }
        public decimal RechargeMoney { get; set; }
        public int DiscountCount { get; set; }
        public int BalancePayCount { get; set; }
    }
}
