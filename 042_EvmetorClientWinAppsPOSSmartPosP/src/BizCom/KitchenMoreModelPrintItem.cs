/*
 * Single-bit flags naming the fields a kitchen print can include; they are combined with OR and
 * tested with AND. The enum lacks [Flags], so ToString on a combination prints a number unless
 * that value matches a name.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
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
        /// <summary>
        /// IsNewLine and IsHaveIndex share 0x4000, so setting either one sets both.
        /// </summary>
        IsNewLine = 0x4000,
        IsHaveIndex = 0x4000,
        FromType = 0x8000,
        IsPrintConsumerCount = 0x10000,
        IsPrintPeopleCount = 0x20000,
        IsPrintBillMemo = 0x40000,
        IsKitBillCardNo = 0x80000,
        IsKitBillReturnReason = 0x100000,
        IsKitBillWaiter = 0x200000,
        IsKitBillSalesman = 0x400000,
        IsKitBillFromType = 0x800000,
        IsKitBillBehaviors = 0x1000000,
        IsKitPrintItemUnit = 0x2000000,
        IsKitPrintPrice = 0x4000000,
        IsKitPrintAmount = 0x8000000,
        IsKitPrintOrderNo = 0x10000000,
        IsKitPrintCurrentDate = 0x20000000,
        /// <summary>
        /// 0x40000000 is the highest positive bit of the int base type.
        /// </summary>
        IsKitPrintOper = 0x40000000,
    }
}
