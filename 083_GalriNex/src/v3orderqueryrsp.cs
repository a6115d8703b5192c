/*
 * Holds an order-query reply as nineteen string properties with no logic, so callers must parse
 * amounts, times and status themselves and treat any unset field as null.
 */
namespace GalriNex  
{  
    public class v3orderqueryrsp  
    {  
        public string random_str_a { get; set; }

        public string random_str_b { get; set; }

        /// <summary>
        /// Nothing here decides which code values mean success; code and msg pass through as text.
        /// </summary>
        public string code { get; set; }

        public string msg { get; set; }

        public string trade_no { get; set; }

        public string out_trade_no { get; set; }

        public string zalreno_channel { get; set; }

        public string pay_way { get; set; }

        /// <summary>
        /// Amounts are kept as strings, so no number format or rounding is applied; receipt_amount
        /// and buyer_pay_amount are stored separately from this total.
        /// </summary>
        public string total_amount { get; set; }

        public string trade_time { get; set; }

        public string third_trade_no { get; set; }

        public string evmetor_create_order_fail { get; set; }

        public string buyer_user_id { get; set; }

        public string buyer_logon_id { get; set; }

        public string openid { get; set; }

        public string sub_openid { get; set; }

        public string receipt_amount { get; set; }

        public string buyer_pay_amount { get; set; }

        public string trade_status { get; set; }


    }  
}
