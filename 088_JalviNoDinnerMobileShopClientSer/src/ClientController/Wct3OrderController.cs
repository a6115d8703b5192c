using EVMETOR.Mobile.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.SocketInterface;
using JalviNo.SocketBase;
using System.Web.Http;

namespace JalviNo.Dinner.MobileShop.ClientService.ClientController
{
    /// <summary>
    ///  顾客直接扫一扫使用的订单控制器  控制点餐和各类购物车
    /// </summary>
    public class Wct3OrderController : ApiController, IWct3Order, ISocketServiceBase
    {
        /// <summary>
        /// 订单控制类
        /// </summary>
        IWct3OrderService _wct3OrderService = null;


        /// <summary>
        /// 订单控制器
        /// </summary>
        public Wct3OrderController() : base()
        {
            // The service instance comes from ServiceFactory; all actions depend on this call
            // having succeeded and none re-checks the field for null.
            _wct3OrderService = ServiceFactory.CreateService<IWct3OrderService>();
        }

        /// <summary>
        /// 用户再次修改订单
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <param name="tableNo"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult CancelOrder(string uuid, string orderNo, string operId, string tableNo)
        {
            // Despite its name this forwards to CancelOrder on the service; tableNo is required
            // alongside orderNo, unlike checkout and refund below.
            return _wct3OrderService.CancelOrder(uuid, orderNo, operId, tableNo);
        }


        /// <summary>
        /// 确认订单
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <param name="tableNo"></param>
        /// <param name="empNo"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult ConfirmOrderWct3(string uuid, string orderNo, string operId, string tableNo, string empNo)
        {
            // empNo is the only extra argument over CancelOrder and is passed through as given,
            // possibly null when absent from the query string.
            return _wct3OrderService.ConfirmOrderWct3(uuid, orderNo, operId, tableNo, empNo);
        }

        /// <summary>
        /// 获取用户异常订单
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult GetExceptionOrder(string uuid)
        {
            // The exception-order and to-be-confirmed reads take only uuid, so the order set
            // returned depends entirely on the service.
            return _wct3OrderService.GetExceptionOrder(uuid);
        }


        /// <summary>
        /// 获取待确认订单
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult GetToBeConfirmedOrder(string uuid)
        {
            return _wct3OrderService.GetToBeConfirmedOrder(uuid);
        }


        /// <summary>
        /// 发起结账
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult InitiateCheckOut(string uuid, string orderNo, string operId)
        {
            // Checkout, refund and exception removal identify the order by orderNo alone, without
            // tableNo.
            return _wct3OrderService.InitiateCheckOut(uuid, orderNo, operId);
        }


        /// <summary>
        /// 发起退款
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult InitiateReturn(string uuid, string orderNo, string operId)
        {
            // Being HttpGet, a repeated request reaches the service again; any guard against a
            // second refund must be in the service.
            return _wct3OrderService.InitiateReturn(uuid, orderNo, operId);
        }


        /// <summary>
        /// 去除异常订单
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult RemoveExceptionOrder(string uuid, string orderNo, string operId)
        {
            return _wct3OrderService.RemoveExceptionOrder(uuid, orderNo, operId);
        }
        #region 加菜模块


        /// <summary>
        /// 加菜模块 取待确认点菜菜品
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <param name="tableNo"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult GetOrderDish(string uuid, string orderNo, string operId, string tableNo)
        {
            // Fetches dishes for the add-dish flow using the same four identifiers as CancelOrder.
            return _wct3OrderService.GetOrderDish(uuid,orderNo,operId,tableNo);
        }


        #endregion
    }
}
