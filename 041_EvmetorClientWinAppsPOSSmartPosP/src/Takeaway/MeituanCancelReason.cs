/*
 * Supplies a fixed catalogue of seven cancellation reasons, each pairing a code from 2001 to 2007
 * with its reason text. The catalogue is an instance property, so reading it needs an object of
 * this class even when that object's own fields are unset.
 */
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Takeaway
{
    public class MeituanCancelReason
    {
        public int reasonCode { get; set; }
        public string reason { get; set; }

        public List<MeituanCancelReason> Reasons
        {
            get
            {
                // A new list is built on every read, so changes to one returned list never reach
                // the next.
                return new List<MeituanCancelReason>()
               {
                   new MeituanCancelReason(){  reason="商家超时接单", reasonCode=2001 },
                   new MeituanCancelReason(){  reason="非顾客原因修改订单", reasonCode=2002 },
                   new MeituanCancelReason(){  reason="非客户原因取消订单", reasonCode=2003 },
                   new MeituanCancelReason(){  reason="配送延迟", reasonCode=2004 },
                   new MeituanCancelReason(){  reason="售后投诉", reasonCode=2005 },
                   new MeituanCancelReason(){  reason="用户要求取消", reasonCode=2006 },
                   new MeituanCancelReason(){  reason="其他原因", reasonCode=2007 }
               };
            }
        }
    }

}
