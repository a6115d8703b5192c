using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push
{
    /// <summary>
    /// 排队推送(PushDataType.Queue):the till keeps no queue rows; each push is logged and hands
    /// the till's UI a refresh (RabbitClient raises CompleteEvent with the pushed data).
    /// </summary>
    public class PushQueueProxy : BasePushProxy
    {
        protected override void AddItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
            Notify("AddItem", items, _rabbitClientArgs);
        }

        protected override void UpdateItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
            Notify("UpdateItem", items, _rabbitClientArgs);
        }

        protected override void DeleteItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
            Notify("DeleteItem", items, _rabbitClientArgs);
        }

        private void Notify(string _operation, List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
            GLog.Instance.WriteLog(GetType().Name + "-" + _operation + ":" + JsonConvert.SerializeObject(items), GLogEnum.MQ);
            if (_rabbitClientArgs != null && items != null && items.Count > 0)
            {
                _rabbitClientArgs.FreshUI = true;
            }
        }
    }
}
