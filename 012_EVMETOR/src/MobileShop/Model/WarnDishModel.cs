/*
 * Holds one dish warning record; warncount is decimal, while warnbegin and warnend are plain
 * strings that need parsing before any comparison.
 */
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;

namespace MobileShop.Model
{
    public class WarnDishModel
    {
        public string dishno { get; set; }
        public string spec { get; set; }
        public string dishname { get; set; }
        public decimal warncount { get; set; }
        public string warnbegin { get; set; }
        public string warnend { get; set; }
    }
}
