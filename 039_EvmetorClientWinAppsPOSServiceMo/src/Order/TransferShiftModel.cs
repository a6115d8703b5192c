/*
 * Holds a shift-handover record. TransferShift carries header totals: amount and order-count pairs
 * for free, given, discounted, erased and rounded orders, plus stored-value and income figures. It
 * also holds three detail lists, with TransferShiftItem rows carrying a MasterId and the same
 * tenant, branch and GUID fields as the header. Nearly every property is a plain pass-through to a
 * private field. Only LastOperDate and OperDate have logic: they fill themselves with the current
 * local time when first read while still null. The constructor creates none of the lists, so each
 * stays null until a caller assigns it.
 */
using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.ServiceMode.Order
{
    /// <summary>
    /// Marked for runtime serialization, which stores the private fields, including the hidden
    /// backing fields of auto-properties such as ReturnAmount. Getters are not run, so a null
    /// m_operDate or m_lastOperDate stays null in the serialized form.
    /// </summary>
    [Serializable]
    public class TransferShift
    {
        /// <summary>
        /// Backs TenantId. It defaults to 0 until assigned.
        /// </summary>
        private long m_tenantId;

        /// <summary>
        /// 门店Id
        /// </summary>
        private long m_branchId;

        /// <summary>
        /// 上一次交班人
        /// </summary>
        private long m_lastOperId;

        /// <summary>
        /// 上一次交班营业日
        /// </summary>
        private string m_lastOperDate;

        /// <summary>
        /// 交班人
        /// </summary>
        private long m_operId;

        /// <summary>
        /// 交班营业日期
        /// </summary>
        private string m_operDate;

        /// <summary>
        /// 唯一标识
        /// </summary>
        private string m_GUID;


        /// <summary>
        /// 开始时间
        /// </summary>
        private string m_beginTime;

        /// <summary>
        /// 结束时间
        /// </summary>
        private string m_endTime;

        /// <summary>
        /// 操作员上一次交班时间
        /// </summary>
        private string m_operFirstTime;

        /// <summary>
        /// 操作员交班时间
        /// </summary>
        private string m_operEndTime;

        /// <summary>
        /// 最后上传时间
        /// </summary>
        private string m_upLoadDate;

        /// <summary>
        /// 备注
        /// </summary>
        private string m_memo;

        /// <summary>
        /// 版本
        /// </summary>
        private string m_version;

        /// <summary>
        /// 上交金额
        /// </summary>
        private decimal m_OperAmountPaid;

        /// <summary>
        /// 上交金额备注
        /// </summary>
        private string m_OperAmountPaidMemo;

        /// <summary>
        /// 招待金额
        /// </summary>
        private decimal m_freeAmount;

        /// <summary>
        /// 招待单数
        /// </summary>
        private int m_freeOrderSum;

        /// <summary>
        /// 赠送金额
        /// </summary>
        private decimal m_givingAmount;

        /// <summary>
        /// 赠送单数
        /// </summary>
        private int m_givingOrderSum;

        /// <summary>
        /// 折扣金额
        /// </summary>
        private decimal m_discountAmount;
        /// <summary>
        /// 折扣单数
        /// </summary>
        private int m_discountOrderSum;

        /// <summary>
        /// 抹数金额
        /// </summary>
        private decimal m_eraseAmount;

        /// <summary>
        /// 抹数单数
        /// </summary>
        private int m_eraseOrderSum;

        /// <summary>
        /// 四舍五入金额
        /// </summary>
        private decimal m_roundAmount;

        /// <summary>
        /// 四舍五入单数
        /// </summary>
        private int m_roundOrderSum;

        /// <summary>
        /// 储值赠送金额
        /// </summary>
        private decimal m_saveGivingAmount;

        /// <summary>
        /// 储值赠送单数
        /// </summary>
        private int m_saveGivingSum;

        /// <summary>
        /// 储值实收金额
        /// </summary>
        private decimal m_savRealAmount;

        /// <summary>
        /// 储值实收单数
        /// </summary>
        private int m_savRealOederSum;

        /// <summary>
        /// 销售方式实收
        /// </summary>
        private decimal m_saleRealAmount;

        /// <summary>
        /// 储值消费合计
        /// </summary>
        private decimal m_casSaleRealAmount;

        /// <summary>
        /// 交班数据:付款方式对交班金额汇总
        /// </summary>
        private List<TransferShiftPaySum> m_handoverDataList;

        /// <summary>
        /// 交班数据:类别统计
        /// </summary>
        private List<TransferShiftItem> m_categorySaleDataList;

        /// <summary>
        /// 类别明细
        /// </summary>
        private List<TransferShiftItem> m_itemCategoryList;

        /// <summary>
        /// Leaves every field at its default: numbers 0, strings and lists null. Callers must
        /// assign the lists before enumerating or adding to them.
        /// </summary>
        public TransferShift() { }

        /// <summary>
        /// 租户Id
        /// </summary>
        public long TenantId
        {
            // TenantId together with BranchId scopes the record. TransferShiftItem has its own
            // copies, and nothing here copies the header values into the rows.
            get { return m_tenantId; }
            set { m_tenantId = value; }
        }

        /// <summary>
        /// 门店Id
        /// </summary>
        public long BranchId
        {
            get { return m_branchId; }
            set { m_branchId = value; }
        }

        /// <summary>
        /// 上一次交班人
        /// </summary>
        public long LastOperId
        {
            // Previous-handover operator. It stays 0 when unset and has no default, unlike
            // LastOperDate.
            get { return m_lastOperId; }
            set { m_lastOperId = value; }
        }

        /// <summary>
        /// 上一次交班营业日
        /// </summary>
        public string LastOperDate
        {
            // This getter changes state: reading it on an unset object fixes the value at the time
            // of that first read, not at construction.
            get
            {
                // Only null triggers the default. An empty string is kept and returned unchanged.
                if (m_lastOperDate == null)
                    m_lastOperDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // Example: a first read at 09:05:03 local time stores a string ending in "
                // 09:05:03" (pattern yyyy-MM-dd HH:mm:ss). Later reads return that same string
                // however much time has passed.
                return m_lastOperDate;
            }
            // Assigning null clears the stored value, so the next read stamps the current time
            // again.
            set { m_lastOperDate = value; }
        }

        /// <summary>
        /// 交班人
        /// </summary>
        public long OperId
        {
            get { return m_operId; }
            set { m_operId = value; }
        }

        /// <summary>
        /// 交班营业日期
        /// </summary>
        public string OperDate
        {
            // Works exactly like LastOperDate but keeps its own stamp. On one object the two
            // values can differ by however far apart their first reads were.
            get
            {
                if (m_operDate == null)
                    m_operDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                return m_operDate;
            }
            // Any string is accepted; the format is not checked, so values written here need not
            // follow the pattern the getter produces.
            set { m_operDate = value; }
        }

        /// <summary>
        /// 唯一标识
        /// </summary>
        public string GUID
        {
            // Plain string; no identifier is generated here. It stays null until a caller supplies
            // one.
            get { return m_GUID; }
            set { m_GUID = value; }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public string BeginTime
        {
            // Stored as a string with no parsing, so neither its format nor its order relative to
            // EndTime is checked.
            get { return m_beginTime; }
            set { m_beginTime = value; }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string EndTime
        {
            get { return m_endTime; }
            set { m_endTime = value; }
        }

        /// <summary>
        /// 操作员上一次交班时间
        /// </summary>
        public string OperFirstTime
        {
            // OperFirstTime and OperEndTime get no automatic default, unlike OperDate, and read as
            // null until set.
            get { return m_operFirstTime; }
            set { m_operFirstTime = value; }
        }

        /// <summary>
        /// 操作员交班时间
        /// </summary>
        public string OperEndTime
        {
            get { return m_operEndTime; }
            set { m_operEndTime = value; }
        }

        /// <summary>
        /// 最后上传时间
        /// </summary>
        public string UpLoadDate
        {
            // Free-form string, null until assigned.
            get { return m_upLoadDate; }
            set { m_upLoadDate = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo
        {
            get { return m_memo; }
            set { m_memo = value; }
        }

        /// <summary>
        /// 版本
        /// </summary>
        public string Version
        {
            get { return m_version; }
            set { m_version = value; }
        }

        /// <summary>
        /// 上交金额
        /// </summary>
        public decimal OperAmountPaid
        {
            // Plain decimal. It is not reconciled here with IncomeAmount or any other total.
            get { return m_OperAmountPaid; }
            set { m_OperAmountPaid = value; }
        }

        /// <summary>
        /// 上交金额备注
        /// </summary>
        public string OperAmountPaidMemo
        {
            get { return m_OperAmountPaidMemo; }
            set { m_OperAmountPaidMemo = value; }
        }

        /// <summary>
        /// 招待金额
        /// </summary>
        public decimal FreeAmount
        {
            // FreeAmount pairs with FreeOrderSum. The same amount/count pairing repeats for
            // giving, discount, erase, round, stored-value giving and stored-value real receipts,
            // and no pair is kept consistent by this class, e.g. a count of 0 beside a nonzero
            // amount is accepted.
            get { return m_freeAmount; }
            set { m_freeAmount = value; }
        }

        /// <summary>
        /// 招待单数
        /// </summary>
        public int FreeOrderSum
        {
            get { return m_freeOrderSum; }
            set { m_freeOrderSum = value; }
        }

        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal GivingAmount
        {
            get { return m_givingAmount; }
            set { m_givingAmount = value; }
        }

        /// <summary>
        /// 赠送单数
        /// </summary>
        public int GivingOrderSum
        {
            get { return m_givingOrderSum; }
            set { m_givingOrderSum = value; }
        }

        /// <summary>
        /// 折扣金额
        /// </summary>
        public decimal DiscountAmount
        {
            // Can hold any decimal, including negatives; no range is enforced.
            get { return m_discountAmount; }
            set { m_discountAmount = value; }
        }

        /// <summary>
        /// 折扣单数
        /// </summary>
        public int DiscountOrderSum
        {
            get { return m_discountOrderSum; }
            set { m_discountOrderSum = value; }
        }

        /// <summary>
        /// 抹数金额
        /// </summary>
        public decimal EraseAmount
        {
            get { return m_eraseAmount; }
            set { m_eraseAmount = value; }
        }

        /// <summary>
        /// 抹数单数
        /// </summary>
        public int EraseOrderSum
        {
            get { return m_eraseOrderSum; }
            set { m_eraseOrderSum = value; }
        }

        /// <summary>
        /// 四舍五入金额
        /// </summary>
        public decimal RoundAmount
        {
            // Rounding difference for the shift. Its sign is not restricted here.
            get { return m_roundAmount; }
            set { m_roundAmount = value; }
        }

        /// <summary>
        /// 四舍五入单数
        /// </summary>
        public int RoundOrderSum
        {
            get { return m_roundOrderSum; }
            set { m_roundOrderSum = value; }
        }

        /// <summary>
        /// 退货金额
        /// </summary>
        public decimal ReturnAmount { get; set; }

        /// <summary>
        /// 储值赠送金额
        /// </summary>
        public decimal SaveGivingAmount
        {
            // Stored-value giving totals are kept apart from GivingAmount and GivingOrderSum.
            // Neither pair is derived from the other.
            get { return m_saveGivingAmount; }
            set { m_saveGivingAmount = value; }
        }

        /// <summary>
        /// 储值赠送单数
        /// </summary>
        public int SaveGivingSum
        {
            get { return m_saveGivingSum; }
            set { m_saveGivingSum = value; }
        }

        /// <summary>
        /// 储值实收金额
        /// </summary>
        public decimal SavRealAmount
        {
            // Pairs with SavRealOederSum below; both are set independently.
            get { return m_savRealAmount; }
            set { m_savRealAmount = value; }
        }

        /// <summary>
        /// 储值实收单数
        /// </summary>
        public int SavRealOederSum
        {
            get { return m_savRealOederSum; }
            set { m_savRealOederSum = value; }
        }

        /// <summary>
        /// 销售方式实收
        /// </summary>
        public decimal SaleRealAmount
        {
            // SaleRealAmount and CasSaleRealAmount are separate stored figures. Neither is
            // computed from the detail lists.
            get { return m_saleRealAmount; }
            set { m_saleRealAmount = value; }
        }

        /// <summary>
        /// 储值消费合计
        /// </summary>
        public decimal CasSaleRealAmount
        {
            get { return m_casSaleRealAmount; }
            set { m_casSaleRealAmount = value; }
        }

        /// <summary>
        /// 交班金额
        /// </summary>
        public decimal IncomeAmount { get; set; }
        /// <summary>
        /// 交班次数
        /// </summary>
        public int OrderSum { get; set; }
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal SaleAmount { get; set; }

        /// <summary>
        /// 积分支付
        /// </summary>
        public decimal ScorePayAmount { get; set; }

        /// <summary>
        /// 储值消费
        /// </summary>
        public decimal SavingPayAmount { get; set; }

        /// <summary>
        /// 储值充值额
        /// </summary>
        public decimal MemberCashAmt { get; set; }

        /// <summary>
        /// 订金
        /// </summary>
        public decimal DepositAmount { get; set; }

        /// <summary>
        /// 营业收入
        /// </summary>
        public decimal RealIncomeAmt { get; set; }

        /// <summary>
        /// 会员补钱
        /// </summary>
        public decimal NoIncomeAmt { get; set; }

        /// <summary>
        /// 交班数据:付款方式对交班金额汇总
        /// </summary>
        public virtual List<TransferShiftPaySum> HandoverDataList
        {
            // The only virtual member, so a derived class can replace both accessors of this list.
            // The getter returns the stored instance itself, so callers that add to it change this
            // object.
            get { return m_handoverDataList; }
            set { m_handoverDataList = value; }
        }

        /// <summary>
        /// 交班数据:类别统计
        /// </summary>
        public List<TransferShiftItem> CategorySaleDataList
        {
            // Uses the same element type as ItemCategoryList. Which TransferShiftItem fields each
            // list fills is not enforced by this code.
            get { return m_categorySaleDataList; }
            set { m_categorySaleDataList = value; }
        }

        /// <summary>
        /// 类别明细
        /// </summary>
        public List<TransferShiftItem> ItemCategoryList
        {
            // Returns the stored list instance, null until assigned.
            get { return m_itemCategoryList; }

            set { m_itemCategoryList = value; }
        }
    }

    /// <summary>
    /// Needed for TransferShift to serialize, since every object reachable from it, including the
    /// TransferShiftItem lists, must also be serializable.
    /// </summary>
    [Serializable]
    public class TransferShiftItem
    {
        /// <summary>
        /// Pass-through fields, one per property below, all at default values until set.
        /// </summary>
        private long m_MasterId;
        private long m_TenantId;
        private long m_BranchId;
        private string m_GUID;
        private string m_memo;
        private long m_categoryId;
        private string m_categoryName;
        private long m_itemId;
        private string m_itemName;
        private decimal m_saleCount;
        private decimal m_saleAmt;

        /// <summary>
        /// Creates a row with every field at its default: ids 0, strings null, quantities and
        /// amounts 0.
        /// </summary>
        public TransferShiftItem()
        { }

        /// <summary>
        /// 交班单ID
        /// </summary>
        public long MasterId
        {
            // Meant to point at the owning handover. Nothing here checks that it matches any
            // TransferShift.
            get { return m_MasterId; }
            set { m_MasterId = value; }
        }

        /// <summary>
        /// 租户ID
        /// </summary>
        public long TenantId
        {
            get { return m_TenantId; }
            set { m_TenantId = value; }
        }

        /// <summary>
        /// 门店ID
        /// </summary>
        public long BranchId
        {
            get { return m_BranchId; }
            set { m_BranchId = value; }
        }

        /// <summary>
        /// 操作GUID
        /// </summary>
        public string GUID
        {
            get { return m_GUID; }
            set { m_GUID = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo
        {
            get { return m_memo; }
            set { m_memo = value; }
        }

        /// <summary>
        /// Category and item fields live on every row, since one class serves both category
        /// statistics and item detail lists. Either set may be left at its default.
        /// </summary>
        public long CategoryId
        {
            get { return m_categoryId; }
            set { m_categoryId = value; }
        }

        public string CategoryName
        {
            get { return m_categoryName; }
            set { m_categoryName = value; }
        }

        public long ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }

        public string ItemName
        {
            get { return m_itemName; }
            set { m_itemName = value; }
        }

        /// <summary>
        /// Decimal, so fractional quantities such as 1.5 are representable.
        /// </summary>
        public decimal SaleCount
        {
            get { return m_saleCount; }
            set { m_saleCount = value; }
        }

        /// <summary>
        /// Stored independently of SaleCount; no unit price is derived from the two.
        /// </summary>
        public decimal SaleAmt
        {
            get { return m_saleAmt; }
            set { m_saleAmt = value; }
        }
    }
}
