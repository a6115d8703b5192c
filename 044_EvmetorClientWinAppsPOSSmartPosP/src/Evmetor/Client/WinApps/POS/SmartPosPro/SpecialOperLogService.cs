/*
 * Handles the special-operation log: it writes entries stamped with the logged-in operator's
 * identity and the client version, and uploads stored entries to the server. UploadData reads the
 * stored entries for the current tenant and branch up to the present moment and passes them, with
 * the same query, to Upload. Upload posts them in pages of 100 and updates each page's stored
 * status after a successful post. Both server calls first have RequestService.SetApiRequst fill
 * the request body and stop if no SessionKey was added. Failures come back in ErrMessage rather
 * than as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro
{
    public class SpecialOperLogService
    {

        /// <summary>
        /// Reads tenant, branch, user ID and user code from SysEnvironment.LoginData.OperatorData,
        /// so it needs operator login data to be loaded before it is called.
        /// </summary>
        public static void WriteSpecialOperLog(string message, string BillNo, LogAction logAction, string VerityName = "",
            BillLogType billLogType = BillLogType.NONE, LogType logType = LogType.OPERATION)
        {
            GLog.Instance.WriteSpecialOperLog(
                SysEnvironment.LoginData.OperatorData.TenantId,
                SysEnvironment.LoginData.OperatorData.BranchId,
                SysEnvironment.LoginData.OperatorData.UserId,
                SysEnvironment.LoginData.OperatorData.UserCode,
                message,
                BillNo,
                logAction,
                VerityName,
                billLogType,
                logType,
                SysConfig.Version
                );
        }

        /// <summary>
        /// 上传本地特殊操作记录日志
        /// </summary>
        public void UploadData()
        {
            try
            {
                // The cutoff string fixes the set of entries at this instant. The same query
                // object is handed to Upload so its status updates refer to that same set.
                GLogQuery gLogQuery = new GLogQuery() { ToDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffff") }; gLogQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId; gLogQuery.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                SQLResult<List<JObject>> sqlResult = GLog.Instance.GetSpecLogs(gLogQuery);
                // With no data returned there is nothing to send, and the method returns without
                // logging anything.
                if (sqlResult.Data == null) return;
                SQLResult<bool> uploadResult = Upload(sqlResult.Data, gLogQuery);
                // Upload reports success only as an empty ErrMessage, so only the error text is
                // checked here.
                if (!string.IsNullOrEmpty(uploadResult.ErrMessage))
                {
                    GLog.Instance.WriteLog(uploadResult.ErrMessage, GLogEnum.Error);
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(ex.Message, GLogEnum.Error);
            }
        }

        /// <summary>
        /// 获取服务器本门店最新记录的同步记录日志
        /// </summary>
        /// <returns></returns>
        public SQLResult<DateTime> GetLastOperDate()
        {
            SQLResult<DateTime> sqlResult = new SQLResult<DateTime>();
            JObject objBase = new JObject();
            string url = SysConfig.API_GetClientLogDateTime;
            try
            {
                // SetApiRequst adds the common request fields to objBase. A missing SessionKey
                // afterwards is treated as the server being unavailable.
                RequestService.SetApiRequst(objBase);
                if (objBase["SessionKey"] == null)
                {
                    sqlResult.ErrMessage = "服务器请求失败，请稍后再试~";
                    return sqlResult;
                }
                HttpResult httpResult = SysHttpHelper.Post(url, JsonConvert.SerializeObject(objBase), true, false);
                if (!string.IsNullOrEmpty(httpResult.ErrorMessage))
                {
                    sqlResult.ErrMessage = httpResult.ErrorMessage;
                    return sqlResult;
                }
                if (!string.IsNullOrEmpty(httpResult.Data))
                {
                    JObject jObjectResult = JsonConvert.DeserializeObject<JObject>(httpResult.Data);
                    // A Code of "0" that still carries a non-empty Message is treated as an error.
                    // Otherwise ObjectData is parsed as the date.
                    if (jObjectResult != null && jObjectResult["Code"] != null && jObjectResult["Code"].ToString() == "0")
                    {
                        if (jObjectResult["Message"] != null && !string.IsNullOrEmpty(jObjectResult["Message"].ToString()))
                        {
                            sqlResult.ErrMessage = jObjectResult["Message"].ToString();
                            return sqlResult;
                        }
                        else
                        {
                            // A malformed ObjectData makes DateTime.Parse throw. The catch below
                            // turns that into ErrMessage.
                            sqlResult.Data = DateTime.Parse(jObjectResult["ObjectData"].ToString());
                            return sqlResult;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = ex.Message;
            }
            // Reached when the response body is empty or Code is not "0". Data is then the default
            // DateTime and ErrMessage stays empty.
            return sqlResult;
        }

        /// <summary>
        /// 上传操作记录日志
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public SQLResult<bool> Upload(List<JObject> data, GLogQuery gLogQuery)
        {
            SQLResult<bool> sqlResult = new SQLResult<bool>();
            JObject objBase = new JObject();
            List<JObject> selectData = null;
            string url = SysConfig.API_CommitSpecOperLogs;

            // A null list counts as zero entries. With zero the page loop never runs, and the
            // method returns with no error.
            int count = (data ?? new List<JObject>()).Count; //总记录数
            int onePageNo = 100;//一页数量
            int pageNo = 0;//页数

            try
            {
                RequestService.SetApiRequst(objBase);
                if (objBase["SessionKey"] == null)
                {
                    sqlResult.ErrMessage = "服务器请求失败，请稍后再试~";
                    return sqlResult;
                }
                // Ceiling division: 250 entries give 2 full pages plus a remainder of 50, so 3
                // pages, while 200 entries give exactly 2.
                if (count % onePageNo > 0)
                {
                    pageNo = count / onePageNo + 1;
                }
                else
                {
                    pageNo = count / onePageNo;
                }
                for (int pageIndex = 0; pageIndex < pageNo; pageIndex++)
                {
                    // For pageIndex 2 with 250 entries this skips 200 and takes the last 50.
                    selectData = data.Skip(onePageNo * pageIndex).Take(onePageNo).ToList();
                    // objBase keeps its session fields across pages, and only Datas is replaced
                    // for each post.
                    objBase["Datas"] = JArray.FromObject(selectData);
                    HttpResult httpResult = SysHttpHelper.Post(url, JsonConvert.SerializeObject(objBase), true, false);
                    if (!string.IsNullOrEmpty(httpResult.ErrorMessage))
                    {
                        sqlResult.ErrMessage = httpResult.ErrorMessage;
                        return sqlResult;
                    }
                    // Runs only after a post without error, so on a failure the pages already sent
                    // keep their updated status and the rest are left as they were.
                    GLog.Instance.UpdateSpecLogStatus(gLogQuery, onePageNo * pageIndex, onePageNo);
                }
            }
            catch (Exception ex)
            {
                // An exception from posting or from the status update also ends the loop, leaving
                // later pages unsent.
                sqlResult.ErrMessage = ex.Message;
            }
            return sqlResult;
        }
    }
}
