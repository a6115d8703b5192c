/*
 * Receives takeaway item pushes and discards them. All three overrides are empty, so nothing is
 * stored or logged, and FreshUI is left exactly as it arrived.
 */
using System.Collections.Generic;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.Common;

namespace Evmetor.Client.WinApps.POS.Service.BLL.Push
{
    public class PushTakeawayItemProxy : BasePushProxy
    {
        protected override void AddItem(List<Newtonsoft.Json.Linq.JObject> items, RabbitClientArgs _rabbitClientArgs)
        {

        }

        protected override void UpdateItem(List<Newtonsoft.Json.Linq.JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
        }

        protected override void DeleteItem(List<Newtonsoft.Json.Linq.JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
        }
    }
}
