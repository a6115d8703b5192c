namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    /// <summary>
    /// Listed out of numeric order; Printed is 2, between WaitPrint and Hangup.
    /// </summary>
    public enum SaleItemProgressStatus
    {
        None = 0,
        WaitPrint = 1,
        Hangup = 3,
        Wakeup = 4,
        Urged = 5,
        Return = 6,
        Printed = 2,
        ReturnPrinted = 7,
        ReWaitPrint = 8,
        UnWeight = 9,
        IsConsumer = 10,
        TransferOut = 11
    }
}
