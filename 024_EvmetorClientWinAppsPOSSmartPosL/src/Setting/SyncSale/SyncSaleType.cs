/*
 * Chooses Server or Client for sale syncing; Server is 0 and so the default.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Setting.SyncSale
{
    public enum SyncSaleType
    {
        Server,
        Client,
    }
}
