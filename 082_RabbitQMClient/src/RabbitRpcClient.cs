using System;
using System.Threading;
using RabbitMQ.Client;
using RabbitMQ.Client.MessagePatterns;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace RabbitQMClient
{
    /// <summary>
    /// Rpc推送服务端：在队列QueryName上应答请求，由AddServer按RouteKey交给DicConfigRpc中的处理对象
    /// </summary>
    public class RabbitRpcClient
    {
        /// <summary>
        /// 是否已连接成功
        /// </summary>
        public static bool IsInitSuc { get; set; }

        /// <summary>
        /// 需要提示用户的消息
        /// </summary>
        public static Action<string> ShowTipEvent;

        private static readonly RabbitRpcClient m_client = new RabbitRpcClient();

        public static RabbitRpcClient Client { get { return m_client; } }

        private IConnection m_connection;
        private IModel m_channel;

        public bool ReceiveMsg(RabbitRpcClientConfig _config)
        {
            try
            {
                m_connection = RabbitClient.CreateFactory(_config).CreateConnection();
                m_connection.ConnectionShutdown += (s, e) =>
                {
                    IsInitSuc = false;
                    ShowTipEvent?.Invoke("Rpc推送服务连接已断开:" + e.ReplyText);
                };
                m_channel = m_connection.CreateModel();
                m_channel.QueueDeclare(_config.QueryName, true, false, false, null);
                AddServer server = new AddServer(new Subscription(m_channel, _config.QueryName));
                server.BaseRpcPushProxy = _config.DicConfigRpc;
                Thread thread = new Thread(server.MainLoop);
                thread.IsBackground = true;
                thread.Start();
                return true;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("Rpc连接推送服务器失败:" + ex.Message, GLogEnum.Push);
                ShowTipEvent?.Invoke("Rpc连接推送服务器失败:" + ex.Message);
                return false;
            }
        }
    }
}
