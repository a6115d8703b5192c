using System;

namespace Evmetor.Client.WinApps.POS.ServiceMode.Common
{
    /// <summary>
    /// 接口Api请求的参数
    /// </summary>
    public class ApiRequest
    {
        /// <summary>
        /// Base fields sent with every request. SessionKey and TenantId tie the call to the
        /// logged-in tenant.
        /// </summary>
        public string AppName { get; set; }
        
        /// <summary>
        /// PKV is passed through as it stands.
        /// </summary>
        public string PKV { get; set; }

        /// <summary>
        /// 当前租户ID
        /// </summary>
        public Int64 TenantId { get; set; }

        public string TenantCode { get; set; }

        /// <summary>
        /// 当前请求的会话Key
        /// </summary>
        public string SessionKey { get; set; }

        /// <summary>
        /// 当前请求的分店代码
        /// </summary>
        public string BranchCode { get; set; }
        
        /// <summary>
        /// 客户端版本号
        /// </summary>
        public string AppVersion { get; set; }
    }
}
