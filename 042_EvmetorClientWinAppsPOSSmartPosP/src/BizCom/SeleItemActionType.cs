namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    /// <summary>
    /// Same numbers as the first three OrderType members.
    /// </summary>
    public enum SeleItemActionType
    {
        SALE = 0,
        RETURN = 1,
        GIFT = 2,
        New = 3
    }
}
