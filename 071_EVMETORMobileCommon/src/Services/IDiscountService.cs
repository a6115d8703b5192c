using EVMETOR.Mobile.Common.ServiceModel;

namespace EVMETOR.Mobile.Common.Services
{
    /// <summary>
    /// 折扣管理接口
    /// </summary>
    public interface IDiscountService
    {
        /// <summary>
        /// 折扣执行
        /// </summary>
        /// <param name="discount"></param>
        /// <returns></returns>
        ReturnModel Discount(DiscountManageInfo discount);

        /// <summary>
        /// 取得可用的挂账方案列表
        /// </summary>
        /// <returns></returns>
        ReturnModel GetDiscPlans();
    }
}
