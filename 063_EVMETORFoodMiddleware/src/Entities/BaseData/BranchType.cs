/*
 * Holds one branch type row, a code and a name, which BranchTypeMap binds to table
 * t_hq_branch_type.
 */
using System;
namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    [Serializable]
    public class BranchType : EVMETOR.Core.Data.BaseEntity
    {
        /// <summary>
        /// 类型编号
        /// </summary>
        public virtual string TypeNo { get; set; }
        /// <summary>
        /// 类型名称
        /// </summary>
        public virtual string TypeName { get; set; }
    }
}
