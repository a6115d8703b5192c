/*
 * One detail row of a promotion, identified by Promotionno and Id, with decimal Amount and Minus
 * values and a Projectno. It is the element type of PromotionModel.Details.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    [Serializable]
    public class PromotionProModel
    {
        public virtual string Promotionno { get; set; }
        public virtual int Id { get; set; }
        public virtual decimal Amount { get; set; }
        public virtual decimal Minus { get; set; }
        public virtual string Projectno { get; set; }
    }
}
