/*
 * Records one operator login: the login type and account, the last network-link and login times,
 * and the tenant, branch and client identity behind it. It is a property bag with no logic. Its
 * DateTime fields read as DateTime.MinValue when never set.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login
{
    public class LoginLogsData
    {
        public long OperId { get; set; }
        public string LoginType { get; set; }
        public string Account { get; set; }
        public DateTime LastNetLinkTime { get; set; }
        public DateTime LastLoginTime { get; set; }
        public long TenantId { get; set; }
        public string TenantCode { get; set; }
        public string TenantName { get; set; }
        public long BranchId { get; set; }
        public string BranchCode { get; set; }
        public string BranchName { get; set; }
        public string ClientIP { get; set; }
        public string ClientGuid { get; set; }
    }

}
