/*
 * Defines a bill request whose FromType works out the order source from the bill number's prefix.
 * It also defines a notice parameter holder whose message texts start empty and whose notice type
 * starts as "1".
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient
{
    public class CheckOutSumBillRequest : BaseApiRequest
    {
        public CheckOutSumBillRequest()
        { }

        public string BillNo { get; set; }

        public bool Loop { get; set; }

        /// <summary>
        /// Worked out again on every read. A null or blank BillNo gives 本地订单, "WM…" gives
        /// FOODPLATFROM, "WCT…" gives 微餐厅PC版 and any other value gives 本地订单. For example, "WCT0012"
        /// gives 微餐厅PC版. The prefix test is case-sensitive, so "wm01" gives 本地订单. The property has
        /// a getter only, so it is written to JSON but not read back from it.
        /// </summary>
        public OrderFromType FromType
        {
            get
            {
                OrderFromType orderFromType = OrderFromType.本地订单;
                if (!string.IsNullOrWhiteSpace(this.BillNo)) {
                    if (this.BillNo.StartsWith("WM"))
                    {
                        orderFromType = OrderFromType.FOODPLATFROM;
                    }
                    else if (this.BillNo.StartsWith("WCT"))
                    {
                        orderFromType = OrderFromType.微餐厅PC版;
                    }
                    else
                    {
                        orderFromType = OrderFromType.本地订单;
                    }
                }
                

                return orderFromType;
            }
        }

    }

    /// <summary>
    /// The constructor sets both message texts to empty strings, so a new instance holds no null
    /// messages, and it sets NoticeType to "1".
    /// </summary>
    public class CheckOutSumParam
    {
        public CheckOutSumParam()
        {
            NoticeMsg = "";
            VoiceMsg = "";
            NoticeType = "1";
        }
        public string NoticeMsg { get; set; }
        public string VoiceMsg { get; set; }
        public string NoticeType { get; set; }


    }
}
