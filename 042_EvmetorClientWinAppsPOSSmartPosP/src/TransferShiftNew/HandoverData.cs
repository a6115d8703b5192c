/*
 * Holds the handover totals for one payment method when a shift ends. These cover sales, returns,
 * deposits, dine-in and member cash, income, recharges, card deposits, vouchers, stored-value card
 * use and desk tips. Each kind is kept as a count and an amount that are set separately. The class
 * never computes one figure from another and never checks signs, so the code that fills it decides
 * every value. TransferShiftData collects these rows in HandoverDataList.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShiftNew
{
    /// <summary>
    /// The class is serializable, so a list of these can travel inside a serialized
    /// TransferShiftData.
    /// </summary>
    [Serializable]
    public class HandoverData : BaseData
    {
        /// <summary>
        /// This constructor does not write base() explicitly, but C# still runs BaseData's
        /// parameterless constructor before the body.
        /// </summary>
        public HandoverData() { }

        /// <summary>
        /// The payment method name is the only label on the row; there is no payment id, unlike
        /// MemberDepositReportData. Two rows with the same name are not merged here.
        /// </summary>
        private string m_paymentName;
        /// <summary>
        /// 支付方式名称
        /// </summary>
        public string PaymentName
        {
            get
            {
                return m_paymentName;
            }
            set
            {
                m_paymentName = value;
            }
        }

        /// <summary>
        /// Counts are int and amounts are decimal. A count and its matching amount are assigned
        /// separately, so a count of 0 with a nonzero amount is accepted as given.
        /// </summary>
        private int m_saleCount;
        /// <summary>
        /// 销售单数
        /// </summary>
        public int SaleCount
        {
            get
            {
                return m_saleCount;
            }
            set
            {
                m_saleCount = value;
            }
        }

        private decimal m_saleAmt;
        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal SaleAmt
        {
            get
            {
                return m_saleAmt;
            }
            set
            {
                m_saleAmt = value;
            }
        }
        /// <summary>
        /// 付款差额
        /// </summary>
        public decimal PayDiffAmt { get; set; }

        /// <summary>
        /// This holds the number of return bills. It is kept apart from ReturnAmt, and nothing
        /// checks that the two agree.
        /// </summary>
        private int m_returnCount;
        /// <summary>
        /// 退货单数
        /// </summary>
        public int ReturnCount
        {
            get
            {
                return m_returnCount;
            }
            set
            {
                m_returnCount = value;
            }
        }

        /// <summary>
        /// The setter stores whatever it is given, so a positive return amount is kept as positive.
        /// The negative form must come from the caller.
        /// </summary>
        private decimal m_returnAmt;
        /// <summary>
        /// 退货金额，需要以负数的形式体现
        /// </summary>
        public decimal ReturnAmt
        {
            get
            {
                return m_returnAmt;
            }
            set
            {
                m_returnAmt = value;
            }
        }

        /// <summary>
        /// The number of deposit bills and the deposit amount below are stored independently, with
        /// no check between them.
        /// </summary>
        private int m_savingCount;
        /// <summary>
        /// 存款单数
        /// </summary>
        public int SavingCount
        {
            get
            {
                return m_savingCount;
            }
            set
            {
                m_savingCount = value;
            }
        }

        private decimal m_savingAmt;
        /// <summary>
        /// 存款金额
        /// </summary>
        public decimal SavingAmt
        {
            get
            {
                return m_savingAmt;
            }
            set
            {
                m_savingAmt = value;
            }
        }

        /// <summary>
        /// This accessor lists set before get. The order of accessors has no effect on how the
        /// property behaves.
        /// </summary>
        private decimal m_dinnercashAmt;
        /// <summary>
        /// 堂食现金数
        /// </summary>
        public decimal DinnerCashAmt
        {
            set
            {
                m_dinnercashAmt = value;
            }
            get
            {
                return m_dinnercashAmt;
            }
        }

        /// <summary>
        /// Member cash is kept apart from dine-in cash. Any total of the two is left to the caller.
        /// </summary>
        private decimal m_membercashAmt;
        /// <summary>
        /// 会员现金金额
        /// </summary>
        public decimal MemberCashAmt
        {
            set
            {
                m_membercashAmt = value;
            }
            get
            {
                return m_membercashAmt;
            }
        }
        /// <summary>
        /// 溢收金额， 需要以正数的形式体现
        /// </summary>
        public decimal IncomeAmt { get; set;}

        /// <summary>
        /// This is a plain stored value, as is IncomeAmt just above, whose positive sign is
        /// likewise not enforced. It is not worked out from sales, returns or the other amounts.
        /// </summary>
        private decimal m_realIncomeAmt;
        /// <summary>
        /// 真实收入金额
        /// </summary>
        public decimal RealIncomeAmt
        {
            get
            {
                return m_realIncomeAmt;
            }
            set
            {
                m_realIncomeAmt = value;
            }
        }

        /// <summary>
        /// The amount left out of income is stored on its own. Nothing here subtracts it from
        /// RealIncomeAmt.
        /// </summary>
        private decimal m_noIncomeAmt;
        /// <summary>
        /// 不计入收入的金额
        /// </summary>
        public decimal NoIncomeAmt
        {
            get
            {
                return m_noIncomeAmt;
            }
            set
            {
                m_noIncomeAmt = value;
            }
        }
        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal RechargeAmount { get; set; }
        /// <summary>
        /// 充值数量
        /// </summary>
        public int RechargeNum { get; set; }
        /// <summary>
        /// 充值退款金额
        /// </summary>
        public decimal RechargeReturnAmount { get; set; }
        /// <summary>
        /// 充值退款数量
        /// </summary>
        public int RechargeReutnNum { get; set; }
        /// <summary>
        /// 办卡押金
        /// </summary>
        public decimal CardDepositAmount { get; set; }
        /// <summary>
        /// 办卡退押金
        /// </summary>
        public decimal CardReturnDepositAmount { get; set; }
        /// <summary>
        /// 代金卷
        /// </summary>
        public decimal TicketAmount { get; set; }
        /// <summary>
        /// 代金卷退款
        /// </summary>
        public decimal ReturnTicketAmount { get; set; }
        /// <summary>
        /// 会员储值卡
        /// </summary>
        public decimal DinnerAmt { get; set; }
        /// <summary>
        /// 会员储值卡数量
        /// </summary>
        public int DinnerNum { get; set; }
        /// <summary>
        /// 会员储值卡积分兑换退货金额
        /// </summary>
        public decimal DinnerReturnAmt { get; set; }
        /// <summary>
        /// 会员储值卡积分兑换退货数量
        /// </summary>
        public int DinnerReturnNum { get; set; }

        /// <summary>
        /// 桌企小费
        /// </summary>
        public decimal DeskSubDinnerAmt { get; set; }
        /// <summary>
        /// 退桌企小费
        /// </summary>
        public decimal DeskSubReturnDinnerAmt { get; set; }
        #region GUID
        /// <summary>
        /// The GUID is kept as a string and is never generated here. It stays null until it is
        /// assigned.
        /// </summary>
        private string m_GUID;
        /// <summary>
        /// GUID
        /// </summary>
        public string GUID
        {
            get { return this.m_GUID; }
            set { this.m_GUID = value; }
        }
        #endregion
        #region Memo
        /// <summary>
        /// This holds free text for the row, null until set.
        /// </summary>
        private string m_memo;
        /// <summary>
        /// Memo
        /// </summary>
        public string Memo
        {
            get { return this.m_memo; }
            set { this.m_memo = value; }
        }
        #endregion
    }
}
