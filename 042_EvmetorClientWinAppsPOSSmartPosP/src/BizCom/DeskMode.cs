/*
 * Desk modes Table (0) and Seat (1); Middle and 正常版 both alias Table.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum DeskMode
    {
        Table = 0,
        Seat = 1,
        Middle = Table,
        正常版 = Table,
    }
}
