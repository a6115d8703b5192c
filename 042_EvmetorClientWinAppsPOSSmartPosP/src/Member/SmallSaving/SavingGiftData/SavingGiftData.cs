/*
 * Defines two serializable base-data records for promotions tied to a member category: a gift
 * granted for saving a required amount, and a stored-value ticket with a price and purchase
 * limits. Both share the same core of name, category, text dates, week, status, creator, memo, row
 * number, gift money and score, stop details and coupon text. Every property is a plain get and
 * set, so nothing here computes, validates or enforces the limits.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.SmallSaving.SavingGiftData
{
    /// <summary>
    /// Record of one saving-gift rule; every field keeps its type's default value until assigned,
    /// for example 0 for ids and amounts and null for strings.
    /// </summary>
    [Serializable]
    public class SavingGiftData:Common.ComBase.BaseData
    {
        #region ..private..
        /// <summary>
        /// 赠送编码
        /// </summary>
        private long m_savingGiftId;
        /// <summary>
        /// 名称
        /// </summary>
        private string m_name;
        /// <summary>
        /// 适用的会员类别
        /// </summary>
        private long m_memvercategoryid;
        /// <summary>
        /// 开始日期
        /// </summary>
        private string m_begindate;
        /// <summary>
        /// 结束日期
        /// </summary>
        private string m_enddate;
        /// <summary>
        /// 奖励周次
        /// </summary>
        private Int16 m_week;
        /// <summary>
        /// 奖励状态
        /// </summary>
        private Int16 m_status;
        /// <summary>
        /// 建立人
        /// </summary>
        private long m_operid;
        /// <summary>
        /// 建立时间
        /// </summary>
        private string m_operdate;
        /// <summary>
        /// 备注
        /// </summary>
        private string m_memo;
        /// <summary>
        /// 赠送类型
        /// </summary>
        private MemberPromotion.GiftType m_gifttype;

        /// <summary>
        /// An int with no enum type, so the compiler does not restrict its values; property
        /// plantype exposes it under a lowercase name.
        /// </summary>
        private int m_plantype;
        /// <summary>
        /// 是否多次赠送
        /// </summary>
        private Int16 m_ismultiple;
        /// <summary>
        /// 记录行号
        /// </summary>
        private long m_rowno;
        #endregion
        #region ..private支持存储过程返回值..
        /// <summary>
        /// 所需要储值金额
        /// </summary>
        private decimal m_savingamount;
        /// <summary>
        /// 赠送金额(如果赠送的是现金)
        /// </summary>
        private decimal m_giftmoney;
        /// <summary>
        /// 赠送积分
        /// </summary>
        private decimal m_giftscore;
        /// <summary>
        /// 停用人
        /// </summary>
        private long m_stopmanid;
        /// <summary>
        /// 停用日期
        /// </summary>
        private string m_stopdate;
        #endregion
        #region..public..
        public long SavingGiftId
        {
            get { return m_savingGiftId; }
            set { m_savingGiftId = value; }
        }
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        /// <summary>
        /// Backed by m_memvercategoryid, whose spelling differs from the property name, so search
        /// by the field name when tracing writes.
        /// </summary>
        public long MemberCategoryId
        {
            get { return m_memvercategoryid; }
            set { m_memvercategoryid = value; }
        }
        /// <summary>
        /// Begin and end dates are plain strings; no format or order between them is checked, so an
        /// end date before the begin date is accepted.
        /// </summary>
        public string BeginDate
        {
            get { return m_begindate; }
            set { m_begindate = value; }
        }
        public string EndDate
        {
            get { return m_enddate; }
            set { m_enddate = value; }
        }
        /// <summary>
        /// Week and Status are Int16 codes with no enum, so their meaning comes from the data
        /// source, not from this class.
        /// </summary>
        public Int16 Week
        {
            get { return m_week; }
            set { m_week = value; }
        }
        public Int16 Status
        {
            get { return m_status; }
            set { m_status = value; }
        }
        public long OperId
        {
            get { return m_operid; }
            set { m_operid = value; }
        }
        public string OperDate
        {
            get { return m_operdate; }
            set { m_operdate = value; }
        }
        public string Memo
        {
            get { return m_memo; }
            set { m_memo = value; }
        }
        /// <summary>
        /// Holds an enum from the MemberPromotion namespace; an unset record holds that enum's zero
        /// value.
        /// </summary>
        public MemberPromotion.GiftType GiftType
        {
            get { return m_gifttype; }
            set { m_gifttype = value; }
        }
        public int plantype
        {
            get { return m_plantype; }
            set { m_plantype = value; }
        }
        /// <summary>
        /// IsMultiple is an Int16 rather than a bool, so callers compare it as a number.
        /// </summary>
        public Int16 IsMultiple
        {
            get { return m_ismultiple; }
            set { m_ismultiple = value; }
        }
        public long RowNo
        {
            get { return m_rowno; }
            set { m_rowno = value; }
        }
        #endregion
        #region ..public支持存储过程返回值..
        /// <summary>
        /// SavingAmount, GiftMoney and GiftScore are all decimal, including the score, so
        /// fractional scores can be held.
        /// </summary>
        public decimal SavingAmount
        {
            get { return m_savingamount; }
            set { m_savingamount = value; }
        }
        public decimal GiftMoney
        {
            get { return m_giftmoney; }
            set { m_giftmoney = value; }
        }
        public decimal GiftScore
        {
            get { return m_giftscore; }
            set { m_giftscore = value; }
        }
        /// <summary>
        /// Until assigned, StopManId is 0 and StopDate is null.
        /// </summary>
        public long StopManId
        {
            get { return m_stopmanid; }
            set { m_stopmanid = value; }
        }
        public string StopDate
        {
            get { return m_stopdate; }
            set { m_stopdate = value; }
        }

        /// <summary>
        /// Three coupon strings hold the raw coupon value plus a full and a short description; they
        /// are independent auto-properties, so changing GiftCoupon does not refresh the
        /// descriptions.
        /// </summary>
        public string GiftCoupon { get; set; }

        public string GiftCouponStr { get; set; }
        public string GiftCouponShortStr { get; set; }

        #endregion
    }

    /// <summary>
    /// Record of one stored-value ticket. It mirrors SavingGiftData but uses a price instead of a
    /// required saving amount, adds a total sale limit, a per-member limit and a quota unit type
    /// with a count, and carries the member category name.
    /// </summary>
    [Serializable]
    public class StoredTicketData : Common.ComBase.BaseData
    {
        #region ..private..
        /// <summary>
        /// 赠送编码
        /// </summary>
        private long m_storedTicketId;
        /// <summary>
        /// 名称
        /// </summary>
        private string m_name;
        /// <summary>
        /// 适用的会员类别
        /// </summary>
        private long m_memvercategoryid;
        /// <summary>
        /// 开始日期
        /// </summary>
        private string m_begindate;
        /// <summary>
        /// 结束日期
        /// </summary>
        private string m_enddate;
        /// <summary>
        /// 奖励周次
        /// </summary>
        private Int16 m_week;
        /// <summary>
        /// 奖励状态
        /// </summary>
        private Int16 m_status;
        /// <summary>
        /// 建立人
        /// </summary>
        private long m_operid;
        /// <summary>
        /// 建立时间
        /// </summary>
        private string m_operdate;
        /// <summary>
        /// 备注
        /// </summary>
        private string m_memo;
        /// <summary>
        /// 总限量
        /// </summary>
        private long m_saleLimit;

        /// <summary>
        /// 每会员限购数量
        /// </summary>
        private long m_memberBuyLimit;

        /// <summary>
        /// 限购量单位类型
        /// </summary>
        private QuotaType m_quotaType;

        /// <summary>
        /// 限购量单位数量，为0时表示不限
        /// </summary>
        private long m_quotaCount;

        /// <summary>
        /// 记录行号
        /// </summary>
        private long m_rowno;
        #endregion
        #region ..private支持存储过程返回值..
        /// <summary>
        /// 储值购买价格
        /// </summary>
        private decimal m_price;
        /// <summary>
        /// 赠送金额(如果赠送的是现金)
        /// </summary>
        private decimal m_giftmoney;
        /// <summary>
        /// 赠送积分
        /// </summary>
        private decimal m_giftscore;
        /// <summary>
        /// 停用人
        /// </summary>
        private long m_stopmanid;
        /// <summary>
        /// 停用日期
        /// </summary>
        private string m_stopdate;
        #endregion
        #region..public..
        /// <summary>
        /// Plays the role SavingGiftId plays in the gift record; both are longs that start at 0.
        /// </summary>
        public long StoredTicketId
        {
            get { return m_storedTicketId; }
            set { m_storedTicketId = value; }
        }
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        public long MemberCategoryId
        {
            get { return m_memvercategoryid; }
            set { m_memvercategoryid = value; }
        }
        public string BeginDate
        {
            get { return m_begindate; }
            set { m_begindate = value; }
        }
        public string EndDate
        {
            get { return m_enddate; }
            set { m_enddate = value; }
        }
        public Int16 Week
        {
            get { return m_week; }
            set { m_week = value; }
        }
        public Int16 Status
        {
            get { return m_status; }
            set { m_status = value; }
        }
        public long OperId
        {
            get { return m_operid; }
            set { m_operid = value; }
        }
        public string OperDate
        {
            get { return m_operdate; }
            set { m_operdate = value; }
        }
        public string Memo
        {
            get { return m_memo; }
            set { m_memo = value; }
        }

        /// <summary>
        /// SaleLimit and MemberBuyLimit are plain longs; nothing here checks that a sale stays
        /// within them or that the per-member limit is below the total.
        /// </summary>
        public long SaleLimit
        {
            get { return m_saleLimit; }
            set { m_saleLimit = value; }
        }

        public long MemberBuyLimit
        {
            get { return m_memberBuyLimit; }
            set { m_memberBuyLimit = value; }
        }

        /// <summary>
        /// QuotaType and QuotaCount work as a pair, the type naming the unit and the count the
        /// amount per unit; both are stored exactly as given.
        /// </summary>
        public QuotaType QuotaType
        {
            get { return m_quotaType; }
            set { m_quotaType = value; }
        }

        public long QuotaCount
        {
            get { return m_quotaCount; }
            set { m_quotaCount = value; }
        }

        public long RowNo
        {
            get { return m_rowno; }
            set { m_rowno = value; }
        }
        #endregion
        #region ..public支持存储过程返回值..
        /// <summary>
        /// 储值售卡单价金额
        /// </summary>
        public decimal Price
        {
            get { return m_price; }
            set { m_price = value; }
        }
        /// <summary>
        /// GiftMoney and GiftScore match the gift record's fields, and the score is again decimal.
        /// </summary>
        public decimal GiftMoney
        {
            get { return m_giftmoney; }
            set { m_giftmoney = value; }
        }
        public decimal GiftScore
        {
            get { return m_giftscore; }
            set { m_giftscore = value; }
        }
        /// <summary>
        /// StopManId and StopDate hold 0 and null until assigned.
        /// </summary>
        public long StopManId
        {
            get { return m_stopmanid; }
            set { m_stopmanid = value; }
        }
        public string StopDate
        {
            get { return m_stopdate; }
            set { m_stopdate = value; }
        }

        /// <summary>
        /// The coupon value and its two descriptions are set separately, so changing GiftCoupon
        /// does not refresh GiftCouponStr or GiftCouponShortStr.
        /// </summary>
        public string GiftCoupon { get; set; }

        public string GiftCouponStr { get; set; }
        public string GiftCouponShortStr { get; set; }

        /// <summary>
        /// 会员类别名称
        /// </summary>
        public string MemberCategoryName { get; set; }
        #endregion
    }
}
