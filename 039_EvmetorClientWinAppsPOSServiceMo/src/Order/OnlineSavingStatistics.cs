/*
 * OnlineSavingStatistics is one row of online stored-value spending for a payment method: two
 * amount totals, a count and the span of business dates covered. OnlineSavingStatisticsResponse
 * holds these rows in Data and derives three grand totals from them each time they are read.
 */
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.ServiceMode.Order
{
    /// <summary>
    /// 获取线上支付储值消费统统计Model
    /// </summary>
    public class OnlineSavingStatistics
    {
        /// <summary>
        /// 付款ID
        /// </summary>
        public long PaymentId { get; set; }

        /// <summary>
        /// PaymentCode and PaymentName sit alongside PaymentId; none of the three is used by the
        /// response totals.
        /// </summary>
        public string PaymentCode { get; set; }

        public string PaymentName { get; set; }

        /// <summary>
        /// 消费储值总额
        /// </summary>
        public decimal SavingAmount { get; set; }

        /// <summary>
        /// 消费储值本金
        /// </summary>
        public decimal SavingRealAmount { get; set; }

        /// <summary>
        /// 消费笔数
        /// </summary>
        public int SavingCount { get; set; }

        /// <summary>
        /// 最小营业日期
        /// </summary>
        public string MinOperDate { get; set; }

        /// <summary>
        /// 最大营业日期
        /// </summary>
        public string MaxOperDate { get; set; }
    }

    /// <summary>
    /// 获取线上支付储值消费统统计结果集Model
    /// </summary>
    public class OnlineSavingStatisticsResponse
    {
        /// <summary>
        /// 消费储值总额
        /// </summary>
        public decimal SavingAmountSum
        {
            // Recomputed from Data on every read, so the total always reflects the current list
            // and nothing is cached.
            get
            {
                // A null Data gives 0 rather than throwing. An empty list also gives 0, through
                // Sum.
                if (Data == null)
                {
                    return 0;
                }
                else
                {
                    // Example: rows with SavingAmount 100.50 and 20 give 120.50. A null element
                    // inside Data would throw NullReferenceException in the lambda.
                    return Data.Sum(f => f.SavingAmount);
                }
            }
        }

        /// <summary>
        /// 消费储值本金
        /// </summary>
        public decimal SavingRealAmountSum
        {
            get
            {
                if (Data == null)
                {
                    return 0;
                }
                else
                {
                    // Same pattern over the principal part of each row, e.g. 80 and 20 give 100.
                    // It is independent of SavingAmountSum, and no relation between the two is
                    // checked.
                    return Data.Sum(f => f.SavingRealAmount);
                }
            }
        }

        /// <summary>
        /// 消费笔数
        /// </summary>
        public int SavingCountSum
        {
            get
            {
                if (Data == null)
                {
                    return 0;
                }
                else
                {
                    // Enumerable.Sum over int uses checked arithmetic, so counts whose total
                    // passes int.MaxValue throw OverflowException instead of wrapping.
                    return Data.Sum(f => f.SavingCount);
                }
            }
        }

        /// <summary>
        /// 数据明细
        /// </summary>
        public List<OnlineSavingStatistics> Data { get; set; } 
    }
}
