/*
 * Data holder for one menu item of a shop branch: names, type, unit, spec, several decimal prices
 * and set-related fields. Its only logic is the constructor default.
 */
using System;

namespace JalviNo.Dinner.KZSocketMiddleware
{
    public class ItemInfo
    {
        public Guid guid { get; set; }
        public string shopid { get; set; }
        public string branch_no { get; set; }
        public string item_no { get; set; }
        public string item_name { get; set; }
        public string typeno { get; set; }
        public string typename { get; set; }
        public string item_unit { get; set; }
        public string item_spec { get; set; }
        /// <summary>
        /// Four separate decimal prices; none is derived from another here, so each one a caller
        /// uses must be filled on its own.
        /// </summary>
        public decimal item_price { get; set; }
        public decimal outprice { get; set; }
        public decimal item_m_price { get; set; }
        public decimal item_oldprice { get; set; }
        public string suitno { get; set; }
        public decimal num_num { get; set; }
        public int int_suititem { get; set; }
        public bool ishalf { get; set; }
        public bool istangshi { get; set; }
        public decimal priceadd { get; set; }
        public bool isdefault { get; set; }
        /// <summary>
        /// isWeight and isCurrentPrice are ints while ishalf, istangshi and isdefault are bools, so
        /// these flags are not stored in one form.
        /// </summary>
        public int isWeight { get; set; }
        public int isCurrentPrice { get; set; }
        public string isFixed { get; set; }

        public ItemInfo()
        {
            // isFixed is a string that starts as "0", so a new item never holds null there; a
            // deserializer that sets it afterwards overrides this.
            isFixed = "0";
        }
    }
}
