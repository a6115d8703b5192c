/*
 * Order states with explicit values listed out of numeric order. The values run 0 to 10 and 14 to
 * 19, plus Empty at 99 and WaitRefund at 100. Values 11 to 13 are unused, and the default 0 is
 * UnReceive.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom
{
    public enum OrderState
    {
        Empty = 99,
        UnReceive = 0,
        Rejected = 2,
        Received = 3,
        Dispatching = 4,
        UserCancel = 5,
        AutoCancel = 6,
        Cache=10,
        Advance=14,
        Place=9,
        Using=7,                //就餐中
        PrePay=8,               //先下单
        Pay = 1,
        Finished = 15,
        Dispatched = 16,
        Cancel = 17,
        Confirmed = 18,
        Refund=19,
        WaitRefund = 100,
    }

}
