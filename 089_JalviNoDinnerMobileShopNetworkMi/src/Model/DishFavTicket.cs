/*
 * Carries one dish coupon record as flat properties, with its dates and times typed as string
 * rather than DateTime, unlike TicketAll.
 */
namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    public class DishFavTicket
    {

        public string vch_memberno { get; set; }
        public string ch_dishfavno { get; set; }
        public string vch_ticketname { get; set; }
        public string tickey_type { get; set; }
        public string ch_dishno { get; set; }
        public string vch_spec { get; set; }
        public decimal num_ticket { get; set; }
        public decimal num_amt { get; set; }
        /// <summary>
        /// These date and time fields stay strings, so any range check or comparison needs explicit
        /// parsing by the caller.
        /// </summary>
        public string dt_begin { get; set; }
        public string dt_end { get; set; }
        public string ch_payno { get; set; }
        public string ch_branchno { get; set; }
        public string ch_flag { get; set; }
        public string ch_type { get; set; }
        public string dt_stime { get; set; }
        public string dt_etime { get; set; }
        public int int_id { get; set; }
        public decimal num_buyprice { get; set; }
        public string vch_explain { get; set; }
        public string vch_branchs { get; set; }
        public string dish_list { get; set; }
        public string sk { get; set; }
    }
}
