/*
 * Flat header record of a stored-wine deposit. It holds coffer and voucher numbers, save and out
 * times, depositor and contact details, state, operator stamp, upload flags and a member number;
 * nothing is computed.
 */
using System;

namespace EVMETOR.Middleware.Models.StoringWine
{
    public class WineMasterModel
    {
        public string vch_cofferno { get; set; }
        public string ch_safedepositno { get; set; }
        public string vch_voucherno { get; set; }
        /// <summary>
        /// Both times are non-nullable and read DateTime.MinValue until they are assigned.
        /// </summary>
        public DateTime dt_save { get; set; }
        public DateTime dt_out { get; set; }
        public string vch_deposit { get; set; }
        public string vch_cardID { get; set; }
        public string vch_other { get; set; }
        public string vch_otherID { get; set; }
        public string vch_address { get; set; }
        public string vch_tel { get; set; }
        public string vch_id { get; set; }
        public string ch_state { get; set; }
        public string memo { get; set; }
        public string vch_operID { get; set; }
        public DateTime dt_operdate { get; set; }
        public string ch_upflag { get; set; }
        public string ch_hqflag { get; set; }
        public string memberNo { get; set; }//会员ID
    }
}
