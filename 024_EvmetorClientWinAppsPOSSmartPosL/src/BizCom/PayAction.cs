/*
 * Pay is 0, so an unset value means Pay; then Round is 1 and Change is 2.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom {
    public enum PayAction {
        Pay = 0,
        Round,
        Change,
    }
}
