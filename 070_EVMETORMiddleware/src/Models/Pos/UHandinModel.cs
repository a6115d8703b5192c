using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// 交班表
    /// </summary>
    [Serializable]
    public class UHandinModel
    {
        /// <summary>
        /// 流水号(自动编号生成唯一ID)
        /// </summary>
        /// <value>The flowid.</value>
        public virtual int Flowid { get; set; }

        /// <summary>
        /// (交班人员).
        /// </summary>
        public virtual string Powerid { get; set; }

        /// <summary>
        /// (交班日期).
        /// </summary>
        public virtual DateTime? Operdate { get; set; }

        /// <summary>
        /// Nullable, so a handover row with no amount yields null rather than zero; callers summing
        /// shifts should treat null explicitly.
        /// </summary>
        public virtual decimal? Amount { get; set; }

        /// <summary>
        /// 是否交过班标志      N：没交班  Y：已交班.
        /// </summary>
        public virtual string Flag { get; set; }

        /// <summary>
        /// 操作人员.
        /// </summary>
        public virtual string Operid { get; set; }

        /// <summary>
        /// 操作人姓名
        /// </summary>
        public string OperName { get; set; }

        /// <summary>
        /// 交班人姓名
        /// </summary>
        public string PowerName { get; set; }

        /// <summary>
        /// 是否交班说明
        /// </summary>
        public string FlagMean
        {
            get
            {
                // Only an exact, case-sensitive "N" reads as not handed over; null, empty, "Y" or
                // any other value all report as handed over.
                if (Flag == "N")
                    return "未交班";
                return "已交班";
            }
        }
    }
}
