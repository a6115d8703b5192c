/*
 * Connects the POS to the push server and binds each push topic to its handler. HandlePushMsg
 * builds a RabbitClientConfig from login data and server settings. It maps routing keys to
 * PushService entries, each pairing a number with a proxy such as PushTakeawayOrderProxy. Then it
 * calls ReceiveMsg. RabbitClient.IsInitSuc and the static m_count carry state between calls, and
 * the method returns only once a connection exists. CompleteEvent must be assigned before the
 * call, since it is attached only at a successful connect.
 */
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Service.BLL.Push;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SystemParm;
using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push
{
    /// <summary>
    /// Builds the push connection and keeps retrying until RabbitClient reports it is connected.
    /// Each retry runs again on the calling thread.
    /// </summary>
    public static class RabbitMQHelper
    {
        /// <summary>
        /// Backing field for CompleteEvent; it is read only when a connection succeeds, so
        /// assigning it later does not reach a connection already made.
        /// </summary>
        private static EventHandler<RabbitClientArgs> m_CompleteEvent = null;
        public static EventHandler<RabbitClientArgs> CompleteEvent
        {
            get
            {
                return m_CompleteEvent;
            }
            set
            {
                m_CompleteEvent = value;
            }
        }
        /// <summary>
        /// Counts consecutive failed connects, starting at 1; it sets both the backoff length and
        /// which failures get logged.
        /// </summary>
        private static int m_count = 1;
        public static void HandlePushMsg()
        {
            Retry:
            // While the network is marked broken, it waits 10 s and checks again without counting
            // an attempt or changing the backoff.
            while (SysEnvironment.IsBreakNetwork)
            {
                // Clearing IsInitSuc here makes the check further down go on to a fresh ReceiveMsg
                // once the network is back, even if a connection existed before.
                RabbitClient.IsInitSuc = false;
                System.Threading.Thread.Sleep(10 * 1000);
            }
            RabbitClientConfig config = new RabbitClientConfig();
            config.HostName = GParam.RabbitPushServer;
            config.UserName = GParam.PushServerUserName;
            config.Password = GParam.PushServerPassword;
            // If any one of the three settings is empty, all three are read again from the system
            // parameters, with the GParam values as defaults.
            if (string.IsNullOrEmpty(config.HostName) || string.IsNullOrEmpty(config.UserName) || string.IsNullOrEmpty(config.Password))
            {
                config.HostName = SystemParamTool.GetValue("RabbitPushServer", GParam.RabbitPushServer);
                config.UserName = SystemParamTool.GetValue("PushServerUserName", GParam.PushServerUserName);
                config.Password = SystemParamTool.GetValue("PushServerPassword", GParam.PushServerPassword);
            }

            // Requires a logged-in operator, because tenant, branch and client code come from
            // LoginData.
            string tenantId = SysEnvironment.LoginData.OperatorData.TenantId.ToString();
            string branchId = SysEnvironment.LoginData.OperatorData.BranchId.ToString();
            string clientCode = SysEnvironment.LoginData.OperatorData.ClientCode;

            // For tenant 5, branch 12 and client code A1 the queue is Queue_Cy_5_12_A1, so each
            // terminal gets its own queue.
            config.QueryName = string.Format("Queue_Cy_{0}_{1}_{2}", tenantId, branchId, clientCode);
            config.DicConfig = new Dictionary<string, PushService>();
            // Item pushes are registered under two keys, one per branch with number 0 and one for
            // the whole tenant with number 1. All keys differ in prefix or part count, so
            // Dictionary.Add meets no duplicate.
            config.DicConfig.Add(string.Format("ItemKey_{0}_{1}", tenantId, branchId), new PushService(0, new PushItemProxy()));
            config.DicConfig.Add(string.Format("ItemKey_{0}", tenantId), new PushService(1, new PushItemProxy()));
            config.DicConfig.Add(string.Format("PromotionItemKey_{0}_{1}", tenantId, branchId), new PushService(2, new PushPromotionItemProxy()));
            config.DicConfig.Add(string.Format("WmSXMTOrderKey_{0}_{1}", tenantId, branchId), new PushService(21, new PushWSXOrderProxy()));
            config.DicConfig.Add(string.Format("MeituanOrderKey_{0}_{1}", tenantId, branchId), new PushService(4, new PushMeituanOrderProxy()));
            config.DicConfig.Add(string.Format("MobileOrderKey_{0}_{1}", tenantId, branchId), new PushService(3, new PushMobileOrderProxy()));
            config.DicConfig.Add(string.Format("OperatorPwdKey_{0}_{1}", tenantId, branchId), new PushService(6, new PushOperatorPwdProxy()));
            config.DicConfig.Add(string.Format("TakeawayItemKey_{0}_{1}", tenantId, branchId), new PushService(9, new PushTakeawayItemProxy()));
            config.DicConfig.Add(string.Format("ItemExceptSaleQtyKey_{0}_{1}", tenantId, branchId), new PushService(11, new PushItemQtyProxy()));
            config.DicConfig.Add(string.Format("ServerOrderKey_{0}_{1}", tenantId, branchId), new PushService(12, new PushServerOrderProxy()));
            config.DicConfig.Add(string.Format("TakeawayOrderKey_{0}_{1}", tenantId, branchId), new PushService(13, new PushTakeawayOrderProxy()));
            config.DicConfig.Add(string.Format("QueueKey_{0}_{1}", tenantId, branchId), new PushService(15, new PushQueueProxy()));
            config.DicConfig.Add(string.Format("Wct4Key_{0}_{1}", tenantId, branchId), new PushService(17, new PushWct4Proxy()));
            config.DicConfig.Add(string.Format("PullLogKey_{0}_{1}", tenantId, branchId), new PushService(18, new PushPullLogProxy()));//拉取数据同步
            config.DicConfig.Add(string.Format("WmOrder4Key_{0}_{1}", tenantId, branchId), new PushService(20, new PushWwm4Proxy()));
            config.DicConfig.Add(string.Format("BadCommentKey_{0}_{1}", tenantId, branchId), new PushService(22, new PushCommentProxy()));

            // When a connection is already up the method returns here and the config just built is
            // dropped.
            if (RabbitClient.IsInitSuc)
                return;

            // Handlers are attached only while the event is still null, so retries and later calls
            // do not stack copies.
            if (RabbitClient.Client.ShoutDownEvent == null)
            {
                RabbitClient.Client.ShoutDownEvent += (s, e) =>
                {
                    SysConfig.PushStatus = PushStatus.Shutdown;
                    GLog.Instance.WriteLog("MQ断开了", GLogEnum.Push);
                    if (e != null)
                    {
                        GLog.Instance.WriteLog("原因:" + Convert.ToString(e.Cause), GLogEnum.Push);
                    }
                };
            }
            if (RabbitClient.Client.RegisteredEvent == null)
            {
                RabbitClient.Client.RegisteredEvent += (s, e) =>
                {
                    // The reconnect message is logged only when the shutdown handler ran before,
                    // so the first successful registration is not reported as a reconnect.
                    if (SysConfig.PushStatus == PushStatus.Shutdown)
                    {
                        GLog.Instance.WriteLog("重新连接推送服务器成功", GLogEnum.Push);
                    }
                    SysConfig.PushStatus = PushStatus.Connect;
                };
            }
            // The result of ReceiveMsg becomes the shared IsInitSuc flag, which both the early
            // return and the network wait read.
            RabbitClient.IsInitSuc = RabbitClient.Client.ReceiveMsg(config);
            if (RabbitClient.IsInitSuc)
            {
                // CompleteEvent is removed before it is added, so a later connect does not
                // attach the handler twice.
                RabbitClient.Client.CompleteEvent -= m_CompleteEvent;
                RabbitClient.Client.CompleteEvent += m_CompleteEvent;
                m_count = 1;
                SysConfig.PushStatus = PushStatus.Connect;
                GLog.Instance.WriteLog("连接推送服务器成功", GLogEnum.Push);
            }
            else
            {
                // m_count goes up by one per failure, so 1, 20 and 50 are logged.
                if (m_count == 1 || m_count == 20 || m_count == 50)
                {
                    GLog.Instance.WriteLog("第" + m_count.ToString() + "次连接推送服务器失败", GLogEnum.Push);
                }
                // The wait is 5 s times m_count: 5 s, 10 s, 15 s, 20 s and so on. m_count is reset
                // after a successful connect, and it grows only while the network is up.
                System.Threading.Thread.Sleep(5000 * m_count);
                if (!SysEnvironment.IsBreakNetwork)
                {
                    m_count = m_count + 1;
                }
                // Jumping back to Retry repeats the network wait and rebuilds the config and keys
                // from current settings on every attempt.
                goto Retry;
            }


        }
    }
}
