/*
 * Holds the totals shown in a shift handover's business report. For each adjustment kind (free
 * orders, gifted dishes, discounts, erasure, rounding, savings gifts) it keeps an amount paired
 * with a bill count, plus income, deposit, savings, payment and online recharge totals. Nothing is
 * calculated here: every property stores what the caller assigns, and every numeric value starts
 * at zero. The class is [Serializable] and derives from the BaseData of the server model
 * namespace. It is the type of TransferShiftData.BusinessData, so it travels with that shift
 * record.
 */
using Evmetor.ShopERP.Server.ModelData.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShift
{
    /// <summary>
    /// BusinessReport 业务统计报表 ：显示交班过程的各类业务数据统计情况。
    /// </summary>
    [System.Serializable]
    public class BusinessReportData : BaseData
    {
        #region BusinessReport  成员

        /// <summary>
        /// Amounts are decimal so cents stay exact, and their matching bill counts are int. For
        /// example, two free bills of 35.50 and 12.00 would be stored as FreeAmount 47.50 and
        /// FreeOrderSum 2. The summing is done by whoever fills this object.
        /// </summary>
        private decimal m_freeAmount;
        /// <summary>
        /// 免单
        /// </summary>
        public decimal FreeAmount
        {
            get { return m_freeAmount; }
            set { m_freeAmount = value; }
        }

        /// <summary>
        /// Pairs by name with FreeAmount, but nothing ties the two together. A count of 0 beside a
        /// non-zero amount is accepted as assigned.
        /// </summary>
        private int m_freeOrderSum;
        /// <summary>
        /// 账单数量
        /// </summary>
        public int FreeOrderSum
        {
            get { return m_freeOrderSum; }
            set { m_freeOrderSum = value; }
        }

        private decimal m_givingAmount;
        /// <summary>
        /// 赠菜
        /// </summary>
        public decimal GivingAmount
        {
            get { return m_givingAmount; }
            set { m_givingAmount = value; }
        }

        /// <summary>
        /// Each amount/count pair below (giving, discount, erase, round, save-giving) follows the
        /// same pattern. The two values are set separately and never checked against each other.
        /// </summary>
        private int m_givingOrderSum;
        /// <summary>
        /// 赠菜账单数量
        /// </summary>
        public int GivingOrderSum
        {
            get { return m_givingOrderSum; }
            set { m_givingOrderSum = value; }
        }

        private decimal m_discountAmount;
        /// <summary>
        /// 折扣
        /// </summary>
        public decimal DiscountAmount
        {
            get { return m_discountAmount; }
            set { m_discountAmount = value; }
        }

        private int m_discountOrderSum;
        /// <summary>
        /// 折扣账单数量
        /// </summary>
        public int DiscountOrderSum
        {
            get { return m_discountOrderSum; }
            set { m_discountOrderSum = value; }
        }

        /// <summary>
        /// Erasure and rounding are kept apart. A bill reduced from 101.30 to 101.00 by erasing the
        /// tail would add 0.30 to EraseAmount and 1 to EraseOrderSum, with RoundAmount untouched,
        /// if the filler classifies it that way.
        /// </summary>
        private decimal m_eraseAmount;
        /// <summary>
        /// 抹数
        /// </summary>
        public decimal EraseAmount
        {
            get { return m_eraseAmount; }
            set { m_eraseAmount = value; }
        }

        private int m_eraseOrderSum;
        /// <summary>
        /// 抹数账单数量
        /// </summary>
        public int EraseOrderSum
        {
            get { return m_eraseOrderSum; }
            set { m_eraseOrderSum = value; }
        }

        private decimal m_roundAmount;
        /// <summary>
        /// 四舍五入
        /// </summary>
        public decimal RoundAmount
        {
            get { return m_roundAmount; }
            set { m_roundAmount = value; }
        }

        private int m_roundOrderSum;
        /// <summary>
        /// 四舍五入账单数量
        /// </summary>
        public int RoundOrderSum
        {
            get { return m_roundOrderSum; }
            set { m_roundOrderSum = value; }
        }

        /// <summary>
        /// 退菜金额 退菜金额是单菜金额*数量
        /// </summary>
        public decimal ReturnAmount { get; set; }

        /// <summary>
        /// Under runtime serialization, [Serializable] types are stored field by field using the
        /// field names. Renaming a private field, or turning a property such as ReturnAmount into
        /// an explicit one, changes the serialized form.
        /// </summary>
        private decimal m_saveGivingAmount;
        /// <summary>
        /// 储蓄赠送
        /// </summary>
        public decimal SaveGivingAmount
        {
            get { return m_saveGivingAmount; }
            set { m_saveGivingAmount = value; }
        }

        private int m_saveGivingSum;
        /// <summary>
        /// 储蓄赠送账单数量
        /// </summary>
        public int SaveGivingSum
        {
            get { return m_saveGivingSum; }
            set { m_saveGivingSum = value; }
        }

        private decimal m_savRealAmount;
        /// <summary>
        /// 储蓄实收金额
        /// </summary>
        public decimal SavRealAmount
        {
            get { return m_savRealAmount; }
            set { m_savRealAmount = value; }
        }

         /// <summary>
         /// Kept separate from SavRealAmount, although the two have the same summary text. Neither
         /// is derived from the other.
         /// </summary>
         private decimal m_memberCashAmt;
        /// <summary>
        /// 储蓄实收金额 (不计入收入)
        /// </summary>
         public decimal MemberCashAmt
        {
            get { return m_memberCashAmt; }
            set { m_memberCashAmt = value; }
        }

        private int m_savRealOederSum;
        /// <summary>
        /// 储蓄实收账单数量
        /// </summary>
        public int SavRealOederSum
        {
            get { return m_savRealOederSum; }
            set { m_savRealOederSum = value; }
        }

        /// <summary>
        /// SaleRealAmount and CasSaleRealAmount are independent values. The cash part is not
        /// checked to be at most the total received.
        /// </summary>
        private decimal m_saleRealAmount;
        /// <summary>
        /// 已收消费
        /// </summary>
        public decimal SaleRealAmount
        {
            get { return m_saleRealAmount; }
            set { m_saleRealAmount = value; }
        }

        private decimal m_casSaleRealAmount;
        /// <summary>
        /// 现金消费
        /// </summary>
        public decimal CasSaleRealAmount
        {
            get { return m_casSaleRealAmount; }
            set { m_casSaleRealAmount = value; }
        }

        private decimal m_realIncomeAmt;
        /// <summary>
        /// 已收营业收入
        /// </summary>
        public decimal RealIncomeAmt
        {
            get { return m_realIncomeAmt; }
            set { m_realIncomeAmt = value; }
        }

        private decimal m_noIncomeAmt;
        /// <summary>
        /// 未收营业收入
        /// </summary>
        public decimal NoIncomeAmt
        {
            get { return m_noIncomeAmt; }
            set { m_noIncomeAmt = value; }
        }

        /// <summary>
        /// This field is read and written by NoIncomeDepositAmount, not by the IncomeDepositAmount
        /// property placed under it. When editing either deposit property, change the field the
        /// property actually uses.
        /// </summary>
        private decimal m_noIncomeDepositAmount;
        /// <summary>
        /// 收入类款项
        /// </summary>
        public decimal IncomeDepositAmount
        {
            // Uses m_incomeDepositAmount, which is declared after this property.
            get { return m_incomeDepositAmount; }
            set { m_incomeDepositAmount = value; }
        }

        private decimal m_incomeDepositAmount;
        /// <summary>
        /// 非收入类款项
        /// </summary>
        public decimal NoIncomeDepositAmount
        {
            get { return m_noIncomeDepositAmount; }
            set { m_noIncomeDepositAmount = value; }
        }

        /// <summary>
        /// Backs NoIncomeSaving further down, not IncomeSaving directly below.
        /// </summary>
        private decimal m_noIncomeSaving;
        /// <summary>
        /// 会员储蓄
        /// </summary>
        public decimal IncomeSaving
        {
            // Uses m_incomeSaving, which is declared later, after IncomeAmount. Field order in C#
            // does not affect which member a property refers to.
            get { return m_incomeSaving; }
            set { m_incomeSaving = value; }
        }

        /// <summary>
        /// 消费应收金额
        /// </summary>
        public decimal IncomeAmount { get; set; }

        /// <summary>
        /// Backing store for IncomeSaving above. The crosswise placement leaves each saving
        /// property with its own distinct field, so the two values never share storage.
        /// </summary>
        private decimal m_incomeSaving;

        /// <summary>
        /// 会员自然储蓄
        /// </summary>
        public decimal NoIncomeSaving
        {
            // Uses m_noIncomeSaving, declared above IncomeSaving.
            get { return m_noIncomeSaving; }
            set { m_noIncomeSaving = value; }
        }

        /// <summary>
        /// 账单总数
        /// </summary>
        public int OrderSum { get; set; }

        /// <summary>
        /// 消费金额
        /// </summary>
        public decimal SaleAmount { get; set; }

        /// <summary>
        /// 积分支付金额
        /// </summary>
        public decimal ScorePayAmount { get; set; }

        /// <summary>
        /// 储蓄支付金额
        /// </summary>
        public decimal SavingPayAmount { get; set; }

        /// <summary>
        /// 保证金
        /// </summary>
        public decimal DepositAmount { get; set; }

        /// <summary>
        /// 保证金抵押小钢
        /// </summary>
        public decimal DepositCostAmount { get; set; }

        /// <summary>
        /// 退回保证金
        /// </summary>
        public decimal DepositReturnAmount { get; set; }

        /// <summary>
        /// 本班走带
        /// </summary>
        public decimal PayOnDutyAmount { get; set; }


        /// <summary>
        /// 本班充值走带
        /// </summary>
        public decimal RechargePayOnDutyAmount { get; set; }


        /// <summary>
        /// 网络充值消费
        /// </summary>
        public decimal OnlinePayOnDutyAmount { get; set; }


        /// <summary>
        /// 网络充值赠送
        /// </summary>
        public decimal OnlineGiveOnDutyAmount { get; set; }

        #endregion
    }
}
