/*
 * Starts, routes and stops bill and table synchronization between a main POS acting as server and
 * other POS clients. Init opens a listener for the configured role and, for a client, connects to
 * the main POS. Only on full success does it hook SyncDate into PCDataSyncDao.SyncAction, after
 * which data-layer changes are forwarded to the server or client proxy. Any failure turns sync off
 * by clearing SyncSaleProxy.IsEnabled, which makes SyncDate and TryConnect no-ops.
 */
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.PCDataSync;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PCDataSync;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.SyncSale;
using EmSyncSaleType = Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.SyncSale.SyncSaleType;
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common
{
    public static class DataSyncProxy
    {
        public static SyncSaleProxy SyncSaleProxy = new SyncSaleProxy();

        private static ServerSyncProxy _serverSyncProxy = new ServerSyncProxy();

        private static ClientSyncProxy _clientSyncProxy = new ClientSyncProxy();

        public static Action RefleshUI;

        /// <summary>
        /// 启动同步
        /// </summary>
        /// <param name="syncLocalData">是否同步本机的服务器数据</param>
        /// <returns></returns>
        public static string Init(bool syncLocalData=false)
        {
            string strReturn = "";
            // When sync is disabled nothing is started, and the empty string reports no error.
            if (!SyncSaleProxy.IsEnabled)
            {
                return "";
            }

            if (SyncSaleProxy.SyncSaleType == EmSyncSaleType.Server)
            {
                int port = SyncSaleProxy.LocalServerPort;
                if (!_serverSyncProxy.StartListening(port))
                {
                    strReturn = "开启监听失败！";
                }
            }
            else
            {
                // Failure is assumed until a listener opens on one of ports 9900 to 9904; the
                // first port that succeeds is kept.
                strReturn = "开启监听失败！";
                for (int i = 9900; i < 9905; i++)
                {
                    if (_clientSyncProxy.StartListening(i))
                    {
                        strReturn = "";
                        break;
                    }
                }
                if (string.IsNullOrEmpty(strReturn))
                {
                    string ip = SyncSaleProxy.RemoteServerIp;
                    int port = SyncSaleProxy.RemoteServerPort;
                    // A null result means the connection failed, and the client listener is then
                    // disposed.
                    if (_clientSyncProxy.ConnectEndPoint(ip, port,syncLocalData) == null)
                    {
                        strReturn = "连接主收银失败！";
                        _clientSyncProxy.Dispose();
                    }
                }
            }

            if (!string.IsNullOrEmpty(strReturn))
            {
                SyncSaleProxy.IsEnabled = false;
            }
            else
            {
                PCDataSyncDao.SyncAction = SyncDate;
            }
            return strReturn;
        }

        public static void Dispose()
        {
            // Disposes only the proxy for the current role, then clears the hook so the data layer
            // stops calling SyncDate.
            if (SyncSaleProxy.SyncSaleType == EmSyncSaleType.Server)
            {
                _serverSyncProxy.Dispose();
            }
            else
            {
                _clientSyncProxy.Dispose();
            }
            PCDataSyncDao.SyncAction = null;
        }

        public static bool TryConnect()
        {
            if (!SyncSaleProxy.IsEnabled)
            {
                return true;
            }
            // Only a client has a connection to restore, so disabled or server mode simply reports
            // true.
            if (SyncSaleProxy.SyncSaleType == EmSyncSaleType.Server)
            {
                return true;
            }
            return _clientSyncProxy.TryConnect();
        }

        private static void SyncDate(string billNo, long deskId)
        {
            if (!SyncSaleProxy.IsEnabled)
            {
                return;
            }
            if (!string.IsNullOrEmpty(billNo))
            {
                // Bill numbers starting with FF are never synchronized.
                if (billNo.StartsWith("FF"))
                {
                    return;
                }
                // Calls are routed as follows. A bill with a desk syncs the table, so ("A001", 5)
                // calls SyncTable. A bill without a desk syncs the bill alone. No bill but a desk,
                // as in ("", 5), syncs only the table status, and with neither nothing happens.
                if (deskId > 0)
                {
                    if (SyncSaleProxy.SyncSaleType == EmSyncSaleType.Server)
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
                    if (SyncSaleProxy.SyncSaleType == EmSyncSaleType.Server)
                    {
                        _serverSyncProxy.SyncBill(billNo);
                    }
                    else
                    {
                        _clientSyncProxy.SyncBill(billNo);
                    }
                }
            }
            else if (deskId > 0)
            {
                if (SyncSaleProxy.SyncSaleType == EmSyncSaleType.Server)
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
