/*
 * Stores and reads this terminal's sale-sync role and remote server address as system parameters
 * through SQLiteSystemParmProxy, using the keys "LocalRemoteServerIP" and "IsLocalServer".
 * IsMasterPos follows SyncSaleType, and NoExist reports whether the role key has been saved at
 * all.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SQLite
{
    public class SQLiteSyncSaleProxy
    {
        public SQLiteSyncSaleProxy()
        {
        }

        public string LocalIP
        {
            get
            {
                return Evmetor.Client.WinApps.POS.Common.SysTool.GetLocalIp();
            }
        }
        /// <summary>
        /// 远程服务
        /// </summary>
        public string RemoteServerIp
        {
            get
            {
                // Returns an empty string when no address has been saved.
                return SQLiteSystemParmProxy.GetValue("LocalRemoteServerIP", "", -1L);
            }
            set
            {
                SQLiteSystemParmProxy.SetValue("LocalRemoteServerIP", value, -1L, 0, SysParmsCategory.通用收银台);
            }
        }

        /// <summary>
        /// 数据同步类型
        /// </summary>
        public SyncSaleType SyncSaleType
        {
            get
            {
                // Only an exact "Y" counts as server; a missing key defaults to "N", so an
                // unconfigured terminal reads as Client.
                if (SQLiteSystemParmProxy.GetValue("IsLocalServer", "N", -1L).Equals("Y"))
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
                // Only Server writes "Y"; every other enum value stores "N".
                SQLiteSystemParmProxy.SetValue("IsLocalServer", value == SyncSaleType.Server ? "Y" : "N", -1L, 0, SysParmsCategory.通用收银台);


            }
        }

        /// <summary>
        /// 是否服务器
        /// </summary>
        public bool IsMasterPos
        {
            get
            {
                return this.SyncSaleType == SyncSaleType.Server;
            }

        }

        public bool NoExist
        {
            get
            {
                // A distinct "NULL" default separates a missing key from a stored "N", which
                // SyncSaleType cannot tell apart.
                return SQLiteSystemParmProxy.GetValue("IsLocalServer", "NULL", -1L).Equals("NULL");
            }
        }
    }
}
