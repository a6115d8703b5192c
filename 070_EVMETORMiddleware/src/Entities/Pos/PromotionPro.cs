/*
 * Holds one numbered tier of a promotion: an Amount paired with a Minus value and a project
 * number, keyed by Promotionno plus Id.
 */
using System;
using EVMETOR.Core.Data;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Middleware.Entities.Pos
{
    [Serializable]
    public class PromotionPro : BaseEntity
    {

        public virtual string Promotionno { get; set; }
        /// <summary>
        /// Id separates several tiers that share one Promotionno.
        /// </summary>
        public virtual int Id { get; set; }
        public virtual decimal Amount { get; set; }
        public virtual decimal Minus { get; set; }
        public virtual string Projectno { get; set; }



        public PromotionPro()
        {
        }
    }
}
