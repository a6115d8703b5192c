using System;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Login
{
    /// <summary>
    /// Login record with tenant and branch. There is a second LoginLogsData class in the LoginLogs
    /// namespace with only the first five fields.
    /// </summary>
    public class LoginLogsData
    {
        /// <summary>
        /// 操作员Id
        /// </summary>
        public long OperId { get; set; }

        /// <summary>
        /// 登录类型
        /// </summary>
        public string LoginType { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string Account { get; set; }

        /// <summary>
        /// 最后一次联网登录时间
        /// </summary>
        public DateTime LastNetLinkTime { get; set; }

        /// <summary>
        /// 最后一次登录时间
        /// </summary>
        public DateTime LastLoginTime { get; set; }

        /// <summary>
        /// 商户ID
        /// </summary>
        public long TenantId { get; set; }

        /// <summary>
        /// 商户编码
        /// </summary>
        public string TenantCode { get; set; }

        /// <summary>
        /// 商户名
        /// </summary>
        public string TenantName { get; set; }

        /// <summary>
        /// 门店/卖场ID
        /// </summary>
        public long BranchId { get; set; }

        /// <summary>
        /// 门店/卖场编码
        /// </summary>
        public string BranchCode { get; set; }

        /// <summary>
        /// 门店/卖场名称
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// Empty constructor for serialization and binding.
        /// </summary>
        public LoginLogsData()
        { }
    }
}
