/*
 * One tier of a promotion, keyed by Promotionno and Id, pairing an Amount with a Minus value and a
 * consumption type; PromotionModel.Details holds a list of these.
 */
using System;

namespace EVMETOR.Middleware.Models.Pos
{
    [Serializable]
    public class PromotionProModel
    {
        /// <summary>
        /// 单号
        /// </summary>
        public virtual string Promotionno { get; set; }

        public virtual int Id { get; set; }

        public virtual decimal Amount { get; set; }

        public virtual decimal Minus { get; set; }

        /// <summary>
        /// 消费类型
        /// </summary>
        public virtual string Projectno { get; set; }
    }
}
