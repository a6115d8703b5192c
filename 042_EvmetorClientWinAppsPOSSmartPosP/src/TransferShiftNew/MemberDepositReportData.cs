/*
 * Holds a member-deposit report row for one payment method: the payment id and name, the deposit
 * count and amount, and the return count and amount. It takes BaseData from the ShopERP server
 * model namespace and only stores values.
 */
using Evmetor.ShopERP.Server.ModelData.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShiftNew
{
    /// <summary>
    /// The class is serializable, so a list of these can travel inside TransferShiftData through
    /// its MemberDepositList.
    /// </summary>
    [System.Serializable]
    public class MemberDepositReportData : BaseData
    {
        /// <summary>
        /// The constructor only chains to BaseData. Numbers start at 0 and PaymentName starts as
        /// null.
        /// </summary>
        public MemberDepositReportData()
            : base() { }

        #region PaymentId
        /// <summary>
        /// The payment id identifies the payment method, while PaymentName is its label. The two
        /// are set separately and are not checked against each other.
        /// </summary>
        private long m_PaymentId;

        public long PaymentId
        {
            get
            {
                return m_PaymentId;
            }
            set
            {
                m_PaymentId = value;
            }
        }
        #endregion

        #region PaymentName
        private string m_PaymentName;

        public string PaymentName
        {
            get
            {
                return m_PaymentName;
            }
            set
            {
                m_PaymentName = value;
            }
        }
        #endregion

        #region Count
        /// <summary>
        /// Count and Amount are independent values, so a row can hold an amount with a count of 0.
        /// </summary>
        private int m_Count;

        public int Count
        {
            get
            {
                return m_Count;
            }
            set
            {
                m_Count = value;
            }
        }
        #endregion

        #region Amount
        private decimal m_Amount;

        public decimal Amount
        {
            get
            {
                return m_Amount;
            }
            set
            {
                m_Amount = value;
            }
        }
        #endregion

        #region ReturnCount
        /// <summary>
        /// The return count is kept apart from the deposit count and is not subtracted from it
        /// here.
        /// </summary>
        private int m_ReturnCount;

        public int ReturnCount
        {
            get
            {
                return m_ReturnCount;
            }
            set
            {
                m_ReturnCount = value;
            }
        }
        #endregion

        #region ReturnAmount
        /// <summary>
        /// The setter stores the return amount with whatever sign it is given. Nothing here makes
        /// it negative or positive.
        /// </summary>
        private decimal m_ReturnAmount;

        public decimal ReturnAmount
        {
            get
            {
                return m_ReturnAmount;
            }
            set
            {
                m_ReturnAmount = value;
            }
        }
        #endregion
    }
}
