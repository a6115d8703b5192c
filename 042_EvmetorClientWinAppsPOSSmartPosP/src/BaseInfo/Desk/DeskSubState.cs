/*
 * Numbers desk sub-states 0 through 13 in declaration order, with 取消 and Settled pinned at 12 and
 * 13.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk
{
    public enum DeskSubState
    {
        All,
        Booked,
        Canceled,
        Opened,
        Expired,
        Tran,
        NewBILL,
        SALEING,
        SELLOFF,
        CANCELSEATING,
        CHECKOUT,
        Normal,
        取消 = 12,
        Settled = 13,
        /// <summary>
        /// Each member from here down aliases an earlier state, so ToString on a shared value
        /// yields only one of its names.
        /// </summary>
        BookOn = Booked,
        UnSettled = Opened,
        预订中 = Booked,
        已失约 = Expired,
        已作废 = Canceled,
        已完成 = Opened,
        已转单 = Tran,
    }
}
