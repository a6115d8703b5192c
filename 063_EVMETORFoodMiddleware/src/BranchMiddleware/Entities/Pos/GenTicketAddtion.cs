using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// Additional issue for an existing batch, linked by Genticketno, with its own validity, code
    /// range and audit details; no mapping for it is defined in this file.
    /// </summary>
    [Serializable]
    public class GenTicketAddtion : BaseEntity
	{
        public virtual string Genticketno { get; set; }

        /// <summary>
        /// Numbers the additions within one batch.
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// 票证有效期开始时间
        /// </summary>
        public virtual DateTime Beginvalid { get; set; }

        /// <summary>
        /// 票证有效期结束时间
        /// </summary>
        public virtual DateTime Endvalid { get; set; }

        /// <summary>
        /// 流水位
        /// </summary>
        public virtual int Putcount { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public virtual int Quantity { get; set; }

        /// <summary>
        /// 编码字头
        /// </summary>
        public virtual string Prefixcode { get; set; }

        /// <summary>
        /// 起始编码
        /// </summary>
        public virtual string Snum { get; set; }

        /// <summary>
        /// 结速编码
        /// </summary>
        public virtual string Enum { get; set; }

        /// <summary>
        /// 生成的跳编码列表
        /// </summary>
        public virtual string Jumplist { get; set; }

        /// <summary>
        /// 建立日期
        /// </summary>
        public virtual DateTime Operdate { get; set; }

        /// <summary>
        /// 操作员号
        /// </summary>
        public virtual string Operid { get; set; }

        /// <summary>
        /// 审核人
        /// </summary>
        public virtual string Audit { get; set; }

        /// <summary>
        /// Nullable, so the audit date can be left empty until the entry is audited.
        /// </summary>
        public virtual DateTime? AuditDate { get; set; }

        /// <summary>
        /// 是否临时锁定
        /// </summary>
        public virtual string State { get; set; }
    }
}
