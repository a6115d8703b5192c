/*
 * Accepts takeaway item pushes and discards them: all three handlers have empty bodies, so nothing
 * is stored and RabbitClientArgs stays as it was passed in.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.SmartLog;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.Service.BLL.Push
{
    public class PushTakeawayItemProxy : BasePushProxy
    {
        protected override void AddItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
          
        }

        protected override void UpdateItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
           
        }

        protected override void DeleteItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
                     
        }
    }
}
