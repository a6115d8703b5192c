/*
 * Settable record for one account row: flow_id, account and merchant names, shop_id, main and
 * status flags, memo, operdate, and public_key and private_key strings.
 */
using System;

namespace EVMETOR.Food.Middleware.Business.Sys
{
    public class FranchiseAccountModel
    {
        public int flow_id { get; set; }
        public string account_name { get; set; }
        public string shop_id { get; set; }
        public string main_flag { get; set; }
        public string merchant_name { get; set; }
        public DateTime operdate { get; set; }
        public string public_key { get; set; }
        public string private_key { get; set; }
        public string status_flag { get; set; }
        public string memo { get; set; }
    }
}
