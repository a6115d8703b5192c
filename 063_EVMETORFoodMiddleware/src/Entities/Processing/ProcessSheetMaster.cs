namespace EVMETOR.Food.Middleware.Entities.Processing
{
    using System;
    using EVMETOR.Core.Data;

    /// <summary>
    /// 配货单
    /// </summary>
    [Serializable]
    public class ProcessSheetMaster : BaseEntity
    {
        /// <summary>
        /// 配货单号
        /// </summary>
        public virtual string SheetNo
        {
            // Primary key of t_hq_process_master. Detail lines refer to it through the same
            // SheetNo value, so changing it orphans the lines.
            get;
            set;
        }

        /// <summary>
        /// 部门编号
        /// </summary>
        public virtual string DeptNo
        {
            get;
            set;
        }

        /// <summary>
        /// 负责人
        /// </summary>
        public virtual string Principal
        {
            get;
            set;
        }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperId
        {
            get;
            set;
        }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime OperDate
        {
            get;
            set;
        }

        /// <summary>
        /// 审核员
        /// </summary>
        public virtual string AuditorId
        {
            get;
            set;
        }

        /// <summary>
        /// 审核日期
        /// </summary>
        public virtual DateTime? AuditDate
        {
            // Stays null until the sheet is audited. OperDate is not nullable and always carries a
            // value.
            get;
            set;
        }

        /// <summary>
        /// 业务类型:0门店、1加工配货-批发、2集团物料、3加工配货-自营、4报损
        /// </summary>
        public virtual string Type
        {
            // Kept as a one-character string code rather than an enum. The values listed above are
            // the only meaning the code gives them.
            get;
            set;
        }

        /// <summary>
        /// 状态:1已审
        /// </summary>
        public virtual string State
        {
            // A one-character code. Only "1" has a meaning stated here.
            get;
            set;
        }

        /// <summary>
        /// 凭证编号
        /// </summary>
        public virtual string VoucherNo
        {
            get;
            set;
        }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo
        {
            get;
            set;
        }

        /// <summary>
        /// 上传标志
        /// </summary>
        public virtual string UpFlag
        {
            get;
            set;
        }

        /// <summary>
        /// 门店编号
        /// </summary>
        public virtual string BranchNo
        {
            get;
            set;
        }

        /// <summary>
        /// 月份
        /// </summary>
        public virtual DateTime? Month
        {
            // Nullable. The mapping gives it a separate column from OperDate and AuditDate.
            get;
            set;
        }

        /// <summary>
        /// 打印次数
        /// </summary>
        public virtual int? PrintNum
        {
            // Nullable. A sheet that has never been printed may carry null rather than 0.
            get;
            set;
        }
    }
}
