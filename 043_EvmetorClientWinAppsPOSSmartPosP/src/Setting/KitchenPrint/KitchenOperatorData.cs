using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint
{
    /// <summary>
    /// 操作员信息
    /// </summary>
    [Serializable]
    public class KitchenOperatorData
    {
        /// <summary>
        /// 操作员id
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 租户id
        /// </summary>
        public long TenantId { get; set; }
        /// <summary>
        /// 租户code
        /// </summary>
        public string TenantCode { get; set; }
        /// <summary>
        /// 操作员code
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 操作员名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 门店id
        /// </summary>
        public long BranchId { get; set; }
        /// <summary>
        /// 门店code
        /// </summary>
        public string BranchCode { get; set; }
    }
}
