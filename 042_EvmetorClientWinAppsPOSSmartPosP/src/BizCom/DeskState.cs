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
        Temporary = 6
    }
}
