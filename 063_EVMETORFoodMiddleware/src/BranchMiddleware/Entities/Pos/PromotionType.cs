using System;

using EVMETOR.Food.Branch.Core.Data;


namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// 促销对象
    /// </summary>
    [Serializable]
    public class PromotionType : BaseEntity
    {
        /// <summary>
        /// 促销单号
        /// </summary>
        public virtual string Promotionno { get; set; }

        /// <summary>
        /// 餐厅类型
        /// </summary>
        public virtual string Typeno { get; set; }
       
    }
}
