/*
 * Summarises the orders of one OrderFromType. The caller sets the raw totals, and the rest are
 * computed on each read. RealPayAmt mirrors PayAmt. ConcessionAmt is OriginalAmount minus that
 * paid amount, while DiscountAmt is OriginalAmount minus SaleMoney, so the two measure the
 * reduction against different figures.
 */
using System;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BusinesStats
{
    public class OrderTypeSummaryData
    {
        public OrderFromType FromType { get; set; }
        public decimal OriginalAmount { get; set; }

        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal PayAmt { get; set; }

        public decimal PayDiffAmt { get; set; }

        public int ConsumerCount { get; set; }

        public decimal RoundAmt { get; set; }

        public decimal OddAmt { get; set; }

        public decimal FreeAmt { get; set; }

        public int OrderCount { get; set; }

        /// <summary>
        /// 应付金额
        /// </summary>
        public decimal RealPayAmt { get { return this.PayAmt; } }


        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal SaleMoney { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal ConcessionAmt { get { return this.OriginalAmount - this.RealPayAmt; } }

        /// <summary>
        /// 折扣金额
        /// </summary>
        public decimal DiscountAmt { get { return this.OriginalAmount - this.SaleMoney; } }


        /// <summary>
        /// 客单价
        /// </summary> 
        public decimal Capita
        {
            // Unlike the Capita in IntegratedSummaryData, this divides the paid amount rather than
            // the original amount: PayAmt 200 over 5 consumers gives 40. A zero count returns 0.
            get
            {
                if (this.ConsumerCount != 0)
                {
                    return this.RealPayAmt / this.ConsumerCount;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 单均数
        /// </summary>
        public decimal Single
        {
            // Paid amount per order: 200 over 8 orders gives 25. Zero orders returns 0 rather than
            // dividing by zero.
            get
            {
                if (this.OrderCount != 0)
                {
                    return this.RealPayAmt / this.OrderCount;
                }
                else
                {
                    return 0;
                }
            }
        }
    }
}
