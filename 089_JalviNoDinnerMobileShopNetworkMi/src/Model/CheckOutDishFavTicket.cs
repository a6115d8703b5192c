/*
 * Plain property bag of payment, member, coupon and branch identifiers with two integer ids that
 * default to zero.
 */
namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    public class CheckOutDishFavTicket
    {
        public string payno { get; set; }
        public string memberno { get; set; }
        public string ch_dishfavno { get; set; }
        public string ch_branchno { get; set; }
        public int al_flowid { get; set; }
        public int al_dishfavid { get; set; }
    }
}
