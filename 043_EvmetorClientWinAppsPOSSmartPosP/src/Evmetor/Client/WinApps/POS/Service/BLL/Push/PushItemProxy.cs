/*
 * Forwards pushed item records to a local buffer table through PushItemsbuffDao: add, update and
 * delete each pass the whole batch to the DAO and log it. An update whose first item has a
 * Description starting with "log", in any letter case, also uploads client logs for a period read
 * from that description.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Push;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.Service.BLL.Push
{
    public class PushItemProxy : BasePushProxy
    {
        /// <summary>
        /// One DAO instance per proxy, shared by all three handlers.
        /// </summary>
        private PushItemsbuffDao pushItemsbuffDao = new PushItemsbuffDao();


        protected override void AddItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
            // Only AddItem catches exceptions here; failures in UpdateItem and DeleteItem reach
            // whoever invoked the handler.
            try
            {
                GLog.Instance.WriteLog("PushItemService-AddItem:" + JsonConvert.SerializeObject(items), GLogEnum.Push);
                pushItemsbuffDao.AddItems(items);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("PushItemService-AddItem异常:" + ex.Message, GLogEnum.Push);
            }
        }

        protected override void UpdateItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
            pushItemsbuffDao.UpdateItems(items);
            GLog.Instance.WriteLog("PushItemService-UpdateItem:" + JsonConvert.SerializeObject(items), GLogEnum.Push);

            // Only the first item of the batch is looked at; the update is written to the buffer
            // before this check.
            if (items != null && items.Count > 0 && items[0]["Description"] != null &&
                !string.IsNullOrEmpty(items[0]["Description"].ToString()))
            {
                string desc = items[0]["Description"].ToString();
                if (desc.ToLower().StartsWith("log"))
                {
                    this.UploadLogs(desc);
                }
            }
        }

        protected override void DeleteItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
            pushItemsbuffDao.DeleteItems(items);
            GLog.Instance.WriteLog("PushItemService-DeleteItem:" + JsonConvert.SerializeObject(items), GLogEnum.Debug);
        }


        /// <summary>
        /// 上报收银机日志到云平台
        /// </summary>
        /// <param name="_desc">参数格式【LOG,day】|【LOG,DateTime_start,DateTime_end】</param>
        public void UploadLogs(string _desc)
        {
            try
            {
                // "LOG" alone gives one part and uploads nothing. "LOG,3" uploads from three days
                // ago to now. "LOG,start,end" uploads the parsed range, and any parts after the
                // third are ignored.
                string[] arr = _desc.Split(',');
                if (arr.Length == 1)
                {
                    return;
                }
                var api_obj = new JObject();
                // The request object is filled in once by RequestService and then sent with
                // whichever upload runs below.
                RequestService.SetApiRequst(api_obj);
                if (arr.Length == 2)
                {
                    int day = 1;
                    // If the day count does not parse, nothing is uploaded; the initial value of 1
                    // is never used because TryParse overwrites it.
                    if (int.TryParse(arr[1], out day))
                    {
                        GLog.Instance.UploadLogs(DateTime.Now.AddDays(day * -1), DateTime.Now, SysConfig.API_CommitClientLogs, api_obj);
                    }
                }
                if (arr.Length >= 3)
                {
                    var _start = DateTime.Now.AddDays(-1);
                    var _end = DateTime.Now;
                    // Both dates must parse or nothing is uploaded; the defaults set above are
                    // overwritten by TryParse either way.
                    if (DateTime.TryParse(arr[1], out _start) && DateTime.TryParse(arr[2], out _end))
                    {
                        GLog.Instance.UploadLogs(_start, _end, SysConfig.API_CommitClientLogs, api_obj);

                    }
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog($"error from PushItemProxy.UploadLogs(),_desc:{_desc},原因:{ex.Message}", GLogEnum.Debug);
            }
        }
    }
}
