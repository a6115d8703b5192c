/*
 * Plain data holder for a master record with string codes, flags, contact fields and three dates,
 * and no behaviour of its own. It carries the same vch_cofferno field as WineDetialModel.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.StoringWine
{
    public class WineMasterModel
    {
        public string vch_cofferno { get; set; }
        public string ch_safedepositno { get; set; }
        public string vch_voucherno { get; set; }
        /// <summary>
        /// dt_save, dt_out and dt_operdate are non-nullable, so any left unset read as
        /// DateTime.MinValue rather than null.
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
        public string memberNo { get; set; }

    }

}
