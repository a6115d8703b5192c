/*
 * Data holder linking one PromotionNo of a branch to one TypeNo, with its own Guid.
 */
using System;

namespace JalviNo.Dinner.KZSocketMiddleware
{
    public class PromotionOmType
    {
        public string ShopId { get; set; }
        public string BranchNo { get; set; }
        public string PromotionNo { get; set; }
        public string TypeNo { get; set; }
        public Guid Guid { get; set; }
    }
}
