/*
 * Fetches advertisement data and reports advertisement clicks for the logged-in operator by
 * posting JSON to server endpoints taken from SysConfig. Each method builds an anonymous request
 * object from SysEnvironment.LoginData.OperatorData, serializes it, posts it through
 * SysHttpHelper.Post and reads the reply as a JObject whose Code field must be the string "1" for
 * success. Every failure is returned in SQLResult.ErrMessage instead of being thrown: a transport
 * error, a different code, or an exception. Callers must check ErrMessage before using Data. The
 * two fetch methods differ in endpoint, in the extra ClientType field, and in which reply field
 * carries the payload.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Popularize;
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Popularize
{
    public class PopularizeService
    {
        /// <summary>
        /// 获取广告信息
        /// </summary>
        /// <returns></returns>
        public SQLResult<PopularizeData> GetPopularizeData()
        {
            // Data starts unset; it is filled only when the server reports success and sends a
            // non-empty payload.
            SQLResult<PopularizeData> result = new SQLResult<PopularizeData>();
            try
            {
                // The type field is always sent as 0; the tenant and user values come from the
                // current login, so login data must be present before this is called.
                var data1 = new
                {
                    TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                    TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode,
                    type = 0,
                    UserId = SysEnvironment.LoginData.OperatorData.UserId,
                };

                var serverRst = Evmetor.Client.WinApps.POS.Common.SysHttpHelper.Post(Evmetor.Client.WinApps.POS.Common.SysConfig.API_GETLOGINADVERTISEMENTIMG, Newtonsoft.Json.JsonConvert.SerializeObject(data1));

                // Either a non-blank transport message or a set Error object stops here, before
                // any attempt to parse the reply body.
                if (!(String.IsNullOrWhiteSpace(serverRst.ErrorMessage)) || serverRst.Error != null)
                {
                    result.ErrMessage = serverRst.ErrorMessage;
                    return result;
                }
                // The cast expects the reply body to be a JSON object; an array or malformed text
                // throws and is reported by the catch block below.
                Newtonsoft.Json.Linq.JObject resObj = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(serverRst.Data);
                // Code is compared as text, so a numeric 1 and a string "1" both pass; a reply
                // without Code fails on ToString and ends in the catch block.
                if (resObj["Code"].ToString() != "1")
                {
                    result.ErrMessage = resObj["Message"].ToString();
                    return result;
                }
                // If ObjectData is missing or empty, the method returns with no Data and no error,
                // which the caller sees as success with no advertisement.
                if (resObj["ObjectData"] != null && !(string.IsNullOrEmpty(resObj["ObjectData"].ToString())))
                {
                    result.Data = Newtonsoft.Json.JsonConvert.DeserializeObject<PopularizeData>(resObj["ObjectData"].ToString());
                }
            }
            catch (System.Exception ex)
            {
                // The full exception text, including the stack trace, is kept after a prefix
                // naming this method.
                result.ErrMessage = "PopularizeService.GetPopularizeData():" + ex?.ToString();
            }

            return result;
        }
        /// <summary>
        /// 获取通用广告信息
        /// </summary>
        /// <returns></returns>
        public SQLResult<PopularizeData> GetGenericPopularizeData()
        {
            SQLResult<PopularizeData> result = new SQLResult<PopularizeData>();
            try
            {
                // Same request as GetPopularizeData plus a fixed ClientType value.
                var data1 = new
                {
                    TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                    TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode,
                    type = 0,
                    UserId = SysEnvironment.LoginData.OperatorData.UserId,
                    ClientType = "WinPc",
                };

                var serverRst = Evmetor.Client.WinApps.POS.Common.SysHttpHelper.Post(Evmetor.Client.WinApps.POS.Common.SysConfig.GETGENERICADVERTISEMENTIMG, Newtonsoft.Json.JsonConvert.SerializeObject(data1));

                if (!(String.IsNullOrWhiteSpace(serverRst.ErrorMessage)) || serverRst.Error != null)
                {
                    result.ErrMessage = serverRst.ErrorMessage;
                    return result;
                }
                Newtonsoft.Json.Linq.JObject resObj = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(serverRst.Data);
                if (resObj["Code"].ToString() != "1")
                {
                    result.ErrMessage = resObj["Message"].ToString();
                    return result;
                }
                // The payload is read from the Data field here, not ObjectData as in
                // GetPopularizeData.
                if (resObj["Data"] != null && !(string.IsNullOrEmpty(resObj["Data"].ToString())))
                {
                    result.Data = Newtonsoft.Json.JsonConvert.DeserializeObject<PopularizeData>(resObj["Data"].ToString());
                }
            }
            catch (System.Exception ex)
            {
                result.ErrMessage = "PopularizeService.GetGenericPopularizeData():" + ex?.ToString();
            }

            return result;
        }
        /// <summary>
        /// 广告功能点击
        /// </summary>
        /// <param name="funcLogType"></param>
        /// <returns></returns>
        public SQLResult<bool> PopularizeClick(int funcLogType)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                // Only TenantId comes from the login; BranchId and UserId are always sent as 0,
                // and the caller's funcLogType is sent as FunLogTypeId.
                var logObj = new
                {
                    TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                    FunLogTypeId = funcLogType,
                    BranchId = 0,
                    UserId = 0,
                };
                // Posting and parsing are chained in one expression, so a reply body that is not a
                // JSON object ends in the catch block.
                var res = (JObject)JsonConvert.DeserializeObject(SysHttpHelper.Post(SysConfig.API_WinPcFunctionClick, JsonConvert.SerializeObject(logObj)).Data);
                if (res["Code"].ToString() != "1")
                {
                    result.ErrMessage = res["Message"].ToString();
                    return result;
                }

                // Data becomes true only after Code "1"; on every other path it keeps the bool
                // default of false.
                result.Data = true;
            }
            catch (System.Exception ex)
            {
                result.ErrMessage = "PopularizeService.PopularizeClick():" + ex?.ToString();
            }

            return result;
        }
        /// <summary>
        /// 通用广告功能点击
        /// </summary>
        /// <param name="funcLogType"></param>
        /// <returns></returns>
        public SQLResult<bool> GenericPopularizeClick(int funcLogType)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                // Identical payload to PopularizeClick; only the endpoint differs.
                var logObj = new
                {
                    TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                    FunLogTypeId = funcLogType,
                    BranchId = 0,
                    UserId = 0,
                };
                var res = (JObject)JsonConvert.DeserializeObject(SysHttpHelper.Post(SysConfig.API_GENERICFUNCTIONCLICK, JsonConvert.SerializeObject(logObj)).Data);
                if (res["Code"].ToString() != "1")
                {
                    result.ErrMessage = res["Message"].ToString();
                    return result;
                }

                result.Data = true;
            }
            catch (System.Exception ex)
            {
                result.ErrMessage = "PopularizeService.GenericPopularizeClick():" + ex?.ToString();
            }

            return result;
        }
    }
}
