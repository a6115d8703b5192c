/*
 * Stored-value row kinds; recharge is 1 and saleReturn is 2, so the values do not follow
 * declaration order.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum SotreValueItemType
    {
        sale = 0,
        saleReturn = 2,
        recharge = 1,
        rechargeReturn = 5
    }
}
