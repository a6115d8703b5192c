/*
 * Handles pushed instructions that ask the POS to upload its local logs for a date range. AddItem
 * reads TimeFrom and TimeTo from each pushed item and calls UploadLogs, while update and delete
 * messages are accepted and ignored. UploadLogs loads every local log entry for the whole days in
 * the range and asks the server through Check whether to go on. It then posts the entries in pages
 * of 100 with a pause after each page. Errors raised inside the try blocks are written to the
 * RabbitMQ log and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push
{
    public class PushPullLogProxy : BasePushProxy
    {
        /// <summary>
        /// Items are processed in order. An exception in one item ends the loop at the catch below,
        /// so the items after it in the same batch are not uploaded.
        /// </summary>
        protected override void AddItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
            Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog("PushPullLogProxy-AddItem收到指令:" + JsonConvert.SerializeObject(items), GLogEnum.RabbitMQLog);

            try
            {
                foreach (JObject info in items)
                {
                    // A missing TimeFrom or TimeTo key makes the indexer return null, and ToString
                    // then throws into the catch. An empty or whitespace value only skips this
                    // item.
                    string timeFrom = info["TimeFrom"].ToString();
                    string timeTo = info["TimeTo"].ToString();
                    if (!string.IsNullOrWhiteSpace(timeFrom) && !string.IsNullOrWhiteSpace(timeTo))
                    {
                        // Convert.ToDateTime parses with the current culture. Text that cannot be
                        // parsed throws and ends the whole batch.
                        UploadLogs(Convert.ToDateTime(timeFrom), Convert.ToDateTime(timeTo));
                    }
                }
            }
            catch (Exception ex)
            {   
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog("PushPullLogProxy-AddItem异常:" + ex.Message, GLogEnum.RabbitMQLog);
            }
        }

        /// <summary>
        /// Update and delete instructions have no effect on logs.
        /// </summary>
        protected override void UpdateItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
        }

        protected override void DeleteItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
        }

        /// <summary>
        /// 上传指定日期范围内的日志
        /// </summary>
        /// <param name="timeFrom">开始日期</param>
        /// <param name="timeTo">结束日期</param>
        public void UploadLogs(DateTime timeFrom, DateTime timeTo)
        {
            try
            {
                RequestService.SetApiRequst(new JObject());
                // 查询所有日志文件
                GLogQuery gLogQuery = new GLogQuery();
                // The time of day is written as fixed text, so the query spans whole days. A
                // timeFrom at 14:30 still starts at 00:00:00 of that day, and timeTo always ends
                // at 23:59:59 of its day.
                gLogQuery.FromDate = timeFrom.ToString("yyyy-MM-dd 00:00:00");
                gLogQuery.ToDate = timeTo.ToString("yyyy-MM-dd 23:59:59");
                Microsoft.Common.SQLResult<List<JObject>> getLogs = GLog.Instance.GetAllLogs(gLogQuery);
                // If the local query returns null data, the method stops with nothing sent and
                // nothing logged.
                if (getLogs.Data == null)
                {
                    return;
                }
                // 请求服务器，检验日志总数是否相等
                if (!string.IsNullOrEmpty(Check(getLogs.Data.Count, gLogQuery).ErrMessage))
                {
                    return;
                }
                // 分页上传服务器(由于数据量很大，web_api层将先一次性读取全部日志lines进行大量字符串拼接，可能导至效率很低)
                RabbitQMClient.SQLResult<bool> result = new RabbitQMClient.SQLResult<bool>();
                JObject keysValues = new JObject();
                List<JObject> logs = null;
                string url = SysConfig.API_CommitClientLogs;
                int allCount = getLogs.Data.Count;
                int pageSize = 100;
                int pageCount = 0;
                // The same keysValues object carries the session fields on every page post, and
                // only its Datas entry changes per page.
                Proxy.Common.RequestProxy.SetApiRequst(keysValues);
                // If no SessionKey is present after SetApiRequst, the method logs the failure and
                // returns, so no page is posted.
                if (keysValues["SessionKey"] == null)
                {
                    Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog("PushPullLogProxy-UploadLogs,请求url:" + url + "，服务器请求失败，请稍后再试~", GLogEnum.RabbitMQLog);
                    result.ErrMessage = "服务器请求失败，请稍后再试~";
                    return;
                }
                // This is ceiling division. For 250 entries, 250 % 100 = 50 > 0, so pageCount = 2
                // + 1 = 3 and the pages hold 100, 100 and 50 entries. Zero entries give zero
                // pages, so nothing is posted.
                if (allCount % pageSize > 0)
                {
                    pageCount = allCount / pageSize + 1;
                }
                else
                {
                    pageCount = allCount / pageSize;
                }
                for (int i = 0; i < pageCount; i++)
                {
                    // Skip and Take select page i. For i = 2 that means entries 200 to 249 in the
                    // order GetAllLogs returned them.
                    logs = getLogs.Data.Skip(pageSize * i).Take(pageSize).ToList();
                    keysValues["Datas"] = JArray.FromObject(logs);

                    HttpResult postR = SysHttpHelper.Post(url, JsonConvert.SerializeObject(keysValues));
                    // The first failed page ends the upload. Pages posted before it stay on the
                    // server, and the log shows the page number counted from 1.
                    if (!string.IsNullOrEmpty(postR.ErrorMessage))
                    {
                        getLogs.ErrMessage = postR.ErrorMessage;
                        Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog("PushPullLogProxy-UploadLogs,请求url:" + url + ",page:" + (i + 1) + "/" + pageCount + ",原因:" + postR.ErrorMessage, GLogEnum.RabbitMQLog);
                        return;
                    }
                    // The pause comes after every successful page, so three pages add about 900
                    // ms.
                    System.Threading.Thread.Sleep(300);
                }
            }
            catch (Exception ex)
            {
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(string.Format("error from PushPullLogProxy.UploadLogs异常,timeFrom:{0},timeTo:{1},原因:{2}", timeFrom, timeTo, ex.Message), GLogEnum.RabbitMQLog);
            }
        }

        /// <summary>
        /// 校验上传的日志是否齐全
        /// </summary>
        public RabbitQMClient.SQLResult<bool> Check(int allCount, GLogQuery gLogQuery)
        {
            // An empty ErrMessage in this result lets UploadLogs continue, and any text stops it.
            RabbitQMClient.SQLResult<bool> result = new RabbitQMClient.SQLResult<bool>();
            JObject keysValues = new JObject();
            string url = SysConfig.API_CheckClientLogs;
            int count = allCount;
            try
            {
                Proxy.Common.RequestProxy.SetApiRequst(keysValues);
                if (keysValues["SessionKey"] == null)
                {
                    Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog("PushPullLogProxy-Check,请求url:" + url + "，服务器请求失败，请稍后再试~", GLogEnum.RabbitMQLog);
                    result.ErrMessage = "服务器请求失败，请稍后再试~";
                    return result;
                }
                keysValues["DateFrom"] = gLogQuery.FromDate;
                keysValues["DateTo"] = gLogQuery.ToDate;
                keysValues["AllCount"] = count;
                // The server receives the formatted whole-day bounds and the local entry count.
                HttpResult postR = SysHttpHelper.Post(url, JsonConvert.SerializeObject(keysValues));
                if (!string.IsNullOrEmpty(postR.ErrorMessage))
                {
                    result.ErrMessage = postR.ErrorMessage;
                    return result;
                }
                // An empty body, a non-zero Code or a missing Code all fall through with an empty
                // ErrMessage, so the upload proceeds.
                if (!string.IsNullOrEmpty(postR.Data))
                {
                    JObject obj = JsonConvert.DeserializeObject<JObject>(postR.Data);
                    // With Code "0", the server's Message (if any) becomes ErrMessage. A non-empty
                    // Message therefore blocks the upload.
                    if (obj != null && obj["Code"] != null && obj["Code"].ToString() == "0")
                    {
                        if (obj["Message"] != null)
                        {
                            result.ErrMessage = obj["Message"].ToString();
                        }
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog("error from PushPullLogProxy.Check异常,timeFrom:" + gLogQuery.FromDate + ",timeTo:" + gLogQuery.ToDate + ",原因:" + ex.Message, GLogEnum.RabbitMQLog);
                // An exception, including invalid JSON in the response body, sets ErrMessage and
                // so also blocks the upload.
                result.ErrMessage = ex.Message;
            }
            return result;
        }
    }
}
