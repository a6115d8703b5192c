/*
 * Holds one dish line of an order, with orderno and billno, item identity, quantity, prices and
 * memo text. Quantity and prices are nullable, so lifted arithmetic applies: an ordernum of 2
 * times a null saleprice yields null, not 0.
 */
using System;

namespace JalviNo.Dinner.KZSocketMiddleware.Model
{
    public class MidOrderDishDetail
    {
        public int Id { get; set; }
        public string billno { get; set; }
        public decimal? add_suit { get; set; }
        public string branch_no { get; set; }
        public string suitflag { get; set; }
        public string item_name { get; set; }
        public string item_spec { get; set; }
        public string item_unit { get; set; }
        public string itemid { get; set; }
        public string itemno { get; set; }
        public string openid { get; set; }
        public DateTime? operdate { get; set; }
        public string orderno { get; set; }
        public decimal? ordernum { get; set; }
        public decimal? saleprice { get; set; }
        public decimal? saleprice_org { get; set; }
        public string shopid { get; set; }
        public string special { get; set; }
        public string suitno { get; set; }
        public string type { get; set; }
        public string vch_dish_memo { get; set; }
        public string message { get; set; }
        public string half { get; set; }
        public string behaviors { get; set; }
        public decimal num_disamt { get; set; }


        /// <summary>
        /// An int here but a decimal in ReturnOrderDetailInfo, and the explicit cast from decimal
        /// truncates, so (int)95.5m becomes 95.
        /// </summary>
        public int int_discount { get; set; }
        
        
        public string ch_type { get; set; }
        public decimal num_amt { get; set; }
    }
}
