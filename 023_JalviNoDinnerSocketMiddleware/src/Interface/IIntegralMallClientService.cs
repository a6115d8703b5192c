/*
 * Declares the order calls a client can make through the socket service base: save, query, detail,
 * and create unpaid. Each call returns an APIResult.
 */
using JALVINO.BCP;
using JalviNo.Dinner.SocketMiddleware.Model;
using System;

namespace JalviNo.Dinner.SocketMiddleware.Interface
{
    public interface IIntegralMallClientService:ISocketServiceBase
    {
        /// <summary>
        /// 新增订单
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        APIResult SaveNewOrder(JFSCNewMiddleOrder order);

        /// <summary>
        /// Both date bounds are nullable, so a query may leave either one open.
        /// </summary>
        APIResult GetOrders(string userid, DateTime? begindata, DateTime? enddata);

        APIResult GetOrderDetail(string order_sn);

        APIResult CreateOrderNoPay(WxSimMiddleOrder pushWxSimOrder);
    }
}
