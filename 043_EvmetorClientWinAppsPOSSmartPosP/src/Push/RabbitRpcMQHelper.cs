/*
 * Starts the RPC push consumer for the logged-in tenant and branch, retrying on the calling thread
 * until the client reports success or configuration disables it. HandlePushMsg builds a
 * RabbitRpcClientConfig from GParam or stored system parameters, registers four push proxies keyed
 * by tenant and branch, and passes it to RabbitRpcClient.Client.ReceiveMsg. Offline and failure
 * states go through ShowTip, which raises CompleteEvent with QueryType.Close on a background task.
 * CompleteEvent should be set before HandlePushMsg runs, because each attempt assigns its current
 * value to BaseRpcPushProxy.CompleteEvent.
 */
using EasyConfig;
using Newtonsoft.Json;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push
{
    /// <summary>
    /// 推送 工具
    /// </summary>
    public static class RabbitRpcMQHelper
    {
        /// <summary>
        /// 操作完成事件
        /// </summary>
        public static EventHandler<RpcRabbitClientArgs> CompleteEvent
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

        private static EventHandler<RpcRabbitClientArgs> m_CompleteEvent = null;

        /// <summary>
        /// 连接推送服务器的尝试次数
        /// </summary>
        private static int m_count = 1;

        /// <summary>
        /// 是否已提示
        /// </summary>
        private static bool m_hasTip = false;

        /// <summary>
        /// 离线是否已提示
        /// </summary>
        private static bool m_hasOfflineTip = false;

        /// <summary>
        /// Read once when the class is first used; later config changes are not seen here.
        /// </summary>
        private static EasyConfig.Model.Config m_config = EasyConfigCy.Instance.Config;


        /// <summary>
        /// 开启推送服务
        /// </summary>
        public static void HandlePushMsg()
        {
        retry:
            if (m_config?.wct3Config?.OpenWct == "0" || m_config?.environmentConfig?.MasterPoslogin == "1")
            {
                GLog.Instance.WriteLog(string.Format("设置开启微餐厅[{0}]主收银强制登录[{1}]", m_config?.wct3Config?.OpenWct, m_config?.environmentConfig?.MasterPoslogin), GLogEnum.Lev1);
                return;
            }

            // While offline, it polls every 10 seconds without touching m_count, so offline time
            // does not lengthen the backoff.
            if (SysEnvironment.IsBreakNetwork)
            {
                ShowTip(string.Format("当前网络处于断开状态,微餐厅服务开启失败"), ref m_hasOfflineTip);
                RabbitRpcClient.IsInitSuc = false;
                Thread.Sleep(10000);
                goto retry;
            }


            RabbitRpcClientConfig rpcConfig = new RabbitRpcClientConfig();
        
            rpcConfig.HostName = GParam.RabbitPushServer;
            rpcConfig.UserName = GParam.PushServerUserName;
            rpcConfig.Password = GParam.PushServerPassword;
            // If any one of the three GParam values is empty, all three are reloaded from stored
            // parameters, with the GParam values as defaults.
            if (string.IsNullOrEmpty(rpcConfig.HostName) || string.IsNullOrEmpty(rpcConfig.UserName) || string.IsNullOrEmpty(rpcConfig.Password))
            {
                rpcConfig.HostName = SystemParamTool.GetValue("RabbitPushServer", GParam.RabbitPushServer);
                rpcConfig.UserName = SystemParamTool.GetValue("PushServerUserName", GParam.PushServerUserName);
                rpcConfig.Password = SystemParamTool.GetValue("PushServerPassword", GParam.PushServerPassword);
            }
            string tenantId, branchId;
            tenantId = SysEnvironment.LoginData.OperatorData.TenantId.ToString();
            branchId = SysEnvironment.LoginData.OperatorData.BranchId.ToString();
            // For example, tenant 5 and branch 12 give QueueRpc_Cy_5_12.
            rpcConfig.QueryName = string.Format("QueueRpc_Cy_{0}_{1}", tenantId, branchId);



            
            rpcConfig.DicConfigRpc = new System.Collections.Generic.Dictionary<string, RpcPushService>();
            
            BaseRpcPushProxy.CompleteEvent = m_CompleteEvent;
            // All four keys share the tenant and branch suffix; only the prefix, the numeric
            // argument and the proxy differ.
            rpcConfig.DicConfigRpc.Add(string.Format("RpcWct3Key_{0}_{1}", tenantId, branchId), new RpcPushService(10, new RpcPushWct3Proxy()));
            rpcConfig.DicConfigRpc.Add(string.Format("RpcWwmKey_{0}_{1}", tenantId, branchId), new RpcPushService(14, new RpcPushWwmProxy()));
            rpcConfig.DicConfigRpc.Add(string.Format("RpcWct4Key_{0}_{1}", tenantId, branchId), new RpcPushService(16, new RpcPushWct4Proxy()));
            rpcConfig.DicConfigRpc.Add(string.Format("RpcWwm4Key_{0}_{1}", tenantId, branchId), new RpcPushService(19, new RpcPushWwm4Proxy()));

            if (m_count == 1)
            {
                // Logged only on the first attempt, and without the password.
                GLog.Instance.WriteLog("Rpc推送设置:" + JsonConvert.SerializeObject(new { rpcConfig.HostName, rpcConfig.UserName, rpcConfig.QueryName, Keys = rpcConfig.DicConfigRpc.Keys }), GLogEnum.DebugTrack);
            }
           
            if (RabbitRpcClient.IsInitSuc) return;
            // The handler is added only when none exists, so retries do not stack duplicates; its
            // fresh local flag means client tips are never deduplicated.
            if(RabbitRpcClient.ShowTipEvent==null)RabbitRpcClient.ShowTipEvent += (messgae) => { bool hasTip = false; ShowTip(messgae, ref hasTip); };
            RabbitRpcClient.IsInitSuc = RabbitRpcClient.Client.ReceiveMsg(rpcConfig);//消费端消费消息
            if (RabbitRpcClient.IsInitSuc)
            {
                GLog.Instance.WriteLog("Rpc连接推送服务器成功", GLogEnum.DebugTrack);
                return;
            }
            if (m_count == 1 || m_count == 20 || m_count == 50)//决定是否写在日志
            {
                GLog.Instance.WriteLog("Rpc第" + m_count + "次连接推送服务器失败", GLogEnum.DebugTrack);
            }

            // The wait is 2 seconds times min(m_count, 12): attempt 1 waits 2 s, attempt 5 waits
            // 10 s, attempt 12 and later wait 24 s.
            var sleepTime = m_count;
            if (sleepTime > 12) sleepTime = 12;

            // Raised on the second failure only, after one retry has also failed.
            if (m_count == 2)
            {
                ShowTip(string.Format("微餐厅服务开启失败,请确认是否可以正常进行数据下传"), ref m_hasTip);
            }
            System.Threading.Thread.Sleep(2000 * sleepTime);
            m_count += 1;
            // Each retry goes back to the start on the same thread and never stops.
            goto retry;
        }


        private static void ShowTip(string message, ref bool hasTip)
        {
            // If OffLineTip is not "0", nothing is raised and the flag stays false, so a later
            // change to the parameter can still let the tip through.
            if (!hasTip && SystemParmProxy.GetValue("OffLineTip", "0") == "0")
            {
                GLog.Instance.WriteLog(message, GLogEnum.DebugTrack);
                {
                    object param = message;
                    // Raised on the thread pool so a slow handler cannot stall the retry loop; the
                    // sender is null and Param carries the message text.
                    Task.Factory.StartNew(new Action(() => { RpcRabbitClientArgs rpcRabbitClientArgs = new RpcRabbitClientArgs(); rpcRabbitClientArgs.QueryType = QueryType.Close; rpcRabbitClientArgs.Param = param; CompleteEvent?.Invoke(null, rpcRabbitClientArgs); }));
                }

                hasTip = true;
            }
        }
    }
}
