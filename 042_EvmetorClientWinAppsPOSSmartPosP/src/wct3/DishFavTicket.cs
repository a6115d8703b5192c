/*
 * A dish coupon record with column-style names. The date and time values and the type, flag,
 * branch, pay, dish, spec, ticket and member codes are all strings; num_amt is the only decimal
 * and int_id the only int.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3
{
    /// <summary>
    /// 菜品优惠券对象
    /// </summary>
    public class DishFavTicket
    {
        public string dt_stime { get; set; }
        public string ch_type { get; set; }
        public string ch_flag { get; set; }
        public string ch_branchno { get; set; }
        public string ch_payno { get; set; }
        public string dt_end { get; set; }
        public string dt_begin { get; set; }
        public decimal num_amt { get; set; }
        /// <summary>
        /// num_ticket is a string despite its prefix, unlike the decimal num_amt.
        /// </summary>
        public string num_ticket { get; set; }
        public string vch_spec { get; set; }
        public string ch_dishno { get; set; }


        public string tickey_type { get; set; }
        public string vch_ticketname { get; set; }
        public string ch_dishfavno { get; set; }
        public string vch_memberno { get; set; }
        public string dt_etime { get; set; }
        public int int_id { get; set; }
    }
}
