/*
 * Per-payment-method totals for a shift handover. It holds counts and amounts for sales, returns
 * and stored value, plus meal voucher and member card amounts, and is keyed by master, tenant and
 * branch Ids and a GUID. Every property except IncomeAmt reads and writes its own private field
 * with no checks.
 */
using System;

namespace Evmetor.Client.WinApps.POS.ServiceMode.Order
{
    /// <summary>
    /// Marked [Serializable] so that runtime serializers can copy its state, which is held in the
    /// fields below.
    /// </summary>
    [Serializable]
    public class TransferShiftPaySum
    {
        private Int64 m_masterId;		//masterid
        private Int64 m_tenantId;		//租户ID
        private Int64 m_branchId;		//分店ID
        private string m_GUID;		//GUID
        private string m_memo;		//备注
        private string m_paymentName;		//支付方式名称
        /// <summary>
        /// Counts are int and amounts are decimal. Nothing links a count to its amount, so a zero
        /// count with a nonzero amount is accepted.
        /// </summary>
        private int m_saleCount;		//销售笔数
        private decimal m_saleAmt;		//销售金额
        private int m_returnCount;		//退货笔数
        private decimal m_returnAmt;		//退货金额
        private int m_savingCount;		//储值笔数
        private decimal m_savingAmt;		//储值金额
        private decimal m_dinnerCashAmt;		//餐券金额
        private decimal m_memberCashAmt;		//会员卡金额
        /// <summary>
        /// Leaves every field at its default value: 0 for numbers and null for strings.
        /// </summary>
        public TransferShiftPaySum()
        {
        }

        public Int64 MasterId
        {
            get { return m_masterId; }
            set { m_masterId = value; }
        }

        public Int64 TenantId
        {
            get { return m_tenantId; }
            set { m_tenantId = value; }
        }

        public Int64 BranchId
        {
            get { return m_branchId; }
            set { m_branchId = value; }
        }

        public string GUID
        {
            get { return m_GUID; }
            set { m_GUID = value; }
        }

        public string Memo
        {
            get { return m_memo; }
            set { m_memo = value; }
        }

        public string PaymentName
        {
            get { return m_paymentName; }
            set { m_paymentName = value; }
        }

        public int SaleCount
        {
            get { return m_saleCount; }
            set { m_saleCount = value; }
        }

        public decimal SaleAmt
        {
            get { return m_saleAmt; }
            set { m_saleAmt = value; }
        }

        public int ReturnCount
        {
            get { return m_returnCount; }
            set { m_returnCount = value; }
        }

        public decimal ReturnAmt
        {
            get { return m_returnAmt; }
            set { m_returnAmt = value; }
        }

        public int SavingCount
        {
            get { return m_savingCount; }
            set { m_savingCount = value; }
        }

        public decimal SavingAmt
        {
            get { return m_savingAmt; }
            set { m_savingAmt = value; }
        }

        public decimal DinnerCashAmt
        {
            get { return m_dinnerCashAmt; }
            set { m_dinnerCashAmt = value; }
        }

        public decimal MemberCashAmt
        {
            get { return m_memberCashAmt; }
            set { m_memberCashAmt = value; }
        }

        /// <summary>
        /// IncomeAmt has no named field of its own and is not derived from the other amounts in
        /// this class.
        /// </summary>
        public decimal IncomeAmt { get; set; }
    }
}
