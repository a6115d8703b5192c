/*
 * Logs each Web API request and counts it in the local API statistics before the action runs. In
 * debug mode it writes the successful response body to the debug log afterwards. The statistics
 * call passes false here, while ClientWebApiExceptionFilter records the same controller and action
 * with true when an action throws.
 */
using System.Web.Http.Filters;
using System.Net.Http;
using System.Net;

using JalviNo.Dinner.MobileShop.ClientService;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using Newtonsoft.Json;
using System.Web.Http.Controllers;
using JalviNo.Dinner.MobileShop.ClientService.Logger;
using JalviNo.SocketClient;

namespace JalviNo.Dinner.MobileShop.ClientHost
{
    /// <summary>
    /// WebAPI请求日志记录过滤器
    /// </summary>
    public class ClientWebAPIRequestLoggerFilter : ActionFilterAttribute
    {
        /// <summary>
        /// 在执行WebAPI方法之前执行
        /// </summary>
        /// <param name="actionContext"></param>
        public override void OnActionExecuting(HttpActionContext actionContext)
        {
            // Clears the WWW flag on JalviNoContext for requests that arrive through this Web API
            // host.
            JalviNoContext.SetIsWWW(false);

            string requestLogStr = actionContext.Request.RequestUri.AbsoluteUri + "," + actionContext.Request.RequestUri.Query;
            ClientLogger.Info("WebAPI req:" + requestLogStr);

            string controllerName = actionContext.ControllerContext.ControllerDescriptor.ControllerName;
            string actionName = actionContext.ActionDescriptor.ActionName;
            LocalFileStatisticsMgr.SaveAPILog(controllerName, actionName, false);

            base.OnActionExecuting(actionContext);
        }

        /// <summary>
        /// 在执行WebAPI方法之后执行
        /// </summary>
        /// <param name="actionExecutedContext"></param>
        public override void OnActionExecuted(HttpActionExecutedContext actionExecutedContext)
        {
            try
            {
                ClientLogger.Info("=======================ClientContext.IsDebug:" + ClientContext.IsDebug.ToString());
                if (ClientContext.IsDebug)
                {
                    string url = actionExecutedContext.Request.RequestUri.AbsolutePath;

                    // Only responses with status 200 are written. Error responses and a null
                    // response are skipped.
                    if (actionExecutedContext.Response != null && actionExecutedContext.Response.StatusCode == HttpStatusCode.OK)
                    {
                        string controllerName = actionExecutedContext.ActionContext.ControllerContext.ControllerDescriptor.ControllerName;
                        string actionName = actionExecutedContext.ActionContext.ActionDescriptor.ActionName;
                        // Blocks on Result to read the body as a generic object, then serializes
                        // it back to JSON for the log line.
                        object response = actionExecutedContext.ActionContext.Response.Content.
                            ReadAsAsync<object>().Result;
                        string str = string.Format("DEBUG# {0}-{1} : {2}", controllerName, actionName, JsonConvert.SerializeObject(response));

                        //写入文件存储
                        ClientService.Logger.Logger.LogBase(str, "EPos30Log", "debug");
                    }

                }

                // This sits inside the try, so an exception while logging also skips the base call
                // and is silently swallowed.
                base.OnActionExecuted(actionExecutedContext);
            }
            catch
            { }

        }
    }
}
