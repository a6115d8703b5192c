using System;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// 员工操作记录Model
    /// </summary>
    public class EmpLogModel : BaseViewModel
    {
        /// <summary>
        /// 序号
        /// </summary>
        public virtual int FlowId { get; set; }

        /// <summary>
        /// 员工工号
        /// </summary>
        public virtual string EmpNo { get; set; }

        /// <summary>
        /// 操作内容
        /// </summary>
        public virtual string Matter { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperId { get; set; }

        /// <summary>
        /// 操作员名称
        /// </summary>
        public virtual string OperName { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime? OperDate { get; set; }
    }
}
