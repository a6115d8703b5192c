/*
 * Reacts to pushed deletions that revoke this device's authorisation. Add and update pushes do
 * nothing. Each deleted item's Data value is compared with this device's client GUID. A match sets
 * FreshUI, and the flag is otherwise left as received.
 */
using System;
using System.Collections.Generic;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.Common;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.Service.BLL.Push
{
    public class PushServerOrderProxy : BasePushProxy
    {
        protected override void AddItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
        }

        protected override void UpdateItem(List<JObject> items,RabbitClientArgs _rabbitClientArgs)
        {
        }

        protected override void DeleteItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
            // The batch is logged before the null check, so empty and null pushes still leave a
            // log entry.
            GLog.Instance.WriteLog("PushServerOrderProxy-DeleteItem:" + Newtonsoft.Json.JsonConvert.SerializeObject(items));
            if (items == null || items.Count < 1)
                return;
            string code = SysTool.GetClientGuid();
            // Both sides are trimmed before comparing, so " abc " in Data matches a GUID of "abc".
            // The GUID is read once per call rather than once per item.
            if (items.Exists(s => s["Data"].ToString().Trim() == code.Trim()))
            {
                GLog.Instance.WriteLog(string.Format("本设备[{0}]已被解除授权。", code));
                _rabbitClientArgs.FreshUI = true;
            } 
        }
    }
}
