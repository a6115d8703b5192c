/*
 * SALE through ANEWSALE are 0 to 5, and Empty is -1, so the default 0 means SALE.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom
{
    public enum OrderType
    {
        SALE = 0,
        RETURN = 1,
        GIFT = 2,
        SAVING = 3,
        SAVINGRETURN = 4,
        ANEWSALE=5,
        Empty = -1
    }

}
