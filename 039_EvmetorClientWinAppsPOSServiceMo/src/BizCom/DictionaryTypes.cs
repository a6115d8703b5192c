/*
 * Dictionary type codes with explicit values; no member has the value 0, so the default value has
 * no name.
 */
namespace Evmetor.Client.WinApps.POS.ServiceMode.BizCom
{
    public enum DictionaryTypes : byte
    {
        Industry = 2,
        RestaurantIndustry = 6,
        Unit = 3,
        MarketRegion = 4,
        SupplyChainIndustry = 5
    }
}
