namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    /// <summary>
    /// Stored as a byte; General is 0 for a plain item.
    /// </summary>
    public enum SaleFlowItemSaleType : byte
    {
        General = 0,
        IsPackage = 1,
        AsPackage = 2,
        Premium = 3
    }
}
