namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    /// <summary>
    /// Values are not in declaration order: UnClean is 2 and PrePay is 4, and 3 is unused. None is
    /// -99, a marker outside every real state.
    /// </summary>
    public enum DeskState
    {
        None = -99,
        Free = 0,
        Using = 1,
        PrePay = 4,
        UnClean = 2,
        Disabled = 5,
        Temporary = 6,
        Billing = 7,
        Accounted = 8,
        Opening = 9,
        Empty = Free,
        WaitingSettle = UnClean,
        Idle = Free,
        Finish = 13,
        WattingPaying = 14,
        闲置 = Free,
        占用 = Using,
        暂结 = PrePay,
        Close = Disabled,
        Normal = Free,
        Subscribe = 15,
        ReserveUnHappend = 16,
        Reserve = Subscribe,
        Booked = Subscribe,
        IdleState = Free,
        BookingState = Subscribe,
        DisableState = Disabled,
        AllState = None,
        DiningState = Using,
        CleanState = UnClean,
        PaidState = PrePay,
        All = None,
        Null = None,
        Undefined = None,
        Used = Using,
        UnPaidAttend = Using,
        OpensNotHeld = Using,
        Open = Opening,
        /// <summary>
        /// No number for Zero is shown by the code: DeskList's bottom-band switch only needs it apart
        /// from Used, Open, Close, Empty and Null; 10 is no stored state.
        /// </summary>
        Zero = 10,
        Vacancy = Free,
        PaidAttend = Accounted,
        InActived = UnClean,
        Dirty = UnClean,
        Occupied = Using,
        On = Using,
        UseStateOn = Using,
        停用 = Disabled,
        就绪 = Free,
        就餐 = Using,
        使用中 = Using,
        /// <summary>
        /// 超时使用
        /// </summary>
        OverTimeUse = 17,
    }
}
