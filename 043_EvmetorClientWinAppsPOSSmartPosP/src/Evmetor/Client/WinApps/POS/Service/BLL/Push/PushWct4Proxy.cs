/*
 * Forwards pushed payloads to RpcPushWct4Proxy through the All handler only; the add, update and
 * delete handlers do nothing.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using System;
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push;

namespace Evmetor.Client.WinApps.POS.Service.BLL.Push
{
    public class PushWct4Proxy : BasePushProxy
    {
        /// <summary>
        /// One RPC proxy instance is held for the whole life of this handler.
        /// </summary>
        private RpcPushWct4Proxy _wct4Proxy = new RpcPushWct4Proxy();

        protected override void AddItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {

        }

        protected override void UpdateItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
            
        }

        protected override void DeleteItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {

        }

        protected override void All(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
            try
            {
                // Only the first item is serialized and sent, so later items in the same push are
                // not forwarded. A null list throws inside the try and is logged like any other
                // failure.
                if (items.Count > 0)
                {
                    //先处理第一条数据
                    _wct4Proxy.All(JsonConvert.SerializeObject(items.FirstOrDefault()));
                }
            }
            catch(Exception ex)
            {
                // Failures are logged here and swallowed, so the caller never sees them and
                // nothing is retried in this method.
                GLog.Instance.WriteLog("PushWct4Proxy-All:" + ex.Message, GLogEnum.MQ);
            }   
        }
    }
}
