/*
 * Data holder for one row linking ch_suitno to ch_dishno and vch_spec, with a decimal quantity, a
 * decimal added price and a ch_default string.
 */
namespace JalviNo.Dinner.KZSocketMiddleware
{
    public class ItemSuit
    {
        public int int_suititem { get; set; }
        public string ch_suitno { get; set; }
        public string ch_dishno { get; set; }
        public string vch_spec { get; set; }
        public decimal num_num { get; set; }
        public decimal num_price_add { get; set; }
        public string ch_default { get; set; }
    }
}
