/*
 * Handles the cash-drawer check and online stored-value statistics at shift handover. Both methods
 * build a JObject, let RequestService.SetApiRequst fill it, add their own fields and post it with
 * SysHttpHelper. Failures are only logged through GLog: the upload returns nothing, and the
 * statistics call returns an empty response object.
 */
using Microsoft.AjaxJsonEx;
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;
using Evmetor.Client.WinApps.POS.ServiceMode;
using Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo;
using Evmetor.Client.WinApps.POS.ServiceMode.BizCom;
using Evmetor.Client.WinApps.POS.ServiceMode.Order;
using System;
using System.Net.Security;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.TransferShiftNew
{
    public class TransferShiftService
    {



        /// <summary>
        /// The error is never passed to the caller. Transport errors and exceptions are only
        /// logged, as cash-drawer check failures.
        /// </summary>
        public void UploadAmountPaid(decimal _sysAmountPaid, decimal _operAmountPaid, string _fromDate, string _toDate, string _memo)
        {
            JObject json = new JObject();

            // Fields assigned after this call overwrite same-named keys it may have set, because
            // JObject indexer assignment replaces existing values.
            RequestService.SetApiRequst(json);

            json["BeginTime"] = _fromDate;
            json["EndTime"] = _toDate;

            json["SysMoney"] = _sysAmountPaid;
            json["MoneyTo"] = _operAmountPaid;
            json["Memo"] = _memo;


            // Uses the session's WorkTime and the logged-in user's name, so a login must exist or
            // this line throws before the try block.
            json["Operdate"] = SysEnvironment.WorkTime;
            json["OperName"] = SysEnvironment.LoginData.OperatorData.UserName;

            var url = SysConfig.API_MONEYCHECK;

            try
            {
                var result = SysHttpHelper.Post(url, json.ToString(), true);

                // Success is assumed whenever the transport reports no error message, since the
                // response body is not inspected.
                if (!string.IsNullOrEmpty(result.ErrorMessage))
                {
                    GLog.Instance.WriteLog(string.Format("上传钱箱核对请求异常:{0}", result.ErrorMessage), GLogEnum.GLog_Error);
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("上传钱箱核对异常:{0}", ex.ToString()), GLogEnum.GLog_Error);
            }


        }


        /// <summary>
        /// 线上储值统计
        /// </summary>
        public Evmetor.Client.WinApps.POS.ServiceMode.Order.OnlineSavingStatisticsResponse GetOnlineSavingStatistics(string _fromDate, string _toDate)
        {
            // Sends only the time range, so the server decides the scope of the totals. Failures
            // produce a newly constructed empty response rather than null.
            JObject json = new JObject();

            RequestService.SetApiRequst(json);

            json["BeginTime"] = _fromDate;
            json["EndTime"] = _toDate;

            var url = SysConfig.API_OnlineSavingStatistics;

            try
            {
                var result = SysHttpHelper.Post(url, json.ToString(), true);

                // Whitespace-only error text is treated as success and goes on to deserialization,
                // and a deserialization exception is caught and logged below.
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
    }
}
