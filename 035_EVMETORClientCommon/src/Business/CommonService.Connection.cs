using EVMETOR.Middleware;
using EVMETOR.Middleware.Services;

namespace EVMETOR.Client.Common.Business
{
    /// <summary>
    /// 公共服务类
    /// </summary>
    public partial class CommonService
    {
        /// <summary>
        /// 检查与总部服务的连接:调用总部的 ICommonService.CheckConnection;未设置总部地址时为false
        /// </summary>
        public static bool CheckConnection()
        {
            ICommonService service = ServiceProxy.Create<ICommonService>(ClientConfig.Current.ServerAddress);
            return service != null && service.CheckConnection();
        }
    }
}
