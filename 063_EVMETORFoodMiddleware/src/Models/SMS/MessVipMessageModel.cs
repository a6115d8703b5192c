/*
 * Holds one record of card and message fields as plain auto-properties, with no logic. Dates are
 * mixed: oper_date is a DateTime, while send_year and send_date are strings, so any date
 * comparison on the last two needs parsing first. Most amounts are decimal, but vch_amount is a
 * string. The class is marked [Serializable], so binary-style serializers include every backing
 * field.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.SMS
{
    /// <summary>
    /// Mess_vip_message
    /// </summary>
    [Serializable]
    public class MessVipMessageModel
    {
        public int flow_id { get; set; }
        public string mess_type { get; set; }
        public string send_flag { get; set; }
        /// <summary>
        /// Being a non-nullable DateTime, this reads as DateTime.MinValue when never set, not null.
        /// </summary>
        public DateTime oper_date { get; set; }
        public string branch_no { get; set; }
        public string branch_name { get; set; }
        public string card_id { get; set; }
        public string card_type { get; set; }
        public string to_card_type { get; set; }
        public string father_card { get; set; }
        public decimal giv_ralvibex_num { get; set; }
        public string oper_type { get; set; }
        public decimal change_amt { get; set; }
        public decimal savelist_amt { get; set; }
        public string flow_no { get; set; }
        public string item_no { get; set; }
        public decimal ralvibex_num { get; set; }
        public decimal flow_amt { get; set; }
        public string send_year { get; set; }
        public string send_date { get; set; }
        public string card_little { get; set; }
        /// <summary>
        /// Unlike the decimal amounts around it, this is text, so summing it with them needs an
        /// explicit parse.
        /// </summary>
        public string vch_amount { get; set; }
        public decimal num_point_remain { get; set; }
    }
}
