/*
 * Talks to the server at shift handover. UploadAmountPaid posts the system and operator cash
 * totals for a time range, and two statistics methods fetch online stored-value totals, either for
 * all operators or for one. Each method builds a JObject, passes it to
 * RequestService.SetApiRequst, and posts it with SysHttpHelper. Every failure is written to GLog
 * instead of being thrown, so callers cannot tell an error from a normal result.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.ServiceMode.Order;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo;
using Evmetor.Client.WinApps.POS.ServiceMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Coupon;
using System.Net.Security;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;
using Evmetor.Client.WinApps.POS.ServiceMode;
using Microsoft.AjaxJsonEx;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.TransferShift
{
    public class TransferShiftService
    {



        /// <summary>
        /// Returns nothing: a transport error or exception is only logged, so the caller cannot
        /// tell whether the upload reached the server.
        /// </summary>
        public void UploadAmountPaid(decimal _sysAmountPaid, decimal _operAmountPaid, string _fromDate, string _toDate, string _memo)
        {
            JObject json = new JObject();

            // Keys written after this call replace any same-named keys it may have added to the
            // object, because the JObject indexer overwrites on assignment.
            RequestService.SetApiRequst(json);

            json["BeginTime"] = _fromDate;
            json["EndTime"] = _toDate;

            // The system-computed amount and the operator-entered amount are sent side by side,
            // and any comparison is left to the server.
            json["SysMoney"] = _sysAmountPaid;
            json["MoneyTo"] = _operAmountPaid;
            json["Memo"] = _memo;


            // The operation date comes from the session's WorkTime rather than the current clock.
            json["Operdate"] = SysEnvironment.WorkTime;
            json["OperName"] = SysEnvironment.LoginData.OperatorData.UserName;

            var url = SysConfig.API_MONEYCHECK;

            try
            {
                var result = SysHttpHelper.Post(url, json.ToString(), true);

                // Only a non-empty error message is treated as failure. The response body is never
                // read, so a server-side rejection carried in the body is not detected here.
                if (!string.IsNullOrEmpty(result.ErrorMessage))
                {
                    GLog.Instance.WriteLog(string.Format("上传交班金额请求异常:{0}", result.ErrorMessage), GLogEnum.GLog_Error);
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("上传交班金额异常:{0}", ex.ToString()), GLogEnum.GLog_Error);
            }


        }


        /// <summary>
        /// 线上储值统计
        /// </summary>
        public Evmetor.Client.WinApps.POS.ServiceMode.Order.OnlineSavingStatisticsResponse GetOnlineSavingStatistics(string _fromDate, string _toDate)
        {
            // Returns the deserialized response on success. On a transport error or any exception,
            // it logs the problem and returns a newly constructed empty response, never null from
            // those paths.
            JObject json = new JObject();

            RequestService.SetApiRequst(json);

            json["BeginTime"] = _fromDate;
            json["EndTime"] = _toDate;


            var url = SysConfig.API_OnlineSavingStatistics;

            try
            {
                var result = SysHttpHelper.Post(url, json.ToString(), true);

                // A whitespace-only error message counts as no error, so deserialization goes
                // ahead.
                if (!string.IsNullOrWhiteSpace(result.ErrorMessage))
                {
                    GLog.Instance.WriteLog(string.Format("获取线上充值统计请求异常:{0}", result.ErrorMessage), GLogEnum.GLog_Error);

                }
                else
                {
                    return JsonConvert.DeserializeObject<Evmetor.Client.WinApps.POS.ServiceMode.Order.OnlineSavingStatisticsResponse>(result.Data);
                }
            }
            catch (System.Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("获取线上充值统计异常:{0}", ex.ToString()), GLogEnum.GLog_Error);
            }
            return new Evmetor.Client.WinApps.POS.ServiceMode.Order.OnlineSavingStatisticsResponse();
        }


        /// <summary>
        /// 线上储值统计跟据操作员统计
        /// </summary>
        public Evmetor.Client.WinApps.POS.ServiceMode.Order.OnlineSavingStatisticsResponse GetOnlineSavingStatisticsForOperId(string _fromDate, string _toDate,long operId)
        {
            // Works the same way as GetOnlineSavingStatistics, but also sends OperId so the server
            // limits the totals to one operator. It posts to its own endpoint and falls back to an
            // empty response on any failure.
            JObject json = new JObject();

            RequestService.SetApiRequst(json);

            json["OperId"] = operId;
            json["BeginTime"] = _fromDate;
            json["EndTime"] = _toDate;


            var url = SysConfig.API_GetOnlineSavingStatisticsForOperId;

            try
            {

                // Any exception from the post or from deserializing its body is caught below, so a
                // malformed body also leads to the empty response.
                var result = SysHttpHelper.Post(url, json.ToString(), true);

                if (!string.IsNullOrWhiteSpace(result.ErrorMessage))
                {
                    GLog.Instance.WriteLog(string.Format("获取线上充值统计(跟据操作员)请求异常:{0}", result.ErrorMessage), GLogEnum.GLog_Error);
                }
                else
                {
                    return JsonConvert.DeserializeObject<Evmetor.Client.WinApps.POS.ServiceMode.Order.OnlineSavingStatisticsResponse>(result.Data);

                }
            }
            catch (System.Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("获取线上充值统计(跟据操作员)异常:{0}", ex.ToString()), GLogEnum.GLog_Error);
            }
            return new Evmetor.Client.WinApps.POS.ServiceMode.Order.OnlineSavingStatisticsResponse();

        }
    }
}
