using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// 费用流水主体实体类
    /// </summary>
    [Serializable]
    public class ExpensFlowModel
    {
        #region ORM属性

        /// <summary>
        /// 费用流水号Id
        /// </summary>
        public virtual long int_flowID
        {
            get;
            set;
        }

        /// <summary>
        /// 理由
        /// </summary>
        public virtual string vch_expens
        {
            get;
            set;
        }


        /// <summary>
        /// 部门号
        /// </summary>
        public virtual string ch_deptno
        {
            get;
            set;
        }

        /// <summary>
        /// 费用金额
        /// </summary>
        public virtual decimal? num_amount
        {
            // Nullable, so arithmetic with a null amount gives null, not 0.
            get;
            set;
        }

        /// <summary>
        /// 日 期
        /// </summary>
        public virtual DateTime? dt_date
        {
            get;
            set;
        }

        /// <summary>
        ///  审核人Id
        /// </summary>
        public virtual string vch_audit
        {
            get;
            set;
        }


        /// <summary>
        /// 操作员Id
        /// </summary>
        public virtual string vch_operID
        {
            get;
            set;
        }


        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? dt_operdate
        {
            get;
            set;
        }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string vch_memo
        {
            get;
            set;
        }

        /// <summary>
        ///  上传标志N-未上传 Y-已上传
        /// </summary>
        public virtual string ch_upflag
        {
            // Null until set; only "N" and "Y" are documented.
            get;
            set;
        }

        /// <summary>
        /// 唯一标识
        /// </summary>
        public virtual Guid UUID
        {
            // Guid.Empty until assigned; nothing here generates it.
            get;
            set;
        }

        /// <summary>
        /// DeptName is not virtual and sits next to ch_deptno as a plain string.
        /// </summary>
        public string DeptName { get; set; }
        #endregion
    }
}
