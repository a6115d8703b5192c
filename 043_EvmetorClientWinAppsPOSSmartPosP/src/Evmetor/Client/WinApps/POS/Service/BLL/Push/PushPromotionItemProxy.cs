/*
 * Keeps pushed promotion items in a local buffer. Additions and deletions are logged whole and
 * handed to the DAO, while updates are dropped.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Push;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.Service.BLL.Push
{
    public class PushPromotionItemProxy : BasePushProxy
    {

        /// <summary>
        /// A single DAO instance serves both the add and the delete paths.
        /// </summary>
        private PushPromotionItembuffDao pushPromotionItembuffDao = new PushPromotionItembuffDao();

        protected override void AddItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
            GLog.Instance.WriteLog(JsonConvert.SerializeObject(items), GLogEnum.MQ);

            // There is no null or empty check here; the list goes to the DAO as received.
            pushPromotionItembuffDao.AddPromotionItems(items);
        }

        protected override void UpdateItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
        }

        protected override void DeleteItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
            GLog.Instance.WriteLog(JsonConvert.SerializeObject(items), GLogEnum.MQ);

            pushPromotionItembuffDao.DeletePromotionItems(items);
        }
    }
}
