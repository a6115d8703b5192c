/*
 * A serializable record of one promotion applied to an offline sale line. It is keyed by tenant,
 * branch, sale flow, item and order number, and holds the promotion's discount type, id and name
 * with the prices, quantity and money involved. Each figure is stored as given, and nothing here
 * derives SaleMoney from SalePrice and SaleQuantity.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using System;

namespace Evmetor.Client.WinApps.POS.LocalMode.BaseInfo.Offline
{
    /// <summary>
    /// 离线订单促销促销记录
    /// </summary>
    [Serializable]
    public class SaleFlowPromotion
    {
        public long TenantId { get; set; }
        public long BranchId { get; set; }
        public long SaleFlowId { get; set; }
        public long ItemId { get; set; }
        /// <summary>
        /// 会员ID
        /// </summary>
        public long MemberId { get; set; }
        /// <summary>
        /// OperDate is a DateTime, so an unset record holds DateTime.MinValue.
        /// </summary>
        public DateTime OperDate { get; set; }
        public String OrderNo { get; set; }
        public DiscountType discountType { get; set; }
        public long PromotionID { get; set; }
        public String PromotionName { get; set; }
        /// <summary>
        /// 原价
        /// </summary>
        public decimal OriginalPrice { get; set; }
        /// <summary>
        /// 折扣前价格
        /// </summary>
        public decimal SalePrice { get; set; }
        /// <summary>
        /// 折扣数量
        /// </summary>
        public decimal SaleQuantity { get; set; }

        /// <summary>
        /// 折扣金额
        /// </summary>
        public decimal SaleMoney { get; set; }
        public int CustNum { get; set; }
    }
}
