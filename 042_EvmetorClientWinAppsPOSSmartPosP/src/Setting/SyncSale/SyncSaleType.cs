/*
 * Sale sync side: Server is 0 and the default, Client is 1.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.SyncSale
{
    public enum SyncSaleType
    {
        Server,
        Client
    }
}
