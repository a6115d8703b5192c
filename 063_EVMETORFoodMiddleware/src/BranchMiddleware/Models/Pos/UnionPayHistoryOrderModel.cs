/*
 * Carries one history order row as strings: request order number, pay amount, order time, a
 * separate display time and a pay code. The amount and times are kept unparsed here.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    [Serializable]
    public class UnionPayHistoryOrderModel
    {
        public string request_orderno { get; set; }
        public string pay_amt { get; set; }
        public string order_time{ get; set; }
        public string order_time_show { get; set; }
        public string pay_code { get; set; }
    }
}
