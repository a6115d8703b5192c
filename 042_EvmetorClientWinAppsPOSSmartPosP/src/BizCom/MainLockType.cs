/*
 * Byte-sized lock targets: none (0), order (1), table (2) and OrderSn (3), which SaleOrder
 * aliases.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    using System.ComponentModel;

    public enum MainLockType : byte
    {
        None = 0,
        [Description("Order")]
        Order = 1,
        [Description("Table")]
        Table = 2,
        OrderSn = 3,
        SaleOrder = OrderSn,
    }
}
