using Evmetor.Client.WinApps.POS.ServiceMode.Common;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo
{
    /// <summary>
    /// POS上IPMS绑定的账号参数
    /// </summary>
    public class IPMSBingSouce
    {
        /// <summary>
        /// 标识
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 租户Id
        /// </summary>
        public long TenantId { get; set; }
        /// <summary>
        /// 门店Id
        /// </summary>
        public long BranchId { get; set; }
        /// <summary>
        /// 请求地址
        /// </summary>
        public string RequestUrl { get; set; }
        /// <summary>
        /// 请求账号
        /// </summary>
        public string RequestKey { get; set; }
        /// <summary>
        /// 请求密码
        /// </summary>
        public string RequestPassword { get; set; }
        /// <summary>
        /// 营业点Code
        /// </summary>
        public string IOutletCode { get; set; }
        /// <summary>
        /// 营业点名称
        /// </summary>
        public string IOutletName { get; set; }
        /// <summary>
        /// 参数事务Code
        /// </summary>
        public string ITransactionCode { get; set; }
        /// <summary>
        /// 组织机构编码
        /// </summary>
        public string OrgUnitNo { get; set; }
        /// <summary>
        /// 是否启用 1 启用 0 禁用
        /// </summary>
        public int Enable { get; set; }
    }

    /// <summary>
    /// The download wrapper uses the inherited Code and Message for its result.
    /// </summary>
    public class IPMSBingSouceDowns : ApiResponse
    {
        public List<IPMSBingSouce> PartialEntityList { get; set; }
    }
}
