/*
 * Links a promotion number to a scheme number; PromotionModel.ExcludeTypes holds a list of these,
 * with no logic.
 */
using System;

namespace EVMETOR.Middleware.Models.Pos
{
    [Serializable]
    public class PromotionTypeModel
    {
        /// <summary>
        /// 参号
        /// </summary>
        public virtual string Promotionno { get; set; }

        /// <summary>
        /// 方案号
        /// </summary>
        public virtual string Typeno { get; set; }
    }
}
