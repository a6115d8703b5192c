using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.Entities.Distribution
{
    /// <summary>
    /// 连锁汇总单-单头
    /// </summary>
    [Serializable]
    public class ChainCollectMaster : BaseEntity
    {
        #region Entity Properties
        /// <summary>
        /// 汇总单号
        /// </summary>
        public virtual string SheetNo { get; set; }
        /// <summary>
        /// 业务类型
        /// </summary>
        public virtual string Type { get; set; }
        /// <summary>
        /// 制单人
        /// </summary>
        public virtual string OperId { get; set; }
        /// <summary>
        /// 制单时间
        /// </summary>
        public virtual DateTime OperDate { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        /// 审核人
        /// </summary>
        public virtual string AuditorId { get; set; }
        /// <summary>
        /// 审核日期
        /// </summary>
        public virtual Nullable<System.DateTime> AuditDate { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
        #endregion
    }
}
