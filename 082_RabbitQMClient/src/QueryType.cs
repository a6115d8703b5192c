namespace RabbitQMClient
{
    /// <summary>
    /// Values travel as numbers in RPC requests; existing numbers must stay fixed.
    /// </summary>
    public enum QueryType
    {
        None=0,
       TableStatus = 1,
        GetVersion = 2,
        /// <summary>
        /// 获取订单内容
        /// </summary>
        GetOrder = 3,
        /// <summary>
        /// 确认点单【servo使用】
        /// </summary>
        Confirm = 4,
        /// <summary>
        /// 点单前获取远端传票账单号
        /// </summary>
        GetBillNo = 5,
        /// <summary>
        /// 获取订单号对应的odIntId
        /// </summary>
        GetOrderIntId = 6,
        /// <summary>
        /// 请求传票离线数据
        /// </summary>
        RequestOfflineDataV2 = 7,
        /// <summary>
        /// 服务员确认传票
        /// </summary>
        WaiterConfirm = 8,
        /// <summary>
        /// 检查订单是否已付款
        /// </summary>
        CheckPay = 9,
        /// <summary>
        /// 检查订单是否可以结账
        /// </summary>
        CheckOutPay = 10,
        /// <summary>
        /// 检查订单结账差异
        /// </summary>
        CheckOutSum = 11,
        /// <summary>
        /// 获取订单状态 ture:订单状态未变化 false:订单状态已变化
        /// </summary>
        GetOrderState = 12,
        /// <summary>
        /// 完成订单
        /// </summary>
        Finnish = 13,
        /// <summary>
        /// 获取账单
        /// </summary>
        CheckOutTicket = 14,
        /// <summary>
        /// 获取菜品节日单账单
        /// </summary>
        CheckOutDishFavTicket = 15,
        /// <summary>
        /// Kind of remote query; the number must match what the remote side sends.
        /// </summary>
        GetPromotionItemList = 16,
        /// <summary>
        /// 检查订单里面的菜品是否是菜品节的菜品
        /// </summary>
        OrderDishDishFav = 17,
        
        /// <summary>
        /// 推送预约结果给rpc
        /// </summary>
        WkbSubmitReserve = 18,
        
        /// <summary>
        /// Last member; new members should take the next free number.
        /// </summary>
        WctBranchException = 19,

        Default = None,
        HandleOnlineConfirm = Confirm,
        RequestOfflineData = RequestOfflineDataV2,
        HandleOnlineCheckOut = 20,
        ClientAutoConfirm = 21,
        Wct3ErrorBillReply = 22,
        Wct3RelieveTableReply = 23,
        Wct3CollectMoneyReply = 24,
        GetCheckOutSumCache = 25,
        Close = 26,

        // The notices the till's index form shows, by the query whose handler raises them: an
        // error tip (Default, text), the order refresh (GetOrder, "refresh"), the waiter's confirm
        // (WaiterConfirm), the online checkout (HandleOnlineCheckOut, CheckOutSumParam).
        QueryShow = Default,
        QueryRefresh = GetOrder,
        WaiterConfirmMsg = WaiterConfirm,
        QueryIsPay = HandleOnlineCheckOut,
        QueryPara = 27,
        QueryOrder = 28
    }
}
