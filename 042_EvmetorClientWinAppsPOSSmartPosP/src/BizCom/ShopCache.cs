/*
 * Bit flags for the parts of the shop cache; All (15) is 1|2|4|8, which covers every part.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum ShopCache
    {
        All = 15,
        Item = 1,
        PayConfig = 2,
        Promotion = 4,
        WCTConfig = 8
    }
}
