using EVMETOR.Mobile.Common.ServiceModel;

namespace EVMETOR.Mobile.Common.Services
{
    /// <summary>
    /// 门店接口
    /// </summary>
    public interface IShopService
    {
        /// <summary>
        /// 取得门店名和管理员密码
        /// </summary>
        /// <returns></returns>
        ReturnModel GetShopInfo();
    }
}
