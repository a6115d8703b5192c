/*
 * A dish coupon used at checkout: pay and member numbers, coupon and branch codes, two int ids, a
 * member coupon id string, and long item and spec ids, all plain settable properties.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3
{
    /// <summary>
    /// 菜品优惠券对象
    /// </summary>
    public class CheckOutDishFavTicket
    {
        public string payno { get; set; }
        public string memberno { get; set; }

        public string ch_dishfavno { get; set; }
        public string ch_branchno { get; set; }

        public int al_flowid { get; set; }
        public int al_dishfavid { get; set; }
        public string membercouponId { get; set; }
        public Int64 itemId { get; set; }
        public Int64 SpecId { get; set; }
    }
}
