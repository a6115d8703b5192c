/*
 * Precent is 0, so an uninitialised value means Precent; Amount follows as 1.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom {
    public enum DiscountMode {
        Precent = 0,
        Amount,
    }
}
