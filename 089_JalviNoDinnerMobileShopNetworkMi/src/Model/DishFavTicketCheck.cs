/*
 * Plain property bag of member, coupon, dish, spec and branch identifiers with one integer id; it
 * holds no logic.
 */
using System;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    public class DishFavTicketCheck
    {
        public string memberno { get; set; }
        public string ch_dishfavno { get; set; }
        public string dishno { get; set; }
        public string vch_spec { get; set; }
        public int al_dishfavid { get; set; }
        public String vch_branchno { get; set; }
    }
}
