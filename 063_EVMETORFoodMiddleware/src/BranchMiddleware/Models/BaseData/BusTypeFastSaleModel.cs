/*
 * Carries the fast-sale setup for a business type: optional begin and end times for breakfast,
 * lunch and dinner, each paired with a dish names-with-spec string and a dish numbers-with-spec
 * string, plus a card spending limit and a title. Every member is virtual, and the remaining
 * members come from BaseViewModel.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData
{
    [Serializable]
    public class BusTypeFastSaleModel : BaseViewModel
    {
        public virtual DateTime? BreakfastBegin { get; set; }
        public virtual DateTime? BreakfastEnd { get; set; }
        public virtual string BreakfastDishNameAndSpec { get; set; }
        public virtual string BreakfastDishNoAndSpec { get; set; }
        public virtual DateTime? LunchBegin { get; set; }
        public virtual DateTime? LunchEnd { get; set; }
        public virtual string LunchDishNameAndSpec { get; set; }
        public virtual string LunchDishNoAndSpec { get; set; }
        public virtual DateTime? DinnerBegin { get; set; }
        public virtual DateTime? DinnerEnd { get; set; }
        public virtual string DinnerDishNameAndSpec { get; set; }
        public virtual string DinnerDishNoAndSpec { get; set; }
        public virtual string CardSpendingLimit { get; set; }
        public virtual string FastSaleTitle { get; set; }
    }
}
