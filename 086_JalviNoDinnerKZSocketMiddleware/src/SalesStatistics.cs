/*
 * Totals holder whose constructor sets every nullable number to zero, so a new instance reports 0
 * rather than null until values are assigned; fDateType, fStartTime and fEndTime stay null.
 */
namespace JalviNo.Dinner.KZSocketMiddleware
{
    public class SalesStatistics
    {
        public SalesStatistics()
        {
            OriMoney = 0;
            Amount = 0;
            KzMoney = 0;
            OrderCount = 0;
            TableRate = 0;
            Attendance = 0;
            PerPrice = 0;
            AvePrice = 0;
            this.ToDayTableCount = 0;
            this.NowTableCount = 0;
            this.fToDayConsumeAmount = 0;
        }

        /// <summary>
        /// The values stay nullable, so a caller can still assign null after construction; nothing
        /// here computes PerPrice, AvePrice or TableRate from the other totals.
        /// </summary>
        public decimal? OriMoney { get; set; }
        public decimal? Amount { get; set; }
        public decimal? KzMoney { get; set; }
        public int? OrderCount { get; set; }
        public decimal? TableRate { get; set; }
        public decimal? Attendance { get; set; }
        public decimal? PerPrice { get; set; }
        public decimal? AvePrice { get; set; }
        public int? ToDayTableCount { get; set; }
        public int? NowTableCount { get; set; }
        public decimal? fToDayConsumeAmount { get; set; }
        public string fDateType { get; set; }
        public string fStartTime { get; set; }
        public string fEndTime { get; set; }
    }
}
