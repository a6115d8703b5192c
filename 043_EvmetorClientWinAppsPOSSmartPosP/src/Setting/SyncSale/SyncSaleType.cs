/*
 * Server takes 0 and Client takes 1, the reverse of the values in the SQLite namespace's enum.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.SyncSale
{
    public enum SyncSaleType
    {
        Server,
        Client
    }
}
