namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    /// <summary>
    /// Empty is 99, set far from the real states, which run 0 to 7.
    /// </summary>
    public enum OrderPayState
    {
        UnPay = 0,
        Pay = 1,
        Refund = 2,
        RejectRefund = 3,
        AggreeRefund = 4,
        WaitRefund = 5,
        Paying = 6,
        Temporary = 7,
        Empty = 99,
        未支付 = 100,
        已支付 = 101,
        支付中 = 102,
        UnPayment = 103,
        UnConfrim = 104,
        AllPay = 105,
        PayOff = 106,
        部分支付 = 107,
        NotPay = 108,
        PayOut = 109,
        未结账 = 110,
        Part = 111,
        AllState = 112,
        Payed = 113,
        Paid = 114,
        Unkonw = 115,
        Unpaid = 116,
        Unrefunded = 117,
        RefundFailed = 118,
        Refunded = 119,
        已付款 = 120,
        其他 = 121,
        未付款 = 122,
        部分退款 = 123,
        退款中 = 124,
        退款拒绝 = 125,
        OnLine = 126,
        Waiting = Paying,
    }
}
