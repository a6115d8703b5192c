namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    /// <summary>
    /// None is 6, not 0, so a value left at default reads as Order.
    /// </summary>
    public enum KitPrintType
    {
        Order = 0,
        TotalSheet = 1,
        HurryUp = 2,
        HangUp = 3,
        Cancel = 4,
        Change = 5,
        None = 6,
        TotalSheetCancel = 7,
        TransferItem = 8,
        Manufacture = 9,
        ManufactureCancel = 10,
        ReOrder = 11,
        AddItem = 12,
        ReTotalSheet = 13,
        Weighed = 14,
        Comment = 15
    }
}
