namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    /// <summary>
    /// Starts at 1, so zero is not a valid category.
    /// </summary>
    public enum KitPrintCategory
    {
        KitPrint = 1,
        ManufPrint = 2,
        TotalPrint = 3
    }
}
