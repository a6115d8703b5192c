using System.ServiceModel;
using System.ServiceModel.Web;
using WebService.Model.Message.MobileShop;

namespace WebService.Service.MobileShop.Interface
{
    /// <summary>
    /// 小红期订单相关接口类
    /// </summary>
    public interface IWct3OrderService : IBaseMobileShop
    {
        /// <summary>
        /// 获取异常订单
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult GetExceptionOrder(string uuid);

        /// <summary>
        /// 获取确认订单
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult GetToBeConfirmedOrder(string uuid);

        /// <summary>
        /// 确认订单接口
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult ConfirmOrder(string uuid, string orderNo, string operId, string tableNo, string empNo);

        /// <summary>
        /// 确认取消订单接口
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult CancelOrder(string uuid, string orderNo, string operId, string tableNo);

        /// <summary>
        /// 结算订单接口
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult InitiateCheckOut(string uuid, string orderNo, string operId);

        /// <summary>
        /// 退订请求接口
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult InitiateReturn(string uuid, string orderNo, string operId);

        /// <summary>
        /// 从异常表种移除订单
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult RemoveExceptionOrder(string uuid, string orderNo, string operId);

    }
}
