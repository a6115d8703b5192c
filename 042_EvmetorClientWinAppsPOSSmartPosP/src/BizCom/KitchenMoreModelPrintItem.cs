namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    /// <summary>
    /// These are bit flags, so members combine with OR; for example ConsumerCount | CardNo is 5.
    /// IsNewLine and IsHaveIndex share 0x4000 and cannot be told apart.
    /// </summary>
    public enum KitchenMoreModelPrintItem
    {
        None = 0,
        ConsumerCount = 1,
        BillMemo = 2,
        CardNo = 4,
        ReturnReason = 8,
        Behaviors = 0x10,
        ItemUnit = 0x20,
        Price = 0x40,
        Amount = 0x80,
        OrderNo = 0x100,
        CurrentDate = 0x200,
        Oper = 0x400,
        Waiter = 0x800,
        Salesman = 0x1000,
        PeopleCount = 0x2000,
        IsNewLine = 0x4000,
        IsHaveIndex = 0x4000,
        FromType = 0x8000,
        IsPrintConsumerCount = 32769,
        IsPrintPeopleCount = 32770,
        IsPrintBillMemo = 32771,
        IsKitBillCardNo = 32772,
        IsKitBillReturnReason = 32773,
        IsKitBillWaiter = 32774,
        IsKitBillSalesman = 32775,
        IsKitBillFromType = 32776,
        IsKitBillBehaviors = 32777,
        IsKitPrintItemUnit = 32778,
        IsKitPrintPrice = 32779,
        IsKitPrintAmount = 32780,
        IsKitPrintOrderNo = 32781,
        IsKitPrintCurrentDate = 32782,
        IsKitPrintOper = 32783,
    }
}
