/*
 * Data holder for one temporary dish line of a bill, with quantity, current and original price,
 * change and add amounts, string flags, an operation date and two split ticket amounts.
 */
using System;
namespace JalviNo.Dinner.KZSocketMiddleware.Model
{
    public  class selrofen_u_tmp_orderdish
    {
        public selrofen_u_tmp_orderdish()
        {}
        #region Model
        public string billno    { get; set; }
        public string tableno   { get; set; }
        public int id           { get; set; }
        public string dishno    { get; set; }
        public string spec      { get; set; }
        public decimal num      { get; set; }
        /// <summary>
        /// price and price_org are kept apart, and nothing here derives amt_change or amt_add from
        /// them.
        /// </summary>
        public decimal price    { get; set; }
        public decimal price_org    { get; set; }
        public decimal amt_change   { get; set; }
        public decimal amt_add  { get; set; }
        public string change_dish   { get; set; }
        public string suitflag  { get; set; }
        public string suitno    { get; set; }
        public string seatflag  { get; set; }
        public string dishflag  { get; set; }
        public string weigh     { get; set; }
        /// <summary>
        /// operdate is non-nullable, so an unset value reads DateTime.MinValue rather than null.
        /// </summary>
        public DateTime operdate    { get; set; }
        public int discount     { get; set; }
        public string special   { get; set; }
        /// <summary>
        /// kz_flowid is a string, unlike the int id, so it is compared as text.
        /// </summary>
        public string kz_flowid { get; set; }
        public string presentflag { get; set; }
        public decimal fTicketSplitMoney { get; set; }
        public decimal fTicketSplitMoneyOfPos { get; set; }

        #endregion Model

    }
}
