using System.Web.Http.Filters;

namespace JalviNo.Dinner.WCT3.Client
{
    /// <summary>
    /// 跨域请求过滤器 of the helper's local web API: the console pages call it from another origin.
    /// </summary>
    public class CorsActionFilterAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuted(HttpActionExecutedContext actionExecutedContext)
        {
            base.OnActionExecuted(actionExecutedContext);
            if (actionExecutedContext.Response == null)
                return;
            actionExecutedContext.Response.Headers.Add("Access-Control-Allow-Origin", "*");
            actionExecutedContext.Response.Headers.Add("Access-Control-Allow-Methods", "POST,GET");
            actionExecutedContext.Response.Headers.Add("Access-Control-Allow-Credentials", "true");
            actionExecutedContext.Response.Headers.Add("Access-Control-Allow-Headers", "Origin,Content-Type,Accept,token,X-Requested-With");
        }
    }
}
