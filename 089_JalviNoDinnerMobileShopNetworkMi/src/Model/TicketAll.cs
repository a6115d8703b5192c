/*
 * Carries a full coupon record in one flat shape, combining dish coupon identifiers with four
 * DateTime validity fields, branch lists and string state fields.
 */
using System;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    public class TicketAll
    {
        public String vch_memberno { get; set; }
        public string ch_dishfavno { get; set; }
        public string vch_ticketname { get; set; }
        public string tickey_type { get; set; }
        public string ch_dishno { get; set; }
        public string vch_spec { get; set; }
        public decimal num_amt { get; set; }
        /// <summary>
        /// These four are DateTime, not string as in DishFavTicket, so JSON deserialization must
        /// parse them: a missing value leaves DateTime.MinValue, and unparseable text makes
        /// deserialization throw.
        /// </summary>
        public DateTime dt_begin { get; set; }
        public DateTime dt_end { get; set; }
        public string ch_payno { get; set; }
        public string ch_branchno { get; set; }
        public string ch_flag { get; set; }
        public string ch_type { get; set; }
        public DateTime dt_stime { get; set; }
        public DateTime dt_etime { get; set; }
        public string vch_describe { get; set; }
        public string ch_origin { get; set; }
        public int int_id { get; set; }
        public decimal num_buyprice { get; set; }
        public string vch_explain { get; set; }
        public string vch_branchs { get; set; }
        public string dish_list { get; set; }
        public string ch_state { get; set; }
        public string useorlimitdate { get; set; }
    }
}
