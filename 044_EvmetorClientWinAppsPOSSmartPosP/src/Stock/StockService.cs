/*
 * Fetches stock data for the logged-in operator's branch from the server API. GetData builds a
 * JSON request from the branch, warehouse and item query, and posts it through SysHttpHelper.
 * ToResponseCode then turns the raw HTTP result into an SQLResult. Failures are never thrown to
 * the caller; they arrive as ErrMessage with Data left null.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;
using System;
using System.Linq;
using System.Net.Security;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Stock
{
    /// <summary>
    /// 商品库存Service
    /// </summary>
    public class StockService
    {
        /// <summary>
        /// itemQuery is sent as given, and a null becomes a JSON null. BranchId always comes from
        /// the current login rather than from a parameter, so a user session must exist before this
        /// is called.
        /// </summary>
        public SQLResult<StockQueryData> GetData(long wareHouseId, string itemQuery)
        {
            SQLResult<StockQueryData> result = new SQLResult<StockQueryData>();

            try
            {
                JObject json = new JObject()
                {
                    ["BranchId"] = SysEnvironment.LoginData.OperatorData.BranchId,
                    ["WareHouseId"] = wareHouseId,
                    ["ItemQuery"] = itemQuery,
                };

                // Runs before the JSON is serialized, so any fields it adds to the object are part
                // of the posted body.
                RequestService.SetApiRequst(json);
                var httpResult = SysHttpHelper.Post(SysConfig.API_GETSTOCKDATA, json.ToString(), true);
                // A transport-level error message ends the call here, and the response body is
                // never parsed.
                if (!string.IsNullOrEmpty(httpResult.ErrorMessage))
                {
                    result.ErrMessage = httpResult.ErrorMessage;
                    return result;
                }
                result = ToResponseCode(httpResult);
            }
            catch (Exception ex)
            {
                // Exceptions from building or posting the request land here. The message prefix is
                // fixed text, and Data is cleared explicitly.
                result.ErrMessage = "error from ItemService.Insert():" + ex.Message;
                result.Data = null;
            }
            return result;
        }

        /// <summary>
        /// 处理响应json,保存数据
        /// </summary>
        private SQLResult<StockQueryData> ToResponseCode(HttpResult result)
        {
            // Decides success from the server's Code field: the string "0" means success and
            // ObjectData is deserialized into StockQueryData. Any other code copies the server's
            // Message into ErrMessage. A missing Code, Message or ObjectData field, or a malformed
            // body, throws inside the try, and only the exception message is kept.
            SQLResult<StockQueryData> resultqueryresult = new SQLResult<StockQueryData>();
            try
            {
                if (result.Error != null)
                {
                    resultqueryresult.ErrMessage = result.Error.Message;
                    return resultqueryresult;
                }
                JObject json = (JObject)JsonConvert.DeserializeObject(result.Data);
                if (json["Code"].ToString().Equals("0"))
                {
                    resultqueryresult.Data = JsonConvert.DeserializeObject<StockQueryData>(json["ObjectData"].ToString());
                }
                else
                {
                    resultqueryresult.ErrMessage = json["Message"].ToString();
                }
                return resultqueryresult;
            }
            catch (Exception ex)
            {
                resultqueryresult.ErrMessage = ex.Message;
            }
            return resultqueryresult;
        }
    }
}
