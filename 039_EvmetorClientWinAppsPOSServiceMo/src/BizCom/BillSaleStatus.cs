/*
 * Byte-backed bill sale status, where 0 is a normal sale and 1 is a return.
 */
namespace Evmetor.Client.WinApps.POS.ServiceMode.BizCom
{
    public enum BillSaleStatus : byte
    {
        Normal = 0,
        Return = 1,
    }
}
