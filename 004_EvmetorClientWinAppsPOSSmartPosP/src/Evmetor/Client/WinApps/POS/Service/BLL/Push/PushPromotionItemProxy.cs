/*
 * Applies pushed promotion items to local storage. Each addition or deletion logs the whole list
 * as JSON, then passes it unchanged to the matching DAO method. Handling of null or empty lists is
 * left to the logger and the DAO. None of these methods changes FreshUI.
 */
using System.Collections.Generic;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.Common;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.Push;
using Newtonsoft.Json;

namespace Evmetor.Client.WinApps.POS.Service.BLL.Push
{
    public class PushPromotionItemProxy : BasePushProxy
    {
        private PushPromotionItembuffDao pushPromotionItembuffDao = new PushPromotionItembuffDao();
        protected override void AddItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
            GLog.Instance.WriteLog(JsonConvert.SerializeObject(items));
            pushPromotionItembuffDao.AddPromotionItems(items);
        }

        /// <summary>
        /// Update pushes are accepted and ignored, so locally stored promotion items stay as they
        /// were.
        /// </summary>
        protected override void UpdateItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        { 
            
        }

        protected override void DeleteItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
            GLog.Instance.WriteLog(JsonConvert.SerializeObject(items));
            pushPromotionItembuffDao.DeletePromotionItems(items);
        }
    }
}
