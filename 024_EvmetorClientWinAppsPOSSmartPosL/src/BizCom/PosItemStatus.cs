/*
 * StopSale is 0 and so the default; the lower-case reset, normal and disabled take 3 to 5.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom {
    public enum PosItemStatus {
        StopSale = 0,
        Normal = 1,
        EstimateClear=2,
        reset=3,
        normal=4,
        disabled=5
    }
}
