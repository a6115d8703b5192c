/*
 * Holds one threshold line of a promotion: an amount, an optional Minus value and a project
 * number.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    [Serializable]
    public class PromotionProModel
    {
        /// <summary>
        /// Private, so code outside the class cannot call new; it starts Minus at 0 rather than
        /// null.
        /// </summary>
        private PromotionProModel()
        {
            Minus = 0m;
        }

        public virtual string Promotionno { set; get; }
        public virtual int Id { set; get; }
        public virtual decimal Amount { set; get; }
        public virtual decimal? Minus { set; get; }
        public virtual string Projectno { set; get; }
    }
}
