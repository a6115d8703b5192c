/*
 * Mapping status codes written in hex, equal to 10, 30, 31, 40, 50 and 60 in decimal.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom
{
    public enum MappingStatus
    {
        审核中 = 0x0a,
        审核通过 = 0x1e,
        预审核通过 = 0x1f,
        门店ID已映射过 = 0x28,
        点评ID已映射过 = 0x32,
        点评ID不存在 = 0x3c
    }
}
