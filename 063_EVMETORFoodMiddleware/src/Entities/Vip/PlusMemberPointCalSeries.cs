using EVMETOR.Core.Data;
using System;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
    /// <summary>
    /// Amount-to-points rate for one series within a scheme, keyed by scheme and series number.
    /// </summary>
    [Serializable]
    public class PlusMemberPointCalSeries : BaseEntity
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
        /// 金额
        /// </summary>
        public virtual decimal? Amount { get; set; }
        /// <summary>
        /// 每积点
        /// </summary>
        public virtual int? Point { get; set; }
    }
}
