using System;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.LoginLogs
{
    /// <summary>
    /// Same name as Login.LoginLogsData, but without the tenant and branch fields. Code that uses
    /// both must give the namespace in full.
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
        /// Empty constructor for serialization and binding.
        /// </summary>
        public LoginLogsData()
        { }
    }
}
