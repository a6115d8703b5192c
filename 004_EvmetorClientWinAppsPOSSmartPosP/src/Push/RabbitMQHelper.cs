/*
 * Connects the POS to the RabbitMQ push server and retries until it succeeds. HandlePushMsg waits
 * out network outages and resolves the server credentials. It then builds a per-client queue name
 * and a table mapping each routing key for this tenant and branch to a push proxy, and passes that
 * config to RabbitClient.Client.ReceiveMsg. On success it attaches the stored CompleteEvent
 * handler to the client. On failure it sleeps with a growing delay and starts over, so the calling
 * thread returns only once connected or already connected.
 */
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Service.BLL.Push;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.Interface;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Push;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Push
{
    /// <summary>
    /// 推送服务
    /// </summary>
    public static class RabbitMQHelper
    {
        /// <summary>
        /// The stored handler is attached to the client only on a successful connect, so it must be
        /// set before that point to take effect.
        /// </summary>
        public static EventHandler<RabbitClientArgs> CompleteEvent { get => m_CompleteEvent; set => m_CompleteEvent = value; }

        /// <summary>
        /// 初始化推送
        /// </summary>
        public static void HandlePushMsg()
        {
            Retry:
            // While the network is down, the method waits 10 s and checks again, blocking the
            // caller.
            while (SysEnvironment.IsBreakNetwork)
            {
                RabbitClient.IsInitSuc = false;
                Thread.Sleep(1000 * 10);
            }
            var queuemessage = new RabbitClientConfig
            {
                HostName = GParam.RabbitPushServer,
                UserName = GParam.PushServerUserName,
                Password = GParam.PushServerPassword
            };
            // If any of the three settings is empty, all three are reloaded from the system
            // parameters, each with its GParam value as the default.
            if (string.IsNullOrEmpty(queuemessage.HostName) || string.IsNullOrEmpty(queuemessage.UserName) || string.IsNullOrEmpty(queuemessage.Password))
            {
                queuemessage.HostName = SystemParamTool.GetValue("RabbitPushServer", GParam.RabbitPushServer);
                queuemessage.UserName = SystemParamTool.GetValue("PushServerUserName", GParam.PushServerUserName);
                queuemessage.Password = SystemParamTool.GetValue("PushServerPassword", GParam.PushServerPassword);
            }
            var _tenantid = SysEnvironment.LoginData.OperatorData.TenantId.ToString();
            var _branchId = SysEnvironment.LoginData.OperatorData.BranchId.ToString();
            var _clientCode = SysEnvironment.LoginData.OperatorData.ClientCode;
            // One queue per client: tenant 5, branch 12 and client code A01 give
            // Queue_Cy_5_12_A01.
            queuemessage.QueryName = $"Queue_Cy_{_tenantid}_{_branchId}_{_clientCode}";

            // Each routing key selects the proxy that handles its messages, and the numbers given
            // to PushService are passed on as they stand. Keys must stay distinct, because
            // Dictionary.Add throws on a duplicate.
            queuemessage.DicConfig = new Dictionary<string, PushService>();
            queuemessage.DicConfig.Add(string.Format("ItemKey_{0}_{1}", _tenantid, _branchId), new PushService(0, new PushItemProxy()));//指定分店商品
            // This tenant-wide key has no branch id. It sits beside the branch-scoped item key
            // above, and PushItemProxy handles both.
            queuemessage.DicConfig.Add(string.Format("ItemKey_{0}", _tenantid), new PushService(1, new PushItemProxy()));//租户下统一设置的商品

            queuemessage.DicConfig.Add(string.Format("PromotionItemKey_{0}_{1}", _tenantid, _branchId), new PushService(2, new PushPromotionItemProxy()));//分店商品

            queuemessage.DicConfig.Add(string.Format("MeituanOrderKey_{0}_{1}", _tenantid, _branchId), new PushService(4, new PushMeituanOrderProxy()));//美团订单
            queuemessage.DicConfig.Add(string.Format("MobileOrderKey_{0}_{1}", _tenantid, _branchId), new PushService(3, new PushMobileOrderProxy()));//微信公众号订单

            queuemessage.DicConfig.Add(string.Format("OperatorPwdKey_{0}_{1}", _tenantid, _branchId), new PushService(6, new PushOperatorPwdProxy()));//收银员账号

            queuemessage.DicConfig.Add(string.Format("TakeawayItemKey_{0}_{1}", _tenantid, _branchId), new PushService(9, new PushTakeawayItemProxy()));

            queuemessage.DicConfig.Add(string.Format("ItemExceptSaleQtyKey_{0}_{1}", _tenantid, _branchId), new PushService(11, new PushItemQtyProxy()));//商品排除售罄数量信息

           queuemessage.DicConfig.Add(string.Format("ServerOrderKey_{0}_{1}", _tenantid, _branchId), new PushService(12, new PushServerOrderProxy()));//远程已下单信息

            queuemessage.DicConfig.Add(string.Format("TakeawayOrderKey_{0}_{1}", _tenantid, _branchId), new PushService(13, new PushTakeawayOrderProxy()));

            // When a client is already connected, the config just built is dropped and nothing is
            // re-subscribed.
            if (RabbitClient.IsInitSuc)
            {
                return;
            }
            RabbitClient.IsInitSuc = RabbitClient.Client.ReceiveMsg(queuemessage);
            if (RabbitClient.IsInitSuc)
            {
                // Removing the handler before adding it keeps it from being attached twice when a
                // later connect also succeeds.
                RabbitClient.Client.CompleteEvent -= m_CompleteEvent;
                RabbitClient.Client.CompleteEvent += m_CompleteEvent;
                m_count = 1;
                GLog.Instance.WriteLog("连接推送服务器成功");
                return;
            }
            else
            {
                // Only a few failure counts are logged. The count goes up by one per failure, so
                // 1, 20 and 50 are logged.
                if (m_count == 1 || m_count == 20 || m_count == 50)
                {
                    GLog.Instance.WriteLog("第" + m_count.ToString() + "次连接推送服务器失败");
                }
            }
            // The wait is 5 s times m_count. Waits grow as 5, 10, 15, 20 s, and m_count is
            // reset after a successful connect.
            Thread.Sleep(1000 * 5 * m_count);
            if(!SysEnvironment.IsBreakNetwork)
            {
                // The backoff grows only while the network is up. During an outage the current
                // wait is kept.
                m_count = m_count + 1;
            }

            // Each failed attempt starts over on the same thread.
            goto Retry;
        }
        private static EventHandler<RabbitClientArgs> m_CompleteEvent = null;
        /// <summary>
        /// Counts consecutive failures from 1. The same value picks which failures are logged and
        /// sets the sleep length.
        /// </summary>
        private static int m_count =1;

    }
}
