/*
 * Return kinds 0 to 5; Normal aliases ReturnItem (0), while OrderRefund and Superior alias
 * ReturnOrder (1).
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum ReturnItemType
    {
        ReturnItem = 0,
        ReturnOrder = 1,
        Selloff = 2,
        RetrunHead = 3,
        OrderGoods = 4,
        订单退 = 5,
        Normal = ReturnItem,
        OrderRefund = ReturnOrder,
        Superior = ReturnOrder,
    }
}
