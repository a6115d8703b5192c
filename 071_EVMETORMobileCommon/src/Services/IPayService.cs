using EVMETOR.Mobile.Common.ServiceModel;

namespace EVMETOR.Mobile.Common.Services
{
    /// <summary>
    /// 扫码支付功能接口
    /// </summary>
    public interface IPayService
    {
        /// <summary>
        /// 获取付款连接
        /// </summary>
        /// <param name="pay"></param>
        /// <returns></returns>
        ReturnModel GetPayUrl(PayModel pay);

        /// <summary>
        /// 扫码支付
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        ReturnModel PayCodePay(PayCodeModel model);

        /// <summary>
        /// 余额支付结果查询
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        ReturnModel PayResult(PayResultModel model);
    }
}
