using System.ServiceModel;
using System.ServiceModel.Web;
using WebService.Model.Message.MobileShop;

namespace WebService.Service.MobileShop.Interface
{
    /// <summary>
    /// 外卖接口
    /// </summary>
    public interface ITakeOutService : IBaseMobileShop
    {
        /// <summary>
        /// 等待送货操作打印
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult WaitSendPrint(string uuid, string billno, string orderNo, string operId);

        /// <summary>
        /// 外卖到送货操作
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult OutsideToSend(string uuid, string billno, string orderNo, string operId);

        /// <summary>
        /// 等待送货操作取消订单
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult WaitSendCancelOrder(string uuid, string billno, string orderNo, string operId);

        /// <summary>
        /// 等待退单操作（同意退单）
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult WaitReturnAgreeOperation(string uuid, string billno, string orderNo, string operId);

        /// <summary>
        /// 等待退单操作（拒绝退单）
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult WaitReturnRejectOperation(string uuid, string billno, string orderNo, string operId);

        /// <summary>
        /// 获取等待送货表的数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult GetWaitSendOrderData(string uuid);

        /// <summary>
        /// 获取等待退单表的数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult GetWaitReturnOrderData(string uuid);

        /// <summary>
        /// 获取流失订单的数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult GetOtherOrderData(string uuid, string states);

        /// <summary>
        /// 校验员校验检查订单状态
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult CheckTakeOurOrder(string uuid, string billno, string orderNo, string operId);

        /// <summary>
        /// 取消校验检查订单状态
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult CancelTakeOurOrder(string uuid, string billno, string orderNo, string operId);

        //新的自提餐
        /// <summary>
        /// 创建新的自提餐
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult NewSelfPickMeal(string uuid, string billno, string orderNo,string takeFood, string operId);

        /// <summary>
        /// 取消自提餐单的审核
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult PickMealNoVerify(string uuid, string billno, string orderNo, string takeFood, string operId);

        /// <summary>
        /// 获取自提餐表的数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult GetTakeMealOrderData(string uuid);

        /// <summary>
        /// 创建一个新的外卖单
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult NewTakeOutOrder(string uuid);
    }
}
