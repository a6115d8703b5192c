/*
 * Keeps the client socket connections to the server. SocketConnectInit first closes any existing
 * connections, then reads the server address and connects a ClientSocketManager that is given
 * SocketClientServiceContainer.Instance. Online-state and ban events from each manager are
 * re-raised through this class's own events. SocketConnectClose disposes the managers and empties
 * the list. One shared instance is reached through Instance.
 */
using JALVINO.Client;
using System;
using System.Collections.Generic;

namespace EVMETOR.DeliveryService.Socket
{
    public class SocketConnectManager
    {
        /// <summary>
        /// Holds the port part of the last address read by SocketConnectInit; it is set even when
        /// no connection is made because the branch string is empty.
        /// </summary>
        public string ServerPort = string.Empty;
        private string guid = Guid.NewGuid().ToString();

        /// <summary>
        /// Holds the managers opened by SocketConnectInit; only SocketConnectClose disposes them
        /// and empties the list.
        /// </summary>
        private List<ClientSocketManager> _socketClientManagerList = new List<ClientSocketManager>();

        public Action<string> ShowSeverMessage;

        public event SocketOnlineStateEventHandler SocketOnlineStateChanged;

        public event SocketOnlineClientBandHandler SocketOnlineClientBand;

        private static SocketConnectManager container;

        public static SocketConnectManager Instance
        {
            get
            {
                if (container == null)
                {
                    container = new SocketConnectManager();
                }
                return container;
            }
        }

        /// <summary>
        /// Socket连接初始化(作为客户端)
        /// </summary>
        /// <param name="branchBindsStr">门店标识（必须由服务端验证分配）</param>
        public void SocketConnectInit(string branchBindsStr)
        {
            try
            {
                //退出之前的Socket客户端连接
                SocketConnectClose();

                string serverIp = ""; string serverPort = "";

                string serverSocketAddress = CommonFunction.GetSocketServerIp();

                LogHelper.Info("启动程序开始Socket连接" + serverSocketAddress, LogHelper.Category.Comon);
                LogHelper.Info("开始Socket连接门店标识" + branchBindsStr, LogHelper.Category.Comon);

                if (!string.IsNullOrEmpty(serverSocketAddress))
                {
                    string[] address = serverSocketAddress.Split(':');
                    serverIp = address[0].Trim();
                    serverPort = address[1].Trim();
                    ServerPort = serverPort;

                    if (!string.IsNullOrEmpty(branchBindsStr))
                    {
                        //服务器端获取的分店编号Key
                        string key = string.Format("evmetor_mno{0}", branchBindsStr + "*Ver" + AppSetting.ClientVersion);

                        // For branch string "123" and client version v, the key sent to the server
                        // is "evmetor_mno123*Ver" followed by v.
                        ClientSocketManager socketMgr = new ClientSocketManager(serverIp, Convert.ToInt32(serverPort), key, SocketClientServiceContainer.Instance);
                        // Both handlers are attached before Connect is called, so a state change
                        // raised while connecting already reaches the forwarders.
                        socketMgr.OnlineStateChanged += new EventHandler<OnlineStateChangeEventArgs>(SocketMgr_OnlineStateChanged);
                        socketMgr.ClientBanned += new EventHandler<BanEventArgs>(SocketMgr_ClientBanned);

                        socketMgr.Connect();

                        this._socketClientManagerList.Add(socketMgr);
                    }
                }
                else
                {
                    LogHelper.Info("服务器端未返回Socket服务端地址", LogHelper.Category.Comon);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex, LogHelper.Category.Comon);
            }
        }

        /// <summary>
        /// 退出Socket客户端连接
        /// </summary>
        public void SocketConnectClose()
        {
            try
            {
                // Each manager is disposed before the list is cleared; if Dispose throws, the
                // exception is logged and rethrown, and the list is left uncleared.
                this._socketClientManagerList.ForEach(item =>
                {
                    item.Dispose();
                });

                this._socketClientManagerList.Clear();
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex, LogHelper.Category.Comon);
                throw;
            }
        }

        private void SocketMgr_OnlineStateChanged(object sender, OnlineStateChangeEventArgs e)
        {
            // The event is forwarded with the manager as the sender, and nothing happens when no
            // handler is subscribed; the ban forwarder below works the same way.
            if (this.SocketOnlineStateChanged != null)
                this.SocketOnlineStateChanged(sender, e);
        }

        private void SocketMgr_ClientBanned(object sender, BanEventArgs e)
        {
            if (this.SocketOnlineClientBand != null)
                this.SocketOnlineClientBand(sender, e);
        }
    }
}
