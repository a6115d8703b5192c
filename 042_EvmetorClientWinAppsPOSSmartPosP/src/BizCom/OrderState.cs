namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    /// <summary>
    /// Empty and ScanErrorBill are both 99, so parsing or printing 99 gives only one of the two
    /// names. Hex values: Dispatched is 16 up to MemberPaying at 26.
    /// </summary>
    public enum OrderState
    {
        Empty = 99,
        UnReceive = 0,
        Rejected = 2,
        Received = 3,
        Dispatching = 4,
        UserCancel = 5,
        AutoCancel = 6,
        Cache = 10,
        CacheDesk = 11,
        Advance = 14,
        Place = 9,
        Using = 7,
        PrePay = 8,
        Pay = 1,
        Finished = 15,
        Dispatched = 0x10,
        Cancel = 0x11,
        Confirmed = 0x12,
        Refund = 0x13,
        RejectRefund = 20,
        AggreeRefund = 0x15,
        PreCooking = 0x16,
        PreCooked = 0x17,
        Take = 0x18,
        Paying = 0x19,
        MemberPaying = 0x1a,
        WaitRefund = 100,
        ScanErrorBill = 99
    }
}
