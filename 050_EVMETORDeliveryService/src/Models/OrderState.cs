namespace EVMETOR.DeliveryService.Models
{
    /// <summary>
    /// 外卖结算记录的订单状态 (the orderState of the settlement rows: 8 when the order is taken,
    /// 9 when it is closed by a cancel or refund)
    /// </summary>
    public enum OrderState
    {
        已接受 = 8,
        已完成 = 9
    }
}
