/*
 * Store mapping review codes; 0x1f is 31, so 预审核通过 lies between 30 and 40.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum MappingStatus
    {
        审核中 = 10,
        审核通过 = 30,
        预审核通过 = 0x1f,
        门店ID已映射过 = 40,
        点评ID已映射过 = 50,
        点评ID不存在 = 60
    }
}
