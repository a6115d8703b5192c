/*
 * Copies uuid, dev_id, evmetor_operid and app_version from the query string into JalviNoContext
 * before the action runs. Afterwards it adds cross-origin headers to the response that allow any
 * origin.
 */
using System;
using System.Web.Http.Controllers;
using System.Net.Http;
using System.Web.Http.ModelBinding;

using JalviNo.Dinner.MobileShop.ClientService;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using System.Web.Http.Filters;
using JalviNo.SocketClient;

namespace JalviNo.Dinner.MobileShop.ClientHost
{
    /// <summary>
    /// 跨域请求过滤器
    /// </summary>
    public class CorsActionFilterAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(HttpActionContext actionContext)
        {

            //如果客户端Http请求中传递了uuid参数，则设置该请求的uuid(以方法参数传递的方式)
            string query = actionContext.Request.RequestUri.Query;
            // A request without a query string sets nothing in the context.
            if (!string.IsNullOrWhiteSpace(query))
            {
                // Query begins with '?', so Substring(1) drops it before parsing. The string is
                // parsed again for each key, and an empty or absent value makes no Set call.
                string uuid = System.Web.HttpUtility.ParseQueryString(query.Substring(1))["uuid"];
                if (!string.IsNullOrEmpty(uuid))
                    JalviNoContext.SetUUID(uuid);

                string devId = System.Web.HttpUtility.ParseQueryString(query.Substring(1))["dev_id"];
                if (!string.IsNullOrEmpty(devId))
                    JalviNoContext.SetDEVID(devId);

                string operId = System.Web.HttpUtility.ParseQueryString(query.Substring(1))["evmetor_operid"];
                if (!string.IsNullOrEmpty(operId))
                    JalviNoContext.SetOperId(operId);

                string appversion = System.Web.HttpUtility.ParseQueryString(query.Substring(1))["app_version"];
                if (!string.IsNullOrEmpty(appversion))
                    JalviNoContext.SetAppVersion(appversion);         
            }

            base.OnActionExecuting(actionContext);
        }

        public override void OnActionExecuted(HttpActionExecutedContext actionExecutedContext)
        {
            // The base call runs first. When there is no response, such as after an exception, no
            // headers are added.
            base.OnActionExecuted(actionExecutedContext);
            if (actionExecutedContext.Response == null)
                return;

            //表示允许跨域请求的域名，*代表允许任何域
            actionExecutedContext.Response.Headers.Add("Access-Control-Allow-Origin", "*");
            //列出所允许的http请求方法。
            actionExecutedContext.Response.Headers.Add("Access-Control-Allow-Methods", "POST,GET");
            //表示是否允许发送Cookie。
            actionExecutedContext.Response.Headers.Add("Access-Control-Allow-Credentials", "true");
            //用来表明实际请求中可以包含的header标头, 
            //同样允许客户端往HTTP Header中添加数据
            actionExecutedContext.Response.Headers.Add("Access-Control-Allow-Headers", "Origin,Content-Type,Accept,token,X-Requested-With");
        }
    }
}
