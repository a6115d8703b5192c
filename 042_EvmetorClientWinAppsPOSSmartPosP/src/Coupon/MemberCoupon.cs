/*
 * Defines coupon query criteria and ticket payload shapes. MemberCouponQuery and CouponQuery
 * extend BaseQuery with coupon filters held in private fields, so they inherit its caller, where,
 * order-by, tenant and search settings. The remaining classes are plain property bags for ticket
 * verification and share TicketAmountInfo for money. Non-nullable filters such as Id, MemberId and
 * Status start at 0 or the enum's zero value, which cannot be told apart from an explicit zero.
 * Only Value and ValidTime in CouponQuery are nullable.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Coupon


{
    /// <summary>
    /// Query for coupons held by members. It can narrow by id, member, coupon kind, plan, use
    /// status, a keyword, or a set of ids.
    /// </summary>
    [Serializable]
    public class MemberCouponQuery : BaseQuery
    {
        long m_Id;
        long m_MemberId;
        long m_CouponId;

        long m_PlanId;
        /// <summary>
        /// No initialiser, so until set this holds the zero value of CouponUseStatus.
        /// </summary>
        CouponUseStatus m_Status;

        public MemberCouponQuery() { }

        /// <summary>
        /// 主键Id
        /// </summary>
        public long Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }
        /// <summary>
        /// 会员ID
        /// </summary>
        public long MemberId
        {
            get { return m_MemberId; }
            set { m_MemberId = value; }
        }
        /// <summary>
        /// 优惠券种类ID
        /// </summary>
        public long CouponId
        {
            get { return m_CouponId; }
            set { m_CouponId = value; }
        }
        /// <summary>
        /// 优惠券方案ID
        /// </summary>
        public long PlanId
        {
            get { return m_PlanId; }
            set { m_PlanId = value; }
        }
        /// <summary>
        /// 使用状态
        /// </summary>
        public CouponUseStatus Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }

        /// <summary>
        /// 关键字（券名称或编号）
        /// </summary>
        public string Keywords { get; set; }

        /// <summary>
        /// An array that is not created here and starts null, so callers must check for null before
        /// reading its length or elements.
        /// </summary>
        public long[] MemberCouponId { get; set; }
    }


    /// <summary>
    /// Query over coupon definitions. Its nullable Value and ValidTime can be left unset, whereas
    /// every other filter always carries some value, defaulting to zero, false or the enum's zero
    /// member.
    /// </summary>
    [Serializable]
    public class CouponQuery : BaseQuery
    {
        long m_Id;
        ECouponType m_Type;
        string m_CouponNo;
        string m_Name;
        decimal? m_Value;
        DateTime? m_ValidTime;
        ECouponStatus m_Status;

        /// <summary>
        /// Booleans default to false and LimitCollar and MiniConsume to 0, so a new query carries
        /// those values for every such filter.
        /// </summary>
        bool m_IsDoubleUse;
        int m_LimitCollar;
        ECouponApplyType m_ApplyCommodity;

        bool m_IsTotdayUse;
        ECouponValidType m_ValidityType;
        ECouponUsableType m_UsableType;
        decimal m_MiniConsume;

        public CouponQuery() { }

        /// <summary>
        /// 主键Id
        /// </summary>
        public long Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }
        /// <summary>
        /// 所属类型:null 全部类型. 1 礼品卡. 2 优惠券. 3 代用券. 4 赠品券.
        /// </summary>
        public ECouponType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }
        /// <summary>
        /// 优惠券编号
        /// </summary>
        public string CouponNo
        {
            get { return m_CouponNo; }
            set { m_CouponNo = value; }
        }
        /// <summary>
        /// 优惠券（券名称）
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        /// <summary>
        /// 面值
        /// </summary>
        public decimal? Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }
        /// <summary>
        /// 有效日期
        /// </summary>
        public DateTime? ValidTime
        {
            get { return m_ValidTime; }
            set { m_ValidTime = value; }
        }
        /// <summary>
        /// 有效期类型，绝对日期/自领取起日期
        /// </summary>
        public ECouponValidType ValidityType
        {
            get { return m_ValidityType; }
            set { m_ValidityType = value; }
        }
        /// <summary>
        /// 券状态
        /// </summary>
        public ECouponStatus Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }

        /// <summary>
        /// 使用范围
        /// </summary>
        public ECouponUsableType UsableType
        {
            get { return m_UsableType; }
            set { m_UsableType = value; }
        }

        /// <summary>
        /// 当天有效，1：是，0否
        /// </summary>
        public bool IsTotdayUse
        {
            get { return m_IsTotdayUse; }
            set { m_IsTotdayUse = value; }
        }
        /// <summary>
        /// 是否允许多次使用
        /// </summary>
        public bool IsDoubleUse
        {
            get { return m_IsDoubleUse; }
            set { m_IsDoubleUse = value; }
        }
        /// <summary>
        /// 使用对象，0不限商品，1商品分类，2商品项目
        /// </summary>
        public ECouponApplyType ApplyCommodity
        {
            get { return m_ApplyCommodity; }
            set { m_ApplyCommodity = value; }
        }

        /// <summary>
        /// 单笔消费金额
        /// </summary>
        public decimal MiniConsume
        {
            get { return m_MiniConsume; }
            set { m_MiniConsume = value; }
        }


        /// <summary>
        /// 限制个数
        /// </summary>
        public int LimitCollar
        {
            get { return m_LimitCollar; }
            set { m_LimitCollar = value; }
        }
    }



    /// <summary>
    /// One ticket in a verification exchange, pairing identifiers with a TicketAmountInfo that
    /// starts null until assigned.
    /// </summary>
    public class TikTokTicket
    {
        public string FlowID { get; set; }
        /// <summary>
        /// 核销码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 核销券号。核销成功后云上返回。
        /// </summary>
        public string TicketNo { get; set; }
        /// <summary>
        /// 金额信息、商品信息
        /// </summary>
        public TicketAmountInfo Amount { get; set; }
    }

    /// <summary>
    /// All seven amounts are decimals with snake_case names. A JSON serializer that matches names
    /// can bind them to keys of the same spelling without attributes, and each defaults to 0 when
    /// absent.
    /// </summary>
    public class TicketAmountInfo
    {
        /// <summary>
        /// 原始金额，单位：分
        /// </summary>
        public Decimal original_amount { get; set; }
        /// <summary>
        /// 用户支付金额，单位：分
        /// </summary>
        public Decimal pay_amount { get; set; }
        /// <summary>
        /// 券前金额。开发者传入的优惠后金额，若不传则该笔订单系统按照官方折扣金额处理。单位：分
        /// </summary>
        public Decimal ticket_amount { get; set; }
        /// <summary>
        /// 优惠金额。已废弃，现由云上计算优惠金额
        /// </summary>
        public Decimal merchant_ticket_amount { get; set; }
        /// <summary>
        /// 优惠活动金额，单位：分
        /// </summary>
        public Decimal list_market_amount { get; set; }
        /// <summary>
        /// 支付优惠金额，单位：分
        /// </summary>
        public Decimal payment_discount_amount { get; set; }
        /// <summary>
        /// 当使用支付优惠时纪录的优惠券信息，单位：分
        /// </summary>
        public Decimal coupon_pay_amount { get; set; }
    }

    /// <summary>
    /// Repeats the ticket fields and adds verify_token and encrypted_code. It does not derive from
    /// the other ticket class, so changes to shared fields must be made in both.
    /// </summary>
    public class TikTokCashTicketListData
    {
        public string FlowID { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// 核销券号。核销成功后云上返回。
        /// </summary>
        public string TicketNo { get; set; }
        /// <summary>
        /// 金额信息
        /// </summary>
        public TicketAmountInfo Amount { get; set; }

        /// <summary>
        /// Kept in snake_case like the amount fields. Both strings are stored as given and are not
        /// read anywhere in this class.
        /// </summary>
        public string verify_token { get; set; }

        public string encrypted_code { get; set; }
    }

    /// <summary>
    /// Result shape carrying a flow id, a state and encrypted_code. The state is a free string
    /// rather than an enum, so its allowed values are not constrained here.
    /// </summary>
    public class TikTokCashTicketVerifyData
    {
        public string FlowID { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public String state { get; set; }

        public string encrypted_code { get; set; }
    }
}
