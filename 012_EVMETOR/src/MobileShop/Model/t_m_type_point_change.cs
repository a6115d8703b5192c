/*
 * Pairs a decimal num_point with a decimal num_amt, both defaulting to zero.
 */
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;

namespace MobileShop.Model
{
    public class t_m_type_point_change
    {
        public decimal num_point { get; set; }
        public decimal num_amt { get; set; }
    }
}
