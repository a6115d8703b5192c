/*
 * One row of member deposit statistics for a payment type. It holds the payment type id and name,
 * the number and amount of deposits taken, and the number and amount returned. Rows are collected
 * in TransferShiftData.MemberDepositList. Like the business report, it derives from the server
 * model BaseData and is [Serializable].
 */
using Evmetor.ShopERP.Server.ModelData.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShift
{
    /// <summary>
    /// 会员押金
    /// </summary>
    [System.Serializable]
    public class MemberDepositReportData : BaseData
    {
        #region MemberDepositReport  成员

        /// <summary>
        /// long id, 0 until assigned. The name beside it is not looked up from the id.
        /// </summary>
        private long m_PaymentId;
        /// <summary>
        /// 款项类型编码
        /// </summary>
        public long PaymentId
        {
            get { return m_PaymentId; }
            set { m_PaymentId = value; }
        }

        private string m_PaymentName;
        /// <summary>
        /// 款项类型名称
        /// </summary>
        public string PaymentName
        {
            get { return m_PaymentName; }
            set { m_PaymentName = value; }
        }

        /// <summary>
        /// Taken and returned figures are kept apart. A net figure such as Amount 500 minus
        /// ReturnAmount 200 = 300 is not stored and must be computed by the reader.
        /// </summary>
        private int m_Count;
        /// <summary>
        /// 数量
        /// </summary>
        public int Count
        {
            get { return m_Count; }
            set { m_Count = value; }
        }

        private decimal m_Amount;
        /// <summary>
        /// 金额
        /// </summary>
        public decimal Amount
        {
            get { return m_Amount; }
            set { m_Amount = value; }
        }

        /// <summary>
        /// Counts are int and amounts decimal, matching the taken pair above.
        /// </summary>
        private int m_ReturnCount;
        /// <summary>
        /// 退数量
        /// </summary>
        public int ReturnCount
        {
            get { return m_ReturnCount; }
            set { m_ReturnCount = value; }
        }

        private decimal m_ReturnAmount;
        /// <summary>
        /// 退金额
        /// </summary>
        public decimal ReturnAmount
        {
            get { return m_ReturnAmount; }
            set { m_ReturnAmount = value; }
        }

        #endregion
    }
}
