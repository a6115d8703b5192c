/*
 * Starts the RPC push channel for the Wct3 and Wwm proxies and retries until it is connected.
 * HandlePushMsg exits when the config turns the feature off and waits while the network is down.
 * It then builds an RPC queue config with two routing keys and calls
 * RabbitRpcClient.Client.ReceiveMsg. After a failure it sleeps with a growing, capped delay and
 * loops back. ShowTip raises a ShowTipEvent through CompleteEvent on a background task, gated by a
 * caller-owned flag and the OffLineTip parameter.
 */
using EasyConfig;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Service.BLL.Push;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.Interface;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Push
{
    /// <summary>
    /// 推送服务
    /// </summary>
    public static class RabbitRpcMQHelper
    {
        public static System.EventHandler<RpcRabbitClientArgs> CompleteEvent { get => m_CompleteEvent; set => m_CompleteEvent = value; }

        private static System.EventHandler<RpcRabbitClientArgs> m_CompleteEvent = null;
        private static int m_count = 1;
        /// <summary>
        /// Once-only flags for the connection-failure tip and the offline tip. After a tip has been
        /// raised, the same flag stops it from being raised again.
        /// </summary>
        private static bool m_hasTip = false;
        private static bool m_hasOfflineTip = false;
        /// <summary>
        /// Set once on first use of the class. If EasyConfigCy.Instance.Config is later replaced by
        /// a new object, this field keeps the old one.
        /// </summary>
        private static EasyConfig.Model.Config m_config = EasyConfigCy.Instance.Config;

        /// <summary>
        /// 初始化推送
        /// </summary>
        public static void HandlePushMsg()
        {
        retry:
            if (m_config?.wct3Config?.OpenWct =="0" || m_config?.environmentConfig?.MasterPoslogin=="1")
            {
                GLog.Instance.WriteLog($"设置开启微餐厅[{m_config?.wct3Config?.OpenWct}]主收银强制登录[{m_config?.environmentConfig?.MasterPoslogin}]", GLogEnum.Wct3);
                return;
            }
            // Each 10 s pass checks the disabling settings again before the network, and m_count
            // is left unchanged while offline.
            if (SysEnvironment.IsBreakNetwork)
            {
                ShowTip($"当前网络处于断开状态,微餐厅服务开启失败", ref m_hasOfflineTip);
                RabbitRpcClient.IsInitSuc = false;
                Thread.Sleep(10000);
                goto retry;
            }
            var queuemessage = new RabbitRpcClientConfig
            {
                HostName = GParam.RabbitPushServer,
                UserName = GParam.PushServerUserName,
                Password = GParam.PushServerPassword
            };
            if (string.IsNullOrEmpty(queuemessage.HostName) || string.IsNullOrEmpty(queuemessage.UserName) || string.IsNullOrEmpty(queuemessage.Password))
            {
                queuemessage.HostName = SystemParamTool.GetValue("RabbitPushServer", GParam.RabbitPushServer);
                queuemessage.UserName = SystemParamTool.GetValue("PushServerUserName", GParam.PushServerUserName);
                queuemessage.Password = SystemParamTool.GetValue("PushServerPassword", GParam.PushServerPassword);
            }
            var _tenantid = SysEnvironment.LoginData.OperatorData.TenantId.ToString();
            var _branchId = SysEnvironment.LoginData.OperatorData.BranchId.ToString();
            var _clientCode = SysEnvironment.LoginData.OperatorData.ClientCode;
            // There is no client code in this name, so the queue is per tenant and branch: tenant
            // 5 and branch 12 give QueueRpc_Cy_5_12.
            queuemessage.QueryName = $"QueueRpc_Cy_{_tenantid}_{_branchId}";
          
            queuemessage.DicConfigRpc = new Dictionary<string, RpcPushService>();
            // Assigned on every pass, so the RPC proxies raise whatever handler is current when
            // this runs.
            BaseRpcPushProxy.CompleteEvent = m_CompleteEvent;
            queuemessage.DicConfigRpc.Add(string.Format("RpcWct3Key_{0}_{1}", _tenantid, _branchId), new RpcPushService(10, new RpcPushWct3Proxy()));//wct3
            queuemessage.DicConfigRpc.Add(string.Format("RpcWwmKey_{0}_{1}", _tenantid, _branchId), new RpcPushService(14, new RpcPushWwmProxy()));
            
            if (RabbitRpcClient.IsInitSuc)
            {
                return;
            }
            // Installed only once. Each message from the client gets a fresh local flag, so these
            // tips are not limited to one showing, though the OffLineTip check still applies.
            if (RabbitRpcClient.ShowTipEvent == null)
            {
                RabbitRpcClient.ShowTipEvent = (messgae) => {
                    bool flag = false;
                    ShowTip(messgae, ref flag);
                };
            }
            RabbitRpcClient.IsInitSuc = RabbitRpcClient.Client.ReceiveMsg(queuemessage);

            if (RabbitRpcClient.IsInitSuc)
            {
                GLog.Instance.WriteLog("Rpc连接推送服务器成功", GLogEnum.RpcPush);
                return;
            }
            else
            {
                if (m_count == 1 || m_count == 20 || m_count == 50)
                {
                    GLog.Instance.WriteLog("Rpc第" + m_count.ToString() + "次连接推送服务器失败", GLogEnum.RpcPush);
                }
            }
            // The delay is 2 s times the failure count, capped at 12, giving 2, 4, ... up to 24 s
            // and then 24 s for every later attempt.
            int _delayCount = m_count;
            if (_delayCount > 12)
            {
                _delayCount = 12;
            }

            // m_count is 2 on the second consecutive failure, so this warning is raised only after
            // one retry has also failed.
            if (m_count == 2)
            {
                //微餐厅服务开启失败
                ShowTip($"微餐厅服务开启失败,请确认是否可以正常进行数据下传", ref m_hasTip);
            }

            Thread.Sleep(2000 * _delayCount);

            m_count++;

            goto retry;
        }

        private static void ShowTip(string message,ref bool hasTip)
        {
            // The flag is set only when the tip is actually raised. If OffLineTip is not "0" the
            // flag stays false, so a later call checks the parameter again.
            if (!hasTip)
            {
                if (SystemParmProxy.GetValue("OffLineTip", "0") == "0")
                {
                    GLog.Instance.WriteLog(message, GLogEnum.RpcPush);
                    //弹出提示
                    var m_completeEventParam = message;
                    Task.Factory.StartNew(() => {
                        var _e = new RpcRabbitClientArgs();
                        _e.QueryType = QueryType.ShowTipEvent;
                        _e.Param = m_completeEventParam;
                        CompleteEvent?.Invoke(null, _e);
                    });
                    hasTip = true;
                }
                
            }
        }
    }
}
