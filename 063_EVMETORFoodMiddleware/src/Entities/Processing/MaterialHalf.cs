using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.Processing
{
    /// <summary>
    /// 半制品组成
    /// </summary>
    [Serializable]
    public class MaterialHalf : BaseEntity
    {
        /// <summary>
        /// 半制品代码
        /// </summary>
        public virtual string HalfNo { get; set; }

        /// <summary>
        /// 原材料代码
        /// </summary>
        public virtual string MaterialNo { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public virtual string Spec { get; set; }

        /// <summary>
        /// 用量
        /// </summary>
        public virtual decimal? Num { get; set; }
        /// <summary>
        /// 损耗率
        /// </summary>
        public virtual decimal? Rate { get; set; }
    }
}
