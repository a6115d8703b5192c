/*
 * Flat record of one line stored against a wine coffer, keyed by vch_cofferno and Int_no. It holds
 * the amounts, cancel and upload flags, two operator stamps, and a display name and spec; it has
 * no logic.
 */
using System;

namespace EVMETOR.Middleware.Models.StoringWine
{
    public class WineDetialModel
    {
        public string vch_cofferno { get; set; }
        public Int32 Int_no { get; set; }
        public string Vch_no { get; set; }
        /// <summary>
        /// Held as text, unlike the decimal amounts beside it.
        /// </summary>
        public string num_num { get; set; }//配菜数量
        public decimal num_amount { get; set; }//总价
        public decimal num_receivable { get; set; }
        public decimal num_realamount { get; set; }//实际找补金额
        public string memo { get; set; }//备注
        public string ch_cancel { get; set; }
        public string vch_operID { get; set; }
        public DateTime dt_operdate { get; set; }
        public string ch_upflag { get; set; }
        public DateTime dt_validdate { get; set; }
        public decimal num_finish { get; set; }
        public string disName { get; set; }//菜品名
        public string spec { get; set; }//菜品规格

        public string vch_operid1 { get; set; }

        public DateTime dt_operdate1 { get; set; }
    }
}
