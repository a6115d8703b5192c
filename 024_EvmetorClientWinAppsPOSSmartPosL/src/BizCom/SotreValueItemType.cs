/*
 * Values are not in declaration order: sale 0, recharge 1, saleReturn 2, rechargeReturn 5.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom {
    public enum SotreValueItemType {
        sale = 0,
        saleReturn = 2,
        recharge = 1,
        rechargeReturn = 5,
    }
}
