/*
 * Records the takings of one payment method: its id and name, how many payments used it, the
 * amount received, the overpaid difference, and an integer flag. The two amounts are backed by
 * explicit fields initialised to zero, and RealPayAmt simply returns PayAmt.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BusinesStats
{
    public class PaySummaryData
    {
        public long PaymentId { get; set; }
        public string Paymentname { get; set; }
        private decimal payAmt=0; 

        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal PayAmt
        {
            get { return payAmt; }
            set { payAmt = value; }
        }

        private decimal payDiffAmt=0;

        public decimal PayDiffAmt
        {
            get { return payDiffAmt; }
            set { payDiffAmt = value; }
        }

        public int PaymentCount { get; set; }

        /// <summary>
        /// 应付金额
        /// </summary>
        public decimal RealPayAmt { get { return this.PayAmt; } }

        /// <summary>
        /// 是否记入实收
        /// </summary>
        public int Payflag { get;set; }
    }
}
