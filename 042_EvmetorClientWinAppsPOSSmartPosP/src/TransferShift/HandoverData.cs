/*
 * One row of the payment handover form, covering a single payment kind named by PaymentName. It
 * holds sale, refund and savings counts with their amounts, charged-to-account and member
 * consumption amounts, and payable, paid and unpaid totals. Rows are kept in
 * TransferShiftData.HandoverDataList and carry their own GUID for the shift. No value is derived
 * here. If a report expects payable 100 to equal paid 80 plus unpaid 20, the code that fills the
 * row must keep that true.
 */
using System;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShift
{
    /// <summary>
    /// 交接表单，款项交班
    /// </summary>
    [Serializable]
    public class HandoverData : BaseData
    {
        #region - 成员 -

        /// <summary>
        /// Null until assigned. Nothing enforces one row per payment name, so duplicate names in a
        /// list are possible.
        /// </summary>
        private string m_paymentName;
        /// <summary>
        /// 款项名称
        /// </summary>
        public string PaymentName
        {
            get { return m_paymentName; }
            set { m_paymentName = value; }
        }

        /// <summary>
        /// Counts are int and amounts decimal. The sale, return and saving pairs are independent,
        /// so a refund does not lower SaleCount or SaleAmt here.
        /// </summary>
        private int m_saleCount;
        /// <summary>
        /// 笔数
        /// </summary>
        public int SaleCount
        {
            get { return m_saleCount; }
            set { m_saleCount = value; }
        }

        private decimal m_saleAmt;
        /// <summary>
        /// 金额
        /// </summary>
        public decimal SaleAmt
        {
            get { return m_saleAmt; }
            set { m_saleAmt = value; }
        }

        private int m_returnCount;
        /// <summary>
        /// 退款数量
        /// </summary>
        public int ReturnCount
        {
            get { return m_returnCount; }
            set { m_returnCount = value; }
        }

        /// <summary>
        /// Stored exactly as assigned. Whether a refund is entered as a positive or a negative
        /// figure is decided by the filler, and nothing here changes its sign.
        /// </summary>
        private decimal m_returnAmt;
        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal ReturnAmt
        {
            get { return m_returnAmt; }
            set { m_returnAmt = value; }
        }

        private int m_savingCount;
        /// <summary>
        /// 储蓄数量
        /// </summary>
        public int SavingCount
        {
            get { return m_savingCount; }
            set { m_savingCount = value; }
        }

        private decimal m_savingAmt;
        /// <summary>
        /// 储蓄金额
        /// </summary>
        public decimal SavingAmt
        {
            get { return m_savingAmt; }
            set { m_savingAmt = value; }
        }


        /// <summary>
        /// Charged-to-account amount. It is a plain stored value, not counted into or out of the
        /// paid or unpaid totals by this class.
        /// </summary>
        private decimal m_dinnercashAmt;
        /// <summary>
        /// 挂账
        /// </summary>
        public decimal DinnerCashAmt
        {
            get { return m_dinnercashAmt; }
            set { m_dinnercashAmt = value; }
        }


        private decimal m_membercashAmt;
        /// <summary>
        /// 会员消费
        /// </summary>
        public decimal MemberCashAmt
        {
            get { return m_membercashAmt; }
            set { m_membercashAmt = value; }
        }


        /// <summary>
        /// 应付金额
        /// </summary>
        public decimal IncomeAmt { get; set; }
    
        /// <summary>
        /// RealIncomeAmt and NoIncomeAmt sit beside the auto-property IncomeAmt. The three totals
        /// are set separately and never recomputed from one another.
        /// </summary>
        private decimal m_realIncomeAmt;
        /// <summary>
        /// 实付金额
        /// </summary>
        public decimal RealIncomeAmt
        {
            get { return m_realIncomeAmt; }
            set { m_realIncomeAmt = value; }
        }

        private decimal m_noIncomeAmt;
        /// <summary>
        /// 未付金额
        /// </summary>
        public decimal NoIncomeAmt
        {
            get { return m_noIncomeAmt; }
            set { m_noIncomeAmt = value; }
        }

        /// <summary>
        /// Shift number as free text with no format check. It links this row to its handover
        /// record.
        /// </summary>
        private string m_GUID;
        /// <summary>
        /// 交班编号
        /// </summary>
        public string GUID
        {
            get { return m_GUID; }
            set { m_GUID = value; }
        }

        private string m_memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo
        {
            get { return m_memo; }
            set { m_memo = value; }
        }

        #endregion - 成员 -
    }
}
