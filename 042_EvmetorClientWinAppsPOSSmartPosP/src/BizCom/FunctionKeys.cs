/*
 * Function key actions numbered 0 to 28 in mixed decimal and hex; names shared with
 * FunctionKeysCommon often differ in value, for example ProBill is 25 here but 2 there.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum FunctionKeys
    {
        None = 0,
        OpenCashBox = 1,
        DataUp = 2,
        DataDown = 3,
        ReturnOrder = 4,
        Flavor = 5,
        AddFood = 6,
        Give = 7,
        Discount = 8,
        WX = 9,
        ZFB = 10,
        SXP = 11,
        LockScreen = 12,
        Bill = 13,
        NumberAdd = 14,
        NumberSub = 15,
        NumberModify = 16,
        Del = 17,
        /// <summary>
        /// 0x13 is 19, so no member holds 18 between Del (17) and SaveOrder.
        /// </summary>
        SaveOrder = 0x13,
        TakeOrder = 20,
        AndDesk = 0x15,
        TurnDesk = 0x16,
        PutDesk = 0x17,
        LoginToWeb = 0x18,
        ProBill = 0x19,
        XJF = 0x1a,
        OpenDesk = 0x1b,
        AddOrder = 28,
        /// <summary>
        /// CopyDesk shares 6 with AddFood, so the two cannot be told apart by value.
        /// </summary>
        CopyDesk = AddFood
    }
}
