/*
 * Holds a summary row of a name, an int count and a decimal amount. TransferShiftData uses it for
 * category rows and for its free, giving, discount, erase and stored-value giving summaries.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.TransferShift
{
    /// <summary>
    /// 类别统计
    /// </summary>
    public class CategorySaleData
    {
        private string m_typeName;
        /// <summary>
        /// 名称
        /// </summary>
        public string TypeName
        {
            get { return m_typeName; }
            set { m_typeName = value; }
        }


        private int m_payCount;
        /// <summary>
        /// 笔数
        /// </summary>
        public int PayCount
        {
            get { return m_payCount; }
            set { m_payCount = value; }
        }

        /// <summary>
        /// Decimal keeps currency totals free of binary rounding; it defaults to 0.
        /// </summary>
        private decimal m_payAmt;
        /// <summary>
        /// 金额
        /// </summary>
        public decimal PayAmt
        {
            get { return m_payAmt; }
            set { m_payAmt = value; }
        }


    }
}
