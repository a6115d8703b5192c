/*
 * Holds two three-digit trade code strings in public static fields that can be reassigned.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.Pos.API
{
    public static class TradeType
    {
        public static string SALE = "000";
        public static string QUERY = "003";
    }
}
