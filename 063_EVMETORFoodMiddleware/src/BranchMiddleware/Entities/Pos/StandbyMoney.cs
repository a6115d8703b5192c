using System;

using EVMETOR.Food.Branch.Core.Data;


namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// 备用金表
    /// </summary>
    [Serializable]
    public class StandbyMoney : BaseEntity
    {
        /// <summary>
        /// 备用金序列号
        /// </summary>
        public virtual long FlowID { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string Operid { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual Nullable<DateTime> Operdate { get; set; }

        /// <summary>
        /// 备用金金额
        /// </summary>
        public virtual Nullable<decimal> Money { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public virtual string Flag { get; set; }

    }
}
