namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PCDataSync
{
    /// <summary>
    /// 同步指令类型 (SynCommandData.OperType), the numbers ServerSyncProxy switches on:
    /// 0 connect, 1 add/update bill or table, 2 delete, 3 bill paid.
    /// </summary>
    public enum SynType
    {
        Connect = 0,
        Update = 1,
        Delete = 2,
        BillPay = 3
    }
}
