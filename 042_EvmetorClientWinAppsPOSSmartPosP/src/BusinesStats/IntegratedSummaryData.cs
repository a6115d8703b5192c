/*
 * Keeps one period's order totals and derives further figures from them on every read. Callers set
 * only the stored counts and amounts. RealPayAmt mirrors PayAmt, and ConcessionAmt subtracts that
 * from OriginalAmount. The four average properties divide either OriginalAmount or RealPayAmt by
 * the consumer or order count, and return zero when that count is zero. Nothing is cached, so each
 * read reflects the current values. ReturnAllOrderCount is stored as given, not computed from
 * ReturnOrderCount and ReverseCheckoutCount.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BusinesStats
{
    public class IntegratedSummaryData
    {
        /// <summary>
        /// 进客数
        /// </summary>
        public int ConsumerCount { get; set; }
        /// <summary>
        /// 成交单数
        /// </summary>
        public int OrderCount { get; set; }
        /// <summary>
        /// 退单单数
        /// </summary>
        public int ReturnOrderCount { get; set; } = 0;
        /// <summary>
        /// 反结账单数
        /// </summary>
        public int ReverseCheckoutCount { get; set; } = 0;
        /// <summary>
        /// 退单单数(加上反结账的单数)
        /// </summary>
        public int ReturnAllOrderCount { get; set; } = 0;
        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal SaleMoney { get; set; }
        /// <summary>
        /// 原价金额
        /// </summary>
        public decimal OriginalAmount { get; set; }
        /// <summary>
        /// 赠送总额
        /// </summary>
        public decimal GiftAllAmout { get; set; }
        /// <summary>
        /// 退菜金额
        /// </summary>
        public decimal ReturnItemAmount { get; set; }
        /// <summary>
        /// 退菜数量
        /// </summary>
        public decimal ReturnItemCount { get; set; } = 0;
        /// <summary>
        /// 赠送数量
        /// </summary>
        public decimal GiftItemCount { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal GiftItemAmount { get; set; }
        /// <summary>
        /// 赠送单数
        /// </summary>
        public int GiftOrderCount { get; set; }
        /// <summary>
        /// 应付金额
        /// </summary>
        public decimal RealPayAmt { get { return this.PayAmt; } }
        /// <summary>
        /// 实付金额
        /// </summary>
        public decimal PayAmt { get; set; }
        /// <summary>
        /// 多付金额
        /// </summary>
        public decimal PayDiffAmt { get; set; }
        /// <summary>
        /// 抹零金额
        /// </summary>
        public decimal RoundAmt { get; set; }
        /// <summary>
        /// 找零金额
        /// </summary>
        public decimal OddAmt { get; set; }
        /// <summary>
        /// 免单金额
        /// </summary>
        public decimal FreeAmt { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal ConcessionAmt { get { return this.OriginalAmount - this.RealPayAmt; } }

        /// <summary>
        /// 客单价
        /// </summary> 
        public decimal Capita
        {
            // Divides the pre-discount OriginalAmount, not the paid amount, by ConsumerCount: 300
            // over 4 consumers gives 75. The zero check prevents the DivideByZeroException that
            // decimal division would throw. No rounding is applied, so 100 over 3 returns 33.33
            // followed by many more decimal places.
            get
            {
                if (this.ConsumerCount != 0)
                {
                    return this.OriginalAmount / this.ConsumerCount;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 单均价
        /// </summary>
        public decimal OriginalSingle
        {
            // Same shape as Capita but per order: OriginalAmount 300 over 6 orders gives 50, and
            // zero orders yields 0 instead of throwing.
            get
            {
                if (this.OrderCount != 0)
                {
                    return this.OriginalAmount / this.OrderCount;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 实收客单价
        /// </summary>
        public decimal RealPayCapita
        {
            // Uses RealPayAmt, which is PayAmt. With PayAmt 240 and 4 consumers the result is 60,
            // which is 15 below Capita's 75: the concession of 60 spread over the 4 consumers.
            get
            {
                if (this.ConsumerCount != 0)
                {
                    return this.RealPayAmt / this.ConsumerCount;
                }
                else
                {
                    return decimal.Zero;
                }
            }
        }

        /// <summary>
        /// 实收单均价
        /// </summary>
        public decimal RealPaySingle
        {
            // Per-order counterpart of RealPayCapita: PayAmt 240 over 6 orders gives 40, and zero
            // orders returns decimal.Zero.
            get
            {
                if (this.OrderCount != 0)
                {
                    return this.RealPayAmt / this.OrderCount;
                }
                else
                {
                    return decimal.Zero;
                }
            }
        }
    }
}
