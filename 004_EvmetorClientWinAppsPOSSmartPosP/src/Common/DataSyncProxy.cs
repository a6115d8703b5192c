/*
 * Runs sale-data sync between terminals, either as the listening server or as a client of a remote
 * server, depending on SyncSaleProxy's settings. Init must run first. On success it hooks SyncDate
 * into PCDataSyncDao.SyncAction, so later data-layer notifications are pushed through the active
 * proxy. On failure it switches sync off. Dispose shuts down the proxy for the configured role and
 * unhooks the callback. TryConnect lets screens re-establish a client link, and it reports success
 * when sync is off or this terminal is the server.
 */
using System;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.PCDataSync;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Common
{
    /// <summary>
    /// Pc版数据同步
    /// </summary>
    public static class DataSyncProxy
    {
        /// <summary>
        /// Both proxies are created up front, but only the one that matches SyncSaleType is started
        /// in Init and disposed in Dispose.
        /// </summary>
        private static PCDataSync.ServerSyncProxy _serverSyncProxy = new PCDataSync.ServerSyncProxy();
        private static PCDataSync.ClientSyncProxy _clientSyncProxy = new PCDataSync.ClientSyncProxy();
        public static Setting.SyncSale.SyncSaleProxy SyncSaleProxy = new Setting.SyncSale.SyncSaleProxy();
        public static Action RefleshUI;

        /// <summary>
        /// 初始化,返回空串则表示成功
        /// </summary>
        public static string Init(bool syncLocalData = false)
        {
            // Init reports success as an empty errMsg.
            string errMsg = "";
            // When sync is disabled, Init returns success without starting anything or hooking
            // SyncAction, so SyncDate is never called.
            if (!SyncSaleProxy.IsEnabled)
            {
                return "";
            }
            if (SyncSaleProxy.SyncSaleType == Enums.SyncSaleType.Server)
            {
                // The server makes a single attempt on one configured port; there is no fallback
                // port.
                int port = SyncSaleProxy.LocalServerPort;
                if (!_serverSyncProxy.StartListening(port))
                {
                    errMsg = "开启监听失败！";
                }

            }
            else
            {
                // errMsg starts as the failure text and is cleared only when a listener starts.
                // Local ports 9900 to 9904 are tried in order and the first that works is kept.
                // For example, if 9900 is busy and 9901 is free, the client listens on 9901. If
                // all five fail, the error stays set and no connection is attempted.
                errMsg = "开启监听失败！";
                for (int localPort = 9900; localPort < 9905; localPort++)
                {
                    if (_clientSyncProxy.StartListening(localPort))
                    {
                        errMsg = "";
                        break;
                    }
                }
                if (string.IsNullOrEmpty(errMsg))
                {
                    string servIP = SyncSaleProxy.RemoteServerIp;
                    int servPort = SyncSaleProxy.RemoteServerPort;
                    // A null result from ConnectEndPoint counts as failure, and the listener that
                    // was already started is disposed. syncLocalData is passed straight through.
                    if (_clientSyncProxy.ConnectEndPoint(servIP, servPort, syncLocalData) == null)
                    {
                        errMsg = "连接主收银失败！";
                        _clientSyncProxy.Dispose();
                    }
                }
            }
            // Any failure sets IsEnabled to false, so later SyncDate calls do nothing and
            // TryConnect returns true.
            if (!string.IsNullOrEmpty(errMsg))
            {
                SyncSaleProxy.IsEnabled = false;
            }
            else
            {
                // The callback is registered only after a successful start, so data-layer
                // notifications reach a live proxy.
                PCDataSyncDao.SyncAction = SyncDate;
            }

            return errMsg;
        }

        /// <summary>
        /// Dispose does not look at IsEnabled. It disposes by role and clears SyncAction last, so
        /// no further notifications are routed.
        /// </summary>
        public static void Dispose()
        {
            if (SyncSaleProxy.SyncSaleType == Enums.SyncSaleType.Server)
            {
                _serverSyncProxy.Dispose();
            }
            else
            {
                _clientSyncProxy.Dispose();
            }
            PCDataSyncDao.SyncAction = null;
        }

        /// <summary>
        /// 扫码后，切换界面加载数据时，尝试重新连接
        /// </summary>
        /// <returns></returns>
        public static bool TryConnect()
        {
            if (!SyncSaleProxy.IsEnabled)
            {
                return true;
            }
            if (SyncSaleProxy.SyncSaleType == Enums.SyncSaleType.Server)
            {
                return true;
            }
            // Only a client has a remote end to reconnect to, so the result comes from the client
            // proxy.
            return _clientSyncProxy.TryConnect();
        }

        /// <summary>
        /// Routes a PCDataSyncDao notification. A bill with a desk id &gt; 0 syncs the table with
        /// that bill. A bill alone syncs the bill. A desk id with no bill syncs the table status.
        /// No bill and no desk id does nothing.
        /// </summary>
        private static void SyncDate(string billNo, long deskId)
        {
            if (!SyncSaleProxy.IsEnabled)
            {
                return;
            }
            if (!string.IsNullOrEmpty(billNo))
            {
                // Bill numbers that begin with "FF" are never sent to either proxy.
                if (billNo.StartsWith("FF"))
                {
                    return;
                }
                if (deskId > 0)
                {
                    if (SyncSaleProxy.SyncSaleType == Enums.SyncSaleType.Server)
                    {
                        _serverSyncProxy.SyncTable(billNo, deskId);
                    }
                    else
                    {
                        _clientSyncProxy.SyncTable(billNo, deskId);
                    }
                }
                else
                {
                    if (SyncSaleProxy.SyncSaleType == Enums.SyncSaleType.Server)
                    {
                        _serverSyncProxy.SyncBill(billNo);
                    }
                    else
                    {
                        _clientSyncProxy.SyncBill(billNo);
                    }
                }
            }
            else
            {
                if (deskId > 0)
                {
                    if (SyncSaleProxy.SyncSaleType == Enums.SyncSaleType.Server)
                    {
                        _serverSyncProxy.SyncTableStatus(deskId);
                    }
                    else
                    {
                        _clientSyncProxy.SyncTableStatus(deskId);
                    }
                }
            }
        }
    }
}
