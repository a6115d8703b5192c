/*
 * Declares order operations of a socket service, each returning an APIResult and keyed by the
 * store uuid. The two queries take uuid alone, and the other calls name an order by orderNo plus
 * operId.
 */
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using JalviNo.SocketBase;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.SocketInterface
{
    public interface IWct3Order : ISocketServiceBase
    {
        APIResult GetToBeConfirmedOrder(string uuid);
        APIResult GetExceptionOrder(string uuid);
        /// <summary>
        /// ConfirmOrderWct3 is the only call that also takes empNo; it, CancelOrder and
        /// GetOrderDish take tableNo after operId.
        /// </summary>
        APIResult ConfirmOrderWct3(string uuid, string orderNo, string operId, string tableNo, string empNo);
        APIResult CancelOrder(string uuid, string orderNo, string operId, string tableNo);
        APIResult RemoveExceptionOrder(string uuid, string orderNo, string operId);
        APIResult InitiateCheckOut(string uuid, string orderNo, string operId);
        APIResult InitiateReturn(string uuid, string orderNo, string operId);
        APIResult GetOrderDish(string uuid, string orderNo, string operId, string tableNo);
    }
}
