namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface
{
    /// <summary>
    /// Takeaway order operations, grouped by order state. Most actions take both billno and
    /// orderNo, and both must identify the same order.
    /// </summary>
    public interface ITakeOutService : IBaseBusiness
    {
        #region 接单
        /// <summary>
        /// 是否有新订单
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        APIResult NewTakeOutOrder(string uuid);
        /// <summary>
        /// 接单操作
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult CheckTakeOurOrder(string uuid, string billno, string orderNo,string operId);
        /// <summary>
        /// 拒单操作
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult CancelTakeOurOrder(string uuid, string billno, string orderNo, string operId);
        #endregion

        #region 待配送
        /// <summary>
        /// 外卖待配送订单
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        APIResult GetWaitSendOrderData(string uuid);

        /// <summary>
        /// 完成配送
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult OutsideToSend(string uuid, string billno, string orderNo, string operId);

        /// <summary>
        /// 后台取消订单
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        APIResult WaitSendCancelOrder(string uuid, string billno, string orderNo, string operId);

        /// <summary>
        /// 待配送打印
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult WaitSendPrint(string uuid, string billno, string orderNo, string operId);
        #endregion

        #region 到店自取

        /// <summary>
        /// 待配送取餐订单数据展示
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        APIResult GetTakeMealOrderData(string uuid);

        /// <summary>
        /// 到店自取操作
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        APIResult NewSelfPickMeal(string uuid, string billno, string orderNo, string takeFood, string operId);

        /// <summary>
        /// 下单即打印
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="orderNo"></param>
        /// <param name="takeFood"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult PickMealNoVerify(string uuid, string billno, string orderNo, string takeFood, string operId);

        #endregion

        #region 退菜订单
        /// <summary>
        /// 待处理退菜列表 
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        APIResult GetWaitReturnOrderData(string uuid);

        /// <summary>
        /// 同意退菜操作
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        APIResult WaitReturnAgreeOperation(string uuid, string billno, string orderNo, string operId);

        /// <summary>
        /// 不同意退菜操作
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>

        APIResult WaitReturnRejectOperation(string uuid, string billno, string orderNo, string operId);

        #endregion

        #region 其他订单
        /// <summary>
        /// 其他订单状态
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="states"></param>
        /// <returns></returns>
        APIResult GetOtherOrderData(string uuid, string states);


        /// <summary>
        /// 释放座位
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult ZqCancelOrder(string uuid, string billno, string orderNo, string operId);
        #endregion

    }
}
