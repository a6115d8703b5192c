/*
 * Flat row for one dish line of a bill: shop, branch, bill and table keys, dish price and amount
 * data, bill-level state and payment flags, and a result message.
 */
using System;
namespace JalviNo.Dinner.KZSocketMiddleware
{
    public class U_BarCodeOrderPay
    {
        public int int_flowID { get; set; }
        public string ch_shopno { get; set; }
        public string ch_branchno { get; set; }
        public string ch_billno { get; set; }
        public string ch_tableno { get; set; }
        public int int_id { get; set; }
        public string ch_dishno { get; set; }
        public string ch_dishname { get; set; }
        public string vch_spec { get; set; }
        public decimal num_num { get; set; }
        /// <summary>
        /// num_amt is stored as given; nothing here computes it from num_num, num_price,
        /// num_price_add or int_discount, so 2 at 10 plus 1 does not turn into 21 by itself.
        /// </summary>
        public decimal num_price { get; set; }
        public decimal num_price_add { get; set; }
        public int int_discount { get; set; }
        public decimal num_amt { get; set; }
        public string orderno { get; set; }
        public string dishmemo { get; set; }
        public string ch_state { get; set; }
        public DateTime kd_date { get; set; }
        public string ret_message { get; set; }
        public string ch_payflag { get; set; }
        public int int_person { get; set; }
        public string vch_billmemo { get; set; }
        /// <summary>
        /// issuccess and ret_message match the names in ResponseModel, but issuccess has no default
        /// here, so it starts null rather than "N".
        /// </summary>
        public string issuccess { get; set; }
        public string behaviors { get; set; }
        /// <summary>
        /// add_suit and mprice are nullable decimals while the other prices are not, so only these
        /// two can show a missing value.
        /// </summary>
        public decimal? add_suit { get; set; }
        public string suitflag { get; set; }
        public string suitno { get; set; }
        public decimal? mprice { get; set; }
        public string special { get; set; }
        public string ch_type { get; set; }
        public string item_name { get; set; }
    }
}
