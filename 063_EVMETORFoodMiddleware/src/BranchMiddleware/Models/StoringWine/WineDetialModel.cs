/*
 * Plain data holder for one detail row, made of string codes and flags, decimal amounts and
 * operator dates, with no logic of its own. It shares the vch_cofferno field with WineMasterModel.
 * Its quantity num_num is held as a string, unlike the decimal amounts.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.StoringWine
{
    public class WineDetialModel
    {
        public string vch_cofferno { get; set; }
        public int Int_no { get; set; }
        public string Vch_no { get; set; }
        public string num_num { get; set; }
        public decimal num_amount { get; set; }
        public decimal num_receivable { get; set; }
        public decimal num_realamount { get; set; }
        public string memo { get; set; }
        public string ch_cancel { get; set; }
        public string vch_operID { get; set; }
        /// <summary>
        /// dt_operdate, dt_validdate and dt_operdate1 are non-nullable, so any left unset read as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime dt_operdate { get; set; }
        public string ch_upflag { get; set; }
        public DateTime dt_validdate { get; set; }
        public decimal num_finish { get; set; }
        public string disName { get; set; }
        public string spec { get; set; }
        public string vch_operid1 { get; set; }
        public DateTime dt_operdate1 { get; set; }

    }

}
