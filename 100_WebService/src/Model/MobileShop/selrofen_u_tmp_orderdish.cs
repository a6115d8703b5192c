/*
 * Plain row for one ordered dish on a bill and table: quantity, current and original price, change
 * and add amounts, suit, seat and hang flags, print settings and the time it was entered. It has
 * no logic.
 */
using System;

namespace WebService.Model.MobileShop
{
    /// <summary>
    /// 菜品
    /// </summary>
    public  class selrofen_u_tmp_orderdish
    {
        public string billno { get; set; }
        public string tableno { get; set; }
        public int id { get; set; }
        public string dishno { get; set; }
        public string spec { get; set; }
        public decimal num { get; set; }
        public decimal price { get; set; }
        /// <summary>
        /// price_org sits beside price, amt_change and amt_add, but nothing here derives one from
        /// another; each holds whatever the caller sets.
        /// </summary>
        public decimal price_org { get; set; }
        public decimal amt_change { get; set; }
        public decimal amt_add { get; set; }
        public string change_dish { get; set; }
        public string suitflag { get; set; }
        public string suitno { get; set; }
        public string seatflag { get; set; }
        public string dishflag { get; set; }
        public string weigh { get; set; }
        /// <summary>
        /// Not nullable, so an unset value reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime operdate { get; set; }
        public int discount { get; set; }
        public string special { get; set; }
        public string vch_print_memo { get; set; }
        public string hangUp { get; set; }
        public string printProjectId { get; set; }
    }
}
