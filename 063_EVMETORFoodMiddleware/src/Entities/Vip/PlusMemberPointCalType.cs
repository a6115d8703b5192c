using EVMETOR.Core.Data;
using System;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
    /// <summary>
    /// Per-card-type amount-to-points rate, one level finer than the series rate.
    /// </summary>
    [Serializable]
    public class PlusMemberPointCalType : BaseEntity
    {
        /// <summary>
        /// 方案号
        /// </summary>
        public virtual string ProjectNO { get; set; }
        /// <summary>
        /// 积点系列编号
        /// </summary>
        public virtual string SeriesNO { get; set; }
        /// <summary>
        /// 卡类型编号
        /// </summary>
        public virtual string TypeNO { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public virtual decimal Amount { get; set; }
        /// <summary>
        /// 每积点
        /// </summary>
        public virtual int? Point { get; set; }
    }
}
