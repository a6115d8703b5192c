/*
 * Data holder for one numbered row (IntId) of a promotion, pairing a decimal Amount with a decimal
 * Minus and a ProjectNo.
 */
using System;

namespace JalviNo.Dinner.KZSocketMiddleware
{
    public class PromotionPro
    {
        public string ShopId { get; set; }
        public string BranchNo { get; set; }
        public string PromotionNo { get; set; }
        public int IntId { get; set; }
        public decimal Amount { get; set; }
        public decimal Minus { get; set; }
        public string ProjectNo { get; set; }
        public Guid Guid { get; set; }
    }
}
