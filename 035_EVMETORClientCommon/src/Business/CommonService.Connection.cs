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

        /// <summary>
        /// 微信同城配送状态码的说明:20000、20001 为取消,90000 为异常,其余为配送中的状态
        /// </summary>
        public string getWxDeliveryStatus(int order_status)
        {
            switch (order_status)
            {
                case 20000:
                case 20001:
                    return "配送已取消";
                case 90000:
                    return "配送异常";
                default:
                    return "配送中(" + order_status + ")";
            }
        }
    }
}
