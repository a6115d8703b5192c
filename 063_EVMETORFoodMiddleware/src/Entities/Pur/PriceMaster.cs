using System;

using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.Pur
{
    /// <summary>
    /// 调价表主档
    /// </summary>
    [Serializable]
    public class PriceMaster : BaseEntity
    {
        /// <summary>
        /// 单据编号
        /// </summary>
        public virtual string Sheetno { get; set; }

        /// <summary>
        /// 操作人员
        /// </summary>
        public virtual string Operid { get; set; }

        /// <summary>
        /// 审核日期
        /// </summary>
        public virtual DateTime? AuditTime { get; set; }

        /// <summary>
        /// 审核人编码
        /// </summary>
        public virtual string Audit { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? Operdate { get; set; }

        /// <summary>
        /// 档头状态
        /// </summary>
        public virtual string State { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
    }
}
