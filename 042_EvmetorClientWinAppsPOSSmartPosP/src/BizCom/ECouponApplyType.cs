namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    /// <summary>
    /// Stored as a byte; 0 means the coupon applies to every item.
    /// </summary>
    public enum ECouponApplyType : byte
    {
        Unlimited = 0,
        PartOfItemAble = 1,
        PartOfItemEnable = 2
    }
}
