using System;

namespace Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo
{
    /// <summary>
    /// 商品促销方案
    /// </summary>
    public class PromotionItem
    {
        /// <summary>
        /// 标识ID
        /// </summary>
        public Int64 Id { get; set; }
        /// <summary>
        /// 租户ID
        /// </summary>
        public Int64 TenantId { get; set; }
        /// <summary>
        /// 商圈ID
        /// </summary>
        public Int64 BranchId { get; set; }

        /// <summary>
        /// 方案单号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 模式类型
        /// 0:特价
        /// 1:折价
        /// </summary>
        public short ModeType { get; set; }
        /// <summary>
        /// 优惠开始日期
        /// </summary>
        public DateTime? BeginDate { get; set; }
        /// <summary>
        /// 优惠结束日期
        /// </summary>
        public DateTime? EndDate { get; set; }
        /// <summary>
        /// 优惠开始时间
        /// </summary>
        public Int16? BeginTime { get; set; }
        /// <summary>
        /// 优惠结束时间
        /// </summary>
        public Int16? EndTime { get; set; }
        /// <summary>
        /// 优惠的星期
        /// </summary>
        public byte? Week { get; set; }
        /// <summary>
        /// 商品ID
        /// </summary>
        public Int64 ItemId { get; set; }
        /// <summary>
        /// 商品代码
        /// </summary>
        public string ItemCode { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 会员类别ID
        /// </summary>
        public Int64? MemberCategoryId { get; set; }
        /// <summary>
        /// 原售价
        /// </summary>
        public decimal? OrignalPrice { get; set; }
        /// <summary>
        /// 特价售价
        /// </summary>
        public decimal? SpecialPrice { get; set; }
        /// <summary>
        /// 折扣率
        /// </summary>
        public Int16? Discount { get; set; }

        /// <summary>
        /// 适用范围
        /// </summary>
        public Int16 ScopeType { get; set; }

        /// <summary>
        /// CategoryId is used together with ScopeType, for promotions that apply to a whole
        /// category.
        /// </summary>
        public Int64 CategoryId { get; set; }
    }
}
