/*
 * Exposes this terminal's role in local sale syncing as properties backed by the SQLite parameter
 * store. Each getter reads its key through SQLiteSystemParmProxy on every access and each setter
 * writes it back, so the object caches nothing. The default tenant argument scopes all keys to the
 * logged-in operator's tenant.
 */
using System;
using MellaFen.MQ.POS;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.SyncSale;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Sale;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm.SQLite;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.SQLite
{
    /// <summary>
    /// 本地服务器和局域网终端，相互通讯同步数据
    /// </summary>
    public class SQLiteSyncSaleProxy
    {
        public SQLiteSyncSaleProxy()
        {
        }

        /// <summary>
        /// Computed by SysTool on every read, not stored.
        /// </summary>
        public string LocalIP
        {
            get
            {
                return SysTool.GetLocalIp();
            }
        }
        /// <summary>
        /// 存放本地服务器的IP
        /// </summary>
        public string RemoteServerIp
        {
            get
            {
                // A missing key and a failed read both come back as an empty string.
                return SQLiteSystemParmProxy.GetValue("LocalRemoteServerIP", "");
            }
            set
            {
                SQLiteSystemParmProxy.SetValue("LocalRemoteServerIP", value);
            }
        }
        /// <summary>
        /// 当前类型，如果为主POS机，则同时为本地服务器
        /// </summary>
        public SyncSaleType SyncSaleType
        {
            get 
            {
                // Only the exact text "Y" means server; a missing key, a read error, "y" or any
                // other value gives Client.
                if (SQLiteSystemParmProxy.GetValue("IsLocalServer", "N").Equals("Y"))
                {
                    return SyncSaleType.Server;
                }
                else
                {
                    return SyncSaleType.Client;
                }
            }
            set
            {
                // Stored as "Y"/"N" text, which is what the getter compares against.
                SQLiteSystemParmProxy.SetValue("IsLocalServer", (value == SyncSaleType.Server) ? "Y" : "N");
            }
        }

        /// <summary>
        /// 主POS机是IP和本地服务器的IP 一样
        /// </summary>
        public bool IsMasterPos
        {
            get
            {
                return this.SyncSaleType == SyncSaleType.Server; 
            }

        }

        /// <summary>
        /// 表示类型是否不存在
        /// </summary>
        public bool NoExist
        {
            get
            {
                // The "NULL" default comes back when the key has no row or the read fails, so true
                // means the role was never saved; a row whose value is literally "NULL" also
                // counts.
                return SQLiteSystemParmProxy.GetValue("IsLocalServer", "NULL").Equals("NULL");
            }
        }
    }
}
