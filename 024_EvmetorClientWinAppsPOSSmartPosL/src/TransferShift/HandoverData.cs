/*
 * Holds one payment-method row of a shift handover: sale, return and stored-value counts and
 * amounts. TransferShiftData keeps these rows in HandoverDataList. No member derives one value
 * from another, so figures such as net sales (sale minus return) are worked out by whoever reads
 * the row.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.TransferShift
{
    /// <summary>
    /// 收银交接
    /// </summary>
    public class HandoverData
    {
        private string m_paymentName;
        /// <summary>
        /// 付款方式名称
        /// </summary>
        public string PaymentName
        {
            get { return m_paymentName; }
            set { m_paymentName = value; }
        }


        /// <summary>
        /// Each count and its amount are set separately and nothing keeps them consistent; for
        /// example, a SaleCount of 0 with a SaleAmt of 10.00 is accepted.
        /// </summary>
        private int m_saleCount;
        /// <summary>
        /// 销售笔数
        /// </summary>
        public int SaleCount
        {
            get { return m_saleCount; }

            set { m_saleCount = value; }
        }

        private decimal m_saleAmt;
        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal SaleAmt
        {
            get { return m_saleAmt; }

            set { m_saleAmt = value; }
        }

        /// <summary>
        /// Returns are stored as given; this class does not fix their sign, so whether ReturnAmt is
        /// positive or negative depends on the writer.
        /// </summary>
        private int m_returnCount;
        /// <summary>
        /// 退货笔数
        /// </summary>
        public int ReturnCount
        {
            get { return m_returnCount; }

            set { m_returnCount = value; }
        }

        private decimal m_returnAmt;
        /// <summary>
        /// 退货金额
        /// </summary>
        public decimal ReturnAmt
        {
            get { return m_returnAmt; }

            set { m_returnAmt = value; }
        }


        /// <summary>
        /// Stored-value count and amount follow the same unchecked pattern as sales and returns.
        /// </summary>
        private int m_savingCount;
        /// <summary>
        /// 储值笔数
        /// </summary>
        public int SavingCount
        {
            get { return m_savingCount; }

            set { m_savingCount = value; }
        }

        private decimal m_savingAmt;
        /// <summary>
        /// 储值金额
        /// </summary>
        public decimal SavingAmt
        {
            get { return m_savingAmt; }
            set { m_savingAmt = value; }
        }
    }
}
