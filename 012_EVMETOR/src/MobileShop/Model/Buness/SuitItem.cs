/*
 * Pairs a SuitNo with its list of DishSuitOption entries; the list is null until assigned.
 */
using System.Collections.Generic;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;

namespace MobileShop.Model.Buness
{
    public class SuitItem
    {
        public string SuitNo { get; set; }
        public List<DishSuitOption> DishSuitOptionItem { get; set; }
    }
}
