using System;
using System.Text;
using RabbitMQ.Client;
using RabbitMQ.Client.Events;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace RabbitQMClient
{
    /// <summary>
    /// 推送消费端：连接推送服务器，按消息的RouteKey把消息交给DicConfig中登记的处理对象
    /// </summary>
    public class RabbitClient
    {
        /// <summary>
        /// 是否已连接成功
        /// </summary>
        public static bool IsInitSuc { get; set; }

        /// <summary>
        /// 正在连接中
        /// </summary>
        public static bool Islock { get; set; }

        private static readonly RabbitClient m_client = new RabbitClient();

        public static RabbitClient Client { get { return m_client; } }

        /// <summary>
        /// 处理完一条推送后触发
        /// </summary>
        public EventHandler<RabbitClientArgs> CompleteEvent;

        /// <summary>
        /// 连接断开时触发
        /// </summary>
        public EventHandler<ShutdownEventArgs> ShoutDownEvent;

        /// <summary>
        /// 消费端注册成功（含断线重连后）时触发
        /// </summary>
        public EventHandler<ConsumerEventArgs> RegisteredEvent;

        private IConnection m_connection;
        private IModel m_channel;
        private RabbitClientConfig m_config;

        /// <summary>
        /// 连接服务器并开始消费队列QueryName
        /// </summary>
        public bool ReceiveMsg(RabbitClientConfig _config)
        {
            Islock = true;
            try
            {
                m_config = _config;
                m_connection = CreateFactory(_config).CreateConnection();
                m_connection.ConnectionShutdown += (s, e) => ShoutDownEvent?.Invoke(s, e);
                m_channel = m_connection.CreateModel();
                m_channel.QueueDeclare(_config.QueryName, true, false, false, null);
                EventingBasicConsumer consumer = new EventingBasicConsumer(m_channel);
                consumer.Registered += (s, e) => RegisteredEvent?.Invoke(s, e);
                consumer.Received += Consumer_Received;
                m_channel.BasicConsume(_config.QueryName, false, consumer);
                return true;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("连接推送服务器失败:" + ex.Message, GLogEnum.Push);
                return false;
            }
            finally
            {
                Islock = false;
            }
        }

        /// <summary>
        /// HostName可带端口，如 host:5672
        /// </summary>
        internal static ConnectionFactory CreateFactory(RabbitClientConfig _config)
        {
            ConnectionFactory factory = new ConnectionFactory();
            string[] hostPort = (_config.HostName ?? "").Split(':');
            factory.HostName = hostPort[0];
            if (hostPort.Length > 1)
                factory.Port = int.Parse(hostPort[1]);
            if (!string.IsNullOrEmpty(_config.UserName))
                factory.UserName = _config.UserName;
            if (!string.IsNullOrEmpty(_config.Password))
                factory.Password = _config.Password;
            factory.AutomaticRecoveryEnabled = true;
            return factory;
        }

        private void Consumer_Received(object sender, BasicDeliverEventArgs e)
        {
            string data = Encoding.UTF8.GetString(e.Body);
            RabbitClientArgs args = new RabbitClientArgs();
            args.Data = data;
            PushService service;
            if (m_config.DicConfig != null && m_config.DicConfig.TryGetValue(e.RoutingKey, out service))
            {
                args.PushDataType = service.pushDataType;
                service.pushService.Handle(data, args);
            }
            else
            {
                GLog.Instance.WriteLog(string.Format("未找到RouteKey[{0}]的推送处理:{1}", e.RoutingKey, data), GLogEnum.Push);
            }
            m_channel.BasicAck(e.DeliveryTag, false);
            CompleteEvent?.Invoke(this, args);
        }
    }
}
