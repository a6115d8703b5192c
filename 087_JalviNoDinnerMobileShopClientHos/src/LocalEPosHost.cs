using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using System.Web.Http;
using System.Web.Http.Dispatcher;
using System.Web.Http.SelfHost;
using JalviNo.Dinner.MobileShop.ClientService;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;

namespace JalviNo.Dinner.MobileShop.ClientHost
{
    /// <summary>
    /// 门店内网的移动POS Web API 宿主（平板在内网直接调用 088 的控制器）
    /// </summary>
    public static class LocalEPosHost
    {
        private static HttpSelfHostServer server;

        /// <summary>
        /// 在指定端口启动本地 Web API（路由 {controller}/{action}/{id}）
        /// </summary>
        public static void StartHost(string port)
        {
            if (server != null)
            {
                return;
            }
            var config = new HttpSelfHostConfiguration("http://localhost:" + port);
            config.Routes.MapHttpRoute("API Default", "{controller}/{action}/{id}", new { id = RouteParameter.Optional });
            config.Filters.Add(new CorsActionFilterAttribute());
            config.Filters.Add(new ClientWebAPIRequestLoggerFilter());
            config.Filters.Add(new AuthDrivesFilterAttribute());
            config.Filters.Add(new ClientWebApiExceptionFilter());
            config.Services.Replace(typeof(IAssembliesResolver), new ClientServiceAssemblies());
            var host = new HttpSelfHostServer(config);
            host.OpenAsync().Wait();
            server = host;
            ClientLogger.Info("LocalEPosHost started on port " + port);
        }

        /// <summary>
        /// 检查平板APP版本：低于配置的最低版本（appSettings MinAppVersion）时拒绝；内网模式不带版本，不做限制
        /// </summary>
        public static APIResult CheckAppVersion(string appversion)
        {
            string min = ConfigurationManager.AppSettings["MinAppVersion"];
            Version current, required;
            if (string.IsNullOrWhiteSpace(appversion) || string.IsNullOrWhiteSpace(min)
                || !Version.TryParse(appversion, out current) || !Version.TryParse(min, out required)
                || current >= required)
            {
                return new APIResult { State = true };
            }
            return new APIResult { State = false, Code = "500", Msg = "APP版本过低，请升级到" + min + "或以上版本" };
        }

        /// <summary>
        /// 控制器在客户端服务程序集（088）中，与 socket 客户端查找服务的程序集相同
        /// </summary>
        private class ClientServiceAssemblies : IAssembliesResolver
        {
            public ICollection<Assembly> GetAssemblies()
            {
                return new[] { ClientServiceHandler.GetExecuteAssembly() };
            }
        }
    }
}
