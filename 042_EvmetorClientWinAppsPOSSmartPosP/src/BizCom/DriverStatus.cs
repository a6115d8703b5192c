/*
 * Rider delivery statuses: non-negative values track progress steps, and the names at -1 to -7 and
 * at -100 are error or unknown cases.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum DriverStatus
    {
        None = 0,
        UnPush = 1,
        UnReceive = 2,
        Comfirm = 3,
        Received = 5,
        InShop = 6,
        Dispatching = 7,
        Dispatched = 10,
        Cancel = 15,
        /// <summary>
        /// 0x15 is 21 and 0x16 is 22, so ShopConfirm does not equal Cancel (15).
        /// </summary>
        ShopConfirm = 0x15,
        DispatchErrorOperateFail = -7,
        DispatchErrorOperateFinish = 0x16,
        CallFail = -1,
        DispatchError = -2,
        CancleError = -3,
        UnTransfer = 4,
        DispatchOverTime = -4,
        TakeOverTime = -5,
        DeliverError = -6,
        Transfering = 8,
        StaffCard = 9,
        Unknown = -100,
        已送达 = 23,
    }
}
