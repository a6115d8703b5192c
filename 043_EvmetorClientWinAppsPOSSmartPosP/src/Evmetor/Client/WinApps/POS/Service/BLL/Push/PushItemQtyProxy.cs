/*
 * Stores stock-quantity push items in a local buffer through one DAO, with one override each for
 * add, update and delete that writes the items to the DAO and then logs them serialized.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Push;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.Service.BLL.Push
{
    /// <summary>
    /// Forwards stock-quantity pushes to the local buffer for each operation. The log line is
    /// written only after the DAO call succeeds, because DAO exceptions propagate.
    /// </summary>
    public class PushItemQtyProxy : BasePushProxy
    {
        /// <summary>
        /// Created with the proxy and shared by all three operations, so every call on one proxy
        /// goes through the same DAO instance.
        /// </summary>
        private PushItemQtybuffDao pushItemQtybuffDao = new PushItemQtybuffDao();

        protected override void AddItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
            pushItemQtybuffDao.AddItems(items);


            GLog.Instance.WriteLog("PushItemQtyProxy-AddItem:" + JsonConvert.SerializeObject(items), GLogEnum.Push);
        }

        protected override void UpdateItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
            pushItemQtybuffDao.UpdateItems(items);
            GLog.Instance.WriteLog("PushItemQtyProxy-UpdateItem:" + JsonConvert.SerializeObject(items), GLogEnum.Push);
        }

        protected override void DeleteItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
            pushItemQtybuffDao.DeleteItems(items);
            // Deletes are logged under Push, unlike PushItemProxy.DeleteItem, which logs them
            // under Debug.
            GLog.Instance.WriteLog("PushItemQtyProxy-DeleteItem:" + JsonConvert.SerializeObject(items), GLogEnum.Push);
        }
    }
}
