using System;
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Item
{
    /// <summary>
    /// 商品的云端服务
    /// </summary>
    public class ItemService
    {
        /// <summary>
        /// 把商品的停售状态（IsDisabled，"1"停售）提交到云端
        /// </summary>
        /// <param name="_itemData">商品</param>
        /// <param name="_value">停售标志</param>
        public SQLResult<bool> UpdateDisabledState(ItemData _itemData, string _value)
        {
            var result = new SQLResult<bool>();
            try
            {
                var req = new JObject()
                {
                    ["ItemIds"] = new JArray() { _itemData.ItemId },
                    ["IsDisabled"] = _value
                };
                RequestService.SetApiRequst(req);

                HttpResult serverRst = SysHttpHelper.Post(SysConfig.API_STOPSALEITEM, req.ToString());
                if (!string.IsNullOrEmpty(serverRst.ErrorMessage))
                {
                    result.ErrMessage = serverRst.ErrorMessage;
                    return result;
                }

                // A reply with Code "0" is success; any other code carries the server's message.
                var reply = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(serverRst.Data);
                if (reply["Code"].ToString().Equals("0"))
                {
                    result.Data = true;
                }
                else
                {
                    result.ErrMessage = reply["Message"].ToString();
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from ItemService.UpdateDisabledState():" + ex.Message;
            }
            return result;
        }
    }
}
