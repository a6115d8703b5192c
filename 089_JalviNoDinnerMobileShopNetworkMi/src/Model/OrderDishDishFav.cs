/*
 * Flat record tying a member, bill, table and branch to dish coupon identifiers, with type,
 * amounts and member contact fields. Every member is a plain auto-property, so unset values stay
 * zero or null.
 */
namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    public class OrderDishDishFav
    {
        public string memberno { get; set; }
        public string billno { get; set; }
        public string tableno { get; set; }
        public int int_id { get; set; }
        public string fav_type { get; set; }
        public decimal ticket_amt { get; set; }
        public string ch_dishfavno { get; set; }
        public int int_id_fav { get; set; }
        public decimal num_buyprice { get; set; }
        public string membername { get; set; }
        public string vch_typeno { get; set; }
        public string vch_typename { get; set; }
        public string vch_tel { get; set; }
        public string branchno { get; set; }
    }
}
