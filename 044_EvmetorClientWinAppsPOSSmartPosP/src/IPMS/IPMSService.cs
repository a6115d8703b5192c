using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.IPMS
{
    /// <summary>
    /// IPMS 对接配置的云端服务
    /// </summary>
    public class IPMSService
    {
        /// <summary>
        /// 下载本门店的 IPMS 对接配置；请求失败时为 null
        /// </summary>
        public IPMSBingSouceDowns GetIPMSBingSouces()
        {
            return SysHttpHelper.Request<IPMSBingSouceDowns>(SysConfig.IPMS_GetIPMSBingSouces, "");
        }
    }
}
