/*
 * Sample push handler registered by the test start-up code. Its add, update and delete overrides
 * do nothing, and it keeps the base All, so Handle accepts a parsed message and returns true
 * without acting on it.
 */
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RabbitQMClient
{
    /// <summary>
    /// 订单通知
    /// </summary>
    public class PushMobileOrderService_test : BasePushProxy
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
