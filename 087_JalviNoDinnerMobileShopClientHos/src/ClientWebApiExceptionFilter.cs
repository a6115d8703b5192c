/*
 * Records a failed Web API call in the local statistics and logs its exception with the request
 * URI.
 */
using System;
using System.Web.Http.Filters;

using JalviNo.Dinner.MobileShop.ClientService;
using JalviNo.SocketClient;

namespace JalviNo.Dinner.MobileShop.ClientHost
{
    /// <summary>
    /// WebApi的异常过滤器
    /// </summary>
    public class ClientWebApiExceptionFilter : ExceptionFilterAttribute
    {
        public override void OnException(HttpActionExecutedContext actionExecutedContext)
        {
            string controllerName = actionExecutedContext.ActionContext.ControllerContext.ControllerDescriptor.ControllerName;
            string actionName = actionExecutedContext.ActionContext.ActionDescriptor.ActionName;
            // The true flag marks the call as failed, in contrast to the false passed by
            // ClientWebAPIRequestLoggerFilter.
            LocalFileStatisticsMgr.SaveAPILog(controllerName, actionName, true);

            Exception exception = actionExecutedContext.Exception;
            if (exception != null)
            {
                // Cancelled requests are still counted above but are not logged as errors.
                if (!(exception is System.OperationCanceledException))
                {
                    ClientLogger.Info("WebAPIError:" + actionExecutedContext.Request.RequestUri.AbsoluteUri + "," + actionExecutedContext.Request.RequestUri.Query, exception);
                }
            }

            base.OnException(actionExecutedContext);
        }
    }
}
