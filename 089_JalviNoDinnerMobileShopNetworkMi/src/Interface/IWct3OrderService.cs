using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface
{
    /// <summary>
    /// Operations on orders from WCT3. Unlike its siblings, ConfirmOrderWct3 also takes tableNo and
    /// empNo, and CancelOrder also takes tableNo.
    /// </summary>
    public interface IWct3OrderService : IBaseBusiness
    {
        /// <summary>
        /// 获取待确认订单
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        APIResult GetToBeConfirmedOrder(string uuid);

        /// <summary>
        /// 查询异常订单
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        APIResult GetExceptionOrder(string uuid);

        /// <summary>
        /// 确认订单
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <param name="tableNo"></param>
        /// <returns></returns>
        APIResult ConfirmOrderWct3(string uuid, string orderNo, string operId,string tableNo,string empNo);

        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult CancelOrder(string uuid, string orderNo, string operId, string tableNo);

        /// <summary>
        /// 删除异常订单
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult RemoveExceptionOrder(string uuid, string orderNo, string operId);

        /// <summary>
        /// 执行结账
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult InitiateCheckOut(string uuid, string orderNo, string operId);

        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult InitiateReturn(string uuid, string orderNo, string operId);

        /// <summary>
        /// 获取订单菜品详情
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <param name="tableNo"></param>
        /// <returns></returns>
        APIResult GetOrderDish(string uuid, string orderNo, string operId, string tableNo);
    }
}
