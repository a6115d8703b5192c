/*
 * Carries one item record as plain auto-properties with no logic or validation, so every value is
 * whatever the caller or mapper assigned. Money and quantity values use decimal to avoid binary
 * rounding, flags are a mix of bool and string, and only the two time values can be null.
 */
using System;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
namespace MobileShop.Model.Buness
{
    public class ItemInfo
    {
        public decimal num_packprice { get; set; }
        public int num_packnum { get; set; }
        public string seriesname { get; set; }
        public string seriesno { get; set; }
        public bool dish_must { get; set; }
        public bool dish_tj { get; set; }
        /// <summary>
        /// Nullable, so a missing time stays null instead of defaulting to DateTime.MinValue; check
        /// HasValue before use.
        /// </summary>
        public DateTime? ch_time2 { get; set; }
        public DateTime? ch_time1 { get; set; }
        public bool isdefault { get; set; }
        public decimal priceadd { get; set; }
        public bool istangshi { get; set; }
        public bool ishalf { get; set; }
        public int int_suititem { get; set; }
        public decimal num_num { get; set; }
        public string suitno { set; get; }
        public decimal item_wmprice { set; get; }
        public decimal item_oldprice { get; set; }
        /// <summary>
        /// Defaults to Guid.Empty until assigned; nothing here generates a value.
        /// </summary>
        public Guid guid { get; set; }
        public string shopid { get; set; }
        public string branch_no { get; set; }
        public string item_no { get; set; }
        public string vch_spell { get; set; }
        public string item_name { get; set; }
        public string typeno { get; set; }
        public decimal plus_price { get; set; }
        public string typename { get; set; }
        public string item_spec { get; set; }
        public decimal item_price { get; set; }
        public decimal outprice { get; set; }
        public decimal item_m_price { get; set; }
        public decimal item_m_price2 { get; set; }
        public decimal item_m_price3 { get; set; }
        public string item_unit { get; set; }
        public decimal plus_wmprice { get; set; }
        /// <summary>
        /// These flags are strings, not bools, so any value the source holds passes through
        /// unchecked.
        /// </summary>
        public string ch_suitflag { get; set; }
        public string ch_electscale { get; set; }
        public string ch_curflag { get; set; }
    }
}
