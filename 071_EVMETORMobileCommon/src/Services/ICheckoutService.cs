using EVMETOR.Mobile.Common.ServiceModel;

namespace EVMETOR.Mobile.Common.Services
{
    /// <summary>
    /// 现金餐厅结算功能接口
    /// </summary>
    public interface ICheckoutService
    {
        /// <summary>
        /// 现金餐厅结算
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        ReturnModel Checkout(CashCheckModel model);

        /// <summary>
        /// 取得结算金额
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        ReturnModel GetPayAmount(CheckOutAmountModel model);

        /// <summary>
        /// 桌台结算
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        ReturnModel TableCheckout(TableManageTable table);
    }
}
