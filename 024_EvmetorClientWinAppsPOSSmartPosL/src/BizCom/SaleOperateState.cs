/*
 * Sale operation phase: None 0 (the default), Operating 1, Accounting 2.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom {
    public enum SaleOperateState {
        None = 0,
        Operating = 1,
        Accounting = 2
    }
}
