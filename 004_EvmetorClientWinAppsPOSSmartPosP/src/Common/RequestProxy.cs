/*
 * SetApiRequst is a static pass-through: it hands the given JObject straight to
 * RequestService.SetApiRequst, with no checks of its own.
 */
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.SerivceDAL.Common;
using Microsoft.Common;
using Newtonsoft.Json.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Common
{
    public class RequestProxy
    {
        /// <summary>
        /// 组装公共请求参数
        /// </summary>
        /// <param name="_requestData"></param>
        public static void SetApiRequst(JObject _requestData)
        {
            RequestService.SetApiRequst(_requestData);
        }
    }
}
