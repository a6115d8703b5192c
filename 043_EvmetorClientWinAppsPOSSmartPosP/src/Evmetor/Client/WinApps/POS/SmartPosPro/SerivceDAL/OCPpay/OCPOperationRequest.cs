/*
 * Plain data classes for member records, member property settings, coupons, coupon and member
 * write-off records, and item lines; apart from the computed QueryCouponItemDto.Amount they hold
 * no logic. Money and score values are decimal and identifiers long, while most dates and flags
 * are plain strings, so nothing here parses or checks them.
 */
using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.OCPpay
{
    /// <summary>
    /// Flat member record. Paired fields such as MemberCategoryId and MemberCategoryName,
    /// OperBranchId and OperBranchName, or SalesmanId and SalesmanName are independent properties,
    /// so nothing keeps an id and its name in step. Fields absent from the JSON keep their C#
    /// defaults: 0 for numbers and null for strings.
    /// </summary>
    public class OCTMember
    {
        public long Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string CardNo { get; set; }

        public long OperBranchId { get; set; }

        public string OperBranchName { get; set; }

        public string Sex { get; set; }
        public long MemberCategoryId { get; set; }

        public string MemberCategoryName { get; set; }

        public string Phone { get; set; }

        public string Password { get; set; }

        public string Address { get; set; }

        public string Remarks { get; set; }

        public string Birthday { get; set; }

        public string Email { get; set; }

        public string ParentMemberCode { get; set; }

        public string Status { get; set; }

        /// <summary>
        /// ScoreDeadLine, SavingDeadLine and ValidityDate are text, so a caller must parse them
        /// before comparing them with a date.
        /// </summary>
        public string ScoreDeadLine { get; set; }

        public string SavingDeadLine { get; set; }

        public string ValidityDate { get; set; }

        public long SalesmanId { get; set; }
        public string SalesmanName { get; set; }

        public long ConsumeCount { get; set; }

        public decimal ConsumeAmt { get; set; }

        public decimal SavingRemainAmt { get; set; }

        public decimal ChangePurse { get; set; }

        public decimal AccountScore { get; set; }

        public decimal RemainScore { get; set; }


        public string CustomProperty1 { get; set; }

        public string CustomProperty2 { get; set; }

        public string CustomProperty3 { get; set; }

        public string CustomProperty4 { get; set; }

        public string CustomProperty5 { get; set; }

        public string CustomProperty6 { get; set; }

        public string CustomProperty7 { get; set; }

        public string CustomProperty8 { get; set; }

        public string CustomProperty9 { get; set; }

        public string CustomProperty10 { get; set; }

        /// <summary>
        /// 创建/修改时间
        /// </summary>
        public string OperDate { get; set; }

        public string OperatorName { get; set; }

        public string Scheme { get; set; }

        public long DiscountRate { get; set; }

        /// <summary>
        /// The Is* switches are strings rather than bool, and they are stored exactly as received;
        /// no conversion happens here.
        /// </summary>
        public string IsCountScore { get; set; }
        public string IsSaving { get; set; }

        public string IsPaidByScore { get; set; }

        public decimal ExchangeScoreForPaying { get; set; }

        public decimal ExchangeScoreWorthAmount { get; set; }
    }

    /// <summary>
    /// A named setting value tied to a tenant and a branch; UseFlag is a string and is not
    /// interpreted here.
    /// </summary>
    public class MemberPropertySetting
    {
        public long TenantId { get; set; }

        public string Name { get; set; }

        public string Value { get; set; }

        public string UseFlag { get; set; }

        public long BranchId { get; set; }

    }

    public class QueryOCTCouponDto
    {
        /// <summary>
        /// 券编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public string OperDate { get; set; }

        /// <summary>
        /// 开始日期
        /// </summary>
        public string BeginValidDate { get; set; }

        /// <summary>
        /// 结束日期
        /// </summary>
        public string EndValidDate { get; set; }

        /// <summary>
        /// 优惠券类型
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal Value { get; set; }

        /// <summary>
        /// 最低消费金额
        /// </summary>
        public decimal MinimumConsumeAmt { get; set; }

        /// <summary>
        /// 封面
        /// </summary>
        public string CoverPhotoUrl { get; set; }

        /// <summary>
        /// 说明
        /// </summary>
        public string Description { get; set; }
    }

    /// <summary>
    /// Coupon write-off record keyed by BillNo and the coupon Code; Status is a plain int, so a
    /// number outside the documented codes is kept as received.
    /// </summary>
    public class OCTCouponWriteOffModel
    {
        public string BillNo { get; set; }
        /// <summary>
        /// 优惠券使用状态 0：未使用 1:使用中 2：已使用
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public string OperDate { get; set; }

        /// <summary>
        /// 券编码
        /// </summary>
        public string Code { get; set; }
    }

    /// <summary>
    /// Member-level counterpart of OCTCouponWriteOffModel; it identifies the member both by the
    /// numeric MemberId and by MemberCode.
    /// </summary>
    public class OCTWriteOffModel
    {
       public string BillNo { get; set; }
        /// <summary>
        /// 使用状态 0：未使用 1:使用中 2：已使用
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public string OperDate { get; set; }

        /// <summary>
        /// 会员Id
        /// </summary>
        public long MemberId { get; set; }
        public string MemberCode { get; set; }
    }

    /// <summary>
    /// Item line. Amount is recomputed on every read as Qty * Price, e.g. Qty 2 and Price 3.50 give
    /// 7.00, and it uses the sale Price, not OriginPrice. Newtonsoft.Json writes this get-only
    /// property when serializing and cannot set it when deserializing.
    /// </summary>
    public class QueryCouponItemDto
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        public long ItemId { get; set; }

        /// <summary>
        /// 类别ID
        /// </summary>
        public long CategoryId { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Qty { get; set; }

        /// <summary>
        /// 原价
        /// </summary>
        public decimal OriginPrice { get; set; }

        /// <summary>
        /// 售价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 合计金额，由Qty*Price计算得到
        /// </summary>
        public decimal Amount { get { return this.Qty * this.Price; } }
    }

    /// <summary>
    /// Datas stays null when the JSON has no Datas field, so check it before iterating.
    /// </summary>
    public class QueryCouponByItemsResponse : ApiResponse
    {
        public List<QueryCouponItemDto> Datas { get; set; }
    }
}
