/*
 * Watches pushed server-order deletions for an item naming this device. An item whose trimmed Data
 * field equals this client's GUID sets FreshUI, so that loss of authorization gets shown. Add and
 * update pushes are ignored.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.Service.BLL.Push
{
    public class PushServerOrderProxy : BasePushProxy
    {
        protected override void AddItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {

        }

        protected override void UpdateItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {

        }

        protected override void DeleteItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
            GLog.Instance.WriteLog("PushServerOrderProxy-DeleteItem:" + JsonConvert.SerializeObject(items), GLogEnum.MQ);
            if (items == null || items.Count < 1)
            {
                return;
            }

            string code = SysTool.GetClientGuid();
            // Both sides are trimmed, so surrounding spaces do not stop a match; an item with no
            // Data field makes ToString throw on its null value.
            if (items.Exists(s => s["Data"].ToString().Trim() == code.Trim()))
            {
                GLog.Instance.WriteLog($"本设备[{code}]已被解除授权。", GLogEnum.MQ);
                _rabbitClientArgs.FreshUI = true;
            }
        }
    }
}
