/*
 * Flavour records and flavour-group records, holding data only with no logic. Both kinds carry a
 * nullable SortNo, which stays null when no sort number is given.
 */
using System;

namespace Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo
{
    /// <summary>
    /// 口味
    /// </summary>
    public class Flavor
    {
        public Int64 Id { get; set; }

        public string Name { get; set; }

        public decimal Price { get; set; }

        public int? SortNo { get; set; }

        public decimal OriginalPrice { get; set; }

        public Int64 CategoryId { get; set; }
    }
    /// <summary>
    /// The group record also carries tenant and branch Ids, which Flavor itself does not have.
    /// </summary>
    public class FlavorCategory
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
        /// 口味类别名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 排序号
        /// </summary>
        public int? SortNo { get; set; }

        public Int64 ItemId { get; set; }
    }
}
