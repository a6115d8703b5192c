using EVMETOR.Mobile.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.SocketInterface;
using JalviNo.SocketBase;
using System.Web.Http;

namespace JalviNo.Dinner.MobileShop.ClientService.ClientController
{
    /// <summary>
    /// 外卖操作
    /// </summary>
    public class TakeOutController : ApiController, ITakeOut, ISocketServiceBase
    {

        /// <summary>
        /// Created once per controller instance in the constructor; every action below relies on it
        /// being non-null and performs no null check of its own.
        /// </summary>
        ITakeOutService takeOutService = null;

        /// <summary>
        /// 初始化
        /// </summary>
        public TakeOutController() : base()
        {
            // The concrete service is chosen by ServiceFactory, so this controller holds no order
            // logic; every action forwards its arguments unchanged and returns the service's
            // APIResult as is.
            takeOutService = ServiceFactory.CreateService<ITakeOutService>();
        }


        /// <summary>
        /// 获取取餐类型的订单
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult GetTakeMealOrderData(string uuid)
        {
            // All actions are HttpGet and bind their parameters from the query string, so a
            // missing argument arrives as null and is passed on to the service without validation.
            return takeOutService.GetTakeMealOrderData(uuid);
        }

        /// <summary>
        /// 获取待退款类型的订单
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult GetWaitReturnOrderData(string uuid)
        {
            return takeOutService.GetWaitReturnOrderData(uuid);
        }

        /// <summary>
        /// 获取待配送类型的订单
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult GetWaitSendOrderData(string uuid)
        {
            return takeOutService.GetWaitSendOrderData(uuid);
        }

        /// <summary>
        /// 取消饿了么单子
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult CancelTakeOurOrder(string uuid, string billno, string orderNo, string operId)
        {
            // Identifies the order by both billno and orderNo; operId is forwarded with every
            // state-changing call so the service can record the acting staff member.
            return takeOutService.CancelTakeOurOrder(uuid, billno, orderNo, operId);
        }

        /// <summary>
        /// 确定订单
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult CheckTakeOurOrder(string uuid, string billno, string orderNo, string operId)
        {
            return takeOutService.CheckTakeOurOrder(uuid, billno, orderNo, operId);
        }

        /// <summary>
        /// 自提点击取餐
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="orderNo"></param>
        /// <param name="takeFood"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult NewSelfPickMeal(string uuid, string billno, string orderNo, string takeFood, string operId)
        {
            // takeFood is passed only to the pickup actions (this one and PickMealNoVerify); the
            // other order actions take no such argument.
            return takeOutService.NewSelfPickMeal(uuid, billno, orderNo,takeFood, operId);
        }

        /// <summary>
        /// 新外卖客户端刷新订单
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult NewTakeOutOrder(string uuid)
        {
            // Takes only uuid, like the other read actions, so any filtering by device or shop is
            // left to the service.
            return takeOutService.NewTakeOutOrder(uuid);
        }

        /// <summary>
        /// 待配送点击外卖取餐
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult OutsideToSend(string uuid, string billno, string orderNo, string operId)
        {
            return takeOutService.OutsideToSend(uuid, billno, orderNo, operId);
        }

        /// <summary>
        /// 全部订单无需验证点击取餐
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="orderNo"></param>
        /// <param name="takeFood"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult PickMealNoVerify(string uuid, string billno, string orderNo, string takeFood, string operId)
        {
            // Same argument list as NewSelfPickMeal; the two differ only in which service method
            // is called, so any verification difference lives in the service.
            return takeOutService.PickMealNoVerify(uuid, billno, orderNo, takeFood, operId);
        }

        /// <summary>
        /// 待退款同意退款
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult WaitReturnAgreeOperation(string uuid, string billno, string orderNo, string operId)
        {
            // Agree and reject share the same four arguments and differ only in the service
            // method, so a mismatched route would silently apply the opposite decision.
            return takeOutService.WaitReturnAgreeOperation(uuid, billno, orderNo, operId);
        }

        /// <summary>
        /// 待退款拒绝退款
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult WaitReturnRejectOperation(string uuid, string billno, string orderNo, string operId)
        {
            return takeOutService.WaitReturnRejectOperation(uuid, billno, orderNo, operId);
        }

        /// <summary>
        /// 待配送点击取消订单
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult WaitSendCancelOrder(string uuid, string billno, string orderNo, string operId)
        {
            return takeOutService.WaitSendCancelOrder(uuid, billno, orderNo, operId);
        }

        /// <summary>
        /// 待配送点击打印
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult WaitSendPrint(string uuid, string billno, string orderNo, string operId)
        {
            // Changes order state no differently from the other actions here; whether printing has
            // side effects beyond output is decided by the service.
            return takeOutService.WaitSendPrint(uuid, billno, orderNo, operId);
        }


        /// <summary>
        /// 获取除了新订单的其他订单（包含已取消、退款中、退款完成、自送单（已呼叫、已取货）、商家已转配）
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="states"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult GetOtherOrderData(string uuid,string states)
        {
            // states is forwarded as a single raw string; its format is not parsed or checked
            // here.
            return takeOutService.GetOtherOrderData(uuid,states);
        }

        /// <summary>
        /// 执行二清送餐单
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult ZqCancelOrder(string uuid, string billno, string orderNo,string operId)
        {
            // Takes the same four arguments as the cancel actions but is routed to a separate
            // service method.
            return takeOutService.ZqCancelOrder(uuid,billno,orderNo,operId);
        }
    }
}
