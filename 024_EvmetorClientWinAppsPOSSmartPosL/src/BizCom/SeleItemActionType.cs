/*
 * SALE 0, RETURN 1 and GIFT 2 match the first three OrderType values.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom {
    public enum SeleItemActionType {
        SALE = 0,
        RETURN = 1,
        GIFT = 2
    }
}
