using System;

using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.Pur
{
    /// <summary>
    /// 入库单档
    /// </summary>
    [Serializable]
    public class StockMaster : BaseEntity
    {
        /// <summary>
        /// 入库单号
        /// </summary>
        public virtual string StockNo { get; set; }

        /// <summary>
        /// 供应科室
        /// </summary>
        public virtual string DeptNo { get; set; }

        /// <summary>
        /// 申请人
        /// </summary>
        public virtual string Applicant { get; set; }

        /// <summary>
        /// 入库单位的时间
        /// </summary>
        public virtual DateTime? Require { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperId { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime? OperDate { get; set; }

        /// <summary>
        /// 档头状态
        /// </summary>
        public virtual string State { get; set; }

        /// <summary>
        /// 审核人编码
        /// </summary>
        public virtual string Audit { get; set; }

        /// <summary>
        /// 审核日期
        /// </summary>
        public virtual DateTime? AuditDate { get; set; }

        /// <summary>
        /// 经办人
        /// </summary>
        public virtual string Deal { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public virtual string Type { get; set; }

        /// <summary>
        /// 供应商编号
        /// </summary>
        public virtual string ProviderNo { get; set; }

        /// <summary>
        /// 申请单号
        /// </summary>
        public virtual string ApplyNo { get; set; }

        /// <summary>
        /// 门店编码
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// The name sgyy stands as it is. Its mapping and meaning are not given in these files.
        /// </summary>
        public virtual string sgyy { get; set; }

        /// <summary>
        /// 打印次数
        /// </summary>
        public virtual int? PrintNum { get; set; }
    }
}
