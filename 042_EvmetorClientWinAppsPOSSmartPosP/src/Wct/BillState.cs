/*
 * Bill states numbered 0 through 17 with no gaps, None being 0 and the default. Every member has
 * an explicit number, so reordering lines keeps each value, and a new state takes the next free
 * number, 18.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Wct
{
    /// <summary>
    /// 话通账单状态
    /// </summary>
    public enum BillState
    {
        None = 0,
        UnReceive = 1,
        Received = 2,
        KitPrint = 3,
        Finished = 4,
        ReturnBill = 5,
        UnPayOrder = 6,
        Saled = 7,
        SettlingAccounts = 8,
        Returning = 9,
        Settled = 10,
        ReturnProduct = 11,
        NotExist = 12,
        NeedConfirm = 13,
        OnlinePayed = 14,
        Cooked = 15,
        Synchronous = 16,
        SynAndReturn = 17,
    }
}
