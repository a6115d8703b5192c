/*
 * Declares take-out order operations of a socket service, each returning an APIResult: queries
 * keyed by the store uuid, plus per-order actions keyed by uuid, billno and orderNo, with the
 * acting operId last.
 */
using JalviNo.SocketBase;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.SocketInterface
{
    public interface ITakeOut : ISocketServiceBase
    {
        APIResult NewTakeOutOrder(string uuid);
        APIResult CheckTakeOurOrder(string uuid, string billno, string orderNo, string operId);
        APIResult CancelTakeOurOrder(string uuid, string billno, string orderNo, string operId);
        APIResult GetWaitSendOrderData(string uuid);
        APIResult OutsideToSend(string uuid, string billno, string orderNo, string operId);
        APIResult WaitSendCancelOrder(string uuid, string billno, string orderNo, string operId);
        APIResult WaitSendPrint(string uuid, string billno, string orderNo, string operId);
        APIResult GetTakeMealOrderData(string uuid);
        /// <summary>
        /// NewSelfPickMeal and PickMealNoVerify insert takeFood before operId, an argument none of
        /// the other per-order actions take.
        /// </summary>
        APIResult NewSelfPickMeal(string uuid, string billno, string orderNo, string takeFood, string operId);
        APIResult PickMealNoVerify(string uuid, string billno, string orderNo, string takeFood, string operId);
        APIResult GetWaitReturnOrderData(string uuid);
        APIResult WaitReturnAgreeOperation(string uuid, string billno, string orderNo, string operId);
        APIResult WaitReturnRejectOperation(string uuid, string billno, string orderNo, string operId);
        /// <summary>
        /// states is passed as a single string.
        /// </summary>
        APIResult GetOtherOrderData(string uuid, string states);
        APIResult ZqCancelOrder(string uuid, string billno, string orderNo, string operId);
    }
}
