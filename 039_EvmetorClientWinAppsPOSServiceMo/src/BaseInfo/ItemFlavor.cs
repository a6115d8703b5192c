using System;

namespace Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo
{
    /// <summary>
    /// 商品口味
    /// </summary>
    public class ItemFlavor
    {
        /// <summary>
        /// 标识ID
        /// </summary>
        public Int64 Id { get; set; }
        /// <summary>
        /// 所属租户ID
        /// </summary>
        public Int64 TenantId { get; set; }
        /// <summary>
        /// 所属分店ID
        /// </summary>
        public Int64 BranchId { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        public Int64 ItemId { get; set; }
        /// <summary>
        /// 口味ID
        /// </summary>
        public Int64 FlavorId { get; set; }
    }
}
