/*
 * Numbers the POS function keys explicitly from 0 to 24, with None as 0.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom {
    public enum FunctionKeys {
        None = 0,
        OpenCashBox = 1,
        DataUp = 2,
        DataDown = 3,
        ReturnOrder = 4,
        Flavor = 5,
        AddFood = 6,
        Give = 7,
        Discount = 8,
        WXOrProBill = 9,
        ZFB = 10,
        SXP = 11,
        LockScreen = 12,
        Bill = 13,
        NumberAdd = 14,
        NumberSub = 15,
        NumberModify = 16,
        Del = 17,
        /// <summary>
        /// The numbering jumps from 17 to 19, so no key has value 18 and casting 18 gives an
        /// unnamed value.
        /// </summary>
        SaveOrder = 19,
        TakeOrder = 20,
        AndDesk = 21,
        TurnDesk = 22,
        PutDesk = 23,
        LoginToWeb = 24
    }
}
