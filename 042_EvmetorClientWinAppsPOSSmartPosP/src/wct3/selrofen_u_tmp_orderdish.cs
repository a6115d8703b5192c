/*
 * Stores one dish line of an order as plain properties. These cover bill and table, dish number
 * and name, spec, quantity, price and price adjustments, set-meal, seat, weighing, hang-up and
 * print fields, an operation date and a promotion id. Only ProId has an explicit backing field,
 * initialized to 0. The other properties are auto-properties that start as null strings, zero
 * numbers, DateTime.MinValue or false. Nothing is validated or derived.
 */
using System;
using Evmetor.ShopERP.Server.ModelData.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3
{
    public class selrofen_u_tmp_orderdish
    {        
        /// <summary>
        /// Declared outside the region. It stays 0 until a caller assigns a promotion id through
        /// ProId.
        /// </summary>
        private long m_proId = 0;

        #region SELROFEN_U_TMP_ORDERDISH 成员

        public string billno { get; set; }

        public string tableno { get; set; }

        public int id { get; set; }

        public string dishno { get; set; }

        public string dishname { get; set; }

        public string spec { get; set; }

        /// <summary>
        /// Quantity and the price fields are decimal, while discount is an Int32 with no range
        /// check, so a fractional discount cannot be stored.
        /// </summary>
        public Decimal num { get; set; }

        public Decimal price { get; set; }

        public Decimal price_org { get; set; }

        public Decimal amt_change { get; set; }

        public Decimal amt_add { get; set; }

        public String change_dish { get; set; }

        public string suitflag { get; set; }

        public string suitno { get; set; }

        public string seatflag { get; set; }

        public string  dishflag { get; set; }

        public string weigh { get; set; }

        public string isweighing { get; set; }

        /// <summary>
        /// DateTime.MinValue when never assigned.
        /// </summary>
        public DateTime operdate { get; set; }

        public Int32 discount { get; set; }

        public string special { get; set; }

        public long ProId
        {
            get { return m_proId; }
            set { m_proId = value; }
        }

        public string hangUp { get; set; }
      
        public string memo { get; set; }

        public decimal memo_price_add { get; set; }

        public string vch_print_memo { get; set; }

        public string ordishno { get; set; }

        public string ordishspec { get; set; }

        public string original { get; set; }

        public string printProjectId { get; set; }

        /// <summary>
        /// isProduced is a bool, while the other flags such as suitflag, seatflag, dishflag,
        /// isweighing and presentFlag are strings whose contents are not checked.
        /// </summary>
        public bool isProduced { get; set; }

        public string presentFlag { get; set; }

        #endregion

    }
}
