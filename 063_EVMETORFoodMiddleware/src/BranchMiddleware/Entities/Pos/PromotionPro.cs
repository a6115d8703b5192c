using System;

using EVMETOR.Food.Branch.Core.Data;


namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// 促销菜品
    /// </summary>
    [Serializable]
    public class PromotionPro : BaseEntity
    {
        /// <summary>
        /// 促销单号
        /// </summary>
        public virtual string Promotionno { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// 优惠数量
        /// </summary>
        public virtual decimal Amount { get; set; }

        /// <summary>
        /// 刨去数量
        /// </summary>
        public virtual decimal Minus { get; set; }

        /// <summary>
        /// 菜品编号
        /// </summary>
        public virtual string Projectno { get; set; }

    }
}
