/*
 * Gates each Web API action on app version, trial status and device registration before the action
 * runs. Regist and Login calls first pass a version check. Then, unless the installed product is
 * TSMobileIPad, an expired trial on an unregistered install blocks every action. GetAppEposConfig,
 * CheckDownloadList and Regist skip the device check. Every other action needs a uuid query value
 * that matches a configured device and, when access control is on, that device's IsAccess flag. A
 * rejection puts a JSON response on the context, and the same rules are repeated for socket calls
 * in ClientHostMgr.SocketAuthFilterMethod.
 */
using System;
using System.Linq;
using System.Text;
using System.Web.Http.Controllers;
using System.Net.Http;
using System.Net;

using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientService;
using System.Web.Http.Filters;
using JalviNo.Dinner.MobileShop.ClientService.Util;
using Newtonsoft.Json;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using EVMETOR.Mobile.Common;

namespace JalviNo.Dinner.MobileShop.ClientHost
{
    /// <summary>
    /// 设备授权过滤器
    /// </summary>
    public class AuthDrivesFilterAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(HttpActionContext actionContext)
        {
            try
            {
                //*********************************公共注册检查步骤************************************//

                //注册，在调用注册接口之前需要校验版本
                if (actionContext != null && actionContext.ActionDescriptor != null)
                    if (actionContext.ActionDescriptor.ActionName == "Regist" || actionContext.ActionDescriptor.ActionName == "Login")
                    {
                        ClientLogger.Info("【#001 内网模式 AuthDrivesFilterAttribute---LocalEPosHost.CheckAppVersion】：开始执行");
                        // The HTTP path passes an empty version string here, while the socket path
                        // passes the app_version it receives.
                        APIResult versionResult = LocalEPosHost.CheckAppVersion("");
                        ClientLogger.Info(string.Format("【#002 内网模式 AuthDrivesFilterAttribute---LocalEPosHost.CheckAppVersion】：执行结果--{0}", JsonConvert.SerializeObject(versionResult)));
                        if (versionResult.State == false)
                        {
                            // A failed version check is answered with HTTP 200 and the version
                            // result itself as the body, while the other rejections below use 500.
                            var resp = new HttpResponseMessage(HttpStatusCode.OK);
                            resp.Content = new StringContent(JsonConvert.SerializeObject(versionResult), Encoding.GetEncoding("UTF-8"), "application/json");
                            actionContext.Response = resp;
                            base.OnActionExecuting(actionContext);
                            return;
                        }
                    }

                //说明为掌上超市，不做注册限制
                if (MobileCofingContext.Current.SetupProduct == ProductCodes.TSMobileIPad)
                {
                    base.OnActionExecuting(actionContext);
                    return;
                }

                // The trial check runs before the action whitelist below, so once TryLast has
                // passed on an unregistered install, even GetAppEposConfig and Regist are refused.
                if (!GlobalSettings.IsRegist)
                {
                    if (GlobalSettings.TryLast < DateTime.Now)
                    {
                        var resp = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                        resp.Content = new StringContent(JsonConvert.SerializeObject(new { State = false, Code = 500, Msg = "移动POS试用期已过，请联系代理购买" }), Encoding.GetEncoding("UTF-8"), "application/json");
                        actionContext.Response = resp;
                        base.OnActionExecuting(actionContext);
                        return;
                    }
                }

                if (actionContext.ActionDescriptor.ActionName == "GetAppEposConfig" || actionContext.ActionDescriptor.ActionName == "CheckDownloadList"
                    || actionContext.ActionDescriptor.ActionName == "Regist")
                {
                    base.OnActionExecuting(actionContext);
                    return;
                }
                //*********************************公共注册检查步骤结束************************************//

                string uuid = null;
                // Only the first uuid pair is used. A uuid key that is present with an empty value
                // falls to the else branch and is rejected like a missing one.
                var queryNameValuePairs = actionContext.Request.GetQueryNameValuePairs();
                if (queryNameValuePairs.Count(p => p.Key == "uuid") > 0)
                    uuid = queryNameValuePairs.Where(p => p.Key == "uuid").FirstOrDefault().Value;

                if (!string.IsNullOrEmpty(uuid))
                {
                    // If MobileConfig or its DriveInfoList is null, no response is set and the
                    // request goes through.
                    if (MobileCofingContext.Current.MobileConfig != null)
                    {
                        DriveInfo drive = null;
                        if (MobileCofingContext.Current.MobileConfig.DriveInfoList != null)
                        {
                            // Stored DeviceId values are trimmed but the incoming uuid is not, so
                            // " A1 " in the list matches uuid A1, while uuid " A1" would not
                            // match. The first match wins.
                            drive = MobileCofingContext.Current.MobileConfig.DriveInfoList.FirstOrDefault(o => (o.DeviceId.Trim()) == uuid.ToString());
                            if (drive == null)
                            {
                                var resp = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                                resp.Content = new StringContent(JsonConvert.SerializeObject(new { State = false, Code = 500, Msg = "没有检查到设置注册信息，请扫码注册！" }), Encoding.GetEncoding("UTF-8"), "application/json");
                                actionContext.Response = resp;
                            }
                            else
                            {
                                if (MobileCofingContext.Current.MobileConfig.DownloadSetting.EnableAccessControl)
                                {
                                    // The comparison ignores case, so "y" and "Y" both grant
                                    // access. Code 666 marks this case apart from the 500
                                    // rejections.
                                    if (drive.IsAccess.ToUpper() != "Y")
                                    {
                                        var resp = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                                        resp.Content = new StringContent(JsonConvert.SerializeObject(new { State = false, Code = 666, Msg = "没有勾选允许访问权限，请去门店服务端勾选！" }), Encoding.GetEncoding("UTF-8"), "application/json");
                                        actionContext.Response = resp;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    var resp = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                    resp.Content = new StringContent(JsonConvert.SerializeObject(new { State = false, Code = 500, Msg = "获取设备标识失败，请重新扫码注册！" }), Encoding.GetEncoding("UTF-8"), "application/json");
                    actionContext.Response = resp;
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged. Unless a response was already set, the request
                // then proceeds to the action as if every check passed.
                ClientLogger.Info("AuthDrivesFilter Error" + ex.Message);
            }
            // The rejecting branches above set Response and fall through to here instead of
            // returning. Web API skips the action whenever an action filter has set Response.
            base.OnActionExecuting(actionContext);
        }
    }
}
