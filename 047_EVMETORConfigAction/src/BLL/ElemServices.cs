using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EVMETOR.DeliveryService;
using EVMETOR.DeliveryService.Models.ELMModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVMETOR.ConfigAction.BLL
{
    /// <summary>
    /// Calls of the Eleme open platform made by the configuration tool, signed and posted as 050's
    /// ElmOrderService does.
    /// </summary>
    public class ElemServices
    {
        /// <summary>
        /// 饿了么餐厅的线上菜品:每个规格一行(id, name, spec),并带出已保存的线下菜品绑定(tp_id, tp_spec, tp_dishname)。
        /// showmsg为"OK"或失败原因
        /// </summary>
        public DataTable QueryOnlineFood(string elmBranchNo, out string showmsg)
        {
            var dt = new DataTable();
            foreach (var column in new[] { "id", "name", "spec", "tp_id", "tp_spec", "tp_dishname" })
                dt.Columns.Add(column);
            try
            {
                var tokenResult = CommonFunction.InovkeQuery(elmBranchNo, CommonFunction.GetIniFileValue("EVMETOR", "QueryElemTokenUrl", ""), "POST");
                var token = string.IsNullOrEmpty(tokenResult) ? null : JsonConvert.DeserializeObject<ElemAccessTokenInfo>(tokenResult);
                if (token == null || string.IsNullOrEmpty(token.AccessToken))
                {
                    showmsg = "没有门店授权";
                    return dt;
                }
                var timeSpan = CommonFunction.GetTimeSpan(0);
                var queryPage = new { shopId = Convert.ToInt64(elmBranchNo), offset = 0, limit = 300 };
                var model = new
                {
                    version = "1.0.0",
                    id = Guid.NewGuid(),
                    metas = new { appKey = CommonFunction.GetIniFileValue("ELM_2.0", "Client_Key", ""), timestamp = timeSpan },
                    @params = new { queryPage },
                    action = "eleme.product.item.queryItemByPage",
                    token = token.AccessToken,
                    signature = "signatureWateValue"
                };
                var request = CommonFunction.RequestElemSignature(new List<string> { "queryPage=" + JsonConvert.SerializeObject(queryPage) },
                    JsonConvert.SerializeObject(model), timeSpan, model.action, model.token);
                var reply = JsonConvert.DeserializeObject<ElemOrdrResponse<JArray>>(
                    CommonFunction.CreatePostHttpResponse(CommonFunction.GetIniFileValue("ELM_2.0", "GetShopDataUrl", ""), request));
                if (reply.error != null)
                {
                    showmsg = reply.error.code + " " + reply.error.message;
                    return dt;
                }
                var bound = BindingDataService.Instance.GetELMDishRelation(elmBranchNo).Rows.OfType<DataRow>().ToList();
                foreach (var item in reply.result ?? new JArray())
                {
                    foreach (var spec in (item["specs"] as JArray) ?? new JArray())
                    {
                        string id = spec["specId"].ToString();
                        var relation = bound.FirstOrDefault(x => x["elm_dishid"].ToString() == id);
                        dt.Rows.Add(id, item["name"].ToString(), spec["name"]?.ToString() ?? "",
                            relation?["dishno"].ToString(), relation?["dishspec"].ToString(), relation?["vch_dishname"].ToString());
                    }
                }
                showmsg = "OK";
            }
            catch (Exception ex)
            {
                showmsg = ex.Message;
            }
            return dt;
        }
    }
}
