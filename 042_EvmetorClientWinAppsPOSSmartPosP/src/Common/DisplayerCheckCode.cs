using Evmetor.ShopERP.Server.ModelData;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common
{
    /// <summary>
    /// 视屏检测状态
    /// </summary>
    public enum DisplayerCheckCode
    {
        /// <summary>
        /// 正常
        /// </summary>
        Success=0,
        /// <summary>
        /// 数据error
        /// </summary>
        DataError=1,
        /// <summary>
        /// 访问error
        /// </summary>
        AccessError=2,
        /// <summary>
        /// 其他error
        /// </summary>
        Error=3,
        /// <summary>
        /// 网络error
        /// </summary>
        OffLine=4
    }
}
