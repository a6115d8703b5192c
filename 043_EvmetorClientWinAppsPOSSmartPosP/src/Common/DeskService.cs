using System;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;
using Microsoft.Common;
using Newtonsoft.Json.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common
{
    /// <summary>
    /// 餐台状态上传: posts the desks' use states to the cloud (SysConfig.API_CLIENTDESK_UPLOADSTATE)
    /// the way the other cloud services post their requests.
    /// </summary>
    public class DeskService
    {
        public SQLResult<bool> UploadDeskState(List<DeskData> _desks)
        {
            var result = new SQLResult<bool>();
            try
            {
                var desks = new JArray();
                foreach (DeskData desk in _desks)
                {
                    desks.Add(new JObject { ["DeskId"] = desk.DeskId, ["DeskCode"] = desk.DeskCode, ["UseState"] = (int)desk.UseState });
                }
                var req = new JObject { ["Desks"] = desks };
                RequestService.SetApiRequst(req);
                HttpResult serverRst = SysHttpHelper.Post(SysConfig.API_CLIENTDESK_UPLOADSTATE, req.ToString());
                if (!string.IsNullOrEmpty(serverRst.ErrorMessage))
                {
                    result.ErrMessage = serverRst.ErrorMessage;
                    return result;
                }
                var reply = JObject.Parse(serverRst.Data);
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
                result.ErrMessage = "error from DeskService.UploadDeskState():" + ex.Message;
            }
            return result;
        }
    }
}
