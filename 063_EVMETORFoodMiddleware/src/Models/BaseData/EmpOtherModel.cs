using System;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// 员工扩展Model
    /// </summary>
    public class EmpOtherModel : BaseViewModel
    {
        /// <summary>
        /// 序号
        /// </summary>
        public virtual int FlowId { get; set; }

        /// <summary>
        /// 工号
        /// </summary>
        public virtual string EmpNo { get; set; }

        /// <summary>
        /// 项目
        /// </summary>
        public virtual string Item { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperId { get; set; }

        /// <summary>
        /// 操作员姓名
        /// </summary>
        public virtual string OperName { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime? OperDate { get; set; }
    }
}
