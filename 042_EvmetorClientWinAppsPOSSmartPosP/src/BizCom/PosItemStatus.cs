/*
 * Item status values 0 to 5; lowercase normal (4) differs from Normal (1).
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum PosItemStatus
    {
        StopSale,
        Normal,
        EstimateClear,
        reset = 3,
        normal = 4,
        disabled = 5
    }
}
