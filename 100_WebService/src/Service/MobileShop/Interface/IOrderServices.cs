using System.ServiceModel;
using System.ServiceModel.Web;
using WebService.Model.MobileShop.Request.Order;
using WebService.Model.Message.MobileShop;
using WebService.Model.MobileShop;


namespace WebService.Service.MobileShop.Interface
{
    /// <summary>
    /// Order operations for mobile apps, inheriting the shared base contract IBaseMobileShop. Every
    /// operation takes one request object and returns APIResult, so adding fields to a request
    /// class is the way to extend a call without changing its signature. Operations here cover
    /// reading orders and bills, ordering, returning and presenting dishes, chasing dishes, table
    /// bill checks and payments. MemberPay, PayCallback and CachePayOrder all move money on a bill.
    /// Renaming an operation or changing its parameter type breaks clients already built against
    /// this contract.
    /// </summary>
    public interface IOrderServices : IBaseMobileShop
    {
        /// <summary>
        /// 获取订单数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult GetOrder(GetOrderRequest request);

        /// <summary>
        /// 打印账单，计算消费金额，/获取流水账单 根据id
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult GetOrderIntId(GetOrderIntIdRequest request);

        /// <summary>
        /// 直接支付账单接口
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult MemberPay(MemberPayRequest request);
        
        /// <summary>
        /// 获取离线单点单数据 V2
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult RequestOfflineDataV2(RequestOfflineDataV2Request request);

        /// <summary>
        /// 会员确认下单
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult Confirm(ConfirmRequest request);

        /// <summary>
        ///  会员退菜
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult ReturnDish(ReturnDishRequest request);
        
        /// <summary>
        /// 会员点菜
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult ChangeDish(ChangeDishRequest request);

        /// <summary>
        /// 菜品催菜
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult DishMakeOut(DishMakeOutRequest request);

        /// <summary>
        /// 会员赠送菜品
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult PresentDish(PresentDishRequest request);

        /// <summary>
        /// 餐台检查账单检查
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult CheckOutSum(CheckOutSumRequest request);

        /// <summary>
        /// 车台会员支付完成通知
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult PayCallback(PayCallbackRequest request);

        /// <summary>
        /// 获取会员支付流水账单
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult GetMemberInfo(GetMemberInfoRequest request);


        /// <summary>
        /// 获取账单编号
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult GetBillNo(GetBillNoRequest request);

        /// <summary>
        /// 获取流水号账单
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult GetPayNo(GetPayNoRequest request);

        /// <summary>
        /// 会员现金支付确认。APP扫描用户付款条码后调用当前接口通知服务器收银模块收银
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        APIResult CachePayOrder(CachePayOrderRequest request);
    }
}
