/*
 * Carries one history order row: trade and flow numbers, total amount, order time, a display time,
 * pay way and an int interface_type. Every field except interface_type is a string, so amounts and
 * times stay unparsed here.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    [Serializable]
    public class ZalreNoHistoryOrderModel
    {
        public string out_trade_no { get; set; }
        public string flow_no { get; set; }
        public string total_amount { get; set; }
        public string order_time { get; set; }
        public string order_time_show { get; set; }
        public string pay_way { get; set; }
        public string trade_no { get; set; }
        public int interface_type { get; set; }
    }

}
