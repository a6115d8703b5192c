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
        Empty = 99
    }
}
