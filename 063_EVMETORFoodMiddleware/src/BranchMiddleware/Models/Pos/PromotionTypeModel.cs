/*
 * Pairs a Promotionno with a Typeno. PromotionModel.ExcludeTypes holds lists of these pairs.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    [Serializable]
    public class PromotionTypeModel
    {
        public virtual string Promotionno { get; set; }
        public virtual string Typeno { get; set; }
    }
}
