/*
 * Serializable record of one dish-related ticket: its owner, codes, amounts, validity dates and
 * times, branches and dish list, with no logic.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop
{
    [Serializable]
    public class MobPosDishFavTicket
    {
        public string vch_memberno { get; set; }
        public string ch_dishfavno { get; set; }
        public string vch_ticketname { set; get; }
        public string tickey_type { set; get; }
        public string ch_dishno { set; get; }
        public string vch_spec { set; get; }
        public decimal num_ticket { set; get; }
        public decimal num_amt { set; get; }
        /// <summary>
        /// Dates and times are kept as strings, so no format is checked and they compare as text,
        /// not as dates.
        /// </summary>
        public string dt_begin { set; get; }
        public string dt_end { set; get; }
        public string ch_payno { set; get; }
        public string ch_branchno { set; get; }
        public string ch_flag { set; get; }
        public string ch_type { set; get; }
        public string dt_stime { set; get; }
        public string dt_etime { set; get; }
        public int int_id { set; get; }
        public decimal num_buyprice { set; get; }
        public string vch_explain { set; get; }
        public string vch_branchs { set; get; }
        /// <summary>
        /// Held as one string rather than a collection.
        /// </summary>
        public string dish_list { set; get; }
        public string sk { set; get; }
    }
}
