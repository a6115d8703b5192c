/*
 * A minimal login record: operator id, login type, account, and the last link and login times,
 * with no behaviour.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.LoginLogs
{
    public class LoginLogsData
    {
        public long OperId { get; set; }
        public string LoginType { get; set; }
        public string Account { get; set; }
        public DateTime LastNetLinkTime { get; set; }
        public DateTime LastLoginTime { get; set; }
    }
}
