/*
 * Lets a user pick a date range, load the local client logs for it and send them to the server,
 * with progress shown on the form. GetParameters turns the form's two date pickers into a
 * whole-day query. GetAllLogs checks that range before reading any logs. Upload posts the rows in
 * batches of 100 and reports a percentage after each batch. Check sends the range and the row
 * count to a second endpoint. Each request is built on a JObject filled by
 * RequestProxy.SetApiRequst, and the code treats a missing SessionKey as a failed request.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.UploadLog.Home
{
    /// <summary>
    /// 描述： 首页业务处理器类文件
    /// </summary>
    public class FrmUploadLogProcessor : FrmBaseProcessor<FrmUploadLog, FrmUploadLogBean, Object>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmUploadLogProcessor(FrmUploadLog _face)
        {
            // No proxy object is set, because the requests go through the static helpers
            // SysHttpHelper and RequestProxy.
            this.Face = _face;
            this.Bean = new FrmUploadLogBean();
            this.Proxy = null;
        }

        public void SelectInit()
        {
           
        }
        
        public GLogQuery GetParameters()
        {
            GLogQuery gLogQuery = new GLogQuery();
            // The start is cut to midnight and the end stretched to the last second of its day, so
            // both chosen days are fully covered whatever time the pickers hold.
            gLogQuery.FromDate = Face.dtpFrom.Value.ToString("yyyy-MM-dd 00:00:00");
            gLogQuery.ToDate = Face.dtpTo.Value.ToString("yyyy-MM-dd 23:59:59");
            return gLogQuery;
        }
       
        private bool ValidateParameters()
        {
            // Each failing check overwrites strMsg, so only the last failing rule is shown; a
            // start 40 days back with an end of today breaks both the 30-day and 3-day rules, and
            // the 3-day message wins.
            string strMsg = null;
            if (Face.dtpFrom.Value < DateTime.Now.AddDays(-30))
            {
                strMsg = "开始时间不能早于30天前";
            }
            if(Face.dtpFrom.Value>Face.dtpTo.Value)
            {
                strMsg = "开始时间不能晚于结束时间";
            }
            if (Face.dtpFrom.Value < Face.dtpTo.Value.AddDays(-3))
            {
                strMsg = "开始时间与结束时间的间隔不能超过3天";
            }
            if (!string.IsNullOrEmpty(strMsg))
            {
                SysUIAssistor.ShowPrompt("查询提示", strMsg);
                return false;
            }
            return true;
        }

        public SQLResult<List<JObject>> GetAllLogs(GLogQuery gLogQuery)
        {
            SQLResult<List<JObject>> sqlResult = new SQLResult<List<JObject>>();
            // If validation fails the prompt has already been shown and a new, empty result is
            // returned without reading any logs.
            if (ValidateParameters())
            {
                sqlResult = GLog.Instance.GetAllLogs(gLogQuery);
            }
            return sqlResult;
        }

        public SQLResult<bool> Upload(List<JObject> data)
        {
            SQLResult<bool> sqlResult = new SQLResult<bool>();
            JObject jObject = new JObject();
            List<JObject> newData = null;
            string API_CommitClientLogs = SysConfig.API_CommitClientLogs;
            // A null list counts as zero rows, which makes the loop count zero, so data is never
            // dereferenced in that case.
            int iAllCount = (data??new List<JObject>()).Count;
            int iLogCount = 100;
            int iLoopCount = 0;
            try
            {
                RequestProxy.SetApiRequst(jObject);
                if (jObject["SessionKey"] == null)
                {
                    sqlResult.ErrMessage = "服务器请求失败，请稍后再试~";
                    Face.AsyncShowMessage("服务器请求失败，请稍后再试~");
                    return sqlResult;
                }
                // Ceiling division gives the number of batches: 250 rows make 3 batches of 100,
                // 100 and 50, while 200 rows make exactly 2.
                if (iAllCount % iLogCount > 0)
                { iLoopCount = iAllCount / iLogCount + 1; }
                else { iLoopCount = iAllCount / iLogCount; }
                Face.AsyncShowMessage("0%");
                // The same request object is reused and its Datas field is replaced each pass;
                // progress is integer math, so 3 batches report 33%, 66% and 100%.
                for (int i=0;i< iLoopCount; i++)
                {
                    newData = data.Skip(iLogCount * i).Take(iLogCount).ToList();
                    jObject["Datas"] = JArray.FromObject(newData);
                    HttpResult hrResult = SysHttpHelper.Post(API_CommitClientLogs, JsonConvert.SerializeObject(jObject),true,false);
                    // The first failed batch stops the upload, so batches sent before it stay on
                    // the server.
                    if (!string.IsNullOrEmpty(hrResult.ErrorMessage))
                    {
                        Face.AsyncShowMessage(hrResult.ErrorMessage);
                        sqlResult.ErrMessage = hrResult.ErrorMessage;
                        return sqlResult;
                    }
                    Face.AsyncShowMessage(((i + 1) * 100 / iLoopCount).ToString("0")+"%");
                    Thread.Sleep(300);
                }
            }
            catch (Exception ex)
            {
                Face.AsyncShowMessage(ex.Message);
                sqlResult.ErrMessage = ex.Message;
                return sqlResult;
            }
            // On success ErrMessage is left unset; with zero rows the form shows 0% and then this
            // message without any request being sent.
            Face.AsyncShowMessage("上传成功");
            return sqlResult;
        }

        public SQLResult<bool> Check(int allCount,GLogQuery gLogQuery)
        {
            SQLResult<bool> sqlResult = new SQLResult<bool>();
            JObject jObject = new JObject();
            string API_CheckClientLogs = SysConfig.API_CheckClientLogs;
            int iAllCount = allCount;
            try
            {
                RequestProxy.SetApiRequst(jObject);
                if (jObject["SessionKey"] == null)
                {
                    sqlResult.ErrMessage = "服务器请求失败，请稍后再试~";
                    Face.AsyncShowMessage("服务器请求失败，请稍后再试~");
                    return sqlResult;
                }
                jObject["DateFrom"]= gLogQuery.FromDate;
                jObject["DateTo"] = gLogQuery.ToDate;
                jObject["AllCount"] = iAllCount;
                HttpResult hrResult = SysHttpHelper.Post(API_CheckClientLogs, JsonConvert.SerializeObject(jObject), true, false);
                if (!string.IsNullOrEmpty(hrResult.ErrorMessage))
                {
                    Face.AsyncShowMessage(hrResult.ErrorMessage);
                    sqlResult.ErrMessage = hrResult.ErrorMessage;
                    return sqlResult;
                }
                if (!string.IsNullOrEmpty(hrResult.Data))
                {
                    JObject jResult = JsonConvert.DeserializeObject<JObject>(hrResult.Data);
                    // Only a reply whose Code is "0" is handled here: its Message, if present, is
                    // shown and stored as ErrMessage. Any other reply returns with no error set.
                    if (jResult != null&&jResult["Code"]!=null&&jResult["Code"].ToString()=="0")
                    {
                        if (jResult["Message"] != null)
                        {
                            Face.AsyncShowMessage(jResult["Message"].ToString());
                            sqlResult.ErrMessage = jResult["Message"].ToString();
                        }
                        return sqlResult;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the request or from parsing the reply is shown on the form
                // and stored as ErrMessage.
                Face.AsyncShowMessage(ex.Message);
                sqlResult.ErrMessage = ex.Message;
            }
            return sqlResult;
        }

    }
}
