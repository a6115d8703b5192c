/*
 * Sample start-up for receiving pushes. It builds a RabbitClientConfig, registers one handler
 * under a string key, and calls RabbitClient.Client.ReceiveMsg. The static RabbitClient.IsInitSuc
 * flag keeps later calls from connecting again.
 */
using System.Collections.Generic;
using RabbitQMClient;

namespace Evmetor.Client.WinApps.POS.MQ.test
{
   internal class HandlePushMsg_test
    {
        void HandlePushMsg()
        {
            RabbitClientConfig rabbitCfg = new RabbitClientConfig();
            rabbitCfg.HostName = "203.0.113.2:30002";
            rabbitCfg.UserName = "mq_user";
            rabbitCfg.Password = "<password>";
            rabbitCfg.TenantId = "198751";
            rabbitCfg.BranchId = "30027";
            rabbitCfg.ClientCode = "03";
            rabbitCfg.QueryName = "Queue_Cy_198751_30027_03";

            rabbitCfg.DicConfig = new Dictionary<string, PushService>();
            // The PushDataType value is cast to int because PushService stores the type as a plain
            // int.
            rabbitCfg.DicConfig.Add("MobileOrderKey_198751_30027", new PushService((int)PushDataType.MobileOrder, new PushMobileOrderService_test()));

            // While the flag is true, later calls return at once without connecting again.
            if (RabbitClient.IsInitSuc)//收到过推送就不再处理，避免重复推送
                return;
            RabbitClient.IsInitSuc = RabbitClient.Client.ReceiveMsg(rabbitCfg);
            if (RabbitClient.IsInitSuc)
            {
                RabbitClient.Client.CompleteEvent += Client_CompleteEvent;
            }
            else
            {
                // On failure it waits five seconds and calls itself again, with no limit on
                // retries.
                System.Threading.Thread.Sleep(5000);
                HandlePushMsg();//连接失败，重新连接
            }
        }

        private void Client_CompleteEvent(object sender, RabbitClientArgs e)
        {

        }
    }
}
