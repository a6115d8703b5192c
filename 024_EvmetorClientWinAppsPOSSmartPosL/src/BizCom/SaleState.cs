/*
 * Three sale states with implicit values: disabled 0, normal 1, over 2.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom {
    public enum SaleState {
        disabled,
        normal,
        over

    }
}
